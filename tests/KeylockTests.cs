/*
 * Claims a keylock and checks that waiting for a key change while disabled faults with Disabled.
 * It then enables the device, feeds a position name and waits for position 3. The test expects the
 * same change as a status update event as well, which it acknowledges.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.Keylock.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class KeylockTests
    {
        [Fact]
        public void AFedKeyPositionIsReportedWithAStatusUpdate()
        {
            Keylock keylock = new ChannelFactory<Keylock>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/Keylock").CreateChannel();
            string id = Guid.NewGuid().ToString();
            keylock.OpenSession(id, null);
            keylock.OpenDevice(id);
            keylock.Claim(id, 1000);
            // The position 0 and 100 ms timeout are only reached if the call gets past the enabled
            // check.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => keylock.WaitForKeylockChange(id, 0, 100));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            keylock.SetDeviceEnabled(id, true);
            // The test expects the fed name "Supervisor" to map to key position 3, and gives the
            // wait 10 s to see it.
            File.AppendAllText(HostFixture.DevicePath("Keylock.in"), "Supervisor\n");
            keylock.WaitForKeylockChange(id, 3, 10000);
            Assert.Equal(3, keylock.GetKeyPosition(id));

            KeylockEvent polled = keylock.PollForUPOSEvent(id);
            Assert.NotNull(polled.StatusUpdateEvent);
            Assert.Equal(3, polled.StatusUpdateEvent.Status);
            keylock.SetEventResponse(id, new KeylockEventResponse { StatusUpdateEventResponse = new StatusUpdateEventResponse { EventID = polled.StatusUpdateEvent.EventID } });

            keylock.CloseDevice(id);
            keylock.CloseSession(id);
        }
    }
}
