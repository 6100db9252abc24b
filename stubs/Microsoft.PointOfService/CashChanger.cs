// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated cash changer with one exit.
// It holds a count per bill and coin value: AdjustCashCounts sets the counts, DispenseCash and
// DispenseChange take cash out (all or none; more than it holds is Extended with OverDispense) and
// append what they gave to devices/CashChanger.out, ReadCashCounts reads the counts back.
// DispenseChange pays the amount with the largest pieces first. Between BeginDeposit and
// FixDeposit each line appended to devices/CashChanger.in is cash put in, "bill 20", "coin 50" or
// "coin 1 x3" (a DataEvent follows each while RealTimeDataEnabled is set); EndDeposit keeps it, or
// gives it back (appended to the .out file) with Repay. DeviceStatus and FullStatus follow the
// counts; a change of either raises a StatusUpdateEvent (11/12/13 empty, 21/22/23 full). With
// AsyncMode set, DispenseCash and DispenseChange return at once and a StatusUpdateEvent 91 follows.
using System;

namespace Microsoft.PointOfService
{
    public class CashChanger : CashDepositDevice
    {
        private const int NearEmptyPieces = 3;
        private const int NearFullPieces = 180;
        private const int FullPieces = 200;
        private readonly CashAsync asyncWork = new CashAsync();
        private int currentExit = 1;
        private int currentService;
        private CashChangerStatus deviceStatus = CashChangerStatus.Empty;
        private CashChangerFullStatus fullStatus = CashChangerFullStatus.Ok;

        public CashChanger()
            : base(CashCountType.Bill, CashCountType.Coin)
        {
        }

        public bool CapDeposit { get { VerifyOpen(); return true; } }
        public bool CapDepositDataEvent { get { VerifyOpen(); return true; } }
        public bool CapDiscrepancy { get { VerifyOpen(); return false; } }
        public bool CapEmptySensor { get { VerifyOpen(); return true; } }
        public bool CapFullSensor { get { VerifyOpen(); return true; } }
        public bool CapJamSensor { get { VerifyOpen(); return false; } }
        public bool CapNearEmptySensor { get { VerifyOpen(); return true; } }
        public bool CapNearFullSensor { get { VerifyOpen(); return true; } }
        public bool CapPauseDeposit { get { VerifyOpen(); return true; } }
        public bool CapRealTimeData { get { VerifyOpen(); return true; } }
        public bool CapRepayDeposit { get { VerifyOpen(); return true; } }

        public bool AsyncMode { get { return asyncWork.Mode; } set { asyncWork.Mode = value; } }
        public int AsyncResultCode { get { return asyncWork.ResultCode; } }
        public int AsyncResultCodeExtended { get { return asyncWork.ResultCodeExtended; } }

        public string CurrencyCode { get { return Currency; } set { Currency = value; } }
        public string[] CurrencyCodeList { get { return Currencies; } }

        /// <summary>The bill and coin values the changer holds.</summary>
        public CashUnits CurrencyCashList
        {
            get { VerifyOpen(); lock (Cash) { return new CashUnits(Cash.Values(CashCountType.Bill), Cash.Values(CashCountType.Coin)); } }
        }

        /// <summary>The values the current exit can dispense: all of them, there is one exit.</summary>
        public CashUnits ExitCashList { get { return CurrencyCashList; } }

        /// <summary>The values a deposit takes: those the changer holds.</summary>
        public CashUnits DepositCashList { get { return CurrencyCashList; } }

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

        public int ServiceCount { get { VerifyOpen(); return 1; } }
        public int ServiceIndex { get { VerifyOpen(); return 1; } }

        public int CurrentService
        {
            get { VerifyOpen(); return currentService; }
            set
            {
                VerifyOpen();
                if (value < 0 || value > ServiceCount)
                {
                    throw new PosControlException("No such service.", ErrorCode.Illegal);
                }
                currentService = value;
            }
        }

        public CashChangerStatus DeviceStatus { get { VerifyOpen(); return deviceStatus; } }
        public CashChangerFullStatus FullStatus { get { VerifyOpen(); return fullStatus; } }

        public void DispenseCash(CashCount[] cashCounts)
        {
            VerifyNoDeposit();
            if (cashCounts.Length == 0)
            {
                throw new PosControlException("Cash to dispense expected.", ErrorCode.Illegal);
            }
            asyncWork.Run(() => Dispense("DispenseCash", () => cashCounts), QueueStatusUpdate);
        }

        public void DispenseChange(int amount)
        {
            VerifyNoDeposit();
            if (amount <= 0)
            {
                throw new PosControlException("Amount must be positive.", ErrorCode.Illegal);
            }
            asyncWork.Run(() => Dispense("DispenseChange " + amount, () => Cash.Change(amount)), QueueStatusUpdate);
        }

        /// <summary>One line of devices/CashChanger.in: cash put in while a deposit counts.</summary>
        protected override void OnInput(string line)
        {
            string[] words = line.Trim().ToLowerInvariant().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int value;
            int count = 1;
            if (words.Length < 2 || (words[0] != "bill" && words[0] != "coin") || !int.TryParse(words[1], out value) || value <= 0
                || (words.Length > 2 && !(words[2].StartsWith("x") && int.TryParse(words[2].Substring(1), out count) && count > 0)))
            {
                return;
            }
            Insert(new CashCount(words[0] == "bill" ? CashCountType.Bill : CashCountType.Coin, value, count));
        }

        private void Dispense(string what, Func<CashCount[]> pieces)
        {
            lock (Cash)
            {
                CashCount[] counts = pieces();
                Cash.Take(counts);
                WriteOutput(what + " " + Currency + " exit " + currentExit + ": " + CashStore.Describe(counts));
                CashChanged();
            }
        }

        protected override void CashChanged()
        {
            ReportEmpty(ref deviceStatus, NearEmptyPieces);
            ReportFull(ref fullStatus, NearFullPieces, FullPieces);
        }
    }
}
