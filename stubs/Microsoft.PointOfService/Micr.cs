// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated MICR check reader. A line
// appended to devices/Micr.in while the device is enabled is the MICR line of the check put into
// it, in E-13B characters written as t (transit), o (on-us), a (amount), - (dash), digits and
// spaces, e.g. "t021000021t 123456789o 1234". BeginInsertion waits for such a check, EndInsertion
// reads it: the line is parsed into the data properties and a DataEvent follows.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;

namespace Microsoft.PointOfService
{
    public enum CheckType
    {
        Personal = 1,
        Business = 2,
        Unknown = 99,
    }

    public enum CheckCountryCode
    {
        Usa = 1,
        Canada = 2,
        Mexico = 3,
        Unknown = 99,
    }

    public class Micr : PosDevice
    {
        /// <summary>UnifiedPOS extended error codes of the MICR.</summary>
        private const int NoCheck = 201, CheckLeft = 202, BadData = 203;

        private readonly object slot = new object();
        private string check;
        private bool inserting;
        private bool removing;

        public string RawData { get; private set; }
        public string AccountNumber { get; private set; }
        public string Amount { get; private set; }
        public string BankNumber { get; private set; }
        public string Epc { get; private set; }
        public string SerialNumber { get; private set; }
        public string TransitNumber { get; private set; }
        public CheckType CheckType { get; private set; }
        public CheckCountryCode CountryCode { get; private set; }

        public Micr()
        {
            ClearFields();
        }

        /// <summary>
        /// Fixed false in this stub, whatever device is simulated; in POS for .NET this capability
        /// reports whether the MICR device in use can validate checks.
        /// </summary>
        public bool CapValidationDevice { get { VerifyOpen(); return false; } }

        public void ClearInputProperties()
        {
            VerifyOpen();
            ClearFields();
        }

        /// <summary>Waits up to timeout milliseconds (-1: forever) for a check in the slot.</summary>
        public void BeginInsertion(int timeout)
        {
            VerifyEnabled();
            lock (slot)
            {
                inserting = true;
                if (!WaitFor(() => check != null, timeout))
                {
                    throw new PosControlException("No check was inserted in time.", ErrorCode.Timeout);
                }
            }
        }

        /// <summary>Reads the inserted check: a DataEvent with its fields, or an ErrorEvent.</summary>
        public void EndInsertion()
        {
            VerifyEnabled();
            string line;
            lock (slot)
            {
                if (!inserting)
                {
                    throw new PosControlException("BeginInsertion was not called.", ErrorCode.Illegal);
                }
                if (check == null)
                {
                    throw new PosControlException("No check is inserted.", ErrorCode.Extended, NoCheck);
                }
                inserting = false;
                line = check;
            }
            Match transit = Regex.Match(line, "t([0-9 -]+)t");
            if (!transit.Success)
            {
                QueueInputError(ErrorCode.Extended, BadData);
                return;
            }
            string before = line.Substring(0, transit.Index);
            string after = line.Substring(transit.Index + transit.Length);
            string transitNumber = transit.Groups[1].Value.Replace(" ", "");
            Match auxOnUs = Regex.Match(before, "o([0-9 -]+)o");
            Match epc = Regex.Match(before.Substring(auxOnUs.Success ? auxOnUs.Index + auxOnUs.Length : 0), "([0-9])\\s*$");
            Match onUs = Regex.Match(after, "^([0-9 -]*)o([0-9 ]*)");
            Match amount = Regex.Match(line, "a([0-9]+)a");
            CheckCountryCode country = Regex.IsMatch(transitNumber, "^[0-9]{9}$") ? CheckCountryCode.Usa
                : Regex.IsMatch(transitNumber, "^[0-9]{5}-[0-9]{3}$") ? CheckCountryCode.Canada
                : CheckCountryCode.Unknown;
            QueueData(0, () =>
            {
                RawData = line;
                TransitNumber = transitNumber;
                CountryCode = country;
                BankNumber = country == CheckCountryCode.Usa ? transitNumber.Substring(4, 4)
                    : country == CheckCountryCode.Canada ? transitNumber.Substring(6) : "";
                AccountNumber = onUs.Success ? onUs.Groups[1].Value.Replace(" ", "") : "";
                CheckType = auxOnUs.Success ? CheckType.Business : onUs.Success ? CheckType.Personal : CheckType.Unknown;
                SerialNumber = auxOnUs.Success ? auxOnUs.Groups[1].Value.Replace(" ", "")
                    : onUs.Success ? onUs.Groups[2].Value.Replace(" ", "") : "";
                Epc = epc.Success ? epc.Groups[1].Value : "";
                Amount = amount.Success
                    ? (decimal.Parse(amount.Groups[1].Value, CultureInfo.InvariantCulture) / 100).ToString("0.00", CultureInfo.InvariantCulture)
                    : "";
            });
        }

        /// <summary>Ejects the check.</summary>
        public void BeginRemoval(int timeout)
        {
            // The timeout argument is ignored. The check leaves the slot at once, and this call
            // never fails with a timeout. The UnifiedPOS beginRemoval instead waits up to timeout
            // milliseconds for the check to be taken out.
            VerifyEnabled();
            lock (slot)
            {
                removing = true;
                check = null;
                Monitor.PulseAll(slot);
            }
        }

        public void EndRemoval()
        {
            VerifyEnabled();
            lock (slot)
            {
                if (!removing)
                {
                    throw new PosControlException("BeginRemoval was not called.", ErrorCode.Illegal);
                }
                if (check != null)
                {
                    throw new PosControlException("A check is still in the slot.", ErrorCode.Extended, CheckLeft);
                }
                removing = false;
            }
        }

        protected override void OnInput(string line)
        {
            lock (slot)
            {
                check = line.Trim();
                Monitor.PulseAll(slot);
            }
        }

        /// <summary>Waits on the slot (held) until the condition holds or timeout milliseconds pass.</summary>
        private bool WaitFor(Func<bool> condition, int timeout)
        {
            DateTime limit = timeout < 0 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(timeout);
            while (!condition())
            {
                TimeSpan left = limit - DateTime.Now;
                if (left <= TimeSpan.Zero)
                {
                    return false;
                }
                Monitor.Wait(slot, left > TimeSpan.FromSeconds(1) ? TimeSpan.FromSeconds(1) : left);
            }
            return true;
        }

        private void ClearFields()
        {
            RawData = AccountNumber = Amount = BankNumber = Epc = SerialNumber = TransitNumber = "";
            CheckType = CheckType.Unknown;
            CountryCode = CheckCountryCode.Unknown;
        }
    }
}
