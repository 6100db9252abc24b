// Stand-in for POS for .NET (Microsoft.PointOfService): the cash types the cash devices share
// (BillDispenser, CashChanger, CoinDispenser, CoinAcceptor): a count of one denomination, the
// denominations a device handles, the counts it read, and the cash a device holds.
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
}
