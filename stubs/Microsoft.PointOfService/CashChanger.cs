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
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.PointOfService
{
    public class CashChanger : PosDevice
    {
        private const int NearEmptyPieces = 3;
        private const int NearFullPieces = 180;
        private const int FullPieces = 200;
        private readonly CashStore cash = new CashStore();
        private readonly CashAsync asyncWork = new CashAsync();
        private readonly string[] currencyCodes = { "EUR", "USD" };
        private readonly CashDeposit deposit = new CashDeposit();
        private string currencyCode = "EUR";
        private int currentExit = 1;
        private int currentService;
        private CashChangerStatus deviceStatus = CashChangerStatus.Empty;
        private CashChangerFullStatus fullStatus = CashChangerFullStatus.Ok;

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
        public bool RealTimeDataEnabled { get; set; }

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

        /// <summary>The currencies a deposit takes: the one in use.</summary>
        public string[] DepositCodeList { get { VerifyOpen(); return new[] { currencyCode }; } }

        /// <summary>The bill and coin values the changer holds.</summary>
        public CashUnits CurrencyCashList
        {
            get { VerifyOpen(); lock (cash) { return new CashUnits(cash.Values(CashCountType.Bill), cash.Values(CashCountType.Coin)); } }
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
        public CashDepositStatus DepositStatus { get { VerifyOpen(); return deposit.Status; } }
        public int DepositAmount { get { VerifyOpen(); return deposit.Amount; } }
        public CashCount[] DepositCounts { get { VerifyOpen(); return deposit.Counts; } }

        public void AdjustCashCounts(IEnumerable<CashCount> cashCounts)
        {
            VerifyEnabled();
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
            asyncWork.Run(() => Dispense("DispenseChange " + amount, () => cash.Change(amount)), QueueStatusUpdate);
        }

        public void BeginDeposit()
        {
            VerifyNoDeposit();
            deposit.Begin();
        }

        public void PauseDeposit(CashDepositPause control)
        {
            VerifyEnabled();
            deposit.Pause(control);
        }

        public void FixDeposit()
        {
            VerifyEnabled();
            deposit.Fix();
        }

        public void EndDeposit(CashDepositAction action)
        {
            VerifyEnabled();
            lock (cash)
            {
                deposit.End(action, cash, WriteOutput);
                UpdateStatus();
            }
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
            if (deposit.Add(new CashCount(words[0] == "bill" ? CashCountType.Bill : CashCountType.Coin, value, count)) && RealTimeDataEnabled)
            {
                QueueData(0, () => { });
            }
        }

        private void VerifyNoDeposit()
        {
            VerifyEnabled();
            if (deposit.Status == CashDepositStatus.Count)
            {
                throw new PosControlException("A deposit is in progress.", ErrorCode.Illegal);
            }
        }

        private void Dispense(string what, Func<CashCount[]> pieces)
        {
            lock (cash)
            {
                CashCount[] counts = pieces();
                cash.Take(counts);
                WriteOutput(what + " " + currencyCode + " exit " + currentExit + ": " + CashStore.Describe(counts));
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
            CashChangerFullStatus full = cash.FullStatus(NearFullPieces, FullPieces);
            if (full != fullStatus)
            {
                fullStatus = full;
                QueueStatusUpdate(full == CashChangerFullStatus.Ok ? 23 : (int)full);
            }
        }
    }
}
