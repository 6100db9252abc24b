// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated bill acceptor. During a deposit
// (BeginDeposit .. FixDeposit), each line "<value>:<count>" appended to devices/BillAcceptor.in
// while the device is enabled inserts that many bills of that value; what it takes or returns is
// written to devices/BillAcceptor.out. Cash counts use the UnifiedPOS string form
// "coins;bills" with "value:count" items, e.g. ";1000:2,5000:1".
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.PointOfService
{
    public class BillAcceptor : PosDevice
    {
        /// <summary>UnifiedPOS DepositStatus values (BACC_STATUS_DEPOSIT_*).</summary>
        public const int StatusDepositStart = 1;
        public const int StatusDepositEnd = 2;
        public const int StatusDepositNone = 3;
        public const int StatusDepositCount = 4;
        public const int StatusDepositJam = 5;

        /// <summary>UnifiedPOS FullStatus values and the StatusUpdate values that report them (23 for Ok).</summary>
        public const int StatusOk = 0;
        public const int StatusFull = 21;
        public const int StatusNearFull = 22;

        /// <summary>UnifiedPOS EndDeposit and PauseDeposit arguments.</summary>
        public const int DepositComplete = 11;
        public const int DepositPause = 11;
        public const int DepositRestart = 12;

        /// <summary>How many bills the cash box holds, and from how many it is nearly full.</summary>
        private const int Capacity = 100;
        private const int NearFull = 90;

        /// <summary>
        /// The currencies and their bill values come from this fixed table, not from a device;
        /// CurrencyCode, DepositCashList and both code lists are all taken from it.
        /// </summary>
        private static readonly Dictionary<string, int[]> bills = new Dictionary<string, int[]>
        {
            { "JPY", new[] { 1000, 2000, 5000, 10000 } },
            { "USD", new[] { 1, 2, 5, 10, 20, 50, 100 } },
        };

        private readonly object cashLock = new object();
        private readonly Dictionary<string, SortedDictionary<int, int>> cashCounts = new Dictionary<string, SortedDictionary<int, int>>();
        private SortedDictionary<int, int> depositCounts = new SortedDictionary<int, int>();
        private string currencyCode = "JPY";
        private int depositAmount;
        private int depositStatus = StatusDepositNone;
        private int fullStatus = StatusOk;
        private bool depositFixed;
        private bool depositPaused;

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
                if (value == null || !bills.ContainsKey(value))
                {
                    throw new PosControlException("Currency not in CurrencyCodeList.", ErrorCode.Illegal);
                }
                currencyCode = value;
            }
        }

        public string[] CurrencyCodeList { get { VerifyOpen(); return bills.Keys.ToArray(); } }

        public string[] DepositCodeList { get { VerifyOpen(); return bills.Keys.ToArray(); } }

        /// <summary>The bills the acceptor takes in the current currency: ";1000,2000,...".</summary>
        public string DepositCashList { get { VerifyOpen(); return ";" + string.Join(",", bills[currencyCode]); } }

        public int DepositAmount { get { VerifyOpen(); lock (cashLock) { return depositAmount; } } }

        public string DepositCounts { get { VerifyOpen(); lock (cashLock) { return Format(depositCounts); } } }

        public int DepositStatus { get { VerifyOpen(); lock (cashLock) { return depositStatus; } } }

        public int FullStatus { get { VerifyOpen(); lock (cashLock) { return fullStatus; } } }

        public void BeginDeposit()
        {
            VerifyEnabled();
            lock (cashLock)
            {
                if (depositStatus == StatusDepositStart || depositStatus == StatusDepositCount)
                {
                    throw new PosControlException("A deposit is already in progress.", ErrorCode.Illegal);
                }
                depositCounts = new SortedDictionary<int, int>();
                depositAmount = 0;
                depositFixed = false;
                depositPaused = false;
                depositStatus = StatusDepositStart;
            }
            WriteOutput("begin deposit " + currencyCode);
        }

        public void PauseDeposit(int control)
        {
            VerifyEnabled();
            lock (cashLock)
            {
                if (!InDeposit() || depositFixed || (control != DepositPause && control != DepositRestart))
                {
                    throw new PosControlException("No deposit to pause or restart.", ErrorCode.Illegal);
                }
                depositPaused = control == DepositPause;
            }
        }

        public void FixDeposit()
        {
            VerifyEnabled();
            lock (cashLock)
            {
                if (!InDeposit())
                {
                    throw new PosControlException("No deposit in progress.", ErrorCode.Illegal);
                }
                depositFixed = true;
            }
            WriteOutput("fix deposit " + depositAmount);
        }

        public void EndDeposit(int success)
        {
            VerifyEnabled();
            lock (cashLock)
            {
                if (!InDeposit() || !depositFixed || success != DepositComplete)
                {
                    throw new PosControlException("EndDeposit needs a fixed deposit.", ErrorCode.Illegal);
                }
                depositStatus = StatusDepositEnd;
            }
            WriteOutput("end deposit " + depositAmount);
        }

        /// <summary>The bills held in the current currency, and whether the counts may be off.</summary>
        public void ReadCashCounts(out string counts, out bool discrepancy)
        {
            VerifyEnabled();
            lock (cashLock)
            {
                counts = Format(Held());
                discrepancy = false;
            }
        }

        /// <summary>Sets the held counts of the values named in counts, in the current currency.</summary>
        public void AdjustCashCounts(string counts)
        {
            VerifyEnabled();
            SortedDictionary<int, int> given = Parse(counts);
            lock (cashLock)
            {
                SortedDictionary<int, int> held = Held();
                foreach (KeyValuePair<int, int> item in given)
                {
                    held[item.Key] = item.Value;
                }
            }
            UpdateFullStatus();
        }

        protected override void OnInput(string line)
        {
            SortedDictionary<int, int> inserted;
            try
            {
                inserted = Parse(line);
            }
            catch (PosControlException)
            {
                return;
            }
            foreach (KeyValuePair<int, int> item in inserted)
            {
                bool taken;
                lock (cashLock)
                {
                    taken = InDeposit() && !depositFixed && !depositPaused && bills[currencyCode].Contains(item.Key);
                    if (taken)
                    {
                        int count;
                        depositCounts.TryGetValue(item.Key, out count);
                        depositCounts[item.Key] = count + item.Value;
                        Held().TryGetValue(item.Key, out count);
                        Held()[item.Key] = count + item.Value;
                        depositAmount += item.Key * item.Value;
                        depositStatus = StatusDepositCount;
                    }
                }
                WriteOutput((taken ? "took " : "returned ") + item.Key + ":" + item.Value);
                if (taken && RealTimeDataEnabled)
                {
                    QueueData(0, null);
                }
            }
            UpdateFullStatus();
        }

        private bool InDeposit()
        {
            return depositStatus == StatusDepositStart || depositStatus == StatusDepositCount;
        }

        private SortedDictionary<int, int> Held()
        {
            SortedDictionary<int, int> held;
            if (!cashCounts.TryGetValue(currencyCode, out held))
            {
                held = new SortedDictionary<int, int>();
                cashCounts[currencyCode] = held;
            }
            return held;
        }

        private void UpdateFullStatus()
        {
            int status;
            lock (cashLock)
            {
                int total = cashCounts.Values.Sum(held => held.Values.Sum());
                status = total >= Capacity ? StatusFull : total >= NearFull ? StatusNearFull : StatusOk;
                if (status == fullStatus)
                {
                    return;
                }
                fullStatus = status;
            }
            QueueStatusUpdate(status == StatusOk ? 23 : status);
        }

        private static string Format(SortedDictionary<int, int> counts)
        {
            return ";" + string.Join(",", counts.Select(item => item.Key + ":" + item.Value));
        }

        /// <summary>Reads "value:count" items; coins before a ';' are not taken by a bill acceptor.</summary>
        private static SortedDictionary<int, int> Parse(string counts)
        {
            SortedDictionary<int, int> result = new SortedDictionary<int, int>();
            string text = counts ?? "";
            string billPart = text.Contains(";") ? text.Substring(text.IndexOf(';') + 1) : text;
            foreach (string item in billPart.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = item.Split(':');
                int value, count;
                if (pair.Length != 2 || !int.TryParse(pair[0].Trim(), out value) || !int.TryParse(pair[1].Trim(), out count) || value <= 0 || count < 0)
                {
                    throw new PosControlException("Bad cash count: " + item, ErrorCode.Illegal);
                }
                int before;
                result.TryGetValue(value, out before);
                result[value] = before + count;
            }
            return result;
        }
    }
}
