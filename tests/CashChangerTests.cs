/*
 * Two tests on the CashChanger web service, each in its own session. The first loads bills and
 * coins, pays change, and checks the remaining counts and the payout line in the output file. It
 * then shows that change is refused while a deposit is open. The second feeds coins through the
 * input file during a deposit, then checks the deposit amount and that the coins are kept in the
 * counts.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using UnifiedPOS.CashChanger.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class CashChangerTests
    {
        private static CashCount Cash(CashCountType type, int value, int count)
        {
            return new CashCount { Type = type, NominalValue = value, Count = count };
        }

        [Fact]
        public void ChangeIsPaidInBillsAndCoins()
        {
            CashChanger changer = new ChannelFactory<CashChanger>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/CashChanger").CreateChannel();
            string id = Guid.NewGuid().ToString();
            changer.OpenSession(id, null);
            changer.OpenDevice(id);
            changer.Claim(id, 1000);
            changer.SetDeviceEnabled(id, true);
            changer.AdjustCashCounts(id, new CashCountList
            {
                Cash(CashCountType.Bill, 1000, 2), Cash(CashCountType.Bill, 500, 2),
                Cash(CashCountType.Coin, 200, 5), Cash(CashCountType.Coin, 50, 5), Cash(CashCountType.Coin, 10, 10),
            });

            // Worked: 1760 = 1000 + 500 + 200 + 50 + 10, one unit of each, paid largest first as
            // the log line shows; this leaves one bill each of 1000 and 500, and coins of 200:4,
            // 50:4 and 10:9.
            changer.DispenseChange(id, 1760);
            string[] counts = changer.ReadCashCounts(id).Counts.Select(c => c.Type + " " + c.NominalValue + ":" + c.Count).ToArray();
            // The expected order is bills then coins, each by ascending value, exactly as
            // returned; no sort is applied here.
            Assert.Equal(new[] { "Bill 500:1", "Bill 1000:1", "Coin 10:9", "Coin 50:4", "Coin 200:4" }, counts);
            Assert.EndsWith("bill 1000 x1, bill 500 x1, coin 200 x1, coin 50 x1, coin 10 x1", File.ReadAllLines(HostFixture.DevicePath("CashChanger.out")).Last());

            changer.BeginDeposit(id);
            // While a deposit is open, paying change faults with Illegal; FixDeposit and
            // EndDeposit then close the deposit without change.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => changer.DispenseChange(id, 10));
            Assert.Equal(ErrorCode.Illegal, fault.Detail.ErrorCode);
            changer.FixDeposit(id);
            changer.EndDeposit(id, CashDepositAction.NoChange);

            changer.CloseDevice(id);
            changer.CloseSession(id);
        }

        [Fact]
        public void CashFedInADepositIsCountedAndKept()
        {
            CashChanger changer = new ChannelFactory<CashChanger>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/CashChanger").CreateChannel();
            string id = Guid.NewGuid().ToString();
            changer.OpenSession(id, null);
            changer.OpenDevice(id);
            changer.Claim(id, 1000);
            changer.SetDeviceEnabled(id, true);
            changer.SetRealTimeDataEnabled(id, true);
            changer.SetDataEventEnabled(id, true);

            changer.BeginDeposit(id);
            // The fed line uses the same type value xcount form as the payout log: two 100 coins,
            // worth 200.
            File.AppendAllText(HostFixture.DevicePath("CashChanger.in"), "coin 100 x2\n");
            CashChangerEvent polled = changer.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            changer.SetEventResponse(id, new CashChangerEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });
            Assert.Equal(200, changer.GetDepositAmount(id));
            changer.FixDeposit(id);
            changer.EndDeposit(id, CashDepositAction.NoChange);
            // The count must be exactly 2, so the test relies on no 100 coins being held before
            // this deposit.
            Assert.Equal(2, changer.ReadCashCounts(id).Counts.Single(c => c.Type == CashCountType.Coin && c.NominalValue == 100).Count);

            changer.CloseDevice(id);
            changer.CloseSession(id);
        }
    }
}
