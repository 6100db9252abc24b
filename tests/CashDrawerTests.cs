/*
 * Checks the CashDrawer web service. Opening is refused while the drawer is disabled. After
 * enabling, an open sets DrawerOpened and queues status 1. A close line appended to the device's
 * input file then lets WaitForDrawerClose return with the drawer shut and status 0 queued.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.CashDrawer.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class CashDrawerTests
    {
        private static CashDrawer Connect()
        {
            return new ChannelFactory<CashDrawer>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/CashDrawer").CreateChannel();
        }

        [Fact]
        public void TheDrawerOpensAndIsClosedByHand()
        {
            CashDrawer drawer = Connect();
            string id = Guid.NewGuid().ToString();
            drawer.OpenSession(id, null);
            drawer.OpenDevice(id);
            drawer.Claim(id, 1000);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => drawer.OpenDrawer(id));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            drawer.SetDeviceEnabled(id, true);
            drawer.OpenDrawer(id);
            Assert.True(drawer.GetDrawerOpened(id));
            CashDrawerEvent polled = drawer.PollForUPOSEvent(id);
            Assert.Equal(1, polled.StatusUpdateEvent.Status);
            drawer.SetEventResponse(id, new CashDrawerEventResponse { StatusUpdateEventResponse = new StatusUpdateEventResponse { EventID = polled.StatusUpdateEvent.EventID } });

            File.AppendAllText(HostFixture.DevicePath("CashDrawer.in"), "close\n");
            // In UnifiedPOS order these are beep timeout 10000 ms, frequency 800 Hz, duration 100
            // ms and delay 500 ms; the close line is written before the call so the wait can end
            // on it.
            drawer.WaitForDrawerClose(id, 10000, 800, 100, 500);
            Assert.False(drawer.GetDrawerOpened(id));
            polled = drawer.PollForUPOSEvent(id);
            Assert.Equal(0, polled.StatusUpdateEvent.Status);
            drawer.SetEventResponse(id, new CashDrawerEventResponse { StatusUpdateEventResponse = new StatusUpdateEventResponse { EventID = polled.StatusUpdateEvent.EventID } });

            drawer.CloseDevice(id);
            drawer.CloseSession(id);
        }
    }
}
