/*
 * Wraps an AudioSystem value supplied at construction and returns it unchanged through the
 * IGetAudioSystem accessor.
 */
namespace GARDENIA.AudioProducts
{
    public class BuildInAudioSystem : IGetAudioSystem
    {
        public AudioSystem audioSystem { get; private set; }

        public BuildInAudioSystem(AudioSystem audioSystem_)
        {
            audioSystem = audioSystem_;
        }

        public AudioSystem GetAudioSystem()
        {
            return audioSystem;
        }
    }
}
