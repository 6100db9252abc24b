/*
 * Checks that the SoundPlayer service refuses to play until claimed. It then plays a temporary
 * file at a set volume, waits for the matching OutputCompleteEvent by repeated long polls, and
 * finds the play recorded in the device's output file. The temporary file is deleted in finally
 * whatever the outcome.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.SoundPlayer.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class SoundPlayerTests
    {
        [Fact]
        public void APlayedSoundIsWrittenAndCompletesByLongPolling()
        {
            // The random part of the name keeps concurrent or repeated runs from sharing a file.
            // Its 44-byte size reappears in the expected log line.
            string file = Path.Combine(Path.GetTempPath(), "chime-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".wav");
            File.WriteAllBytes(file, new byte[44]);
            SoundPlayer player = new ChannelFactory<SoundPlayer>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/SoundPlayer").CreateChannel();
            string id = Guid.NewGuid().ToString();
            try
            {
                player.OpenSession(id, null);
                player.OpenDevice(id);
                // Only opened, not claimed, so playing must fault with NotClaimed.
                FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => player.PlaySound(id, file, false));
                Assert.Equal(ErrorCode.NotClaimed, fault.Detail.ErrorCode);

                player.Claim(id, 1000);
                player.SetDeviceEnabled(id, true);
                player.SetVolume(id, 60);
                player.PlaySound(id, file, false);
                int outputId = player.GetOutputID(id);

                SoundPlayerEvent polled = null;
                // A poll can return null when no event arrives within its wait, so up to four
                // polls are made and the loop stops at the first non-null result.
                for (int i = 0; i < 4 && polled == null; i++)
                {
                    polled = player.PollForUPOSEvent(id);
                }
                Assert.NotNull(polled.OutputCompleteEvent);
                Assert.Equal(outputId, polled.OutputCompleteEvent.OutputID);
                player.SetEventResponse(id, new SoundPlayerEventResponse { OutputCompleteEventResponse = new OutputCompleteEventResponse { EventID = polled.OutputCompleteEvent.EventID } });
                // The expected line combines the file's name, its size and the volume of 60 set
                // above.
                Assert.Contains("PlaySound: " + Path.GetFileName(file) + " (44 bytes) at volume 60", File.ReadAllLines(HostFixture.DevicePath("SoundPlayer.out")));

                player.CloseDevice(id);
                player.CloseSession(id);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
