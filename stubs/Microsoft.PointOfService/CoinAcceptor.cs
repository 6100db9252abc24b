// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated coin acceptor. Between
// BeginDeposit and FixDeposit each line "<value>:<count>" appended to devices/CoinAcceptor.in is
// coins put in, counted in DepositAmount and DepositCounts (a DataEvent follows each while
// RealTimeDataEnabled is set); EndDeposit adds them to the coin counts that ReadCashCounts reads,
// or gives them back (appended to devices/CoinAcceptor.out) with Repay. AdjustCashCounts sets the
// counts. FullStatus follows the counts; a change of it raises a StatusUpdateEvent (21 full,
// 22 nearly full, 23 full ok).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.PointOfService
{
    public class CoinAcceptor : PosDevice
    {
        private const int NearFullPieces = 180;
        private const int FullPieces = 200;
        private readonly CashStore cash = new CashStore();
        private readonly CashDeposit deposit = new CashDeposit();
        private readonly string[] currencyCodes = { "EUR", "USD" };
        private string currencyCode = "EUR";
        private CashChangerFullStatus fullStatus = CashChangerFullStatus.Ok;

        public bool CapDiscrepancy { get { VerifyOpen(); return false; } }
        public bool CapFullSensor { get { VerifyOpen(); return true; } }
        public bool CapJamSensor { get { VerifyOpen(); return false; } }
        public bool CapNearFullSensor { get { VerifyOpen(); return true; } }
        public bool CapPauseDeposit { get { VerifyOpen(); return true; } }
        public bool CapRealTimeData { get { VerifyOpen(); return true; } }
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

        /// <summary>The coin values the acceptor holds.</summary>
        public CashUnits DepositCashList { get { VerifyOpen(); lock (cash) { return new CashUnits(new int[0], cash.Values(CashCountType.Coin)); } } }

        public CashChangerFullStatus FullStatus { get { VerifyOpen(); return fullStatus; } }
        public CashDepositStatus DepositStatus { get { VerifyOpen(); return deposit.Status; } }
        public int DepositAmount { get { VerifyOpen(); return deposit.Amount; } }
        public CashCount[] DepositCounts { get { VerifyOpen(); return deposit.Counts; } }

        public void AdjustCashCounts(IEnumerable<CashCount> cashCounts)
        {
            VerifyEnabled();
            if (cashCounts.Any(c => c.Type != CashCountType.Coin))
            {
                throw new PosControlException("A coin acceptor holds coins only.", ErrorCode.Illegal);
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

        public void BeginDeposit()
        {
            VerifyEnabled();
            if (deposit.Status == CashDepositStatus.Count)
            {
                throw new PosControlException("A deposit is in progress.", ErrorCode.Illegal);
            }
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

        /// <summary>One line of devices/CoinAcceptor.in, "value:count": coins put in while a deposit counts.</summary>
        protected override void OnInput(string line)
        {
            string[] parts = line.Trim().Split(':');
            int value;
            int count;
            if (parts.Length != 2 || !int.TryParse(parts[0], out value) || !int.TryParse(parts[1], out count) || value <= 0 || count <= 0)
            {
                return;
            }
            if (deposit.Add(new CashCount(CashCountType.Coin, value, count)) && RealTimeDataEnabled)
            {
                QueueData(0, () => { });
            }
        }

        private void UpdateStatus()
        {
            CashChangerFullStatus full = cash.FullStatus(NearFullPieces, FullPieces);
            if (full != fullStatus)
            {
                fullStatus = full;
                QueueStatusUpdate(full == CashChangerFullStatus.Ok ? 23 : (int)full);
            }
        }
    }
}
