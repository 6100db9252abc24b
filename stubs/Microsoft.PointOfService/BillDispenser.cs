// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated bill dispenser with one exit.
// It holds a count per bill value: AdjustCashCounts sets the counts, DispenseCash takes bills out
// (all or none; more than it holds is Extended with OverDispense) and appends what it dispensed to
// devices/BillDispenser.out, ReadCashCounts reads them back. DeviceStatus follows the counts, and
// a change of it raises a StatusUpdateEvent (11 empty, 12 nearly empty, 13 empty ok). With
// AsyncMode set, DispenseCash returns at once and a StatusUpdateEvent 91 (async) tells that it ended,
// with AsyncResultCode / AsyncResultCodeExtended holding its result.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.PointOfService
{
    public class BillDispenser : PosDevice
    {
        private const int NearEmptyPieces = 3;
        private readonly CashStore cash = new CashStore();
        private readonly CashAsync asyncWork = new CashAsync();
        private readonly string[] currencyCodes = { "EUR", "USD" };
        private string currencyCode = "EUR";
        private int currentExit = 1;
        private CashChangerStatus deviceStatus = CashChangerStatus.Empty;

        public bool CapDiscrepancy { get { VerifyOpen(); return false; } }
        public bool CapEmptySensor { get { VerifyOpen(); return true; } }
        public bool CapJamSensor { get { VerifyOpen(); return false; } }
        public bool CapNearEmptySensor { get { VerifyOpen(); return true; } }

        public bool AsyncMode { get { return asyncWork.Mode; } set { asyncWork.Mode = value; } }
        public int AsyncResultCode { get { return asyncWork.ResultCode; } }
        public int AsyncResultCodeExtended { get { return asyncWork.ResultCodeExtended; } }

        public string CurrencyCode
        {
            get { VerifyOpen(); return currencyCode; }
            set
            {
                VerifyOpen();
                if (!currencyCodes.Contains(value))
                {
                    throw new PosControlException("Currency not handled: " + value, ErrorCode.Illegal);
                }
                currencyCode = value;
            }
        }

        public string[] CurrencyCodeList { get { VerifyOpen(); return currencyCodes.ToArray(); } }

        /// <summary>The bill values the dispenser holds.</summary>
        public CashUnits CurrencyCashList { get { VerifyOpen(); lock (cash) { return new CashUnits(cash.Values(CashCountType.Bill), new int[0]); } } }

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

        public void AdjustCashCounts(IEnumerable<CashCount> cashCounts)
        {
            VerifyEnabled();
            if (cashCounts.Any(c => c.Type != CashCountType.Bill))
            {
                throw new PosControlException("A bill dispenser holds bills only.", ErrorCode.Illegal);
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
            lock (cash)
            {
                cash.Take(cashCounts);
                WriteOutput("DispenseCash " + currencyCode + " exit " + currentExit + ": " + CashStore.Describe(cashCounts));
                UpdateStatus();
            }
        }

        private void UpdateStatus()
        {
            CashChangerStatus status = cash.EmptyStatus(NearEmptyPieces);
            if (status != deviceStatus)
            {
                deviceStatus = status;
                QueueStatusUpdate(status == CashChangerStatus.Ok ? 13 : (int)status);
            }
        }
    }
}
