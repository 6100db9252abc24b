// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated POS printer with journal,
// receipt and slip stations. What it prints is appended, one line per printed line and prefixed
// with the station, to devices/PosPrinter.out; with AsyncMode set the output is done later, in
// the order it was asked for, and an OutputCompleteEvent with its OutputId follows.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.PointOfService
{
    public enum PrinterStation
    {
        None = 0,
        Journal = 1,
        Receipt = 2,
        Slip = 4,
        TwoReceiptJournal = 0x8003,
        TwoSlipJournal = 0x8005,
        TwoReceiptSlip = 0x8006,
    }

    public enum PrinterSide { Unknown = 0, Side1 = 1, Side2 = 2, Opposite = 3 }

    public enum PrinterErrorLevel { None = 1, Recoverable = 2, Fatal = 3 }

    public enum PrinterCartridgeNotify { Disabled = 0, Enabled = 1 }

    public enum PrinterCartridgeStates
    {
        OK = 0,
        Cleaning = 0x01000000,
        NearEnd = 0x02000000,
        Unknown = 0x10000000,
        Removed = 0x20000000,
        Empty = 0x40000000,
    }

    [Flags]
    public enum PrinterCartridgeSensors { None = 0, Removed = 1, Empty = 2, HeadCleaning = 4, NearEnd = 8 }

    [Flags]
    public enum PrinterColors
    {
        None = 0,
        Primary = 1,
        Custom1 = 2,
        Custom2 = 4,
        Custom3 = 8,
        Custom4 = 16,
        Custom5 = 32,
        Custom6 = 64,
        Cyan = 0x100,
        Magenta = 0x200,
        Yellow = 0x400,
    }

    [Flags]
    public enum PrinterMarkFeeds { None = 0, ToTakeUp = 1, ToCutter = 2, ToCurrentTopOfForm = 4, ToNextTopOfForm = 8 }

    public enum CharacterSetCapability { Numeric = 0, Alpha = 1, Kana = 10, Kanji = 11, Unicode = 997, Ascii = 998 }

    public enum PageModePrintControl { PageMode = 1, PrintSave = 2, Normal = 3, Cancel = 4 }

    public enum PageModePrintDirection { None = 0, LeftToRight = 1, BottomToTop = 2, RightToLeft = 3, TopToBottom = 4 }

    [Flags]
    public enum PrinterPageModeDescriptor { None = 0, Bitmap = 1, Barcode = 2, BitImage = 4, Rectangle = 8 }

    [Flags]
    public enum PrintRotation { Normal = 0x0001, Right90 = 0x0101, Left90 = 0x0102, Rotate180 = 0x0103, Barcode = 0x1000, Bitmap = 0x2000 }

    public enum BarCodeTextPosition { None = -11, Above = -12, Below = -13 }

    public enum PrinterLogoLocation { Top = 1, Bottom = 2 }

    public enum PrinterTransactionControl { Transaction = 11, Normal = 12 }

    public class PosPrinter : PosDevice
    {
        private static readonly int[] lineCharsList = { 42, 56 };
        private static readonly Rotation[] rotations = { Rotation.Normal, Rotation.Right90, Rotation.Left90, Rotation.Rotate180 };
        private static readonly PrinterStation[] stations = { PrinterStation.Journal, PrinterStation.Receipt, PrinterStation.Slip };
        private static readonly PrinterStation[] twoStations = { PrinterStation.TwoReceiptJournal, PrinterStation.TwoSlipJournal, PrinterStation.TwoReceiptSlip };

        private readonly OrderedOutput output = new OrderedOutput();
        private readonly Dictionary<PrinterStation, int> lineChars = stations.ToDictionary(s => s, s => 42);
        private readonly Dictionary<PrinterStation, int> lineHeight = stations.ToDictionary(s => s, s => 24);
        private readonly Dictionary<PrinterStation, int> lineSpacing = stations.ToDictionary(s => s, s => 30);
        private readonly Dictionary<PrinterStation, bool> letterQuality = stations.ToDictionary(s => s, s => false);
        private readonly Dictionary<PrinterStation, PrinterColors> cartridge = stations.ToDictionary(s => s, s => PrinterColors.Primary);
        private readonly Dictionary<int, string> bitmaps = new Dictionary<int, string>();
        private readonly Dictionary<PrinterLogoLocation, string> logos = new Dictionary<PrinterLogoLocation, string>();
        private List<string> transaction;
        private List<string> page;
        private int characterSet = (int)CharacterSetCapability.Ascii;
        private bool slipInserted;
        private PrinterSide side = PrinterSide.Side1;
        private Rectangle printArea;

        public PosPrinter()
        {
            MapMode = MapMode.Dots;
            RotateSpecial = Rotation.Normal;
            PageModePrintDirection = PageModePrintDirection.LeftToRight;
            PageModeStation = PrinterStation.Receipt;
            printArea = new Rectangle(0, 0, PageModeArea.X, PageModeArea.Y);
        }

        #region Capabilities

        public CharacterSetCapability CapCharacterSet { get { return CharacterSetCapability.Kanji; } }
        public bool CapConcurrentJrnRec { get { return true; } }
        public bool CapConcurrentJrnSlp { get { return false; } }
        public bool CapConcurrentRecSlp { get { return false; } }
        public bool CapConcurrentPageMode { get { return false; } }
        public bool CapCoverSensor { get { return true; } }
        public bool CapMapCharacterSet { get { return true; } }
        public bool CapTransaction { get { return true; } }

        public bool CapJrnPresent { get { return true; } }
        public bool CapJrn2Color { get { return false; } }
        public bool CapJrnBold { get { return true; } }
        public bool CapJrnDHigh { get { return true; } }
        public bool CapJrnDWide { get { return true; } }
        public bool CapJrnDWideDHigh { get { return true; } }
        public bool CapJrnEmptySensor { get { return true; } }
        public bool CapJrnItalic { get { return false; } }
        public bool CapJrnNearEndSensor { get { return true; } }
        public bool CapJrnUnderline { get { return true; } }
        public PrinterCartridgeSensors CapJrnCartridgeSensor { get { return PrinterCartridgeSensors.None; } }
        public PrinterColors CapJrnColor { get { return PrinterColors.Primary; } }

        public bool CapRecPresent { get { return true; } }
        public bool CapRec2Color { get { return false; } }
        public bool CapRecBarCode { get { return true; } }
        public bool CapRecBitmap { get { return true; } }
        public bool CapRecBold { get { return true; } }
        public bool CapRecDHigh { get { return true; } }
        public bool CapRecDWide { get { return true; } }
        public bool CapRecDWideDHigh { get { return true; } }
        public bool CapRecEmptySensor { get { return true; } }
        public bool CapRecItalic { get { return false; } }
        public bool CapRecLeft90 { get { return true; } }
        public bool CapRecNearEndSensor { get { return true; } }
        public bool CapRecPaperCut { get { return true; } }
        public bool CapRecRight90 { get { return true; } }
        public bool CapRecRotate180 { get { return true; } }
        public bool CapRecStamp { get { return false; } }
        public bool CapRecUnderline { get { return true; } }
        public bool CapRecPageMode { get { return true; } }
        public PrinterCartridgeSensors CapRecCartridgeSensor { get { return PrinterCartridgeSensors.None; } }
        public PrinterColors CapRecColor { get { return PrinterColors.Primary; } }
        public PrinterMarkFeeds CapRecMarkFeed { get { return PrinterMarkFeeds.ToCutter; } }

        public bool CapSlpPresent { get { return true; } }
        public bool CapSlpFullSlip { get { return false; } }
        public bool CapSlp2Color { get { return false; } }
        public bool CapSlpBarCode { get { return false; } }
        public bool CapSlpBitmap { get { return false; } }
        public bool CapSlpBold { get { return true; } }
        public bool CapSlpDHigh { get { return false; } }
        public bool CapSlpDWide { get { return true; } }
        public bool CapSlpDWideDHigh { get { return false; } }
        public bool CapSlpEmptySensor { get { return true; } }
        public bool CapSlpItalic { get { return false; } }
        public bool CapSlpLeft90 { get { return false; } }
        public bool CapSlpNearEndSensor { get { return false; } }
        public bool CapSlpRight90 { get { return false; } }
        public bool CapSlpRotate180 { get { return false; } }
        public bool CapSlpUnderline { get { return false; } }
        public bool CapSlpBothSidesPrint { get { return true; } }
        public bool CapSlpPageMode { get { return false; } }
        public PrinterCartridgeSensors CapSlpCartridgeSensor { get { return PrinterCartridgeSensors.None; } }
        public PrinterColors CapSlpColor { get { return PrinterColors.Primary; } }

        #endregion

        #region Properties

        public bool AsyncMode { get; set; }
        public PrinterCartridgeNotify CartridgeNotify { get; set; }
        public bool FlagWhenIdle { get; set; }
        public bool MapCharacterSet { get; set; }
        /// <summary>
        /// Setting MapMode changes nothing in this stub: every height, width, spacing and page-mode
        /// value stays in dots, whereas in UnifiedPOS MapMode sets the unit those properties use.
        /// </summary>
        public MapMode MapMode { get; set; }
        public Rotation RotateSpecial { get; set; }
        /// <summary>
        /// These are fixed values in this stub: the cover never reads open and the error properties
        /// never change, whereas in UnifiedPOS they follow the printer's cover sensor and its last
        /// error.
        /// </summary>
        public bool CoverOpen { get { return false; } }
        public PrinterErrorLevel ErrorLevel { get { return PrinterErrorLevel.None; } }
        public PrinterStation ErrorStation { get { return PrinterStation.None; } }
        public string ErrorString { get { return ""; } }
        public string[] FontTypefaceList { get { return new string[0]; } }
        public int[] CharacterSetList { get { return new[] { (int)CharacterSetCapability.Unicode, (int)CharacterSetCapability.Ascii }; } }

        /// <summary>The ID of the last asynchronous output.</summary>
        public int OutputId { get; private set; }

        public int CharacterSet
        {
            get { return characterSet; }
            set { VerifyEnabled(); if (!CharacterSetList.Contains(value)) throw Illegal("Character set not supported."); characterSet = value; }
        }

        public int JrnLineChars { get { return lineChars[PrinterStation.Journal]; } set { SetLineChars(PrinterStation.Journal, value); } }
        public int RecLineChars { get { return lineChars[PrinterStation.Receipt]; } set { SetLineChars(PrinterStation.Receipt, value); } }
        public int SlpLineChars { get { return lineChars[PrinterStation.Slip]; } set { SetLineChars(PrinterStation.Slip, value); } }
        public int[] JrnLineCharsList { get { return lineCharsList; } }
        public int[] RecLineCharsList { get { return lineCharsList; } }
        public int[] SlpLineCharsList { get { return lineCharsList; } }
        public int JrnLineHeight { get { return lineHeight[PrinterStation.Journal]; } set { lineHeight[PrinterStation.Journal] = value; } }
        public int RecLineHeight { get { return lineHeight[PrinterStation.Receipt]; } set { lineHeight[PrinterStation.Receipt] = value; } }
        public int SlpLineHeight { get { return lineHeight[PrinterStation.Slip]; } set { lineHeight[PrinterStation.Slip] = value; } }
        public int JrnLineSpacing { get { return lineSpacing[PrinterStation.Journal]; } set { lineSpacing[PrinterStation.Journal] = value; } }
        public int RecLineSpacing { get { return lineSpacing[PrinterStation.Receipt]; } set { lineSpacing[PrinterStation.Receipt] = value; } }
        public int SlpLineSpacing { get { return lineSpacing[PrinterStation.Slip]; } set { lineSpacing[PrinterStation.Slip] = value; } }
        /// <summary>Dots of one line: 12 dots a character at the current LineChars of a 576-dot head.</summary>
        public int JrnLineWidth { get { return 576 / JrnLineChars * JrnLineChars; } }
        public int RecLineWidth { get { return 576 / RecLineChars * RecLineChars; } }
        public int SlpLineWidth { get { return 576 / SlpLineChars * SlpLineChars; } }
        public bool JrnLetterQuality { get { return letterQuality[PrinterStation.Journal]; } set { letterQuality[PrinterStation.Journal] = value; } }
        public bool RecLetterQuality { get { return letterQuality[PrinterStation.Receipt]; } set { letterQuality[PrinterStation.Receipt] = value; } }
        public bool SlpLetterQuality { get { return letterQuality[PrinterStation.Slip]; } set { letterQuality[PrinterStation.Slip] = value; } }
        /// <summary>
        /// The paper and cartridge sensors are fixed here: journal and receipt never run empty or
        /// near their end, and every cartridge stays OK, whereas UnifiedPOS reports what the
        /// printer's sensors detect.
        /// </summary>
        public bool JrnEmpty { get { return false; } }
        public bool RecEmpty { get { return false; } }
        /// <summary>The slip station is empty until a form is inserted.</summary>
        public bool SlpEmpty { get { return !slipInserted; } }
        public bool JrnNearEnd { get { return false; } }
        public bool RecNearEnd { get { return false; } }
        public bool SlpNearEnd { get { return false; } }
        public PrinterCartridgeStates JrnCartridgeState { get { return PrinterCartridgeStates.OK; } }
        public PrinterCartridgeStates RecCartridgeState { get { return PrinterCartridgeStates.OK; } }
        public PrinterCartridgeStates SlpCartridgeState { get { return PrinterCartridgeStates.OK; } }
        public PrinterColors JrnCurrentCartridge { get { return cartridge[PrinterStation.Journal]; } set { SetCartridge(PrinterStation.Journal, value, CapJrnColor); } }
        public PrinterColors RecCurrentCartridge { get { return cartridge[PrinterStation.Receipt]; } set { SetCartridge(PrinterStation.Receipt, value, CapRecColor); } }
        public PrinterColors SlpCurrentCartridge { get { return cartridge[PrinterStation.Slip]; } set { SetCartridge(PrinterStation.Slip, value, CapSlpColor); } }
        /// <summary>Sideways a line holds the paper width in lines and the page length in characters.</summary>
        public int RecSidewaysMaxLines { get { return RecLineWidth / RecLineSpacing; } }
        public int RecSidewaysMaxChars { get { return RecLineWidth / 12; } }
        public int SlpSidewaysMaxLines { get { return 0; } }
        public int SlpSidewaysMaxChars { get { return 0; } }
        public int RecLinesToPaperCut { get { return 4; } }
        public int SlpMaxLines { get { return 30; } }
        public int SlpLinesNearEndToEnd { get { return 0; } }
        public Rotation[] RecBarCodeRotationList { get { return rotations; } }
        public Rotation[] RecBitmapRotationList { get { return rotations; } }
        public Rotation[] SlpBarCodeRotationList { get { return new Rotation[0]; } }
        public Rotation[] SlpBitmapRotationList { get { return new Rotation[0]; } }
        public PrinterSide SlpPrintSide { get { return slipInserted ? side : PrinterSide.Unknown; } }

        public Point PageModeArea { get { return new Point(576, 1200); } }
        public PrinterPageModeDescriptor PageModeDescriptor { get { return PrinterPageModeDescriptor.Bitmap | PrinterPageModeDescriptor.Barcode; } }
        public int PageModeHorizontalPosition { get; set; }
        public int PageModeVerticalPosition { get; set; }
        public PageModePrintDirection PageModePrintDirection { get; set; }
        public PrinterStation PageModeStation { get; set; }

        public Rectangle PageModePrintArea
        {
            get { return printArea; }
            set
            {
                if (value.X < 0 || value.Y < 0 || value.Right > PageModeArea.X || value.Bottom > PageModeArea.Y) throw Illegal("Print area outside the page.");
                printArea = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The timeout is ignored in this stub and a form counts as inserted at once, whereas
        /// UnifiedPOS beginInsertion waits up to the timeout for a form to be placed.
        /// </summary>
        public void BeginInsertion(int timeout) { VerifyEnabled(); slipInserted = true; side = PrinterSide.Side1; WriteOutput("Slip: form inserted"); }
        public void EndInsertion() { VerifyEnabled(); if (!slipInserted) throw Illegal("No form inserted."); }
        /// <summary>
        /// The timeout is ignored here too, and the form counts as removed at once, whereas
        /// UnifiedPOS beginRemoval waits up to the timeout for the form to be taken out.
        /// </summary>
        public void BeginRemoval(int timeout) { VerifyEnabled(); slipInserted = false; WriteOutput("Slip: form removed"); }
        public void EndRemoval() { VerifyEnabled(); }

        public void ChangePrintSide(PrinterSide printSide)
        {
            VerifyEnabled();
            if (!slipInserted) throw Illegal("No form inserted.");
            side = printSide == PrinterSide.Opposite ? (side == PrinterSide.Side1 ? PrinterSide.Side2 : PrinterSide.Side1) : printSide;
        }

        /// <summary>Drops the asynchronous output not yet done.</summary>
        public void ClearOutput() { VerifyClaimed(); output.DropAll(); }

        public void ClearPrintArea() { VerifyEnabled(); if (page == null) throw Illegal("Not in page mode."); page.Clear(); }

        public void CutPaper(int percentage)
        {
            if (percentage < 0 || percentage > 100) throw Illegal("Percentage out of range.");
            Print(PrinterStation.Receipt, new[] { "Receipt: cut " + percentage + "%" });
        }

        public void MarkFeed(PrinterMarkFeeds type)
        {
            if ((type & CapRecMarkFeed) != type || type == PrinterMarkFeeds.None) throw Illegal("Mark feed not supported.");
            Print(PrinterStation.Receipt, new[] { "Receipt: mark feed " + type });
        }

        public void PageModePrint(PageModePrintControl control)
        {
            VerifyEnabled();
            switch (control)
            {
                case PageModePrintControl.PageMode:
                    page = new List<string>();
                    break;
                case PageModePrintControl.Cancel:
                    page = null;
                    break;
                default:
                    if (page == null) throw Illegal("Not in page mode.");
                    List<string> lines = page;
                    page = control == PageModePrintControl.PrintSave ? new List<string>(lines) : null;
                    Emit(lines.ToArray());
                    break;
            }
        }

        public void PrintNormal(PrinterStation station, string data) { Print(station, Lines(station, data)); }

        /// <summary>Data1 goes to the first station of the pair, data2 (or data1 again when empty) to the second.</summary>
        public void PrintTwoNormal(PrinterStation stations, string data1, string data2)
        {
            PrinterStation first = stations == PrinterStation.TwoReceiptSlip ? PrinterStation.Receipt : PrinterStation.Journal;
            PrinterStation second = stations == PrinterStation.TwoReceiptJournal ? PrinterStation.Receipt : PrinterStation.Slip;
            if (!twoStations.Contains(stations)) throw Illegal("Not a two-station value.");
            VerifyStation(second);
            Print(stations, Lines(first, data1).Concat(Lines(second, string.IsNullOrEmpty(data2) ? data1 : data2)));
        }

        /// <summary>Prints at once, even in AsyncMode and in a transaction.</summary>
        public void PrintImmediate(PrinterStation station, string data)
        {
            VerifyStation(station);
            foreach (string line in Lines(station, data)) WriteOutput(line);
        }

        /// <summary>
        /// The bar code is only described in one output line, and alignment is not used, whereas
        /// UnifiedPOS printBarCode draws the symbol and positions it by alignment.
        /// </summary>
        public void PrintBarCode(PrinterStation station, string data, BarCodeSymbology symbology, int height, int width, int alignment, BarCodeTextPosition textPosition)
        {
            if (station == PrinterStation.Receipt ? !CapRecBarCode : !CapSlpBarCode) throw Illegal("No bar codes on this station.");
            if (string.IsNullOrEmpty(data) || height <= 0 || width <= 0) throw Illegal("Bad bar code data or size.");
            Print(station, new[] { string.Format("{0}: bar code {1} ({2}, {3}x{4}, text {5})", station, data, (int)symbology, width, height, textPosition) });
        }

        /// <summary>
        /// Alignment is ignored and width only appears in the output line, whereas UnifiedPOS
        /// printBitmap sizes and positions the image by these arguments.
        /// </summary>
        public void PrintBitmap(PrinterStation station, string fileName, int width, int alignment)
        {
            Print(station, new[] { string.Format("{0}: bitmap {1} ({2} bytes, width {3})", station, Path.GetFileName(fileName), ReadBitmap(station, fileName).Length, width) });
        }

        public void PrintMemoryBitmap(PrinterStation station, Bitmap data, int width, int alignment)
        {
            if (station == PrinterStation.Receipt ? !CapRecBitmap : !CapSlpBitmap) throw Illegal("No bitmaps on this station.");
            Print(station, new[] { string.Format("{0}: bitmap {1}x{2} (width {3})", station, data.Width, data.Height, width) });
        }

        /// <summary>
        /// Bitmaps are kept by number alone, so one set for one station is printed by ESC|nB on any
        /// station, whereas UnifiedPOS keeps each stored bitmap for the station given; only a
        /// description of the file is stored, not its image.
        /// </summary>
        public void SetBitmap(int bitmapNumber, PrinterStation station, string fileName, int width, int alignment)
        {
            VerifyEnabled();
            if (bitmapNumber < 1 || bitmapNumber > 20) throw Illegal("Bitmap number out of range.");
            bitmaps[bitmapNumber] = string.Format("bitmap {0} ({1} bytes)", Path.GetFileName(fileName), ReadBitmap(station, fileName).Length);
        }

        public void SetLogo(PrinterLogoLocation location, string data) { VerifyEnabled(); logos[location] = data; }

        /// <summary>
        /// UnifiedPOS rotatePrint puts the following prints into rotated mode until Normal is asked
        /// for, whereas this stub writes one line naming the direction and later output is not
        /// rotated.
        /// </summary>
        public void RotatePrint(PrinterStation station, PrintRotation rotation)
        {
            VerifyStation(station);
            Rotation direction = (Rotation)(rotation & ~(PrintRotation.Barcode | PrintRotation.Bitmap));
            if (!(station == PrinterStation.Receipt ? RecBarCodeRotationList : SlpBarCodeRotationList).Contains(direction) && direction != Rotation.Normal) throw Illegal("Rotation not supported.");
            Print(station, new[] { station + ": rotate " + direction });
        }

        public void TransactionPrint(PrinterStation station, PrinterTransactionControl control)
        {
            VerifyStation(station);
            if (control == PrinterTransactionControl.Transaction)
            {
                transaction = new List<string>();
                return;
            }
            if (transaction == null) throw Illegal("No transaction.");
            List<string> lines = transaction;
            transaction = null;
            Emit(lines.ToArray());
        }

        /// <summary>Checks that the station could print the data: it must name a present station.</summary>
        public void ValidateData(PrinterStation station, string data) { VerifyStation(station); }

        #endregion

        #region Printing

        private static PosControlException Illegal(string message) { return new PosControlException(message, ErrorCode.Illegal); }

        private void VerifyStation(PrinterStation station)
        {
            VerifyEnabled();
            if (!stations.Contains(station) && !twoStations.Contains(station)) throw Illegal("No such station: " + station);
            if (station == PrinterStation.Slip && !slipInserted) throw new PosControlException("No form in the slip station.", ErrorCode.Extended, 203);
        }

        private void SetLineChars(PrinterStation station, int value)
        {
            VerifyEnabled();
            if (value <= 0 || value > lineCharsList.Max()) throw Illegal("LineChars out of range.");
            lineChars[station] = value;
        }

        private void SetCartridge(PrinterStation station, PrinterColors value, PrinterColors cap)
        {
            VerifyEnabled();
            if ((value & cap) != value || value == PrinterColors.None) throw Illegal("Cartridge not present.");
            cartridge[station] = value;
        }

        private byte[] ReadBitmap(PrinterStation station, string fileName)
        {
            VerifyStation(station);
            if (!File.Exists(fileName)) throw new PosControlException("Bitmap file not found.", ErrorCode.NoExist);
            return File.ReadAllBytes(fileName);
        }

        /// <summary>
        /// The printed lines of data, each prefixed with its station; the escape sequences of a
        /// logo (ESC|tL, ESC|bL) and of a stored bitmap (ESC|nB) print what SetLogo and SetBitmap kept.
        /// </summary>
        private IEnumerable<string> Lines(PrinterStation station, string data)
        {
            // Only logo and stored-bitmap sequences are replaced; any other escape sequence, such
            // as ESC|bC for bold, stays as text in the output, whereas a UnifiedPOS printer acts
            // on it.
            string text = (data ?? "").Replace("\u001b|tL", Logo(PrinterLogoLocation.Top)).Replace("\u001b|bL", Logo(PrinterLogoLocation.Bottom));
            text = Regex.Replace(text, "\u001b\\|(\\d+)B", m => { string bitmap; return bitmaps.TryGetValue(int.Parse(m.Groups[1].Value), out bitmap) ? bitmap : ""; });
            text = text.Replace("\r\n", "\n").Replace('\r', '\n').TrimEnd('\n');
            return text.Split('\n').Select(line => station + ": " + line);
        }

        private string Logo(PrinterLogoLocation location)
        {
            string logo;
            return logos.TryGetValue(location, out logo) ? logo : "";
        }

        /// <summary>
        /// Prints lines on a station: into the open page or transaction, else at once or, with
        /// AsyncMode, later in the order asked, setting OutputId.
        /// </summary>
        private void Print(PrinterStation station, IEnumerable<string> lines)
        {
            VerifyStation(station);
            string[] all = lines.ToArray();
            if (page != null && station == PageModeStation)
            {
                page.AddRange(all);
            }
            else if (transaction != null)
            {
                transaction.AddRange(all);
            }
            else
            {
                Emit(all);
            }
        }

        private void Emit(string[] lines)
        {
            if (!AsyncMode)
            {
                foreach (string line in lines) WriteOutput(line);
                return;
            }
            OutputId = output.Queue(QueueOutput, () =>
            {
                foreach (string line in lines) WriteOutput(line);
            });
        }

        #endregion
    }
}
