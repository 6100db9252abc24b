// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated coin dispenser. It holds a
// count per coin value: AdjustCashCounts sets the counts, DispenseChange pays an amount with the
// largest coins first (all or none; an amount it can't make up is Extended with OverDispense) and
// appends the coins to devices/CoinDispenser.out, ReadCashCounts reads the counts back.
// DispenserStatus follows the counts, and a change of it raises a StatusUpdateEvent with the new
// status (1 ok, 2 empty, 3 nearly empty).
namespace Microsoft.PointOfService
{
    public enum CoinDispenserStatus
    {
        Ok = 1,
        Empty = 2,
        NearEmpty = 3,
        Jam = 4,
    }

    public class CoinDispenser : CashDevice
    {
        private const int NearEmptyPieces = 3;
        private CoinDispenserStatus dispenserStatus = CoinDispenserStatus.Empty;

        public CoinDispenser()
            : base(CashCountType.Coin)
        {
        }

        public bool CapEmptySensor { get { VerifyOpen(); return true; } }
        public bool CapJamSensor { get { VerifyOpen(); return false; } }
        public bool CapNearEmptySensor { get { VerifyOpen(); return true; } }
        public CoinDispenserStatus DispenserStatus { get { VerifyOpen(); return dispenserStatus; } }

        public void DispenseChange(int amount)
        {
            VerifyEnabled();
            lock (Cash)
            {
                CashCount[] coins = Cash.Change(amount);
                Cash.Take(coins);
                WriteOutput("DispenseChange " + amount + ": " + CashStore.Describe(coins));
                CashChanged();
            }
        }

        protected override void CashChanged()
        {
            CashChangerStatus empty = Cash.EmptyStatus(NearEmptyPieces);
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
