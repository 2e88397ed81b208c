/*
 * Checks one remote-control message end to end: a built connect request is named and framed by
 * FrameEncoder, unframed by FrameDecoder, and parsed back with its name, fields and serialized
 * bytes unchanged.
 */
using GARDENIA.RemoteControl.Message;
using GARDENIA.RemoteControl.Protocol;
using Xunit;

namespace GARDENIA.Tests
{
    public class RemoteControlTests
    {
        [Fact]
        public void AMessageGoesThroughFrameEncoderAndDecoderAndParsesBackEqual()
        {
            var request = new LcConnectToRcRequest.Builder().SetSourceClientId(123456).SetTargetClientId(654321).SetVerificationCode(420).Build();
            byte[] frame = FrameEncoder.Encode(new CommMessage("LcConnectToRc.request", request.ToByteArray()));

            CommMessage decoded = FrameDecoder.Decode(frame);

            Assert.Equal("LcConnectToRc.request", decoded.name);
            var parsed = LcConnectToRcRequest.ParseFrom(decoded.data);
            Assert.Equal(654321u, parsed.TargetClientId);
            Assert.Equal(420u, parsed.VerificationCode);
            // Byte equality also covers the source ID, which isn't asserted on its own.
            Assert.Equal(request.ToByteArray(), parsed.ToByteArray());
        }
    }
}
