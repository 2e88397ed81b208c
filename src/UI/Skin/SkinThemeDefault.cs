/*
 * Holds the palette that SkinManager.CurrentSkin returns. The constructor writes every color and
 * gradient right after base() returns, so these values replace anything the base constructor set
 * on the same properties. It follows the BlueSea layout but sets neither ThemeStyle nor ThemeName,
 * and most control gradients here use two colors without float arrays. The control-box,
 * close-button, easy mode and title gradients match BlueSea; the pro mode background starts at
 * (32, 32, 32) instead of (16, 16, 16).
 */
using System.Drawing;
using GARDENIA.UI.Utility;

namespace GARDENIA.UI.Skin
{
    /// <summary>
    /// Internal to its assembly; SkinManager creates it through GetSkinTheme.
    /// </summary>
    class SkinThemeDefault : SkinTheme
    {
        /// <summary>
        /// The settings live in the constructor rather than in an InitSkinTheme override, so they
        /// are in place as soon as construction finishes.
        /// </summary>
        public SkinThemeDefault()
            : base()
        {
            // Same pale blue as BaseColor below.
            this.ThemeColor = Color.FromArgb(238, 247, 252);

            this.BackGroundImageEnable = false;

            //背景颜色
            this.BackGroundImageOpacity = 0.8f;

            //基础样式颜色
            this.BaseColor = Color.FromArgb(238, 247, 252);

            //边框颜色
            this.BorderColor = Color.FromArgb(182, 168, 192);

            //内边框颜色
            this.InnerBorderColor = Color.FromArgb(232, 218, 222);

            //外边框颜色
            this.OuterBorderColor = Color.FromArgb(44, 182, 240);

            // Two-color overload with no float arrays, unlike BlueSea's seven-entry gradient for
            // this slot.
            this.DefaultControlColor = new GradientColor(Color.FromArgb(246, 247, 250),
                                                        Color.FromArgb(204, 214, 223));
                                                        

            // The start is the end color at alpha 140, so the two ends differ only in
            // transparency.
            this.HeightLightControlColor = new GradientColor(Color.FromArgb(140, 67, 165, 220),
                                                             Color.FromArgb(67, 165, 220));

            // Starts on the blue that the highlight gradient ends on and runs to the darker (39,
            // 88, 142).
            this.FocusedControlColor = new GradientColor(Color.FromArgb(67, 165, 220),
                                                        Color.FromArgb(39, 88, 142));

            // The same grey as in BlueSea.
            this.UselessColor = Color.FromArgb(159, 159, 159);

            // Alpha 220 to alpha 1. The first array ends at 1.0 here, where BlueSea's caption
            // array ends at 0.85.
            this.CaptionColor = new GradientColor(Color.FromArgb(220, 74, 181, 237),
                                                      Color.FromArgb(1, 19, 174, 233),
                                                      new float[] { 0.0f, 0.15f, 0.05f, 0.20f, 0.60f, 0.8f, 1.0f },
                                                      new float[] { 0.0f, 0.20f, 0.4f, 0.60f, 0.80f, 0.9f, 1.0f });
                                                      


            this.CaptionFontColor = Color.FromArgb(25, 5, 255);

            this.CaptionFontColor = Color.Black;

            //左上角系统按钮默认颜色
            this.ControlBoxDefaultColor = new GradientColor(Color.FromArgb(110, 195, 226),
                                                             Color.FromArgb(0, 110, 195, 226),
                                                             new float[] { 0.0f, 0.1f, 0.7f, 1.0f },
                                                             new float[] { 0.0f, 0.3f, 0.6f, 1.0f });

            //左上角系统按钮高亮颜色
            this.ControlBoxHeightLightColor = new GradientColor(Color.FromArgb(40, 183, 236),
                                                               Color.FromArgb(0, 40, 183, 236),
                                                              new float[] { 0.0f, 0.1f, 0.7f, 1.0f },
                                                              new float[] { 0.0f, 0.3f, 0.6f, 1.0f });

            //左上角系统按钮按下颜色
            this.ControlBoxPressedColor = new GradientColor(Color.FromArgb(33, 154, 202),
                                                            Color.FromArgb(0, 33, 154, 202),
                                                            new float[] { 0.0f, 0.7f, 0.2f, 0.0f },
                                                            new float[] { 0.0f, 0.3f, 0.6f, 1.0f });


            //关闭按键高亮颜色
            this.CloseBoxHeightLightColor = new GradientColor(Color.FromArgb(219, 85, 55),
                                                               Color.FromArgb(0, 219, 85, 55),
                                                              new float[] { 0.0f, 0.1f, 0.7f, 1.0f },
                                                              new float[] { 0.0f, 0.3f, 0.6f, 1.0f });

            //关闭按键按下颜色
            this.CloseBoxPressedColor = new GradientColor(Color.FromArgb(167, 78, 58),
                                                           Color.FromArgb(0, 167, 78, 58),
                                                            new float[] { 0.0f, 0.7f, 0.2f, 0.0f },
                                                            new float[] { 0.0f, 0.3f, 0.6f, 1.0f });
           
            //左上角按钮图标颜色
            this.ControlBoxFlagColor = Color.White;
			
			// 主界面专家模式背景色
			this.proModeBackgroundColor = new GradientColor(Color.FromArgb(32, 32, 32),
															Color.FromArgb(64, 64, 64));
			
			// 主界面简易模式模式背景色
            this.easyModeBackgroundColor = new GradientColor(Color.FromArgb(120, 255, 214),
			                                           Color.FromArgb(0, 121, 145));
			
			// 主界面标题背景色
			this.mainTitleBackgroundColor = new GradientColor(Color.FromArgb(14, 137, 153),
															  Color.FromArgb(103, 237, 204));

        }
    }
}
