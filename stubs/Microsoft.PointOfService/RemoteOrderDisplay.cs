// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated remote order display, a set of
// video units (kitchen screens). Each unit keeps its video text; what the device is asked to do is
// appended to devices/<DeviceType>.out. With AsyncMode set, output runs later and completes with an
// OutputCompleteEvent. A line "<unit> <text>" appended to devices/<DeviceType>.in is one touch on
// that unit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Microsoft.PointOfService
{
    /// <summary>UnifiedPOS ROD_UID_*: one bit per video unit.</summary>
    [Flags]
    public enum DeviceUnits
    {
        None = 0,
        Unit1 = 1,
        Unit2 = 2,
        Unit3 = 4,
        Unit4 = 8,
    }

    /// <summary>UnifiedPOS video attribute byte: foreground bits 0-2, intensity, background bits 4-6, blink.</summary>
    [Flags]
    public enum VideoAttributes
    {
        None = 0,
        Intensity = 0x08,
        Blink = 0x80,
    }

    [Flags]
    public enum RemoteOrderDisplayEventTypes
    {
        None = 0,
        Touch = 1,
        Keyboard = 2,
    }

    public enum ClockFunction
    {
        Start = 1,
        Pause = 2,
        Resume = 3,
        Move = 4,
        Stop = 5,
    }

    public enum ClockMode
    {
        Short = 1,
        Normal = 2,
        TwelveHourLong = 3,
        TwentyFourHourLong = 4,
    }

    public enum VideoCursorType
    {
        Line = 1,
        LineBlink = 2,
        Block = 3,
        BlockBlink = 4,
        Off = 5,
    }

    public enum BorderType
    {
        Single = 1,
        Double = 2,
        Solid = 3,
    }

    public enum RemoteOrderDisplayTransaction
    {
        Transaction = 11,
        Normal = 12,
    }

    public enum VideoAttributeCommand
    {
        Set = 1,
        IntensityOn = 2,
        IntensityOff = 3,
        ReverseOn = 4,
        ReverseOff = 5,
        BlinkOn = 6,
        BlinkOff = 7,
    }

    public class VideoMode
    {
        public VideoMode(int modeId, int rows, int columns, bool isColor, int colors)
        {
            ModeId = modeId;
            Rows = rows;
            Columns = columns;
            IsColor = isColor;
            Colors = colors;
        }

        public int ModeId { get; private set; }
        public int Rows { get; private set; }
        public int Columns { get; private set; }
        public bool IsColor { get; private set; }
        public int Colors { get; private set; }
    }

    public class RemoteOrderDisplay : PosDevice
    {
        // UnifiedPOS ROD_CS_UNICODE and ROD_CS_ASCII.
        private static readonly int[] characterSets = { 997, 998 };
        private static readonly VideoMode[] videoModes = { new VideoMode(1, 25, 80, false, 2), new VideoMode(2, 12, 40, true, 16) };
        /// <summary>
        /// Units 1 and 2 are the only units ever online in this stub, fixed here, whereas POS for
        /// .NET reports UnitsOnline from the device and it can change; every unit check below tests
        /// against this mask.
        /// </summary>
        private const DeviceUnits Online = DeviceUnits.Unit1 | DeviceUnits.Unit2;
        private const int ClocksPerUnit = 2;
        private const int SaveBuffersPerUnit = 4;

        private readonly object videoLock = new object();
        private readonly Dictionary<int, char[][]> video = new Dictionary<int, char[][]>();
        private readonly Dictionary<string, char[][]> saved = new Dictionary<string, char[][]>();
        private List<Action> transaction;
        private int videoMode = 1;
        private int characterSet = 997;
        private DeviceUnits currentUnitId = DeviceUnits.Unit1;
        private RemoteOrderDisplayEventTypes eventType = RemoteOrderDisplayEventTypes.Touch;

        /// <summary>The ID of the last asynchronous output started.</summary>
        public int OutputId { get; private set; }

        /// <summary>Whether text is converted through the device's code page; kept as set.</summary>
        public bool CodePageConversion { get; set; }

        public bool AsyncMode { get; set; }
        /// <summary>
        /// The tone settings are only kept as set; no output in this stub sounds a tone, whereas
        /// UnifiedPOS sounds this tone when a touch is received.
        /// </summary>
        public int AutoToneDuration { get; set; }
        public int AutoToneFrequency { get; set; }
        public bool MapCharacterSet { get; set; }
        public int Timeout { get; set; }

        /// <summary>
        /// The capability properties return fixed values here; in POS for .NET the service object
        /// reports them for the device it drives.
        /// </summary>
        public bool CapMapCharacterSet { get { VerifyOpen(); return true; } }
        public bool CapSelectCharacterSet { get { VerifyOpen(); return true; } }
        public bool CapTone { get { VerifyOpen(); return true; } }
        public bool CapTouch { get { VerifyOpen(); return true; } }
        public bool CapTransaction { get { VerifyOpen(); return true; } }

        public int[] CharacterSetList { get { VerifyOpen(); return (int[])characterSets.Clone(); } }
        public VideoMode[] VideoModesList { get { VerifyOpen(); return (VideoMode[])videoModes.Clone(); } }
        public DeviceUnits UnitsOnline { get { VerifyOpen(); return Online; } }
        public int Clocks { get { VerifyOpen(); return ClocksPerUnit; } }
        public int SystemClocks { get { VerifyOpen(); return ClocksPerUnit * UnitNumbers(Online).Count(); } }
        public int VideoSaveBuffers { get { VerifyOpen(); return SaveBuffersPerUnit; } }
        public int SystemVideoSaveBuffers { get { VerifyOpen(); return SaveBuffersPerUnit * UnitNumbers(Online).Count(); } }

        /// <summary>The character set of the current unit.</summary>
        public int CharacterSet { get { VerifyOpen(); return characterSet; } }

        /// <summary>The unit whose CharacterSet and errors the properties tell of.</summary>
        public DeviceUnits CurrentUnitId
        {
            get { VerifyOpen(); return currentUnitId; }
            set
            {
                VerifyOpen();
                if (UnitNumbers(value).Count() != 1 || (value & ~Online) != 0)
                {
                    throw new PosControlException("Not one online unit: " + value, ErrorCode.Illegal);
                }
                currentUnitId = value;
            }
        }

        public string ErrorString { get; private set; }
        public DeviceUnits ErrorUnits { get; private set; }

        public RemoteOrderDisplayEventTypes EventType
        {
            get { VerifyOpen(); return eventType; }
            set { VerifyOpen(); eventType = value; }
        }

        public string EventString { get; private set; }
        public DeviceUnits EventUnitId { get; private set; }
        public DeviceUnits EventUnits { get; private set; }

        /// <summary>The outputs held by TransactionDisplay until it is ended.</summary>
        public int VideoDataCount { get { VerifyOpen(); lock (videoLock) { return transaction == null ? 0 : transaction.Count; } } }

        public int VideoMode
        {
            get { VerifyOpen(); return videoMode; }
            // Changing the mode here also drops the text of every unit and every saved buffer, so
            // units start blank at the new size.
            set
            {
                VerifyClaimed();
                if (!videoModes.Any(m => m.ModeId == value))
                {
                    throw new PosControlException("No video mode " + value, ErrorCode.Illegal);
                }
                lock (videoLock)
                {
                    videoMode = value;
                    video.Clear();
                    saved.Clear();
                }
            }
        }

        public void ClearOutput()
        {
            VerifyClaimed();
            lock (videoLock)
            {
                transaction = null;
            }
            WriteOutput("ClearOutput");
        }

        /// <summary>
        /// The attribute argument is ignored here and only the characters are stored; UnifiedPOS
        /// shows the data with that attribute.
        /// </summary>
        public void DisplayData(DeviceUnits units, int row, int column, VideoAttributes attribute, string data)
        {
            VerifyRegion(units, row, column, 1, (data ?? "").Length);
            Output(units, (unit, text) =>
            {
                data.CopyTo(0, text[row], column, data.Length);
                return "row " + row + ": " + new string(text[row]).TrimEnd();
            });
        }

        /// <summary>
        /// Only blanks are written and the attribute is ignored, whereas UnifiedPOS clears the
        /// video to that attribute.
        /// </summary>
        public void ClearVideo(DeviceUnits units, VideoAttributes attribute)
        {
            VerifyRegion(units, 0, 0, 1, 1);
            Output(units, (unit, text) =>
            {
                Fill(text, 0, 0, text.Length, text[0].Length, ' ');
                return "ClearVideo";
            });
        }

        public void ClearVideoRegion(DeviceUnits units, int row, int column, int height, int width, VideoAttributes attribute)
        {
            VerifyRegion(units, row, column, height, width);
            Output(units, (unit, text) =>
            {
                Fill(text, row, column, height, width, ' ');
                return "ClearVideoRegion " + Region(row, column, height, width);
            });
        }

        public void ResetVideo(DeviceUnits units)
        {
            VerifyRegion(units, 0, 0, 1, 1);
            Output(units, (unit, text) =>
            {
                Fill(text, 0, 0, text.Length, text[0].Length, ' ');
                return "ResetVideo";
            });
        }

        public void DrawBox(DeviceUnits units, int row, int column, int height, int width, VideoAttributes attribute, BorderType borderType)
        {
            VerifyRegion(units, row, column, height, width);
            char edge = borderType == BorderType.Solid ? '#' : borderType == BorderType.Double ? '=' : '-';
            Output(units, (unit, text) =>
            {
                Fill(text, row, column, 1, width, edge);
                Fill(text, row + height - 1, column, 1, width, edge);
                Fill(text, row, column, height, 1, borderType == BorderType.Solid ? '#' : '|');
                Fill(text, row, column + width - 1, height, 1, borderType == BorderType.Solid ? '#' : '|');
                return "DrawBox " + Region(row, column, height, width) + " " + borderType;
            });
        }

        public void CopyVideoRegion(DeviceUnits units, int row, int column, int height, int width, int targetRow, int targetColumn)
        {
            VerifyRegion(units, row, column, height, width);
            VerifyRegion(units, targetRow, targetColumn, height, width);
            Output(units, (unit, text) =>
            {
                char[][] copy = Copy(text, row, column, height, width);
                Paste(text, copy, targetRow, targetColumn);
                return "CopyVideoRegion " + Region(row, column, height, width) + " to " + targetRow + "," + targetColumn;
            });
        }

        public void SaveVideoRegion(DeviceUnits units, int row, int column, int height, int width, int bufferId)
        {
            VerifyRegion(units, row, column, height, width);
            VerifyBuffer(bufferId);
            Output(units, (unit, text) =>
            {
                saved[unit + ":" + bufferId] = Copy(text, row, column, height, width);
                return "SaveVideoRegion " + Region(row, column, height, width) + " in buffer " + bufferId;
            });
        }

        public void RestoreVideoRegion(DeviceUnits units, int targetRow, int targetColumn, int bufferId)
        {
            VerifyRegion(units, targetRow, targetColumn, 1, 1);
            VerifyBuffer(bufferId);
            Output(units, (unit, text) =>
            {
                char[][] region;
                if (!saved.TryGetValue(unit + ":" + bufferId, out region))
                {
                    throw new PosControlException("Buffer " + bufferId + " holds nothing.", ErrorCode.Illegal);
                }
                Paste(text, region, targetRow, targetColumn);
                return "RestoreVideoRegion buffer " + bufferId + " to " + targetRow + "," + targetColumn;
            });
        }

        public void FreeVideoRegion(DeviceUnits units, int bufferId)
        {
            VerifyRegion(units, 0, 0, 1, 1);
            VerifyBuffer(bufferId);
            Output(units, (unit, text) =>
            {
                saved.Remove(unit + ":" + bufferId);
                return "FreeVideoRegion buffer " + bufferId;
            });
        }

        /// <summary>
        /// Nothing on the units changes here; the request is only written to the output file,
        /// whereas UnifiedPOS changes the attributes of that region.
        /// </summary>
        public void UpdateVideoRegionAttribute(DeviceUnits units, VideoAttributeCommand attributeFunction, int row, int column, int height, int width, VideoAttributes attribute)
        {
            VerifyRegion(units, row, column, height, width);
            Output(units, (unit, text) => "UpdateVideoRegionAttribute " + attributeFunction + " " + Region(row, column, height, width) + " attribute " + (int)attribute);
        }

        /// <summary>
        /// No clock runs or appears in the video text; the call is only checked and written to the
        /// output file, whereas UnifiedPOS shows and drives that clock on the unit.
        /// </summary>
        public void ControlClock(DeviceUnits units, ClockFunction clockFunction, int clockId, int hours, int minutes, int seconds, int row, int column, VideoAttributes attribute, ClockMode mode)
        {
            VerifyRegion(units, row, column, 1, 1);
            if (clockId < 1 || clockId > ClocksPerUnit || hours < 0 || minutes < 0 || minutes > 59 || seconds < 0 || seconds > 59)
            {
                throw new PosControlException("Invalid clock or time.", ErrorCode.Illegal);
            }
            Output(units, (unit, text) => string.Format("Clock {0} {1} {2}:{3:00}:{4:00} at {5},{6} {7}", clockId, clockFunction, hours, minutes, seconds, row, column, mode));
        }

        /// <summary>
        /// Cursor changes are only written to the output file here and no cursor state is kept,
        /// whereas UnifiedPOS changes the cursor on the unit.
        /// </summary>
        public void ControlCursor(DeviceUnits units, VideoCursorType cursorType)
        {
            VerifyRegion(units, 0, 0, 1, 1);
            Output(units, (unit, text) => "Cursor " + cursorType);
        }

        public void SetCursor(DeviceUnits units, int row, int column)
        {
            VerifyRegion(units, row, column, 1, 1);
            Output(units, (unit, text) => "Cursor at " + row + "," + column);
        }

        public void SelectCharacterSet(DeviceUnits units, int characterSet)
        {
            VerifyRegion(units, 0, 0, 1, 1);
            if (!characterSets.Contains(characterSet))
            {
                throw new PosControlException("No character set " + characterSet, ErrorCode.Illegal);
            }
            Output(units, (unit, text) =>
            {
                this.characterSet = characterSet;
                return "CharacterSet " + characterSet;
            });
        }

        /// <summary>
        /// No sound is made here; the request is only written to the output file, whereas
        /// UnifiedPOS plays the tone on the unit.
        /// </summary>
        public void VideoSound(DeviceUnits units, int frequency, int duration, int numberOfCycles, int interSoundWait)
        {
            VerifyRegion(units, 0, 0, 1, 1);
            if (frequency <= 0 || duration <= 0 || numberOfCycles == 0 || interSoundWait < 0)
            {
                throw new PosControlException("Invalid sound.", ErrorCode.Illegal);
            }
            Output(units, (unit, text) => "Sound " + frequency + " Hz " + duration + " ms x " + numberOfCycles);
        }

        /// <summary>Transaction holds the output that follows; Normal runs what was held, in order.</summary>
        public void TransactionDisplay(DeviceUnits units, RemoteOrderDisplayTransaction transactionFunction)
        {
            VerifyRegion(units, 0, 0, 1, 1);
            List<Action> held;
            lock (videoLock)
            {
                if (transactionFunction == RemoteOrderDisplayTransaction.Transaction)
                {
                    transaction = new List<Action>();
                    return;
                }
                if (transaction == null)
                {
                    throw new PosControlException("No transaction in progress.", ErrorCode.Illegal);
                }
                held = transaction;
                transaction = null;
            }
            Run(() => held.ForEach(work => work()));
        }

        protected override void OnInput(string line)
        {
            int split = line.IndexOf(' ');
            int unit;
            if (split < 0 || !int.TryParse(line.Substring(0, split), out unit) || unit < 1 || unit > 4)
            {
                return;
            }
            DeviceUnits units = (DeviceUnits)(1 << (unit - 1));
            string touched = line.Substring(split + 1);
            QueueData(unit, () =>
            {
                EventUnitId = units;
                EventUnits = units;
                EventString = touched;
            });
        }

        /// <summary>Starts asynchronous output and keeps its ID in OutputId.</summary>
        protected int StartOutput(Action work)
        {
            OutputId = QueueOutput(work);
            return OutputId;
        }

        /// <summary>
        /// Runs one output on each unit and writes what it did: held while a transaction is open,
        /// else at once or, with AsyncMode, later with an OutputCompleteEvent.
        /// </summary>
        private void Output(DeviceUnits units, Func<int, char[][], string> work)
        {
            Action output = () =>
            {
                lock (videoLock)
                {
                    foreach (int unit in UnitNumbers(units))
                    {
                        WriteOutput("Unit " + unit + " " + work(unit, Text(unit)));
                    }
                }
            };
            lock (videoLock)
            {
                if (transaction != null)
                {
                    transaction.Add(output);
                    return;
                }
            }
            Run(output);
        }

        private void Run(Action output)
        {
            if (AsyncMode)
            {
                StartOutput(output);
            }
            else
            {
                output();
            }
        }

        private char[][] Text(int unit)
        {
            char[][] text;
            if (!video.TryGetValue(unit, out text))
            {
                VideoMode mode = videoModes.First(m => m.ModeId == videoMode);
                text = Enumerable.Range(0, mode.Rows).Select(r => Enumerable.Repeat(' ', mode.Columns).ToArray()).ToArray();
                video[unit] = text;
            }
            return text;
        }

        /// <summary>Checks the state, the units and that the region fits the video mode.</summary>
        private void VerifyRegion(DeviceUnits units, int row, int column, int height, int width)
        {
            VerifyEnabled();
            VideoMode mode = videoModes.First(m => m.ModeId == videoMode);
            if (units == DeviceUnits.None || (units & ~Online) != 0)
            {
                ErrorUnits = units & ~Online;
                ErrorString = "Units not online: " + ErrorUnits;
                throw new PosControlException(ErrorString, ErrorCode.Illegal);
            }
            if (row < 0 || column < 0 || height < 1 || width < 0 || row + height > mode.Rows || column + width > mode.Columns)
            {
                ErrorUnits = units;
                ErrorString = "Region outside the " + mode.Rows + "x" + mode.Columns + " video: " + Region(row, column, height, width);
                throw new PosControlException(ErrorString, ErrorCode.Illegal);
            }
        }

        private static void VerifyBuffer(int bufferId)
        {
            if (bufferId < 1 || bufferId > SaveBuffersPerUnit)
            {
                throw new PosControlException("No save buffer " + bufferId, ErrorCode.Illegal);
            }
        }

        private static IEnumerable<int> UnitNumbers(DeviceUnits units)
        {
            return Enumerable.Range(1, 4).Where(u => ((int)units & (1 << (u - 1))) != 0);
        }

        private static string Region(int row, int column, int height, int width)
        {
            return row + "," + column + " " + height + "x" + width;
        }

        private static void Fill(char[][] text, int row, int column, int height, int width, char c)
        {
            for (int r = row; r < row + height; r++)
            {
                for (int col = column; col < column + width; col++)
                {
                    text[r][col] = c;
                }
            }
        }

        private static char[][] Copy(char[][] text, int row, int column, int height, int width)
        {
            return Enumerable.Range(row, height).Select(r => text[r].Skip(column).Take(width).ToArray()).ToArray();
        }

        private static void Paste(char[][] text, char[][] region, int row, int column)
        {
            for (int r = 0; r < region.Length && row + r < text.Length; r++)
            {
                for (int c = 0; c < region[r].Length && column + c < text[row + r].Length; c++)
                {
                    text[row + r][column + c] = region[r][c];
                }
            }
        }
    }
}
