/*
 * Lists the five skin themes; Default has the value zero.
 */
namespace GARDENIA.UI.Skin
{
    public enum EnumTheme
    {
        Default,
        BlueSea,
        KissOfAngel,
        NoFlower,
        SunsetRed,
    }
}
