/*
 * Checks a bill deposit on the BillAcceptor web service. After the device is enabled with
 * real-time data and data events on, two bill lines are appended to the device's input file. A
 * data event is then polled and acknowledged, and the test waits for the deposit amount. The
 * deposit is fixed and ended before its total and cash counts are compared.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using UnifiedPOS.BillAcceptor.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class BillAcceptorTests
    {
        /// <summary>
        /// Builds a channel to the service on local port 8080; state is told apart by the session
        /// id passed on every call.
        /// </summary>
        private static BillAcceptor Connect()
        {
            return new ChannelFactory<BillAcceptor>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/BillAcceptor").CreateChannel();
        }

        [Fact]
        public void ADepositOfFedBillsIsCounted()
        {
            BillAcceptor acceptor = Connect();
            string id = Guid.NewGuid().ToString();
            acceptor.OpenSession(id, null);
            acceptor.OpenDevice(id);
            acceptor.Claim(id, 1000);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => acceptor.BeginDeposit(id));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            acceptor.SetDeviceEnabled(id, true);
            acceptor.SetRealTimeDataEnabled(id, true);
            acceptor.SetDataEventEnabled(id, true);
            acceptor.BeginDeposit(id);
            // Each line is value:count, so 1000:1 and 5000:1 should make a deposit of 1000 + 5000
            // = 6000, matching the count string checked below.
            File.AppendAllText(HostFixture.DevicePath("BillAcceptor.in"), "1000:1\n5000:1\n");

            BillAcceptorEvent polled = acceptor.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            acceptor.SetEventResponse(id, new BillAcceptorEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });
            // Polls up to 100 times at 100 ms, about ten seconds, until both fed bills are
            // counted; the loop stops early once the amount reaches 6000.
            for (int i = 0; i < 100 && acceptor.GetDepositAmount(id) < 6000; i++)
            {
                Thread.Sleep(100);
            }
            acceptor.FixDeposit(id);
            acceptor.EndDeposit(id, 11);

            Assert.Equal(6000, acceptor.GetDepositAmount(id));
            CashCounts counts = acceptor.ReadCashCounts(id);
            Assert.Equal("1000:1,5000:1", string.Join(",", counts.Counts.Select(c => c.NominalValue + ":" + c.Count)));

            acceptor.CloseDevice(id);
            acceptor.CloseSession(id);
        }
    }
}
