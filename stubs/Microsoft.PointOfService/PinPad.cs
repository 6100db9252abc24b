// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated PIN pad. Between
// BeginEftTransaction and EndEftTransaction, EnablePinEntry waits for a PIN: each line appended to
// devices/PinPad.in while PIN entry is enabled is one PIN entered on the keys. EncryptedPin is the
// ISO 9564 format 0 PIN block of that PIN and AccountNumber, as hexadecimal digits.
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Microsoft.PointOfService
{
    public enum PinPadDisplay
    {
        None = 0,
        Unrestricted = 1,
        PinRestricted = 2,
        RestrictedList = 3,
        RestrictedOrder = 4,
    }

    public enum PinPadLanguage
    {
        None = 1,
        One = 2,
        PinRestricted = 3,
        Unrestricted = 4,
    }

    public enum PinPadSystem
    {
        MasterSession = 1,
        Dukpt = 2,
        Apacs40 = 3,
        As2805 = 4,
        Hgepos = 5,
        Jdebit2 = 6,
    }

    public enum EftTransactionType
    {
        Debit = 1,
        Credit = 2,
        Inquiry = 3,
        Reconcile = 4,
        Admin = 5,
    }

    public enum EftTransactionCompletion
    {
        Normal = 1,
        Abnormal = 2,
    }

    public enum PinPadMessage
    {
        EnterPin = 1,
        PleaseWait = 2,
        EnterValidPin = 3,
        RetriesExceeded = 4,
        Approved = 5,
        Declined = 6,
        Canceled = 7,
        AmountOk = 8,
        NotReady = 9,
        Idle = 10,
        SlideCard = 11,
        InsertCard = 12,
        SelectCardType = 13,
    }

    public class PinPad : PosDevice
    {
        /// <summary>DataEvent status of a PIN entered, and of an entry the customer cancelled.</summary>
        public const int StatusSuccess = 1;
        public const int StatusCancel = 2;

        private bool inTransaction;
        private bool pinEntryEnabled;

        public PinPad()
        {
            AccountNumber = "";
            MerchantId = "";
            TerminalId = "";
            EncryptedPin = "";
            AdditionalSecurityInformation = "";
            MinimumPinLength = 4;
            MaximumPinLength = 12;
            Prompt = PinPadMessage.Idle;
            PromptLanguage = CultureInfo.GetCultureInfo("en-US");
            TransactionType = EftTransactionType.Debit;
            Track1Data = new byte[0];
            Track2Data = new byte[0];
            Track3Data = new byte[0];
            Track4Data = new byte[0];
        }

        public PinPadDisplay CapDisplay { get { return PinPadDisplay.RestrictedList; } }
        public bool CapKeyboard { get { return false; } }
        public PinPadLanguage CapLanguage { get { return PinPadLanguage.One; } }
        public bool CapMacCalculation { get { return false; } }
        public bool CapTone { get { return false; } }

        public CultureInfo[] AvailableLanguagesList { get { return new[] { PromptLanguage }; } }

        public PinPadMessage[] AvailablePromptsList
        {
            get { return Enum.GetValues(typeof(PinPadMessage)).Cast<PinPadMessage>().ToArray(); }
        }

        public string AccountNumber { get; set; }
        public decimal Amount { get; set; }
        public string MerchantId { get; set; }
        public string TerminalId { get; set; }
        public EftTransactionType TransactionType { get; set; }
        public int MinimumPinLength { get; set; }
        public int MaximumPinLength { get; set; }
        public PinPadMessage Prompt { get; set; }
        public CultureInfo PromptLanguage { get; set; }
        public byte[] Track1Data { get; set; }
        public byte[] Track2Data { get; set; }
        public byte[] Track3Data { get; set; }
        public byte[] Track4Data { get; set; }

        public string EncryptedPin { get; private set; }
        public string AdditionalSecurityInformation { get; private set; }

        public bool PinEntryEnabled { get { VerifyOpen(); return pinEntryEnabled; } }

        public void ClearInputProperties()
        {
            VerifyOpen();
            EncryptedPin = "";
            AdditionalSecurityInformation = "";
        }

        /// <summary>
        /// The pinPadSystem and transactionHost arguments are ignored in this stub, so no key
        /// management system or host key is chosen. In UnifiedPOS these arguments select how the
        /// PIN pad encrypts the PIN for the transaction.
        /// </summary>
        public void BeginEftTransaction(PinPadSystem pinPadSystem, int transactionHost)
        {
            VerifyEnabled();
            if (inTransaction)
            {
                throw new PosControlException("An EFT transaction is already in progress.", ErrorCode.Illegal);
            }
            inTransaction = true;
        }

        public void EnablePinEntry()
        {
            VerifyEnabled();
            if (!inTransaction)
            {
                throw new PosControlException("BeginEftTransaction has not been called.", ErrorCode.Illegal);
            }
            pinEntryEnabled = true;
        }

        public void EndEftTransaction(EftTransactionCompletion completionCode)
        {
            VerifyEnabled();
            if (!inTransaction)
            {
                throw new PosControlException("No EFT transaction is in progress.", ErrorCode.Illegal);
            }
            inTransaction = false;
            pinEntryEnabled = false;
        }

        /// <summary>
        /// This stub stores or loads nothing: the keyNum and key arguments are dropped. A real PIN
        /// pad installs the new key for later PIN encryption and MAC work.
        /// </summary>
        public void UpdateKey(int keyNum, string key)
        {
            VerifyEnabled();
        }

        public string ComputeMac(string inMsg)
        {
            VerifyEnabled();
            throw new PosControlException("The PIN pad has no MAC calculation.", ErrorCode.Illegal);
        }

        public void VerifyMac(string message)
        {
            VerifyEnabled();
            throw new PosControlException("The PIN pad has no MAC calculation.", ErrorCode.Illegal);
        }

        protected override void OnInput(string line)
        {
            if (!pinEntryEnabled)
            {
                return;
            }
            pinEntryEnabled = false;
            string pin = line.Trim();
            if (pin.Length < MinimumPinLength || pin.Length > MaximumPinLength || !pin.All(char.IsDigit))
            {
                QueueData(StatusCancel, () => EncryptedPin = "");
                return;
            }
            // This block goes into EncryptedPin without being encrypted under any key, and
            // AdditionalSecurityInformation stays empty. A real PIN pad delivers the PIN block
            // encrypted under its key system and can return security data, such as a DUKPT key
            // serial number, in AdditionalSecurityInformation.
            string block = PinBlock(pin, AccountNumber);
            QueueData(StatusSuccess, () => EncryptedPin = block);
        }

        /// <summary>ISO 9564 format 0: the PIN field XOR the 12 rightmost account digits before the check digit.</summary>
        private static string PinBlock(string pin, string account)
        {
            string pinField = ("0" + pin.Length.ToString("X") + pin).PadRight(16, 'F');
            string digits = new string((account ?? "").Where(char.IsDigit).ToArray());
            digits = digits.Length > 0 ? digits.Substring(0, digits.Length - 1) : digits;
            string panField = (digits.Length > 12 ? digits.Substring(digits.Length - 12) : digits).PadLeft(16, '0');
            StringBuilder block = new StringBuilder();
            for (int i = 0; i < 16; i++)
            {
                block.Append((Convert.ToInt32(pinField.Substring(i, 1), 16) ^ Convert.ToInt32(panField.Substring(i, 1), 16)).ToString("X"));
            }
            return block.ToString();
        }
    }
}
