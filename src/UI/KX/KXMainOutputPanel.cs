/*
 * Two concrete output panels that differ only in the background images they set and in which
 * stereo output module of the effector model they bind. Each override calls the base
 * BindingController first and then reads its module from mController.
 */
using GARDENIA.Effectors.KX.Modules;
using GARDENIA.Properties;

namespace GARDENIA.UI.KX
{
    /// <summary>
    /// 常规立体声KX主输出或者5.1主输出面板。
    /// </summary>
    public class KXMainOutputPanel: KXOutputPanel
    {
        public KXMainOutputPanel()
        {
            // These assignments replace the designer's default images. Through the KXOutputPanel
            // setter, sliderNormalBack also reaches both delay sliders.
            this.mixerSliderBack = Resources.main_output_mixer_level_back;
            this.sliderNormalBack = Resources.main_output_slider_back;
        }

        /// <summary>
        /// 绑定控制器
        /// </summary>
        public override void BindingController(MController mController_, Core.EventBus eventBus_)
        {
            base.BindingController(mController_, eventBus_);
            BindingOutputModule(mController.kxEffectorModel.mainOutput);
        }
    }

    /// <summary>
    /// KX 5.1环绕输出面板。
    /// </summary>
    public class KXSurOutputPanel: KXOutputPanel
    {
        public KXSurOutputPanel()
        {
            this.mixerSliderBack = Resources.sur_output_mixer_level_back;
            this.sliderNormalBack = Resources.sur_output_slider_back;
        }

        public override void BindingController(MController mController_, Core.EventBus eventBus_)
        {
            base.BindingController(mController_, eventBus_);
            BindingOutputModule(mController.kxEffectorModel.surOutput);
        }
    }
}
