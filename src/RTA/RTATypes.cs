/*
 * Delegates for coordinate mapping and sample supply, plus capture and playback state enums.
 */
namespace GARDENIA.RTA
{
    public delegate float CalcCoorHandler(double val);

    public enum CaptureState
    {
        Stopped,
        Capturing,
    }

    public delegate byte[] GetNextSamplesCallback(int length);

    public enum PlaybackState
    {
        Stopped,
        Playing,
        Paused,
    }
}
