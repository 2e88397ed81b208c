
/*
 * Holds an AudioSystem together with a file path, both fixed at construction; GetAudioSystem
 * returns the stored system and does not use the path.
 */
namespace GARDENIA.AudioProducts
{
    public class CustomAudioSystem : IGetAudioSystem
    {
        public AudioSystem audioSystem { get; private set; }
        public string filePath { get; private set; }

        public CustomAudioSystem(AudioSystem audioSystem_, string filePath_)
        {
            audioSystem = audioSystem_;
            filePath = filePath_;
        }

        public AudioSystem GetAudioSystem()
        {
            return audioSystem;
        }
    }
}
