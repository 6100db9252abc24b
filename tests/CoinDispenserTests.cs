/*
 * Checks change paying on the coin dispenser service. Coins are loaded with AdjustCashCounts, and
 * the status update that follows is polled and answered. DispenseChange then takes coins from the
 * largest value down, as the remaining counts and the last line of the device output file show.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using UnifiedPOS.CoinDispenser.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class CoinDispenserTests
    {
        /// <summary>
        /// Builds one coin entry of the given nominal value and count for AdjustCashCounts.
        /// </summary>
        private static CashCount Coins(int value, int count)
        {
            return new CashCount { Type = CashCountType.Coin, NominalValue = value, Count = count };
        }

        [Fact]
        public void ChangeIsPaidInCoins()
        {
            CoinDispenser dispenser = new ChannelFactory<CoinDispenser>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/CoinDispenser").CreateChannel();
            string id = Guid.NewGuid().ToString();
            dispenser.OpenSession(id, null);
            dispenser.OpenDevice(id);
            dispenser.Claim(id, 1000);
            // Dispensing while claimed but not yet enabled fails with Disabled.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => dispenser.DispenseChange(id, 10));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);
            dispenser.SetDeviceEnabled(id, true);

            dispenser.AdjustCashCounts(id, new CashCountList { Coins(100, 3), Coins(50, 2), Coins(10, 5) });
            CoinDispenserEvent polled = dispenser.PollForUPOSEvent(id);
            Assert.Equal(1, polled.StatusUpdateEvent.Status);
            dispenser.SetEventResponse(id, new CoinDispenserEventResponse { StatusUpdateEventResponse = new StatusUpdateEventResponse { EventID = polled.StatusUpdateEvent.EventID } });
            Assert.Equal(CoinDispenserStatus.Ok, dispenser.GetDispenserStatus(id));

            // 180 is paid as 100 × 1 + 50 × 1 + 10 × 3, which takes the loaded 3, 2 and 5 coins
            // down to 2, 1 and 2.
            dispenser.DispenseChange(id, 180);
            string[] counts = dispenser.ReadCashCounts(id).Counts.Select(c => c.NominalValue + ":" + c.Count).ToArray();
            // The remaining counts are listed by ascending value.
            Assert.Equal(new[] { "10:2", "50:1", "100:2" }, counts);
            Assert.EndsWith("coin 100 x1, coin 50 x1, coin 10 x3", File.ReadAllLines(HostFixture.DevicePath("CoinDispenser.out")).Last());

            dispenser.CloseDevice(id);
            dispenser.CloseSession(id);
        }
    }
}
