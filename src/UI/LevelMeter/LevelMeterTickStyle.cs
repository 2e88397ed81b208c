/*
 * Selects the side, left or right, for a level meter's ticks.
 */
namespace GARDENIA.UI.LevelMeter
{
    public enum LevelMeterTickStyle
    {
        Left,
        Right,
    }
}
