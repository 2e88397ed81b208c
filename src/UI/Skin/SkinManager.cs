/*
 * Lazily supplies one shared theme: the first read of CurrentSkin builds a SkinThemeDefault
 * through GetSkinTheme and stores it in a static field, and later reads return that same instance.
 */
using GARDENIA.UI.Utility;
using System.Windows.Forms;
using GARDENIA.UI.Controls;

namespace GARDENIA.UI.Skin
{
    public class SkinManager
    {
        private static SkinTheme _currentSkin;

        public static SkinTheme CurrentSkin
        {
            get
            {
                if (_currentSkin == null)
                {
                    _currentSkin = GetSkinTheme();
                }
                return _currentSkin;
            }
        }

        private static SkinTheme GetSkinTheme() 
        {
            return new SkinThemeDefault();
        }
    }
}
