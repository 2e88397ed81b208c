/*
 * Three visual states of a custom button: normal, hover and pressed.
 */
namespace GARDENIA.UI.Controls
{
    public enum MButtonState
    {
        Normal,
        Hover,
        Pressed,
    }
}
