/*
 * Drives one coin deposit through the coin acceptor's SOAP endpoint. A session is opened, claimed
 * and enabled, then coin lines of the form value:count are appended to the device input file. Each
 * line raises a data event that is polled and answered before the deposit is fixed and ended. The
 * deposit amount and the cash counts then show how the fed lines add up.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using UnifiedPOS.CoinAcceptor.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class CoinAcceptorTests
    {
        [Fact]
        public void FedCoinsAreTakenInADeposit()
        {
            CoinAcceptor acceptor = new ChannelFactory<CoinAcceptor>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/CoinAcceptor").CreateChannel();
            string id = Guid.NewGuid().ToString();
            acceptor.OpenSession(id, null);
            acceptor.OpenDevice(id);
            acceptor.Claim(id, 1000);
            acceptor.SetDeviceEnabled(id, true);
            acceptor.SetRealTimeDataEnabled(id, true);
            acceptor.SetDataEventEnabled(id, true);
            // Fixing a deposit before BeginDeposit is refused with Illegal, so a deposit has to be
            // begun first.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => acceptor.FixDeposit(id));
            Assert.Equal(ErrorCode.Illegal, fault.Detail.ErrorCode);

            acceptor.BeginDeposit(id);
            File.AppendAllText(HostFixture.DevicePath("CoinAcceptor.in"), "100:3\n");
            CoinAcceptorEvent polled = acceptor.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            acceptor.SetEventResponse(id, new CoinAcceptorEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });
            // Data events are enabled again before the next line is fed, because the second poll
            // expects a data event for the 50:1 line.
            acceptor.SetDataEventEnabled(id, true);
            File.AppendAllText(HostFixture.DevicePath("CoinAcceptor.in"), "50:1\n");
            polled = acceptor.PollForUPOSEvent(id);
            acceptor.SetEventResponse(id, new CoinAcceptorEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });
            acceptor.FixDeposit(id);
            acceptor.EndDeposit(id, CashDepositAction.NoChange);

            // 100 × 3 + 50 × 1 = 350, the sum of both fed lines.
            Assert.Equal(350, acceptor.GetDepositAmount(id));
            // The counts come back in ascending nominal value, so 50 is listed before 100 even
            // though 100 was fed first.
            Assert.Equal(new[] { "50:1", "100:3" }, acceptor.ReadCashCounts(id).Counts.Select(c => c.NominalValue + ":" + c.Count).ToArray());

            acceptor.CloseDevice(id);
            acceptor.CloseSession(id);
        }
    }
}
