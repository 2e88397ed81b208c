/*
 * Main-output variant of the output panel: its constructor swaps in main-output images, and
 * binding attaches the controls to the model's mainOutput module.
 */
using GARDENIA.Effectors;
using GARDENIA.Effectors.MX;
using GARDENIA.Effectors.MX.Modules;
using GARDENIA.Properties;
using GARDENIA.Core;

namespace GARDENIA.UI.MX
{
    public class MXMainOutputPanel : MXOutputPanel
    {
        public MXMainOutputPanel()
        {
            mixerSliderBack = Resources.main_output_slider_back;
            sliderNormalBack = Resources.main_output_slider_back;
            eqcmLinkageSliderHover = Resources.rdo_main_output_eqcm_linkage_hover;
            eqcmLinkageSliderChecked = Resources.rdo_main_output_eqcm_linkage_pressed;
        }

        public override void BindingController(MController mController_, EventBus eventBus_)
        {
            // The base binding runs first, and mController is read only after it returns;
            // BindingOutputModule then ties the controls to the main output module.
            base.BindingController(mController_,eventBus_);
            BindingOutputModule(mController.mxEffectorModel.mainOutput);
        }
    }
}
