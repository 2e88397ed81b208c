/*
 * Update splits a 16-bit key into its low byte (key1) and high byte (key2); for 0x1234, key1 is
 * 0x34 and key2 is 0x12.
 */
namespace GARDENIA.Comm {
    public class CommKeyPair {
        public byte key1 { get; private set; }
        public byte key2 { get; private set; }

        public CommKeyPair() {
            key1 = 0;
            key2 = 0;
        }

        public void Update(short key) {
            key1 = (byte)(key & 0x00ff);
            key2 = (byte)((key >> 8) & 0x00ff);
        }
    }
}
