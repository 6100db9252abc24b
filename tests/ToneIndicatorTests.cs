/*
 * Checks that the ToneIndicator service refuses to sound until enabled. It then sets async mode,
 * tone 1's pitch and duration, and sounds two cycles. It waits by repeated long polls for the
 * OutputCompleteEvent matching the output ID and checks the last line of the device output file.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.ToneIndicator.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class ToneIndicatorTests
    {
        [Fact]
        public void AnAsyncSoundIsWrittenAndCompletesByLongPolling()
        {
            ToneIndicator tone = new ChannelFactory<ToneIndicator>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/ToneIndicator").CreateChannel();
            string id = Guid.NewGuid().ToString();
            tone.OpenSession(id, null);
            tone.OpenDevice(id);
            tone.Claim(id, 1000);
            // Claimed but not enabled, so Sound must fault with Disabled.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => tone.Sound(id, 2, 0));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            tone.SetDeviceEnabled(id, true);
            // With async mode on, Sound returns at once and completion is reported later as the
            // OutputCompleteEvent polled for below.
            tone.SetAsyncMode(id, true);
            tone.SetTone1Pitch(id, 440);
            tone.SetTone1Duration(id, 150);
            tone.Sound(id, 2, 50);
            int outputId = tone.GetOutputID(id);

            ToneIndicatorEvent polled = null;
            // Up to four polls, stopping at the first non-null event.
            for (int i = 0; i < 4 && polled == null; i++)
            {
                polled = tone.PollForUPOSEvent(id);
            }
            Assert.NotNull(polled.OutputCompleteEvent);
            Assert.Equal(outputId, polled.OutputCompleteEvent.OutputID);
            tone.SetEventResponse(id, new ToneIndicatorEventResponse { OutputCompleteEventResponse = new OutputCompleteEventResponse { EventID = polled.OutputCompleteEvent.EventID } });
            string[] lines = File.ReadAllLines(HostFixture.DevicePath("ToneIndicator.out"));
            // Only the last line is checked because the output file is appended to. The start and
            // end checks leave the text between them free.
            Assert.StartsWith("Sound: 2 cycles of tone1 440 Hz 150 ms", lines[lines.Length - 1]);
            Assert.EndsWith("50 ms between cycles", lines[lines.Length - 1]);

            tone.CloseDevice(id);
            tone.CloseSession(id);
        }
    }
}
