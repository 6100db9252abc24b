// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated coin acceptor. Between
// BeginDeposit and FixDeposit each line "<value>:<count>" appended to devices/CoinAcceptor.in is
// coins put in, counted in DepositAmount and DepositCounts (a DataEvent follows each while
// RealTimeDataEnabled is set); EndDeposit adds them to the coin counts that ReadCashCounts reads,
// or gives them back (appended to devices/CoinAcceptor.out) with Repay. AdjustCashCounts sets the
// counts. FullStatus follows the counts; a change of it raises a StatusUpdateEvent (21 full,
// 22 nearly full, 23 full ok).
namespace Microsoft.PointOfService
{
    public class CoinAcceptor : CashDepositDevice
    {
        private const int NearFullPieces = 180;
        private const int FullPieces = 200;
        private CashChangerFullStatus fullStatus = CashChangerFullStatus.Ok;

        public CoinAcceptor()
            : base(CashCountType.Coin)
        {
        }

        public bool CapDiscrepancy { get { VerifyOpen(); return false; } }
        public bool CapFullSensor { get { VerifyOpen(); return true; } }
        public bool CapJamSensor { get { VerifyOpen(); return false; } }
        public bool CapNearFullSensor { get { VerifyOpen(); return true; } }
        public bool CapPauseDeposit { get { VerifyOpen(); return true; } }
        public bool CapRealTimeData { get { VerifyOpen(); return true; } }

        public string CurrencyCode { get { return Currency; } set { Currency = value; } }
        public string[] CurrencyCodeList { get { return Currencies; } }

        /// <summary>The coin values the acceptor holds.</summary>
        public CashUnits DepositCashList { get { VerifyOpen(); lock (Cash) { return new CashUnits(new int[0], Cash.Values(CashCountType.Coin)); } } }

        public CashChangerFullStatus FullStatus { get { VerifyOpen(); return fullStatus; } }

        /// <summary>One line of devices/CoinAcceptor.in, "value:count": coins put in while a deposit counts.</summary>
        protected override void OnInput(string line)
        {
            string[] parts = line.Trim().Split(':');
            int value;
            int count;
            if (parts.Length == 2 && int.TryParse(parts[0], out value) && int.TryParse(parts[1], out count) && value > 0 && count > 0)
            {
                Insert(new CashCount(CashCountType.Coin, value, count));
            }
        }

        protected override void CashChanged()
        {
            ReportFull(ref fullStatus, NearFullPieces, FullPieces);
        }
    }
}
