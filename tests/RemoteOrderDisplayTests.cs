/*
 * Shows an order on a remote order display in async mode. Two DisplayData calls to unit 1 each
 * complete with their own OutputCompleteEvent, acknowledged in turn, and the output file must hold
 * both texts joined on row 0. The test then expects unit 4 to fault with Illegal, and output to
 * fault with Disabled once the device is disabled.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.RemoteOrderDisplay.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class RemoteOrderDisplayTests
    {
        private static RemoteOrderDisplay Connect()
        {
            return new ChannelFactory<RemoteOrderDisplay>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/RemoteOrderDisplay").CreateChannel();
        }

        [Fact]
        public void AnOrderIsDisplayed()
        {
            RemoteOrderDisplay display = Connect();
            string id = Guid.NewGuid().ToString();
            // The Guid prefix makes the text unique, so the Contains check can only match this
            // run's output.
            string order = "ORDER " + id.Substring(0, 8);
            display.OpenSession(id, null);
            display.OpenDevice(id);
            display.Claim(id, 1000);
            display.SetDeviceEnabled(id, true);

            display.SetAsyncMode(id, true);
            display.DisplayData(id, 1, 0, 0, 0, "ORDER 12");
            // Column 9 follows "ORDER 12" in columns 0 to 7 and a blank column 8, which gives the
            // expected "ORDER 12 " + order line.
            display.DisplayData(id, 1, 0, 9, 0, order);

            // One completion arrives per DisplayData call, hence two polls.
            for (int output = 0; output < 2; output++)
            {
                RemoteOrderDisplayEvent polled = display.PollForUPOSEvent(id);
                Assert.NotNull(polled.OutputCompleteEvent);
                display.SetEventResponse(id, new RemoteOrderDisplayEventResponse { OutputCompleteEventResponse = new OutputCompleteEventResponse { EventID = polled.OutputCompleteEvent.EventID } });
            }
            Assert.Contains("Unit 1 row 0: ORDER 12 " + order, File.ReadAllText(HostFixture.DevicePath("RemoteOrderDisplay.out")));

            // Only unit 1 is expected to accept output; unit 4 faults with Illegal.
            FaultException<UposException> offline = Assert.Throws<FaultException<UposException>>(() => display.DisplayData(id, 4, 0, 0, 0, order));
            Assert.Equal(ErrorCode.Illegal, offline.Detail.ErrorCode);
            display.SetDeviceEnabled(id, false);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => display.DisplayData(id, 1, 0, 0, 0, order));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            display.CloseDevice(id);
            display.CloseSession(id);
        }
    }
}
