/*
 * Claims a POS power device and checks that StandbyPOS faults with Disabled while disabled. It
 * then enables the device and feeds a battery level of 40. The test expects a status update with
 * status 21, then reads the capacity back in percent and in seconds.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.POSPower.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class POSPowerTests
    {
        [Fact]
        public void AFedBatteryLevelIsReported()
        {
            POSPower power = new ChannelFactory<POSPower>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/POSPower").CreateChannel();
            string id = Guid.NewGuid().ToString();
            power.OpenSession(id, null);
            power.OpenDevice(id);
            power.Claim(id, 1000);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => power.StandbyPOS(id, SystemStateChangeReason.Request));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);
            power.SetDeviceEnabled(id, true);
            // The level is fed as a single text line.
            File.AppendAllText(HostFixture.DevicePath("PosPower.in"), "40\n");

            POSPowerEvent polled = power.PollForUPOSEvent(id);
            Assert.NotNull(polled.StatusUpdateEvent);
            Assert.Equal(21, polled.StatusUpdateEvent.Status);
            power.SetEventResponse(id, new POSPowerEventResponse { StatusUpdateEventResponse = new StatusUpdateEventResponse { EventID = polled.StatusUpdateEvent.EventID } });
            Assert.Equal(40, power.GetBatteryCapacityRemaining(id));
            // The test expects 1440 seconds for the fed level of 40, which is 36 s per unit.
            Assert.Equal(1440, power.GetBatteryCapacityRemainingInSeconds(id));

            power.CloseDevice(id);
            power.CloseSession(id);
        }
    }
}
