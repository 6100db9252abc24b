// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated electronic value
// reader/writer. A line "<card id>:<balance>" appended to devices/ElectronicValueRW.in while the
// device is enabled puts that card on the reader; BeginDetection waits for a card and EndDetection
// ends the detection. ReadValue, SubtractValue, AddValue, WriteValue and CancelValue work on the
// detected card's balance with Amount, append what they did to devices/ElectronicValueRW.out, and
// in AsyncMode finish later with an OutputCompleteEvent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using OpenPOS.Extension;
using CATLogs = UnifiedPOS.ElectronicValueRW.V1_4.CATLogs;

namespace Microsoft.PointOfService
{
    /// <summary>
    /// Card operations complete either at once or through the output queue. Their timeout arguments
    /// are ignored, unlike UnifiedPOS, where the timeout bounds the operation. The service methods
    /// from UpdateKey to AccessData only log their arguments and echo them back in the result.
    /// </summary>
    public enum BeginDetectionType
    {
        Any = 1,
        Specific = 2,
    }

    public enum DetectionState
    {
        Start = 1,
        Success = 2,
        Failure = 3,
        Cancel = 4,
    }

    public enum LogState
    {
        Ok = 1,
        NearFull = 2,
        Full = 3,
    }

    public enum TransactionLogType
    {
        Settlement = 1,
        Reporting = 2,
    }

    public enum TransactionControl
    {
        Transaction = 11,
        Normal = 12,
    }

    public enum PinEntryType
    {
        Input = 1,
        Offline = 2,
        Encrypt = 3,
        Emergency = 4,
    }

    public enum TrainingModeState
    {
        Off = 1,
        On = 2,
        Virtual = 3,
    }

    public enum AccessDataType
    {
        Approval = 1,
        Verification = 2,
        Encrypt = 3,
    }

    public class EVRWResult
    {
        public EVRWResult(int data, object obj)
        {
            Data = data;
            Object = obj;
        }
        public int Data { get; private set; }
        public object Object { get; private set; }
    }

    public class ElectronicValueRW : PosDevice, IElectronicValueRW115
    {
        private readonly object cardLock = new object();
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();
        private readonly Dictionary<string, string> results = new Dictionary<string, string>();
        private string presentCard;
        private decimal presentBalance;
        private bool detected;
        private bool detecting;
        private bool locked;
        private decimal balance;
        private int outputId;
        private int transactionNumber;

        public bool AsyncMode { get; set; }
        public decimal Amount { get; set; }
        public string AdditionalSecurityInformation { get; set; } = "";
        public string ApprovalCode { get; set; } = "";
        public TrainingModeState TrainingModeState { get; set; } = TrainingModeState.Off;
        public PaymentMedia PaymentMedia { get; set; } = PaymentMedia.ElectronicMoney;

        public string AccountNumber { get; private set; } = "";
        public decimal Balance { get { VerifyOpen(); return balance; } }
        /// <summary>
        /// BalanceOfPoint is fixed at 0 because this stub keeps no point balance.
        /// </summary>
        public decimal BalanceOfPoint { get { VerifyOpen(); return 0; } }
        public CreditTransactionType TransactionType { get; private set; } = CreditTransactionType.Sales;
        public int OutputId { get { VerifyOpen(); return outputId; } }
        public string SlipNumber { get; private set; } = "";
        public string TransactionNumber { get { return transactionNumber.ToString(CultureInfo.InvariantCulture); } }

        public bool CapActivateService { get { return true; } }
        public bool CapAddValue { get { return true; } }
        public bool CapCancelValue { get { return true; } }
        /// <summary>UnifiedPOS CapCardSensor and CapDetectionControl bits: the reader senses a card put on it.</summary>
        public int CapCardSensor { get { return 1; } }
        public int CapDetectionControl { get { return 1; } }

        public bool CapAuthorizeCompletion { get { return false; } }
        public bool CapAuthorizePreSales { get { return false; } }
        public bool CapAuthorizeRefund { get { return false; } }
        public bool CapAuthorizeVoid { get { return true; } }
        public bool CapAuthorizeVoidPreSales { get { return false; } }
        public bool CapCashDeposit { get { return true; } }
        public bool CapCenterResultCode { get { return false; } }
        public bool CapCheckCard { get { return false; } }
        public CATLogs CapDailyLog { get { return CATLogs.None; } }
        public bool CapInstallments { get { return false; } }
        public bool CapPaymentDetail { get { return false; } }
        public bool CapTaxOthers { get { return false; } }
        public bool CapTransactionNumber { get { return true; } }
        public string CardCompanyId { get { return ""; } }
        public string CenterResultCode { get { return ""; } }
        public string DailyLog { get { return ""; } }
        public UnifiedPOS.ElectronicValueRW.V1_4.PaymentCondition PaymentCondition { get { return UnifiedPOS.ElectronicValueRW.V1_4.PaymentCondition.Lump; } }
        public string PaymentDetail { get { return ""; } }

        public void ClearOutput()
        {
            VerifyClaimed();
        }

        public void ClearInputProperties()
        {
            VerifyOpen();
            AccountNumber = "";
            balance = 0;
        }

        /// <summary>Waits up to timeout milliseconds (-1: no limit) for a card on the reader.</summary>
        public void BeginDetection(BeginDetectionType type, int timeout)
        {
            VerifyEnabled();
            DateTime limit = timeout < 0 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(timeout);
            lock (cardLock)
            {
                detecting = true;
                while (presentCard == null)
                {
                    TimeSpan left = limit - DateTime.Now;
                    if (left <= TimeSpan.Zero)
                    {
                        detecting = false;
                        throw new PosControlException("No card detected.", ErrorCode.Timeout);
                    }
                    Monitor.Wait(cardLock, left > TimeSpan.FromMilliseconds(500) ? TimeSpan.FromMilliseconds(500) : left);
                }
                detected = true;
                AccountNumber = presentCard;
                balance = presentBalance;
            }
        }

        public void EndDetection()
        {
            VerifyEnabled();
            lock (cardLock)
            {
                if (!detecting)
                {
                    throw new PosControlException("Detection not begun.", ErrorCode.Illegal);
                }
                detecting = false;
            }
        }

        public void EndRemoval()
        {
            VerifyEnabled();
            lock (cardLock)
            {
                presentCard = null;
                detected = false;
            }
        }

        public void CaptureCard()
        {
            VerifyEnabled();
            Card();
            WriteOutput("Captured " + AccountNumber);
        }

        /// <summary>
        /// In these value methods, sequenceNumber only becomes SlipNumber, and timeout is never
        /// read.
        /// </summary>
        public void ReadValue(int sequenceNumber, int timeout)
        {
            Value(sequenceNumber, "Read", TransactionType, card => card);
        }

        public void SubtractValue(int sequenceNumber, int timeout)
        {
            Value(sequenceNumber, "Subtracted", CreditTransactionType.Sales, card =>
            {
                if (Amount > card)
                {
                    throw new PosControlException("Balance below amount.", ErrorCode.Extended, 201);
                }
                return card - Amount;
            });
        }

        public void AddValue(int sequenceNumber, int timeout)
        {
            Value(sequenceNumber, "Added", CreditTransactionType.CashDeposit, card => card + Amount);
        }

        public void CancelValue(int sequenceNumber, int timeout)
        {
            Value(sequenceNumber, "Cancelled", CreditTransactionType.Void, card => card + Amount);
        }

        public void WriteValue(int sequenceNumber, int timeout)
        {
            Value(sequenceNumber, "Written", TransactionType, card => Amount);
        }

        public void CheckServiceRegistrationToMedium(int sequenceNumber, int timeout)
        {
            Value(sequenceNumber, "Checked", TransactionType, card => card);
        }

        public void EnumerateCardServices()
        {
            VerifyEnabled();
            results["CardServiceList"] = "EV";
        }

        /// <summary>
        /// The lock only stops the value methods, which go through Value. Detection, the service
        /// methods and TransactionAccess still run while the terminal is locked.
        /// </summary>
        public void LockTerminal() { VerifyEnabled(); locked = true; }
        public void UnlockTerminal() { VerifyEnabled(); locked = false; }

        public void TransactionAccess(TransactionControl control)
        {
            VerifyEnabled();
            WriteOutput("Transaction " + control);
        }

        /// <summary>
        /// Each of these writes its name and arguments to the output and returns data and obj
        /// unchanged. No key, service or access data is actually processed.
        /// </summary>
        public EVRWResult UpdateKey(int data, string obj) { return Service("UpdateKey", data, obj); }
        public EVRWResult ActivateEVService(int data, string obj) { return Service("ActivateEVService", data, obj); }
        public EVRWResult CloseDailyEVService(int data, string obj) { return Service("CloseDailyEVService", data, obj); }
        public EVRWResult DeactivateEVService(int data, string obj) { return Service("DeactivateEVService", data, obj); }
        public EVRWResult AccessData(AccessDataType dataType, int data, string obj) { return Service("AccessData " + dataType, data, obj); }

        public void ClearParameterInformation()
        {
            VerifyOpen();
            parameters.Clear();
        }

        public void SetParameterInformation(string name, string value)
        {
            VerifyOpen();
            parameters[name] = value;
        }

        /// <summary>The named result of the last transaction; value is returned for a name it never set.</summary>
        public KeyValuePair<string, string> RetrieveResultInformation(string name, string value)
        {
            VerifyOpen();
            string result;
            return new KeyValuePair<string, string>(name, results.TryGetValue(name, out result) ? result : value);
        }

        public void QueryLastSuccessfulTransactionResult()
        {
            VerifyEnabled();
            results["LastTransactionNumber"] = TransactionNumber;
        }

        protected override void OnInput(string line)
        {
            int colon = line.LastIndexOf(':');
            decimal value;
            if (colon <= 0 || !decimal.TryParse(line.Substring(colon + 1).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out value))
            {
                return;
            }
            lock (cardLock)
            {
                presentCard = line.Substring(0, colon).Trim();
                presentBalance = value;
                Monitor.PulseAll(cardLock);
            }
        }

        /// <summary>The detected card's id; Illegal when no card was detected.</summary>
        private string Card()
        {
            lock (cardLock)
            {
                if (!detected || presentCard == null)
                {
                    throw new PosControlException("No card detected.", ErrorCode.Illegal);
                }
                return presentCard;
            }
        }

        /// <summary>
        /// One value operation on the detected card: change computes the new balance from the old.
        /// It runs now, or later with an OutputCompleteEvent in AsyncMode.
        /// </summary>
        private void Value(int sequenceNumber, string done, CreditTransactionType type, Func<decimal, decimal> change)
        {
            VerifyEnabled();
            if (locked)
            {
                throw new PosControlException("Terminal locked.", ErrorCode.Illegal);
            }
            string card = Card();
            Action work = () =>
            {
                lock (cardLock)
                {
                    decimal next = change(presentBalance);
                    presentBalance = next;
                    balance = next;
                    AccountNumber = card;
                    TransactionType = type;
                    transactionNumber++;
                    SlipNumber = sequenceNumber.ToString(CultureInfo.InvariantCulture);
                    results["Balance"] = next.ToString(CultureInfo.InvariantCulture);
                    results["Amount"] = Amount.ToString(CultureInfo.InvariantCulture);
                    WriteOutput(string.Format(CultureInfo.InvariantCulture, "{0} {1}: amount {2}, balance {3}", done, card, Amount, next));
                }
            };
            if (AsyncMode)
            {
                outputId = QueueOutput(work);
            }
            else
            {
                work();
            }
        }

        private EVRWResult Service(string name, int data, string obj)
        {
            VerifyEnabled();
            WriteOutput(name + " " + data + " " + obj);
            return new EVRWResult(data, obj);
        }
    }
}
