// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated smart card reader/writer with
// one slot. A line appended to devices/SmartCardRW.in while the device is enabled inserts a card
// holding that text; the line "remove" takes the card out. WriteData stores data on the card
// (asynchronously, written to devices/SmartCardRW.out) and ReadData returns what the card holds,
// with a DataEvent.
using System;
using System.Threading;

namespace Microsoft.PointOfService
{
    public class SmartCardRW : PosDevice
    {
        /// <summary>UnifiedPOS StatusUpdate values (SC_SUE_NO_CARD, SC_SUE_CARD_PRESENT).</summary>
        public const int StatusNoCard = 1;
        public const int StatusCardPresent = 2;

        /// <summary>UnifiedPOS ReadData and WriteData actions the stand-in carries out.</summary>
        public const int ReadDataAction = 11;
        public const int StoreDataAction = 21;
        public const int ResetAction = 26;

        /// <summary>Modes and protocols the reader offers (bit masks of the UnifiedPOS values).</summary>
        private const int InterfaceModes = 1 | 2 | 4;
        private const int IsoEmvModes = 1 | 2;
        private const int Slots = 1;
        private const int Protocols = 1 | 2;

        private readonly object cardLock = new object();
        private string card;
        private bool insertionMode;
        private bool removalMode;
        private bool transactionInProgress;
        private int interfaceMode = 1;
        private int isoEmvMode = 1;
        private int scSlot = 1;
        private int transmissionProtocol = 1;
        private int outputId;

        public bool CapCardErrorDetection { get { VerifyOpen(); return true; } }
        public int CapInterfaceMode { get { VerifyOpen(); return InterfaceModes; } }
        public int CapIsoEmvMode { get { VerifyOpen(); return IsoEmvModes; } }
        public int CapSCPresentSensor { get { VerifyOpen(); return Slots; } }
        public int CapSCSlots { get { VerifyOpen(); return Slots; } }
        public int CapTransmissionProtocol { get { VerifyOpen(); return Protocols; } }

        public int InterfaceMode
        {
            get { VerifyOpen(); return interfaceMode; }
            set { VerifyOpen(); interfaceMode = OneOf(value, InterfaceModes, "InterfaceMode"); }
        }

        public int IsoEmvMode
        {
            get { VerifyOpen(); return isoEmvMode; }
            set { VerifyOpen(); isoEmvMode = OneOf(value, IsoEmvModes, "IsoEmvMode"); }
        }

        public int SCSlot
        {
            get { VerifyOpen(); return scSlot; }
            set { VerifyOpen(); scSlot = OneOf(value, Slots, "SCSlot"); }
        }

        public int TransmissionProtocol
        {
            get { VerifyOpen(); return transmissionProtocol; }
            set { VerifyOpen(); transmissionProtocol = OneOf(value, Protocols, "TransmissionProtocol"); }
        }

        public int OutputID { get { VerifyOpen(); return outputId; } }

        /// <summary>The bit of each slot that holds a card.</summary>
        public int SCPresentSensor { get { VerifyOpen(); lock (cardLock) { return card != null ? scSlot : 0; } } }

        /// <summary>True from the end of an insertion to the end of the removal of that card.</summary>
        public bool TransactionInProgress { get { VerifyOpen(); lock (cardLock) { return transactionInProgress; } } }

        /// <summary>Waits up to timeout milliseconds (-1: no limit) for a card in the slot.</summary>
        public void BeginInsertion(int timeout)
        {
            VerifyEnabled();
            lock (cardLock)
            {
                insertionMode = true;
                WaitFor(() => card != null, timeout, "No card was inserted.");
            }
        }

        public void EndInsertion()
        {
            VerifyEnabled();
            lock (cardLock)
            {
                if (!insertionMode)
                {
                    throw new PosControlException("BeginInsertion was not called.", ErrorCode.Illegal);
                }
                if (card == null)
                {
                    throw new PosControlException("No card was inserted.", ErrorCode.Illegal);
                }
                insertionMode = false;
                transactionInProgress = true;
            }
        }

        /// <summary>Waits up to timeout milliseconds (-1: no limit) for the card to be taken out.</summary>
        public void BeginRemoval(int timeout)
        {
            VerifyEnabled();
            lock (cardLock)
            {
                removalMode = true;
                WaitFor(() => card == null, timeout, "The card was not removed.");
            }
        }

        public void EndRemoval()
        {
            VerifyEnabled();
            lock (cardLock)
            {
                if (!removalMode)
                {
                    throw new PosControlException("BeginRemoval was not called.", ErrorCode.Illegal);
                }
                if (card != null)
                {
                    throw new PosControlException("The card was not removed.", ErrorCode.Illegal);
                }
                removalMode = false;
                transactionInProgress = false;
            }
        }

        /// <summary>Reads what the card holds; count is its length. A DataEvent follows.</summary>
        public void ReadData(int action, ref int count, ref string data)
        {
            VerifyEnabled();
            if (action != ReadDataAction)
            {
                throw new PosControlException("Read action " + action + " is not supported.", ErrorCode.Illegal);
            }
            lock (cardLock)
            {
                data = CardInUse();
                count = data.Length;
            }
            QueueData(count, null);
        }

        /// <summary>Stores the first count characters of data on the card (or resets it), asynchronously.</summary>
        public void WriteData(int action, int count, string data)
        {
            VerifyEnabled();
            if (action != StoreDataAction && action != ResetAction)
            {
                throw new PosControlException("Write action " + action + " is not supported.", ErrorCode.Illegal);
            }
            string text = data ?? "";
            if (count < 0 || count > text.Length)
            {
                throw new PosControlException("Count does not fit the data.", ErrorCode.Illegal);
            }
            lock (cardLock)
            {
                CardInUse();
            }
            string stored = action == ResetAction ? "" : text.Substring(0, count);
            outputId = QueueOutput(() =>
            {
                lock (cardLock)
                {
                    CardInUse();
                    card = stored;
                }
                WriteOutput("write " + stored);
            });
        }

        public void ClearInputProperties()
        {
            // The reader has no data properties besides DataCount: nothing to reset.
            VerifyOpen();
        }

        public void ClearOutput()
        {
            // Output runs as soon as it is queued: nothing waits to be cleared.
            VerifyClaimed();
        }

        protected override void OnInput(string line)
        {
            int status;
            lock (cardLock)
            {
                if (line.Trim() == "remove")
                {
                    if (card == null)
                    {
                        return;
                    }
                    card = null;
                    status = StatusNoCard;
                }
                else
                {
                    if (card != null)
                    {
                        return;
                    }
                    card = line;
                    status = StatusCardPresent;
                }
                Monitor.PulseAll(cardLock);
            }
            WriteOutput(status == StatusCardPresent ? "card inserted" : "card removed");
            QueueStatusUpdate(status);
        }

        private string CardInUse()
        {
            if (card == null)
            {
                throw new PosControlException("No card in the slot.", ErrorCode.Illegal);
            }
            return card;
        }

        private void WaitFor(Func<bool> done, int timeout, string message)
        {
            DateTime limit = timeout < 0 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(timeout);
            while (!done())
            {
                if (DateTime.Now >= limit || State == ControlState.Closed)
                {
                    throw new PosControlException(message, ErrorCode.Timeout);
                }
                Monitor.Wait(cardLock, 50);
            }
        }

        private static int OneOf(int value, int offered, string name)
        {
            if (value == 0 || (value & (value - 1)) != 0 || (value & offered) == 0)
            {
                throw new PosControlException(name + " " + value + " is not offered.", ErrorCode.Illegal);
            }
            return value;
        }
    }
}
