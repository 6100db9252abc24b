// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated point card reader/writer with
// a printer. Each line appended to devices/PointCardRW.in while the device is enabled is a card
// held at the slot; its track data are the line's fields separated by '|' (track 1 first).
// BeginInsertion takes the card in, EndInsertion reads the tracks in TracksToRead and raises a
// DataEvent; PrintWrite and the other card operations append what they do to
// devices/PointCardRW.out.
using System;
using System.Linq;
using System.Text;
using System.Threading;

namespace Microsoft.PointOfService
{
    public enum PointCardState
    {
        NoCard = 1,
        Remaining = 2,
        InRW = 4,
    }

    public enum PointCardAreas
    {
        Front = 1,
        Back = 2,
        Both = 3,
    }

    /// <summary>Result of reading or writing one track: Success, or the UnifiedPOS extended error.</summary>
    public enum PointCardReadWriteState
    {
        Success = 0,
        Failure = 111,
        Start = 211,
        End = 212,
        Parity = 213,
        Encode = 214,
        Lrc = 215,
        Verify = 216,
    }

    [Flags]
    public enum PointCardRWTracks
    {
        None = 0,
        Track1 = 0x01,
        Track2 = 0x02,
        Track3 = 0x04,
        Track4 = 0x08,
        Track5 = 0x10,
        Track6 = 0x20,
    }

    public enum Rotation
    {
        Normal = 0x0001,
        Right90 = 0x0101,
        Left90 = 0x0102,
        Rotate180 = 0x0103,
    }

    /// <summary>One value per track of the card.</summary>
    public class PointCardTrackValues<T>
    {
        private readonly T[] values = new T[6];

        public T Track1 { get { return values[0]; } }
        public T Track2 { get { return values[1]; } }
        public T Track3 { get { return values[2]; } }
        public T Track4 { get { return values[3]; } }
        public T Track5 { get { return values[4]; } }
        public T Track6 { get { return values[5]; } }

        internal T this[int track] { get { return values[track]; } set { values[track] = value; } }
    }

    public class PointCardRW : PosDevice
    {
        /// <summary>UnifiedPOS extended error: no card in the reader/writer.</summary>
        public const int ExtendedNoCard = 209;

        private readonly object slot = new object();
        private string heldCard;
        private string[] card;
        private bool insertionMode;
        private bool removalMode;
        private byte[][] tracks = EmptyTracks();
        private readonly byte[][] writes = EmptyTracks();
        private PointCardTrackValues<PointCardReadWriteState> readState = new PointCardTrackValues<PointCardReadWriteState>();
        private PointCardTrackValues<PointCardReadWriteState> writeState = new PointCardTrackValues<PointCardReadWriteState>();
        private PointCardTrackValues<int> recvLength = new PointCardTrackValues<int>();
        private Rotation rotation = Rotation.Normal;
        private int lastOutputId;

        public PointCardRW()
        {
            TracksToRead = CapTracksToRead;
            TracksToWrite = CapTracksToWrite;
            CharacterSet = 998;
            LineChars = 40;
            LineHeight = 24;
            LineSpacing = 30;
            MapMode = MapMode.Dots;
        }

        public bool CapBold { get { return false; } }
        public bool CapCardEntranceSensor { get { return true; } }
        public int CapCharacterSet { get { return 998; } }
        public bool CapCleanCard { get { return true; } }
        public bool CapClearPrint { get { return true; } }
        public bool CapDHigh { get { return false; } }
        public bool CapDWide { get { return false; } }
        public bool CapDWideDHigh { get { return false; } }
        public bool CapItalic { get { return false; } }
        public bool CapLeft90 { get { return false; } }
        public bool CapMapCharacterSet { get { return false; } }
        public bool CapPrint { get { return true; } }
        public bool CapPrintMode { get { return true; } }
        public bool CapRight90 { get { return false; } }
        public bool CapRotate180 { get { return false; } }
        public PointCardRWTracks CapTracksToRead { get { return (PointCardRWTracks)0x3F; } }
        public PointCardRWTracks CapTracksToWrite { get { return (PointCardRWTracks)0x3F; } }

        public PointCardRWTracks TracksToRead { get; set; }
        public PointCardRWTracks TracksToWrite { get; set; }
        /// <summary>
        /// This stub accepts any value on set. UnifiedPOS rejects a character set that is not in
        /// CharacterSetList with an Illegal error.
        /// </summary>
        public int CharacterSet { get; set; }
        public int[] CharacterSetList { get { return new[] { CapCharacterSet }; } }
        public string[] FontTypefaceList { get { return new string[0]; } }
        public int LineChars { get; set; }
        public int[] LineCharsList { get { return new[] { 40 }; } }
        public int LineHeight { get; set; }
        public int LineSpacing { get; set; }
        public int LineWidth { get { return LineChars * 12; } }
        public bool MapCharacterSet { get; set; }
        public MapMode MapMode { get; set; }
        public int MaxLine { get { return 10; } }
        public int PrintHeight { get { return MaxLine * LineSpacing; } }
        public int SidewaysMaxChars { get { return 0; } }
        public int SidewaysMaxLines { get { return 0; } }
        public int OutputId { get { return lastOutputId; } }

        public PointCardState CardState
        {
            get { return card != null ? PointCardState.InRW : heldCard != null ? PointCardState.Remaining : PointCardState.NoCard; }
        }

        public PointCardTrackValues<PointCardReadWriteState> ReadState { get { return readState; } }
        public PointCardTrackValues<PointCardReadWriteState> WriteState { get { return writeState; } }
        public PointCardTrackValues<int> RecvLength { get { return recvLength; } }

        public byte[] Track1Data { get { return tracks[0]; } }
        public byte[] Track2Data { get { return tracks[1]; } }
        public byte[] Track3Data { get { return tracks[2]; } }
        public byte[] Track4Data { get { return tracks[3]; } }
        public byte[] Track5Data { get { return tracks[4]; } }
        public byte[] Track6Data { get { return tracks[5]; } }

        public byte[] Write1Data { get { return writes[0]; } set { writes[0] = value ?? new byte[0]; } }
        public byte[] Write2Data { get { return writes[1]; } set { writes[1] = value ?? new byte[0]; } }
        public byte[] Write3Data { get { return writes[2]; } set { writes[2] = value ?? new byte[0]; } }
        public byte[] Write4Data { get { return writes[3]; } set { writes[3] = value ?? new byte[0]; } }
        public byte[] Write5Data { get { return writes[4]; } set { writes[4] = value ?? new byte[0]; } }
        public byte[] Write6Data { get { return writes[5]; } set { writes[5] = value ?? new byte[0]; } }

        /// <summary>Opens the slot and waits up to timeout milliseconds (-1: for ever) for a card held at it.</summary>
        public void BeginInsertion(int timeout)
        {
            VerifyEnabled();
            DateTime limit = timeout < 0 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(timeout);
            lock (slot)
            {
                insertionMode = true;
                while (card == null && heldCard == null)
                {
                    TimeSpan left = limit - DateTime.Now;
                    if (left <= TimeSpan.Zero)
                    {
                        throw new PosControlException("No card was inserted in time.", ErrorCode.Timeout);
                    }
                    Monitor.Wait(slot, left > TimeSpan.FromSeconds(1) ? TimeSpan.FromSeconds(1) : left);
                }
                if (card == null)
                {
                    card = heldCard.Split('|');
                    heldCard = null;
                }
            }
        }

        /// <summary>Ends insertion mode and reads the tracks in TracksToRead from the card.</summary>
        public void EndInsertion()
        {
            VerifyEnabled();
            string[] fields;
            lock (slot)
            {
                if (!insertionMode)
                {
                    throw new PosControlException("BeginInsertion has not been called.", ErrorCode.Illegal);
                }
                insertionMode = false;
                if (card == null)
                {
                    throw new PosControlException("No card in the reader/writer.", ErrorCode.Extended, ExtendedNoCard);
                }
                fields = card;
            }
            PointCardRWTracks selected = TracksToRead;
            QueueData(0, () =>
            {
                byte[][] read = EmptyTracks();
                PointCardTrackValues<PointCardReadWriteState> states = new PointCardTrackValues<PointCardReadWriteState>();
                PointCardTrackValues<int> lengths = new PointCardTrackValues<int>();
                for (int i = 0; i < 6; i++)
                {
                    if ((selected & (PointCardRWTracks)(1 << i)) != 0 && i < fields.Length)
                    {
                        read[i] = Encoding.ASCII.GetBytes(fields[i]);
                        lengths[i] = read[i].Length;
                    }
                }
                tracks = read;
                readState = states;
                recvLength = lengths;
            });
        }

        /// <summary>Ejects the card: it is taken from the slot at once.</summary>
        public void BeginRemoval(int timeout)
        {
            // The timeout argument is never used, and no Timeout error can come from here. In
            // UnifiedPOS, BeginRemoval waits up to timeout milliseconds for the card to be
            // removed.
            VerifyEnabled();
            lock (slot)
            {
                removalMode = true;
                if (card != null)
                {
                    card = null;
                    WriteOutput("Card ejected");
                }
            }
        }

        public void EndRemoval()
        {
            VerifyEnabled();
            lock (slot)
            {
                if (!removalMode)
                {
                    throw new PosControlException("BeginRemoval has not been called.", ErrorCode.Illegal);
                }
                removalMode = false;
            }
        }

        public void CleanCard()
        {
            VerifyEnabled();
            WriteOutput("CleanCard");
        }

        public void ClearInputProperties()
        {
            VerifyOpen();
            tracks = EmptyTracks();
            readState = new PointCardTrackValues<PointCardReadWriteState>();
            recvLength = new PointCardTrackValues<int>();
        }

        public void ClearOutput()
        {
            // This stub cancels nothing after the claim check: output already passed to
            // QueueOutput still runs and still raises its events. In UnifiedPOS, ClearOutput
            // discards queued and buffered output.
            VerifyClaimed();
        }

        public void ClearPrintWrite(PointCardAreas kind, int hPosition, int vPosition, int width, int height)
        {
            VerifyCard();
            lastOutputId = QueueOutput(() => WriteOutput(string.Format("ClearPrintWrite {0} at {1},{2} size {3}x{4}", kind, hPosition, vPosition, width, height)));
        }

        /// <summary>Writes Write1Data..Write6Data of the tracks in TracksToWrite to the card, then prints data.</summary>
        public void PrintWrite(PointCardAreas kind, int hPosition, int vPosition, string data)
        {
            VerifyCard();
            PointCardRWTracks selected = TracksToWrite;
            lastOutputId = QueueOutput(() =>
            {
                lock (slot)
                {
                    string[] fields = (card ?? new string[0]).Concat(Enumerable.Repeat("", 6)).Take(Math.Max(6, (card ?? new string[0]).Length)).ToArray();
                    for (int i = 0; i < 6; i++)
                    {
                        if ((selected & (PointCardRWTracks)(1 << i)) != 0 && writes[i].Length > 0)
                        {
                            fields[i] = Encoding.ASCII.GetString(writes[i]);
                        }
                    }
                    if (card != null)
                    {
                        card = fields;
                    }
                    writeState = new PointCardTrackValues<PointCardReadWriteState>();
                    WriteOutput(string.Format("PrintWrite {0} at {1},{2} {3}: {4} | tracks {5}", kind, hPosition, vPosition, rotation, data, string.Join("|", fields)));
                }
            });
        }

        public void RotatePrint(Rotation rotation)
        {
            VerifyEnabled();
            if (rotation != Rotation.Normal)
            {
                throw new PosControlException("Only normal rotation is supported.", ErrorCode.Illegal);
            }
            this.rotation = rotation;
        }

        /// <summary>Printable text and escape sequences are valid; other control characters are not.</summary>
        public void ValidateData(string data)
        {
            VerifyEnabled();
            if (data.Any(c => char.IsControl(c) && c != '\x1b' && c != '\n' && c != '\r'))
            {
                throw new PosControlException("The data holds a control character the printer can't print.", ErrorCode.Illegal);
            }
        }

        protected override void OnInput(string line)
        {
            lock (slot)
            {
                heldCard = line;
                Monitor.PulseAll(slot);
            }
        }

        private void VerifyCard()
        {
            VerifyEnabled();
            if (card == null)
            {
                throw new PosControlException("No card in the reader/writer.", ErrorCode.Extended, ExtendedNoCard);
            }
        }

        private static byte[][] EmptyTracks()
        {
            return Enumerable.Range(0, 6).Select(i => new byte[0]).ToArray();
        }
    }
}
