/*
 * Enumerations for device models, effector families and the maximum output levels.
 */
namespace GARDENIA.Effectors
{
    public enum DeviceModel : short
    {
        K19,
        K320,
        K320_OEM_ELVIRA_ES5Pro,
        K220,
        K220_OEM_ELVIRA_ES5Ultra,
        K220_OEM_VELTAVIA_GARDENIA,
        VHi,
        V0,
        V5,
        E300,
        M5Pro,
        A100,
        M_Audio,
    }

    public enum MEffectorFamily
    {
        FX,
        KX,
        VX,
        MX,
    }

    /// <summary>
    /// Each value equals its dBu figure, so casting to int gives 14, 17 or 21.
    /// </summary>
    public enum MaxLevel
    {
        MaxLevel_14dBu = 14,
        MaxLevel_17dBu = 17,
        MaxLevel_21dBu = 21,
    }
}
