// Stand-in for POS for .NET (Microsoft.PointOfService): what the simulated cash devices share
// (BillDispenser, CashChanger, CoinDispenser, CoinAcceptor): the cash types (a count of one
// denomination, the denominations a device handles, the counts it read), the cash a device holds,
// its AsyncMode, deposits, and the base classes CashDevice and CashDepositDevice.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Microsoft.PointOfService
{
    public enum CashCountType
    {
        Bill = 0,
        Coin = 1,
    }

    public enum CashChangerStatus
    {
        Ok = 0,
        Empty = 11,
        NearEmpty = 12,
        Jam = 31,
    }

    public enum CashChangerFullStatus
    {
        Ok = 0,
        Full = 21,
        NearFull = 22,
    }

    public enum CashDepositAction
    {
        Change = 1,
        NoChange = 2,
        Repay = 3,
    }

    public enum CashDepositPause
    {
        Pause = 11,
        Restart = 12,
    }

    public enum CashDepositStatus
    {
        Start = 1,
        End = 2,
        None = 3,
        Count = 4,
        Jam = 5,
    }

    public class CashCount
    {
        public CashCount(CashCountType type, int nominalValue, int count)
        {
            Type = type;
            NominalValue = nominalValue;
            Count = count;
        }

        public CashCountType Type { get; private set; }
        public int NominalValue { get; private set; }
        public int Count { get; private set; }
    }

    public class CashUnits
    {
        public CashUnits(int[] bills, int[] coins)
        {
            Bills = bills;
            Coins = coins;
        }

        public int[] Bills { get; private set; }
        public int[] Coins { get; private set; }
    }

    public class CashCounts
    {
        public CashCounts(CashCount[] counts, bool discrepancy)
        {
            Counts = counts;
            Discrepancy = discrepancy;
        }

        public CashCount[] Counts { get; private set; }
        public bool Discrepancy { get; private set; }
    }

    /// <summary>The cash a simulated device holds: a count per bill and per coin value.</summary>
    internal class CashStore
    {
        /// <summary>UnifiedPOS ECHAN_OVERDISPENSE: more cash asked for than the device holds.</summary>
        public const int OverDispense = 201;

        private readonly SortedDictionary<int, int> bills = new SortedDictionary<int, int>();
        private readonly SortedDictionary<int, int> coins = new SortedDictionary<int, int>();

        private SortedDictionary<int, int> Of(CashCountType type)
        {
            return type == CashCountType.Bill ? bills : coins;
        }

        /// <summary>Sets the count of each denomination given.</summary>
        public void Set(IEnumerable<CashCount> counts)
        {
            foreach (CashCount count in counts)
            {
                if (count.Count < 0 || count.NominalValue <= 0)
                {
                    throw new PosControlException("Invalid cash count.", ErrorCode.Illegal);
                }
                Of(count.Type)[count.NominalValue] = count.Count;
            }
        }

        /// <summary>Adds the pieces given, as a deposit does.</summary>
        public void Add(CashCount count)
        {
            int held;
            Of(count.Type).TryGetValue(count.NominalValue, out held);
            Of(count.Type)[count.NominalValue] = held + count.Count;
        }

        /// <summary>Takes the pieces given out, all or none.</summary>
        public void Take(IEnumerable<CashCount> counts)
        {
            CashCount[] wanted = counts.ToArray();
            foreach (IGrouping<KeyValuePair<CashCountType, int>, CashCount> group in wanted.GroupBy(c => new KeyValuePair<CashCountType, int>(c.Type, c.NominalValue)))
            {
                int held;
                Of(group.Key.Key).TryGetValue(group.Key.Value, out held);
                int count = group.Sum(c => c.Count);
                if (count < 0)
                {
                    throw new PosControlException("Invalid cash count.", ErrorCode.Illegal);
                }
                if (count > held)
                {
                    throw new PosControlException("Not enough cash.", ErrorCode.Extended, OverDispense);
                }
            }
            foreach (CashCount count in wanted.Where(c => c.Count > 0))
            {
                Of(count.Type)[count.NominalValue] -= count.Count;
            }
        }

        /// <summary>The pieces that make up amount, largest first, or OverDispense.</summary>
        public CashCount[] Change(int amount)
        {
            if (amount <= 0)
            {
                throw new PosControlException("Invalid amount.", ErrorCode.Illegal);
            }
            List<CashCount> change = new List<CashCount>();
            int left = amount;
            foreach (CashCountType type in new[] { CashCountType.Bill, CashCountType.Coin })
            {
                foreach (KeyValuePair<int, int> held in Of(type).Reverse())
                {
                    int count = System.Math.Min(left / held.Key, held.Value);
                    if (count > 0)
                    {
                        change.Add(new CashCount(type, held.Key, count));
                        left -= count * held.Key;
                    }
                }
            }
            if (left != 0)
            {
                throw new PosControlException("No change for " + amount + ".", ErrorCode.Extended, OverDispense);
            }
            return change.ToArray();
        }

        public int[] Values(CashCountType type)
        {
            return Of(type).Keys.ToArray();
        }

        public CashCount[] Read()
        {
            return bills.Select(b => new CashCount(CashCountType.Bill, b.Key, b.Value))
                .Concat(coins.Select(c => new CashCount(CashCountType.Coin, c.Key, c.Value))).ToArray();
        }

        public int Pieces { get { return bills.Values.Sum() + coins.Values.Sum(); } }

        /// <summary>Empty with no piece, nearly empty with nearEmpty pieces or fewer, else Ok.</summary>
        public CashChangerStatus EmptyStatus(int nearEmpty)
        {
            int pieces = Pieces;
            return pieces == 0 ? CashChangerStatus.Empty : pieces <= nearEmpty ? CashChangerStatus.NearEmpty : CashChangerStatus.Ok;
        }

        /// <summary>Full with full pieces or more, nearly full with nearFull or more, else Ok.</summary>
        public CashChangerFullStatus FullStatus(int nearFull, int full)
        {
            int pieces = Pieces;
            return pieces >= full ? CashChangerFullStatus.Full : pieces >= nearFull ? CashChangerFullStatus.NearFull : CashChangerFullStatus.Ok;
        }

        /// <summary>The pieces as text for the output file, e.g. "bill 20 x2, coin 1 x3".</summary>
        public static string Describe(IEnumerable<CashCount> counts)
        {
            return string.Join(", ", counts.Select(c => (c.Type == CashCountType.Bill ? "bill " : "coin ") + c.NominalValue + " x" + c.Count));
        }
    }

    /// <summary>
    /// AsyncMode of a cash device: with it off the work runs in the call; with it on the call
    /// returns at once, and when the work ended ResultCode / ResultCodeExtended hold its result and
    /// a StatusUpdateEvent 91 (async) follows.
    /// </summary>
    internal class CashAsync
    {
        public const int StatusAsync = 91;

        public bool Mode;
        public int ResultCode;
        public int ResultCodeExtended;

        public void Run(Action work, Action<int> queueStatusUpdate)
        {
            if (!Mode)
            {
                work();
                return;
            }
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    work();
                    ResultCode = 0;
                    ResultCodeExtended = 0;
                }
                catch (PosControlException e)
                {
                    ResultCode = (int)e.ErrorCode;
                    ResultCodeExtended = e.ErrorCodeExtended;
                }
                queueStatusUpdate(StatusAsync);
            });
        }
    }

    /// <summary>
    /// A deposit: BeginDeposit starts counting the cash put in, PauseDeposit stops and restarts it,
    /// FixDeposit ends it, and EndDeposit keeps the cash in the device or gives it back (Repay).
    /// </summary>
    internal class CashDeposit
    {
        private readonly List<CashCount> counts = new List<CashCount>();
        private bool paused;
        private bool fixedAmount;

        public CashDeposit()
        {
            Status = CashDepositStatus.End;
        }

        public CashDepositStatus Status { get; private set; }
        public int Amount { get { lock (counts) { return counts.Sum(c => c.NominalValue * c.Count); } } }
        public CashCount[] Counts { get { lock (counts) { return counts.ToArray(); } } }

        public void Begin()
        {
            lock (counts)
            {
                counts.Clear();
                paused = false;
                fixedAmount = false;
                Status = CashDepositStatus.Count;
            }
        }

        public void Pause(CashDepositPause control)
        {
            lock (counts)
            {
                if (Status != CashDepositStatus.Count || fixedAmount || paused == (control == CashDepositPause.Pause))
                {
                    throw new PosControlException("No deposit to " + control + ".", ErrorCode.Illegal);
                }
                paused = control == CashDepositPause.Pause;
            }
        }

        public void Fix()
        {
            lock (counts)
            {
                if (Status != CashDepositStatus.Count)
                {
                    throw new PosControlException("No deposit in progress.", ErrorCode.Illegal);
                }
                fixedAmount = true;
            }
        }

        /// <summary>Counts cash put in; false when no deposit is counting.</summary>
        public bool Add(CashCount count)
        {
            lock (counts)
            {
                if (Status != CashDepositStatus.Count || paused || fixedAmount)
                {
                    return false;
                }
                counts.Add(count);
                return true;
            }
        }

        /// <summary>Ends a fixed deposit: its cash goes into cash, or back out through output with Repay.</summary>
        public void End(CashDepositAction action, CashStore cash, Action<string> output)
        {
            lock (counts)
            {
                if (Status != CashDepositStatus.Count || !fixedAmount)
                {
                    throw new PosControlException("FixDeposit must come first.", ErrorCode.Illegal);
                }
                if (action == CashDepositAction.Repay)
                {
                    output("Repay: " + CashStore.Describe(counts));
                }
                else
                {
                    counts.ForEach(cash.Add);
                }
                Status = CashDepositStatus.End;
            }
        }
    }

    /// <summary>
    /// What the simulated cash devices share: the cash they hold (AdjustCashCounts sets the counts,
    /// ReadCashCounts reads them), the kinds of cash they hold, their currency, and the status
    /// updates that follow the counts.
    /// </summary>
    public abstract class CashDevice : PosDevice
    {
        private static readonly string[] currencyCodes = { "EUR", "USD" };
        private readonly CashCountType[] kinds;
        private string currencyCode = currencyCodes[0];
        internal readonly CashStore Cash = new CashStore();

        protected CashDevice(params CashCountType[] kinds)
        {
            this.kinds = kinds;
        }

        /// <summary>The currency in use, one of Currencies; the devices with one expose it.</summary>
        protected string Currency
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

        protected string[] Currencies { get { VerifyOpen(); return currencyCodes.ToArray(); } }

        public void AdjustCashCounts(IEnumerable<CashCount> cashCounts)
        {
            VerifyEnabled();
            if (cashCounts.Any(c => !kinds.Contains(c.Type)))
            {
                throw new PosControlException("The device holds no " + string.Join(" or ", cashCounts.Select(c => c.Type).Except(kinds)) + ".", ErrorCode.Illegal);
            }
            lock (Cash)
            {
                Cash.Set(cashCounts);
                CashChanged();
            }
        }

        public CashCounts ReadCashCounts()
        {
            VerifyEnabled();
            lock (Cash)
            {
                return new CashCounts(Cash.Read(), false);
            }
        }

        /// <summary>Called with Cash locked after its counts changed.</summary>
        protected abstract void CashChanged();

        /// <summary>Follows the empty status; a change raises a StatusUpdateEvent (11, 12, or 13 for Ok).</summary>
        protected void ReportEmpty(ref CashChangerStatus current, int nearEmpty)
        {
            CashChangerStatus status = Cash.EmptyStatus(nearEmpty);
            if (status != current)
            {
                current = status;
                QueueStatusUpdate(status == CashChangerStatus.Ok ? 13 : (int)status);
            }
        }

        /// <summary>Follows the full status; a change raises a StatusUpdateEvent (21, 22, or 23 for Ok).</summary>
        protected void ReportFull(ref CashChangerFullStatus current, int nearFull, int full)
        {
            CashChangerFullStatus status = Cash.FullStatus(nearFull, full);
            if (status != current)
            {
                current = status;
                QueueStatusUpdate(status == CashChangerFullStatus.Ok ? 23 : (int)status);
            }
        }
    }

    /// <summary>
    /// A cash device that takes deposits: between BeginDeposit and FixDeposit the cash put in is
    /// counted (with a DataEvent while RealTimeDataEnabled is set); EndDeposit keeps it or, with
    /// Repay, gives it back and appends it to the output file.
    /// </summary>
    public abstract class CashDepositDevice : CashDevice
    {
        private readonly CashDeposit deposit = new CashDeposit();

        protected CashDepositDevice(params CashCountType[] kinds)
            : base(kinds)
        {
        }

        public bool RealTimeDataEnabled { get; set; }

        /// <summary>The currencies a deposit takes: the one in use.</summary>
        public string[] DepositCodeList { get { return new[] { Currency }; } }

        public CashDepositStatus DepositStatus { get { VerifyOpen(); return deposit.Status; } }
        public int DepositAmount { get { VerifyOpen(); return deposit.Amount; } }
        public CashCount[] DepositCounts { get { VerifyOpen(); return deposit.Counts; } }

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
            lock (Cash)
            {
                deposit.End(action, Cash, WriteOutput);
                CashChanged();
            }
        }

        /// <summary>Enabled, with no deposit counting.</summary>
        protected void VerifyNoDeposit()
        {
            VerifyEnabled();
            if (deposit.Status == CashDepositStatus.Count)
            {
                throw new PosControlException("A deposit is in progress.", ErrorCode.Illegal);
            }
        }

        /// <summary>Cash put in: counted while a deposit counts.</summary>
        protected void Insert(CashCount count)
        {
            if (deposit.Add(count) && RealTimeDataEnabled)
            {
                QueueData(0, () => { });
            }
        }
    }
}
