/*
 * Checks that the SoundRecorder service refuses to record until enabled. It then starts a
 * recording, appends a line to the device input file, and checks that a data event arrives and
 * that the recorded sound data equals the fed text.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Text;
using UnifiedPOS.SoundRecorder.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class SoundRecorderTests
    {
        [Fact]
        public void FedSoundIsRecorded()
        {
            SoundRecorder recorder = new ChannelFactory<SoundRecorder>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/SoundRecorder").CreateChannel();
            string id = Guid.NewGuid().ToString();
            recorder.OpenSession(id, null);
            recorder.OpenDevice(id);
            recorder.Claim(id, 1000);
            // Claimed but not enabled, so StartRecording must fault with Disabled.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => recorder.StartRecording(id, "take1", true, 30));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);
            recorder.SetDeviceEnabled(id, true);
            recorder.SetDataEventEnabled(id, true);

            // Recording starts before the input line is appended, so the fed line falls inside the
            // recording.
            recorder.StartRecording(id, "take1", true, 30);
            File.AppendAllText(HostFixture.DevicePath("SoundRecorder.in"), "RIFF hello\n");
            SoundRecorderEvent polled = recorder.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            // The recorded bytes are the fed line without its trailing newline.
            Assert.Equal("RIFF hello", Encoding.UTF8.GetString(recorder.GetSoundData(id)));
            recorder.SetEventResponse(id, new SoundRecorderEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });

            recorder.CloseDevice(id);
            recorder.CloseSession(id);
        }
    }
}
