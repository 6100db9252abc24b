// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated coin dispenser. It holds a
// count per coin value: AdjustCashCounts sets the counts, DispenseChange pays an amount with the
// largest coins first (all or none; an amount it can't make up is Extended with OverDispense) and
// appends the coins to devices/CoinDispenser.out, ReadCashCounts reads the counts back.
// DispenserStatus follows the counts, and a change of it raises a StatusUpdateEvent with the new
// status (1 ok, 2 empty, 3 nearly empty).
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.PointOfService
{
    public enum CoinDispenserStatus
    {
        Ok = 1,
        Empty = 2,
        NearEmpty = 3,
        Jam = 4,
    }

    public class CoinDispenser : PosDevice
    {
        private const int NearEmptyPieces = 3;
        private readonly CashStore cash = new CashStore();
        private CoinDispenserStatus dispenserStatus = CoinDispenserStatus.Empty;

        public bool CapEmptySensor { get { VerifyOpen(); return true; } }
        public bool CapJamSensor { get { VerifyOpen(); return false; } }
        public bool CapNearEmptySensor { get { VerifyOpen(); return true; } }
        public CoinDispenserStatus DispenserStatus { get { VerifyOpen(); return dispenserStatus; } }

        public void AdjustCashCounts(IEnumerable<CashCount> cashCounts)
        {
            VerifyEnabled();
            if (cashCounts.Any(c => c.Type != CashCountType.Coin))
            {
                throw new PosControlException("A coin dispenser holds coins only.", ErrorCode.Illegal);
            }
            lock (cash)
            {
                cash.Set(cashCounts);
                UpdateStatus();
            }
        }

        public CashCounts ReadCashCounts()
        {
            VerifyEnabled();
            lock (cash)
            {
                return new CashCounts(cash.Read(), false);
            }
        }

        public void DispenseChange(int amount)
        {
            VerifyEnabled();
            lock (cash)
            {
                CashCount[] coins = cash.Change(amount);
                cash.Take(coins);
                WriteOutput("DispenseChange " + amount + ": " + CashStore.Describe(coins));
                UpdateStatus();
            }
        }

        private void UpdateStatus()
        {
            CashChangerStatus empty = cash.EmptyStatus(NearEmptyPieces);
            CoinDispenserStatus status = empty == CashChangerStatus.Empty ? CoinDispenserStatus.Empty
                : empty == CashChangerStatus.NearEmpty ? CoinDispenserStatus.NearEmpty : CoinDispenserStatus.Ok;
            if (status != dispenserStatus)
            {
                dispenserStatus = status;
                QueueStatusUpdate((int)status);
            }
        }
    }
}
