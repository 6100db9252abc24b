// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated bill dispenser with one exit.
// It holds a count per bill value: AdjustCashCounts sets the counts, DispenseCash takes bills out
// (all or none; more than it holds is Extended with OverDispense) and appends what it dispensed to
// devices/BillDispenser.out, ReadCashCounts reads them back. DeviceStatus follows the counts, and
// a change of it raises a StatusUpdateEvent (11 empty, 12 nearly empty, 13 empty ok). With
// AsyncMode set, DispenseCash returns at once and a StatusUpdateEvent 91 (async) tells that it ended,
// with AsyncResultCode / AsyncResultCodeExtended holding its result.
using System.Linq;

namespace Microsoft.PointOfService
{
    public class BillDispenser : CashDevice
    {
        private const int NearEmptyPieces = 3;
        private readonly CashAsync asyncWork = new CashAsync();
        private int currentExit = 1;
        private CashChangerStatus deviceStatus = CashChangerStatus.Empty;

        public BillDispenser()
            : base(CashCountType.Bill)
        {
        }

        public bool CapDiscrepancy { get { VerifyOpen(); return false; } }
        public bool CapEmptySensor { get { VerifyOpen(); return true; } }
        public bool CapJamSensor { get { VerifyOpen(); return false; } }
        public bool CapNearEmptySensor { get { VerifyOpen(); return true; } }

        public bool AsyncMode { get { return asyncWork.Mode; } set { asyncWork.Mode = value; } }
        public int AsyncResultCode { get { return asyncWork.ResultCode; } }
        public int AsyncResultCodeExtended { get { return asyncWork.ResultCodeExtended; } }

        public string CurrencyCode { get { return Currency; } set { Currency = value; } }
        public string[] CurrencyCodeList { get { return Currencies; } }

        /// <summary>The bill values the dispenser holds.</summary>
        public CashUnits CurrencyCashList { get { VerifyOpen(); lock (Cash) { return new CashUnits(Cash.Values(CashCountType.Bill), new int[0]); } } }

        /// <summary>The bill values the current exit can dispense: all of them, there is one exit.</summary>
        public CashUnits ExitCashList { get { return CurrencyCashList; } }

        public int DeviceExits { get { VerifyOpen(); return 1; } }

        public int CurrentExit
        {
            get { VerifyOpen(); return currentExit; }
            set
            {
                VerifyOpen();
                if (value < 1 || value > DeviceExits)
                {
                    throw new PosControlException("No such exit.", ErrorCode.Illegal);
                }
                currentExit = value;
            }
        }

        public CashChangerStatus DeviceStatus { get { VerifyOpen(); return deviceStatus; } }

        public void DispenseCash(CashCount[] cashCounts)
        {
            VerifyEnabled();
            if (cashCounts.Length == 0 || cashCounts.Any(c => c.Type != CashCountType.Bill))
            {
                throw new PosControlException("Bills to dispense expected.", ErrorCode.Illegal);
            }
            asyncWork.Run(() => Dispense(cashCounts), QueueStatusUpdate);
        }

        private void Dispense(CashCount[] cashCounts)
        {
            lock (Cash)
            {
                Cash.Take(cashCounts);
                WriteOutput("DispenseCash " + Currency + " exit " + currentExit + ": " + CashStore.Describe(cashCounts));
                CashChanged();
            }
        }

        protected override void CashChanged()
        {
            ReportEmpty(ref deviceStatus, NearEmptyPieces);
        }
    }
}
