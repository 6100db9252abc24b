/*
 * Checks that the VoiceRecognition service refuses to listen until enabled. It then starts hearing
 * a word from a comma-separated list, feeds a spoken word to the device input, and checks the data
 * event, the recognized word and the result kind.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.VoiceRecognition.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class VoiceRecognitionTests
    {
        [Fact]
        public void AFedWordIsRecognized()
        {
            VoiceRecognition voice = new ChannelFactory<VoiceRecognition>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/VoiceRecognition").CreateChannel();
            string id = Guid.NewGuid().ToString();
            voice.OpenSession(id, null);
            voice.OpenDevice(id);
            voice.Claim(id, 1000);
            // Claimed but not enabled, so StartHearingWord must fault with Disabled.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => voice.StartHearingWord(id, "", "apple,banana"));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            voice.SetDeviceEnabled(id, true);
            voice.SetDataEventEnabled(id, true);
            voice.StartHearingWord(id, "", "apple,banana,cherry");
            // Right after StartHearingWord the device must report that it is hearing a word.
            Assert.Equal(HearingStatus.Word, voice.GetHearingStatus(id));
            // The word is fed capitalized while the list holds it in lower case.
            File.AppendAllText(HostFixture.DevicePath("VoiceRecognition.in"), "Banana\n");

            VoiceRecognitionEvent polled = voice.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            // Recognition is expected to match the list regardless of case and to return the
            // list's spelling, "banana", not the fed "Banana".
            Assert.Equal("banana", voice.GetHearingDataWord(id));
            Assert.Equal(HearingResult.Word, voice.GetHearingResult(id));
            voice.SetEventResponse(id, new VoiceRecognitionEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });

            voice.CloseDevice(id);
            voice.CloseSession(id);
        }
    }
}
