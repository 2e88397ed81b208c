/*
 * Surround-output variant of the output panel: same controls, with surround images, bound to the
 * model's surOutput module.
 */
using GARDENIA.Effectors;
using GARDENIA.Effectors.MX;
using GARDENIA.Properties;
using GARDENIA.Core;
using GARDENIA.Effectors.MX.Modules;

namespace GARDENIA.UI.MX
{
    public class MXSurOutputPanel : MXOutputPanel
    {
        public MXSurOutputPanel()
        {
            // The base constructor has already built the controls, so these setters can reskin the
            // mixer slider, delay sliders and Linkage button.
            mixerSliderBack = Resources.sur_output_slider_back;
            sliderNormalBack = Resources.sur_output_slider_back;
            eqcmLinkageSliderHover = Resources.rdo_sur_output_eqcm_linkage_hover;
            eqcmLinkageSliderChecked = Resources.rdo_sur_output_eqcm_linkage_pressed;
        }

        public override void BindingController(MController mController_, EventBus eventBus_)
        {
            base.BindingController(mController_,eventBus_);
            BindingOutputModule(mController.mxEffectorModel.surOutput);
        }
    }
}
