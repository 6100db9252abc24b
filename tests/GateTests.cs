/*
 * Opens the gate through the service and closes it through its input file. OpenGate needs the
 * device enabled, and each status change is polled as a status update and answered.
 * WaitForGateClose times out until a "close" line is fed.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.Gate.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class GateTests
    {
        /// <summary>
        /// Creates a channel to the gate endpoint.
        /// </summary>
        private static Gate Connect()
        {
            return new ChannelFactory<Gate>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/Gate").CreateChannel();
        }

        [Fact]
        public void TheGateOpensAndIsClosedByHand()
        {
            Gate gate = Connect();
            string id = Guid.NewGuid().ToString();
            gate.OpenSession(id, null);
            gate.OpenDevice(id);
            gate.Claim(id, 1000);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => gate.OpenGate(id));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            gate.SetDeviceEnabled(id, true);
            gate.OpenGate(id);
            Assert.Equal(GateStatus.Open, gate.GetGateStatus(id));
            GateEvent polled = gate.PollForUPOSEvent(id);
            // Opening raises a status update with status 12, and the close below raises 11.
            Assert.Equal(12, polled.StatusUpdateEvent.Status);
            gate.SetEventResponse(id, new GateEventResponse { StatusUpdateEventResponse = new StatusUpdateEventResponse { EventID = polled.StatusUpdateEvent.EventID } });
            // While the gate is still open, a 200 ms wait fails with Timeout.
            fault = Assert.Throws<FaultException<UposException>>(() => gate.WaitForGateClose(id, 200));
            Assert.Equal(ErrorCode.Timeout, fault.Detail.ErrorCode);

            // Feeding "close" lets the 10000 ms wait return, and the status reads Closed
            // afterwards.
            File.AppendAllText(HostFixture.DevicePath("Gate.in"), "close\n");
            gate.WaitForGateClose(id, 10000);
            Assert.Equal(GateStatus.Closed, gate.GetGateStatus(id));
            polled = gate.PollForUPOSEvent(id);
            Assert.Equal(11, polled.StatusUpdateEvent.Status);
            gate.SetEventResponse(id, new GateEventResponse { StatusUpdateEventResponse = new StatusUpdateEventResponse { EventID = polled.StatusUpdateEvent.EventID } });

            gate.CloseDevice(id);
            gate.CloseSession(id);
        }
    }
}
