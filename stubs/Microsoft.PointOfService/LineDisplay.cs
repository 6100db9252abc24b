// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated line display of 2 rows by 20
// columns (or 4 by 20 in its second screen mode). It keeps the characters of its windows and,
// after each change of what is shown, appends the screen to devices/LineDisplay.out as one line:
// the rows between bars, e.g. |HELLO               |                    |
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Microsoft.PointOfService
{
    public enum DisplayBlink { None = 0, All = 1, Each = 2 }

    public enum DisplayReadBack { None = 0, Single = 1 }

    public enum DisplayReverse { None = 0, All = 1, Each = 2 }

    public enum DisplayMarqueeFormat { Walk = 0, Place = 1 }

    public enum DisplayMarqueeType { None = 0, Up = 1, Down = 2, Left = 3, Right = 4, Init = 5 }

    public enum DisplayTextMode { Normal = 0, Blink = 1, Reverse = 2, BlinkReverse = 3 }

    public enum DisplayScrollText { Up = 1, Down = 2, Left = 3, Right = 4 }

    public enum DisplaySetDescriptor { Off = 0, On = 1, Blink = 2 }

    [Flags]
    public enum DisplayCursors { None = 0, Fixed = 1, Block = 2, HalfBlock = 4, Underline = 8, Reverse = 16, Other = 32, Blink = 0x10000000 }

    public class DisplayScreenMode
    {
        public DisplayScreenMode(int rows, int columns)
        {
            Rows = rows;
            Columns = columns;
        }
        public int Rows { get; private set; }
        public int Columns { get; private set; }
    }

    public class RangeOfCharacters
    {
        public RangeOfCharacters(int from, int to)
        {
            From = from;
            To = to;
        }
        public int From { get; private set; }
        public int To { get; private set; }
    }

    public class LineDisplay : PosDevice
    {
        private static readonly DisplayScreenMode[] screenModes = { new DisplayScreenMode(2, 20), new DisplayScreenMode(4, 20) };
        private static readonly RangeOfCharacters glyphRange = new RangeOfCharacters(0xE000, 0xE00F);

        /// <summary>A window: where it shows on the screen, its own characters and its cursor.</summary>
        private class Window
        {
            public int ViewportRow, ViewportColumn, ViewportHeight, ViewportWidth;
            public char[][] Text;
            public int CursorRow, CursorColumn;

            public Window(int viewportRow, int viewportColumn, int viewportHeight, int viewportWidth, int rows, int columns)
            {
                ViewportRow = viewportRow;
                ViewportColumn = viewportColumn;
                ViewportHeight = viewportHeight;
                ViewportWidth = viewportWidth;
                Text = Enumerable.Range(0, rows).Select(r => Blank(columns)).ToArray();
            }
        }

        private readonly List<Window> windows = new List<Window>();
        private readonly DisplaySetDescriptor[] descriptors = new DisplaySetDescriptor[4];
        private readonly Dictionary<int, byte[]> glyphs = new Dictionary<int, byte[]>();
        private int screenMode;
        private int currentWindow;
        private int characterSet = (int)CharacterSetCapability.Ascii;
        private int brightness = 100;

        public LineDisplay()
        {
            ResetScreen();
        }

        #region Capabilities

        public DisplayBlink CapBlink { get { return DisplayBlink.All; } }
        public bool CapBitmap { get { return false; } }
        public bool CapBlinkRate { get { return true; } }
        public bool CapBrightness { get { return true; } }
        public CharacterSetCapability CapCharacterSet { get { return CharacterSetCapability.Kanji; } }
        public DisplayCursors CapCursorType { get { return DisplayCursors.Fixed | DisplayCursors.Block | DisplayCursors.Underline | DisplayCursors.Blink; } }
        public bool CapCustomGlyph { get { return true; } }
        public bool CapDescriptors { get { return true; } }
        public bool CapHMarquee { get { return true; } }
        public bool CapICharWait { get { return true; } }
        public bool CapMapCharacterSet { get { return true; } }
        public DisplayReadBack CapReadBack { get { return DisplayReadBack.Single; } }
        public DisplayReverse CapReverse { get { return DisplayReverse.All; } }
        public bool CapScreenMode { get { return true; } }
        public bool CapVMarquee { get { return true; } }

        #endregion

        #region Properties

        /// <summary>
        /// This value is only stored; nothing in this stub blinks, whereas UnifiedPOS uses
        /// BlinkRate as the blink cycle for text shown with a blinking attribute.
        /// </summary>
        public int BlinkRate { get; set; }
        /// <summary>
        /// DisplayText writes all of its text at once in this stub, whereas UnifiedPOS pauses this
        /// many milliseconds between characters.
        /// </summary>
        public int InterCharacterWait { get; set; }
        /// <summary>
        /// Only stored; DisplayText copies characters unchanged, whereas UnifiedPOS, when this is
        /// true, maps characters into the selected CharacterSet.
        /// </summary>
        public bool MapCharacterSet { get; set; }
        public DisplayMarqueeFormat MarqueeFormat { get; set; }
        public int MarqueeRepeatWait { get; set; }
        /// <summary>
        /// Setting the marquee properties starts nothing here; in UnifiedPOS, setting MarqueeType
        /// to a direction starts scrolling the current window, and Init prepares a marquee.
        /// </summary>
        public DisplayMarqueeType MarqueeType { get; set; }
        public int MarqueeUnitWait { get; set; }
        public bool CursorUpdate { get; set; }
        /// <summary>
        /// Only stored; the written screen never shows a cursor, whereas UnifiedPOS shows the
        /// chosen cursor type.
        /// </summary>
        public DisplayCursors CursorType { get; set; }

        public int CharacterSet
        {
            get { return characterSet; }
            set { VerifyEnabled(); if (!CharacterSetList.Contains(value)) throw Illegal("Character set not supported."); characterSet = value; }
        }

        public int[] CharacterSetList { get { return new[] { (int)CharacterSetCapability.Unicode, (int)CharacterSetCapability.Ascii }; } }

        public int DeviceBrightness
        {
            get { return brightness; }
            set { VerifyOpen(); if (value < 0 || value > 100) throw Illegal("Brightness out of range."); brightness = value; }
        }

        public int DeviceRows { get { return Mode.Rows; } }
        public int DeviceColumns { get { return Mode.Columns; } }
        public int DeviceDescriptors { get { return descriptors.Length; } }
        public int DeviceWindows { get { return 4; } }
        public int GlyphHeight { get { return 7; } }
        public int GlyphWidth { get { return 5; } }
        public int MaximumX { get { return 0; } }
        public int MaximumY { get { return 0; } }
        public RangeOfCharacters[] CustomGlyphList { get { return new[] { glyphRange }; } }
        public DisplayScreenMode[] ScreenModeList { get { return screenModes; } }

        /// <summary>The rows and columns of the current window.</summary>
        public int Rows { get { return Current.Text.Length; } }
        public int Columns { get { return Current.Text[0].Length; } }

        public int CurrentWindow
        {
            get { return currentWindow; }
            set { VerifyEnabled(); if (value < 0 || value >= windows.Count) throw Illegal("No such window."); currentWindow = value; }
        }

        public int CursorRow
        {
            get { return Current.CursorRow; }
            set { VerifyEnabled(); if (value < 0 || value >= Rows) throw Illegal("CursorRow out of range."); Current.CursorRow = value; }
        }

        public int CursorColumn
        {
            get { return Current.CursorColumn; }
            set { VerifyEnabled(); if (value < 0 || value > Columns) throw Illegal("CursorColumn out of range."); Current.CursorColumn = value; }
        }

        /// <summary>0 is the device's own mode; n is the nth entry of ScreenModeList. Set while disabled.</summary>
        public int ScreenMode
        {
            get { return screenMode; }
            set
            {
                VerifyClaimed();
                if (DeviceEnabled) throw Illegal("ScreenMode is set while the device is disabled.");
                if (value < 0 || value > screenModes.Length) throw Illegal("No such screen mode.");
                screenMode = value;
                ResetScreen();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The attribute argument is ignored, so blinking and reverse text look the same as normal
        /// text; UnifiedPOS shows the text with that attribute.
        /// </summary>
        public void DisplayText(string data, DisplayTextMode attribute)
        {
            VerifyEnabled();
            Window window = Current;
            foreach (char c in data ?? "")
            {
                if (window.CursorColumn >= window.Text[0].Length)
                {
                    window.CursorColumn = 0;
                    window.CursorRow++;
                }
                if (window.CursorRow >= window.Text.Length)
                {
                    Scroll(window, DisplayScrollText.Up, 1);
                    window.CursorRow = window.Text.Length - 1;
                }
                window.Text[window.CursorRow][window.CursorColumn++] = c;
            }
            Show();
        }

        public void DisplayTextAt(int row, int column, string data, DisplayTextMode attribute)
        {
            VerifyEnabled();
            if (row < 0 || row >= Rows || column < 0 || column >= Columns) throw Illegal("Row or column outside the window.");
            Current.CursorRow = row;
            Current.CursorColumn = column;
            DisplayText(data, attribute);
        }

        public void ClearText()
        {
            VerifyEnabled();
            Window window = Current;
            for (int r = 0; r < window.Text.Length; r++) window.Text[r] = Blank(window.Text[r].Length);
            window.CursorRow = 0;
            window.CursorColumn = 0;
            Show();
        }

        public void ScrollText(DisplayScrollText direction, int units)
        {
            VerifyEnabled();
            if (units <= 0) throw Illegal("Units must be positive.");
            Scroll(Current, direction, units);
            Show();
        }

        public int ReadCharacterAtCursor()
        {
            VerifyEnabled();
            Window window = Current;
            if (window.CursorColumn >= window.Text[0].Length) throw Illegal("The cursor is past the last column.");
            return window.Text[window.CursorRow][window.CursorColumn];
        }

        public void CreateWindow(int viewportRow, int viewportColumn, int viewportHeight, int viewportWidth, int windowHeight, int windowWidth)
        {
            VerifyEnabled();
            if (windows.Count >= DeviceWindows + 1) throw Illegal("All windows are in use.");
            if (viewportRow < 0 || viewportColumn < 0 || viewportHeight <= 0 || viewportWidth <= 0
                || viewportRow + viewportHeight > DeviceRows || viewportColumn + viewportWidth > DeviceColumns
                || windowHeight < viewportHeight || windowWidth < viewportWidth)
            {
                throw Illegal("Viewport outside the screen or larger than its window.");
            }
            windows.Add(new Window(viewportRow, viewportColumn, viewportHeight, viewportWidth, windowHeight, windowWidth));
            currentWindow = windows.Count - 1;
        }

        public void DestroyWindow()
        {
            VerifyEnabled();
            if (currentWindow == 0) throw Illegal("The device window can't be destroyed.");
            windows.RemoveAt(currentWindow);
            currentWindow = 0;
            Show();
        }

        public void RefreshWindow(int window)
        {
            CurrentWindow = window;
            Show();
        }

        /// <summary>
        /// The pattern is stored but Show never draws it, so a glyph code in the text is copied as
        /// a plain character; a UnifiedPOS display shows the defined glyph. The glyph's length is
        /// not checked against GlyphHeight and GlyphWidth.
        /// </summary>
        public void DefineGlyph(int glyphCode, byte[] glyph)
        {
            VerifyEnabled();
            if (glyphCode < glyphRange.From || glyphCode > glyphRange.To) throw Illegal("Glyph code outside CustomGlyphList.");
            glyphs[glyphCode] = glyph;
        }

        public void SetDescriptor(int descriptor, DisplaySetDescriptor attribute)
        {
            VerifyEnabled();
            if (descriptor < 0 || descriptor >= descriptors.Length) throw Illegal("No such descriptor.");
            // The descriptor is only reported as a line in devices/LineDisplay.out; nothing
            // blinks, whereas UnifiedPOS blinks a descriptor set to Blink.
            descriptors[descriptor] = attribute;
            WriteOutput("descriptors: " + string.Join(" ", descriptors));
        }

        public void ClearDescriptors()
        {
            VerifyEnabled();
            for (int i = 0; i < descriptors.Length; i++) descriptors[i] = DisplaySetDescriptor.Off;
            WriteOutput("descriptors: " + string.Join(" ", descriptors));
        }

        public void DisplayBitmap(string fileName, int width, int alignmentX, int alignmentY)
        {
            VerifyEnabled();
            throw Illegal("This display shows no bitmaps (CapBitmap is false).");
        }

        public void SetBitmap(int bitmapNumber, string fileName, int width, int alignmentX, int alignmentY)
        {
            VerifyEnabled();
            throw Illegal("This display shows no bitmaps (CapBitmap is false).");
        }

        #endregion

        #region Screen

        private DisplayScreenMode Mode { get { return screenMode == 0 ? screenModes[0] : screenModes[screenMode - 1]; } }

        private Window Current { get { return windows[currentWindow]; } }

        private static PosControlException Illegal(string message) { return new PosControlException(message, ErrorCode.Illegal); }

        private static char[] Blank(int columns) { return Enumerable.Repeat(' ', columns).ToArray(); }

        private void ResetScreen()
        {
            windows.Clear();
            windows.Add(new Window(0, 0, Mode.Rows, Mode.Columns, Mode.Rows, Mode.Columns));
            currentWindow = 0;
        }

        private static void Scroll(Window window, DisplayScrollText direction, int units)
        {
            int rows = window.Text.Length, columns = window.Text[0].Length;
            char[][] text = Enumerable.Range(0, rows).Select(r => Blank(columns)).ToArray();
            int dr = direction == DisplayScrollText.Up ? -units : direction == DisplayScrollText.Down ? units : 0;
            int dc = direction == DisplayScrollText.Left ? -units : direction == DisplayScrollText.Right ? units : 0;
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    int tr = r + dr, tc = c + dc;
                    if (tr >= 0 && tr < rows && tc >= 0 && tc < columns) text[tr][tc] = window.Text[r][c];
                }
            }
            window.Text = text;
        }

        /// <summary>Draws every window into its viewport, the device window first, and writes the screen.</summary>
        private void Show()
        {
            char[][] screen = Enumerable.Range(0, DeviceRows).Select(r => Blank(DeviceColumns)).ToArray();
            foreach (Window window in windows)
            {
                for (int r = 0; r < window.ViewportHeight; r++)
                {
                    Array.Copy(window.Text[r], 0, screen[window.ViewportRow + r], window.ViewportColumn, window.ViewportWidth);
                }
            }
            StringBuilder line = new StringBuilder("|");
            foreach (char[] row in screen) line.Append(row).Append('|');
            WriteOutput(line.ToString());
        }

        #endregion
    }
}
