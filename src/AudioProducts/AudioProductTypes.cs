/*
 * Declares an AudioSystem getter interface and a mic wiring mode enum.
 */
namespace GARDENIA.AudioProducts
{
    public interface IGetAudioSystem
    {
        AudioSystem GetAudioSystem();
    }

    public enum MicWiringMode
    {
        Unkonwn,
        Wireless,
        Wired,
    }
}
