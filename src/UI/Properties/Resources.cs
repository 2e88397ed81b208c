/*
 * Gives code in GARDENIA.UI short names for images that live in GARDENIA.Properties.Resources.
 */
using System.Drawing;

namespace GARDENIA.UI.Properties
{
    // The images that code inside GARDENIA.UI names as Properties.Resources: placeholders like
    // GARDENIA.Properties.Resources' own (see README).
    internal static class Resources
    {
        /// <summary>
        /// Each property is expression-bodied, so every read asks GARDENIA.Properties.Resources
        /// again. This class holds no bitmap of its own.
        /// </summary>
        internal static Bitmap EQ_index_back_normal => GARDENIA.Properties.Resources.EQ_index_back_normal;
        internal static Bitmap main_output_mixer_level_back => GARDENIA.Properties.Resources.main_output_mixer_level_back;
        internal static Bitmap main_output_slider_back => GARDENIA.Properties.Resources.main_output_slider_back;
        internal static Bitmap mic_slider_back => GARDENIA.Properties.Resources.mic_slider_back;
        internal static Bitmap mode_locked_disabled => GARDENIA.Properties.Resources.mode_locked_disabled;
        internal static Bitmap mode_locked_normal => GARDENIA.Properties.Resources.mode_locked_normal;
        internal static Bitmap mode_unlock_disabled => GARDENIA.Properties.Resources.mode_unlock_disabled;
        internal static Bitmap mode_unlock_normal => GARDENIA.Properties.Resources.mode_unlock_normal;
        internal static Bitmap sur_output_mixer_level_back => GARDENIA.Properties.Resources.sur_output_mixer_level_back;
        internal static Bitmap sur_output_slider_back => GARDENIA.Properties.Resources.sur_output_slider_back;
    }
}
