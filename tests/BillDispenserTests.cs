/*
 * Checks that the BillDispenser web service loads its cash counts, pays out bills and logs each
 * payout as a line in its output file. It also checks that a payout larger than the bills held is
 * refused and leaves the counts unchanged. The Bills helper turns value/count pairs into a list of
 * bill entries.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using UnifiedPOS.BillDispenser.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class BillDispenserTests
    {
        /// <summary>
        /// Arguments come in pairs of nominal value and count, so Bills(20, 5, 10, 3) means five
        /// 20s and three 10s; an odd length makes valueAndCount[i + 1] throw
        /// IndexOutOfRangeException.
        /// </summary>
        private static CashCountList Bills(params int[] valueAndCount)
        {
            CashCountList list = new CashCountList();
            for (int i = 0; i < valueAndCount.Length; i += 2)
            {
                list.Add(new CashCount { Type = CashCountType.Bill, NominalValue = valueAndCount[i], Count = valueAndCount[i + 1] });
            }
            return list;
        }

        [Fact]
        public void BillsAreDispensedAndTheRestIsCounted()
        {
            BillDispenser dispenser = new ChannelFactory<BillDispenser>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/BillDispenser").CreateChannel();
            string id = Guid.NewGuid().ToString();
            dispenser.OpenSession(id, null);
            dispenser.OpenDevice(id);
            // The device is open but not claimed, so reading counts must fault with NotClaimed.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => dispenser.ReadCashCounts(id));
            Assert.Equal(ErrorCode.NotClaimed, fault.Detail.ErrorCode);
            dispenser.Claim(id, 1000);
            dispenser.SetDeviceEnabled(id, true);

            dispenser.AdjustCashCounts(id, Bills(20, 5, 10, 3));
            BillDispenserEvent polled = dispenser.PollForUPOSEvent(id);
            Assert.Equal(13, polled.StatusUpdateEvent.Status);
            dispenser.SetEventResponse(id, new BillDispenserEventResponse { StatusUpdateEventResponse = new StatusUpdateEventResponse { EventID = polled.StatusUpdateEvent.EventID } });

            dispenser.DispenseCash(id, Bills(20, 2, 10, 1));
            CashCounts rest = dispenser.ReadCashCounts(id);
            // Worked: five 20s and three 10s, less two 20s and one 10, leave 20:3 and 10:2;
            // sorting as strings puts "10:2" first.
            Assert.Equal(new[] { "10:2", "20:3" }, rest.Counts.Select(c => c.NominalValue + ":" + c.Count).OrderBy(s => s).ToArray());
            Assert.EndsWith("bill 20 x2, bill 10 x1", File.ReadAllLines(HostFixture.DevicePath("BillDispenser.out")).Last());

            // Four 20s are asked for with only three left, so the call faults with Extended and
            // extended code 201, and the following line checks the three 20s are still held.
            fault = Assert.Throws<FaultException<UposException>>(() => dispenser.DispenseCash(id, Bills(20, 4)));
            Assert.Equal(ErrorCode.Extended, fault.Detail.ErrorCode);
            Assert.Equal(201, fault.Detail.ErrorCodeExtended);
            Assert.Equal(3, dispenser.ReadCashCounts(id).Counts.Single(c => c.NominalValue == 20).Count);

            dispenser.CloseDevice(id);
            dispenser.CloseSession(id);
        }
    }
}
