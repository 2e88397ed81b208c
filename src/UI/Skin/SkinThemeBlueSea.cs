/*
 * Fills a theme subclass with the BlueSea palette. The InitSkinTheme override writes the theme
 * identity, plain colors and GradientColor values for controls, the caption, the control-box and
 * close buttons, and the main screen backgrounds. The constructor only calls the base constructor,
 * so these values are in place only once InitSkinTheme has run. SkinManager as shown creates
 * SkinThemeDefault, not this class.
 */
using System.Drawing;
using GARDENIA.UI.Utility;

namespace GARDENIA.UI.Skin
{
    /// <summary>
    /// Declared without an access modifier, so it is internal and usable only inside its assembly.
    /// </summary>
    class SkinThemeBlueSea : SkinTheme
    {
        public SkinThemeBlueSea()
            : base()
        {
        }

        /// <summary>
        /// Each call assigns new color and GradientColor objects to these properties, so calling it
        /// again resets any later changes to them.
        /// </summary>
        public override void InitSkinTheme()
        {
            // Records in code which palette this instance holds.
            this.ThemeStyle = EnumTheme.BlueSea;

            // Display text only; changing it leaves ThemeStyle unchanged.
            this.ThemeName = "面朝大海，春暖花开";

            // The opacity below is set even though the image flag is false here.
            this.BackGroundImageEnable = false;

            //背景颜色
            this.BackGroundImageOpacity = 0.8f;

            //基础样式颜色
            this.BaseColor = Color.FromArgb(238, 247, 252);

            //边框颜色
            this.BorderColor = Color.FromArgb(65, 157, 212);

            //内边框颜色
            this.InnerBorderColor = Color.FromArgb(196, 214, 230);

            //外边框颜色
            this.OuterBorderColor = Color.FromArgb(30, 111, 201);

            // Both end colors are opaque because three-argument Color.FromArgb sets alpha to 255.
            // The two float arrays have seven entries each, and CaptionColor below reuses the same
            // values.
            this.DefaultControlColor = new GradientColor(Color.FromArgb(248, 245, 251),
                                                        Color.FromArgb(227, 226, 227),
                                                        new float[] { 0.0f, 0.15f, 0.05f, 0.20f, 0.60f, 0.8f, 0.85f },
                                                        new float[] { 0.0f, 0.20f, 0.4f, 0.60f, 0.80f, 0.9f, 1.0f });

            // Unlike the resting gradient, this one passes two three-entry arrays.
            this.HeightLightControlColor = new GradientColor(Color.FromArgb(1, 185, 246),
                                                             Color.FromArgb(31, 112, 202),
                                                              new float[] { 0.0f, 0.7f, 1.5f },
                                                              new float[] { 0.0f, 0.6f, 1.0f });

            // The start color equals OuterBorderColor above, and both arrays have five entries.
            this.FocusedControlColor = new GradientColor(Color.FromArgb(30, 111, 201),
                                                        Color.FromArgb(60, 206, 238),
                                                        new float[] { 0.2f, 0.6f, 0.8f, 0.4f, 0.2f },
                                                        new float[] { 0f, 0.3f, 0.6f, 0.8f, 1f });

            // The same grey is used by the default theme.
            this.UselessColor = Color.FromArgb(159, 159, 159);

            // Four-argument FromArgb puts alpha first, so the ends are alpha 240 and alpha 1,
            // going from nearly opaque to almost fully transparent.
            this.CaptionColor = new GradientColor(Color.FromArgb(240, 0, 151, 230),
                                                      Color.FromArgb(1, 30, 111, 201),
                                                      new float[] { 0.0f, 0.15f, 0.05f, 0.20f, 0.60f, 0.8f, 0.85f },
                                                      new float[] { 0.0f, 0.20f, 0.4f, 0.60f, 0.80f, 0.9f, 1.0f });


            // White here, while the default theme gives ThemeColor the same pale blue as
            // BaseColor.
            this.ThemeColor = Color.FromArgb(255, 255, 255);

            // Dark grey caption text; the default theme ends with Color.Black.
            this.CaptionFontColor = Color.FromArgb(31, 31, 31);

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

            //主界面专家模式背景色
            this.proModeBackgroundColor = new GradientColor(Color.FromArgb(16, 16, 16),
                                                            Color.FromArgb(64, 64, 64));

            //主界面简易模式模式背景色
            this.easyModeBackgroundColor = new GradientColor(Color.FromArgb(120, 255, 214),
                                                       Color.FromArgb(0, 121, 145));

            //主界面标题背景色
            this.mainTitleBackgroundColor = new GradientColor(Color.FromArgb(14, 137, 153),
                                                              Color.FromArgb(103, 237, 204));

        }
    }
}
