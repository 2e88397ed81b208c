/*
 * C# versions of FFTW's transform direction, planner flag and real-to-real kind constants.
 */
namespace GARDENIA.RTA.FFTW
{
    public enum fftw_direction
    {
        Forward = -1,
        Backward = 1,
    }

    /// <summary>
    /// Bit flags combined with OR; Measure is 0, so it is what remains when no other flag is set.
    /// </summary>
    [System.Flags]
    public enum fftw_flags : uint
    {
        Measure = 0,
        DestroyInput = 1,
        Unaligned = 2,
        ConserveMemory = 4,
        Exhaustive = 8,
        PreserveInput = 16,
        Patient = 32,
        Estimate = 64,
    }

    public enum fftw_kind : uint
    {
        R2HC,
        HC2R,
        DHT,
        REDFT00,
        REDFT01,
        REDFT10,
        REDFT11,
        RODFT00,
        RODFT01,
        RODFT10,
        RODFT11,
    }
}
