// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated credit authorization
// terminal. Each authorization, check, deposit and daily-log access is recorded as one line
// appended to devices/Cat.out; its results (approval code, slip number, transaction type, settled
// amount) are computed from the request. With AsyncMode set, the request completes later with an
// OutputCompleteEvent.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.PointOfService
{
    [Flags]
    public enum CatLogs
    {
        None = 0,
        Reporting = 1,
        Settlement = 2,
        ReportingSettlement = 3,
    }

    public enum DealingLogStatus
    {
        Ok = 1,
        NearFull = 2,
        Full = 3,
    }

    public enum PaymentCondition
    {
        Lump = 10,
        Bonus1 = 21,
        Bonus2 = 22,
        Bonus3 = 23,
        Bonus4 = 24,
        Bonus5 = 25,
        BonusCombination1 = 31,
        BonusCombination2 = 32,
        BonusCombination3 = 33,
        BonusCombination4 = 34,
        Installment1 = 61,
        Installment2 = 62,
        Installment3 = 63,
        Revolving = 80,
        Debit = 110,
        ElectronicMoney = 111,
    }

    public enum PaymentMedia
    {
        Unspecified = 0,
        Credit = 1,
        Debit = 2,
        ElectronicMoney = 3,
    }

    public enum CreditTransactionType
    {
        Sales = 10,
        Void = 20,
        Refund = 21,
        VoidPreSales = 29,
        Completion = 30,
        PreSales = 40,
        CheckCard = 50,
        CashDeposit = 60,
    }

    public class Cat : PosDevice
    {
        private readonly List<string> dailyLog = new List<string>();
        private int slips;

        public Cat()
        {
            AccountNumber = "";
            AdditionalSecurityInformation = "";
            ApprovalCode = "";
            CardCompanyId = "";
            CenterResultCode = "";
            DailyLog = "";
            PaymentDetail = "";
            SlipNumber = "";
            TransactionNumber = "";
            PaymentCondition = PaymentCondition.Lump;
            PaymentMedia = PaymentMedia.Unspecified;
            LogStatus = DealingLogStatus.Ok;
        }

        public bool CapAdditionalSecurityInformation { get { return true; } }
        public bool CapAuthorizeCompletion { get { return true; } }
        public bool CapAuthorizePreSales { get { return true; } }
        public bool CapAuthorizeRefund { get { return true; } }
        public bool CapAuthorizeVoid { get { return true; } }
        public bool CapAuthorizeVoidPreSales { get { return true; } }
        public bool CapCenterResultCode { get { return true; } }
        public bool CapCheckCard { get { return true; } }
        public CatLogs CapDailyLog { get { return CatLogs.ReportingSettlement; } }
        public bool CapInstallments { get { return false; } }
        public bool CapPaymentDetail { get { return true; } }
        public bool CapTaxOthers { get { return true; } }
        public bool CapTransactionNumber { get { return true; } }
        public bool CapTrainingMode { get { return true; } }
        public bool CapCashDeposit { get { return true; } }
        public bool CapLockTerminal { get { return true; } }
        public bool CapLogStatus { get { return true; } }
        public bool CapUnlockTerminal { get { return true; } }

        public string AdditionalSecurityInformation { get; set; }
        public bool AsyncMode { get; set; }
        public PaymentMedia PaymentMedia { get; set; }
        public bool TrainingMode { get; set; }

        public int OutputId { get; private set; }
        public string AccountNumber { get; private set; }
        public string ApprovalCode { get; private set; }
        public string CardCompanyId { get; private set; }
        public string CenterResultCode { get; private set; }
        public string DailyLog { get; private set; }
        public PaymentCondition PaymentCondition { get; private set; }
        public string PaymentDetail { get; private set; }
        public int SequenceNumber { get; private set; }
        public string SlipNumber { get; private set; }
        public string TransactionNumber { get; private set; }
        public CreditTransactionType TransactionType { get; private set; }
        public decimal Balance { get; private set; }
        public DealingLogStatus LogStatus { get; private set; }
        public decimal SettledAmount { get; private set; }

        /// <summary>
        /// Each request ignores its timeout argument and completes at once, or later when AsyncMode
        /// is set. In UnifiedPOS, a request that does not finish within the timeout fails with a
        /// timeout error.
        /// </summary>
        public void AuthorizeSales(int sequenceNumber, decimal amount, decimal taxOthers, int timeout) { Authorize(CreditTransactionType.Sales, sequenceNumber, amount, taxOthers); }
        public void AuthorizeCompletion(int sequenceNumber, decimal amount, decimal taxOthers, int timeout) { Authorize(CreditTransactionType.Completion, sequenceNumber, amount, taxOthers); }
        public void AuthorizePreSales(int sequenceNumber, decimal amount, decimal taxOthers, int timeout) { Authorize(CreditTransactionType.PreSales, sequenceNumber, amount, taxOthers); }
        public void AuthorizeRefund(int sequenceNumber, decimal amount, decimal taxOthers, int timeout) { Authorize(CreditTransactionType.Refund, sequenceNumber, amount, taxOthers); }
        public void AuthorizeVoid(int sequenceNumber, decimal amount, decimal taxOthers, int timeout) { Authorize(CreditTransactionType.Void, sequenceNumber, amount, taxOthers); }
        public void AuthorizeVoidPreSales(int sequenceNumber, decimal amount, decimal taxOthers, int timeout) { Authorize(CreditTransactionType.VoidPreSales, sequenceNumber, amount, taxOthers); }
        public void CheckCard(int sequenceNumber, int timeout) { Authorize(CreditTransactionType.CheckCard, sequenceNumber, 0, 0); }
        public void CashDeposit(int sequenceNumber, decimal amount, int timeout) { Authorize(CreditTransactionType.CashDeposit, sequenceNumber, amount, 0); }

        /// <summary>The recorded transactions of the day, one line each; Settlement also empties the log.</summary>
        public void AccessDailyLog(int sequenceNumber, CatLogs type, int timeout)
        {
            VerifyEnabled();
            if (type == CatLogs.None)
            {
                throw new PosControlException("No daily log type given.", ErrorCode.Illegal);
            }
            Run(() =>
            {
                SequenceNumber = sequenceNumber;
                lock (dailyLog)
                {
                    DailyLog = string.Join("\n", dailyLog);
                    if ((type & CatLogs.Settlement) != 0)
                    {
                        dailyLog.Clear();
                    }
                }
                WriteOutput(string.Format(CultureInfo.InvariantCulture, "AccessDailyLog seq={0} type={1}", sequenceNumber, type));
            });
        }

        /// <summary>
        /// ClearOutput here only checks that the device is claimed and does nothing else. In
        /// UnifiedPOS it also clears buffered output and pending asynchronous requests.
        /// </summary>
        public void ClearOutput()
        {
            VerifyClaimed();
        }

        public void LockTerminal()
        {
            VerifyEnabled();
            WriteOutput("LockTerminal");
        }

        public void UnlockTerminal()
        {
            VerifyEnabled();
            WriteOutput("UnlockTerminal");
        }

        private void Authorize(CreditTransactionType type, int sequenceNumber, decimal amount, decimal taxOthers)
        {
            VerifyEnabled();
            if (amount < 0 || taxOthers < 0)
            {
                throw new PosControlException("Amounts can't be negative.", ErrorCode.Illegal);
            }
            PaymentMedia media = PaymentMedia;
            bool training = TrainingMode;
            Run(() =>
            {
                int slip = System.Threading.Interlocked.Increment(ref slips);
                decimal settled = amount + taxOthers;
                SequenceNumber = sequenceNumber;
                TransactionType = type;
                SettledAmount = settled;
                TransactionNumber = sequenceNumber.ToString("D6", CultureInfo.InvariantCulture);
                SlipNumber = slip.ToString("D5", CultureInfo.InvariantCulture);
                // The approval code is computed here rather than received from the approval
                // center, as it is in UnifiedPOS. Sequence 1 with 12.34 settled gives (7919 +
                // 1234) % 1000000, written as 009153. Training mode leaves it empty.
                ApprovalCode = training ? "" : ((sequenceNumber * 7919L + (long)(settled * 100)) % 1000000).ToString("D6", CultureInfo.InvariantCulture);
                CenterResultCode = training ? "training" : "000";
                PaymentDetail = media.ToString();
                if (type == CreditTransactionType.CashDeposit)
                {
                    Balance += amount;
                }
                string line = string.Format(CultureInfo.InvariantCulture, "{0} seq={1} amount={2} tax={3} settled={4} approval={5} slip={6}{7}",
                    type, sequenceNumber, amount, taxOthers, settled, ApprovalCode, SlipNumber, training ? " training" : "");
                if (!training)
                {
                    lock (dailyLog)
                    {
                        dailyLog.Add(line);
                    }
                }
                WriteOutput(line);
            });
        }

        /// <summary>Runs a request now, or with AsyncMode later, ending with an OutputCompleteEvent.</summary>
        private void Run(Action work)
        {
            if (AsyncMode)
            {
                OutputId = QueueOutput(work);
            }
            else
            {
                work();
            }
        }
    }
}
