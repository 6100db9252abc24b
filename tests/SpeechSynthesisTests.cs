/*
 * Checks that the SpeechSynthesis service refuses to speak until enabled. It then sets a language,
 * speaks a run-specific text, and waits by repeated long polls for the OutputCompleteEvent
 * matching the output ID. Finally it finds the spoken line, with its settings, in the device
 * output file.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.SpeechSynthesis.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class SpeechSynthesisTests
    {
        [Fact]
        public void SpokenTextIsWrittenAndCompletesByLongPolling()
        {
            SpeechSynthesis speech = new ChannelFactory<SpeechSynthesis>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/SpeechSynthesis").CreateChannel();
            string id = Guid.NewGuid().ToString();
            // The first eight characters of the session GUID make the spoken text, and so the
            // expected log line, unique to this run.
            string text = "hello " + id.Substring(0, 8);
            speech.OpenSession(id, null);
            speech.OpenDevice(id);
            speech.Claim(id, 1000);
            // Claimed but not enabled, so Speak must fault with Disabled.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => speech.Speak(id, text));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            speech.SetDeviceEnabled(id, true);
            speech.SetLanguage(id, "ja-JP");
            speech.Speak(id, text);
            int outputId = speech.GetOutputID(id);

            SpeechSynthesisEvent polled = null;
            // Polls at most four times because a long poll can return null when nothing arrives in
            // its wait.
            for (int i = 0; i < 4 && polled == null; i++)
            {
                polled = speech.PollForUPOSEvent(id);
            }
            Assert.NotNull(polled.OutputCompleteEvent);
            Assert.Equal(outputId, polled.OutputCompleteEvent.OutputID);
            speech.SetEventResponse(id, new SpeechSynthesisEventResponse { OutputCompleteEventResponse = new OutputCompleteEventResponse { EventID = polled.OutputCompleteEvent.EventID } });
            // Only the language was set, so the remaining fields show the values the device
            // reports without further setup: Female, volume 100, pitch and speed 100%.
            Assert.Contains("Speak: \"" + text + "\" (ja-JP, Female, volume 100, pitch 100%, speed 100%)", File.ReadAllLines(HostFixture.DevicePath("SpeechSynthesis.out")));

            speech.CloseDevice(id);
            speech.CloseSession(id);
        }
    }
}
