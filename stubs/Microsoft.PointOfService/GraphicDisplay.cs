// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated graphic display, served as a
// RemoteOrderDisplay with the OpenPOS.Extension GraphicDisplay members. What it shows (images,
// videos, web pages) is appended to devices/GraphicDisplay.out; loading completes with an
// OutputCompleteEvent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OpenPOS.Extension;

namespace Microsoft.PointOfService
{
    /// <summary>
    /// Keeps the display's settings in fields, with setters that call VerifyEnabled and reject
    /// out-of-range or unlisted values by throwing PosControlException with ErrorCode.Illegal.
    /// LoadImage and PlayVideo require an existing file whose extension matches the current
    /// ImageType or VideoType, set DisplayMode, then pass a write to StartOutput. Web pages go into
    /// a history list with an index, guarded by a lock on the list, and LoadURL drops any forward
    /// entries before appending. ShowPage sets LoadStatus to the start value, and its deferred
    /// action writes only while that value holds, so a CancelURLLoading call before then suppresses
    /// the line.
    /// </summary>
    public class GraphicDisplay : RemoteOrderDisplay, IGraphicDisplay116
    {
        // UnifiedPOS GDSP_LSTATUS_* and GDSP_DMODE_* in contract order.
        private const int LoadStart = 0, LoadFinish = 1, LoadCancel = 2;
        private const int ModeHidden = 0, ModeImageFit = 1, ModeVideoNormal = 4, ModeWeb = 6;

        private static readonly string[] imageTypes = { "bmp", "gif", "jpg", "png" };
        private static readonly string[] videoTypes = { "avi", "mp4", "mpg" };

        private readonly List<string> history = new List<string>();
        private int historyIndex = -1;
        private int brightness = 100;
        private int volume = 50;
        private int displayMode = ModeHidden;
        private string imageType = "png";
        private string videoType = "mp4";
        private int loadStatus = LoadFinish;

        public string CapAssociatedHardTotalsDevice { get { VerifyOpen(); return ""; } }
        public bool CapBrightness { get { VerifyOpen(); return true; } }
        public bool CapImageType { get { VerifyOpen(); return true; } }

        /// <summary>UnifiedPOS GDSP_CST_HOST_ONLY.</summary>
        public int CapStorage { get { VerifyOpen(); return 0; } }

        public bool CapURLBack { get { VerifyOpen(); return true; } }
        public bool CapURLForward { get { VerifyOpen(); return true; } }
        public bool CapVideoType { get { VerifyOpen(); return true; } }
        public bool CapVolume { get { VerifyOpen(); return true; } }

        public int Brightness
        {
            get { VerifyOpen(); return brightness; }
            set { VerifyEnabled(); brightness = Percent(value); }
        }

        public int DisplayMode
        {
            get { VerifyOpen(); return displayMode; }
            set
            {
                VerifyEnabled();
                if (value < ModeHidden || value > ModeWeb)
                {
                    throw new PosControlException("Unknown display mode.", ErrorCode.Illegal);
                }
                displayMode = value;
            }
        }

        public string ImageType
        {
            get { VerifyOpen(); return imageType; }
            set { VerifyEnabled(); imageType = OneOf(value, imageTypes); }
        }

        public string[] ImageTypeList { get { VerifyOpen(); return (string[])imageTypes.Clone(); } }

        public int LoadStatus { get { VerifyOpen(); return loadStatus; } }

        /// <summary>Only host storage: the device has no hard totals.</summary>
        public int Storage
        {
            get { VerifyOpen(); return 0; }
            set
            {
                VerifyEnabled();
                if (value != 0)
                {
                    throw new PosControlException("The device has no hard totals storage.", ErrorCode.Illegal);
                }
            }
        }

        public string URL { get { VerifyOpen(); lock (history) { return historyIndex < 0 ? "" : history[historyIndex]; } } }

        public string VideoType
        {
            get { VerifyOpen(); return videoType; }
            set { VerifyEnabled(); videoType = OneOf(value, videoTypes); }
        }

        public string[] VideoTypeList { get { VerifyOpen(); return (string[])videoTypes.Clone(); } }

        public int Volume
        {
            get { VerifyOpen(); return volume; }
            set { VerifyEnabled(); volume = Percent(value); }
        }

        /// <summary>Shows an image file of ImageType, asynchronously.</summary>
        public void LoadImage(string fileName)
        {
            VerifyEnabled();
            FileInfo file = MediaFile(fileName, imageType);
            displayMode = ModeImageFit;
            StartOutput(() => WriteOutput("Image " + file.FullName + ": " + file.Length + " bytes, " + imageType + ", brightness " + brightness));
        }

        /// <summary>Plays a video file of VideoType, asynchronously.</summary>
        public void PlayVideo(string fileName, bool loop)
        {
            VerifyEnabled();
            FileInfo file = MediaFile(fileName, videoType);
            displayMode = ModeVideoNormal;
            StartOutput(() => WriteOutput("Video " + file.FullName + ": " + file.Length + " bytes, " + videoType + ", volume " + volume + (loop ? ", loop" : "")));
        }

        public void StopVideo()
        {
            VerifyEnabled();
            if (displayMode != ModeVideoNormal)
            {
                throw new PosControlException("No video is playing.", ErrorCode.Illegal);
            }
            displayMode = ModeHidden;
            WriteOutput("StopVideo");
        }

        /// <summary>Opens a web page, asynchronously; the page goes into the history.</summary>
        public void LoadURL(string url)
        {
            VerifyEnabled();
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                throw new PosControlException("Not an absolute URL: " + url, ErrorCode.Illegal);
            }
            lock (history)
            {
                history.RemoveRange(historyIndex + 1, history.Count - historyIndex - 1);
                history.Add(uri.AbsoluteUri);
                historyIndex = history.Count - 1;
            }
            ShowPage("URL " + uri.AbsoluteUri);
        }

        public void GoURLBack() { Navigate(-1, "back"); }
        public void GoURLForward() { Navigate(1, "forward"); }

        public void UpdateURLPage()
        {
            VerifyEnabled();
            ShowPage("Reload " + RequireURL());
        }

        public void CancelURLLoading()
        {
            VerifyEnabled();
            if (loadStatus == LoadStart)
            {
                loadStatus = LoadCancel;
                WriteOutput("Cancel " + URL);
            }
        }

        private void Navigate(int step, string direction)
        {
            VerifyEnabled();
            lock (history)
            {
                int index = historyIndex + step;
                if (index < 0 || index >= history.Count)
                {
                    throw new PosControlException("No page to go " + direction + " to.", ErrorCode.Illegal);
                }
                historyIndex = index;
            }
            ShowPage("URL " + direction + " " + URL);
        }

        private void ShowPage(string line)
        {
            displayMode = ModeWeb;
            loadStatus = LoadStart;
            StartOutput(() =>
            {
                if (loadStatus == LoadStart)
                {
                    WriteOutput(line);
                    loadStatus = LoadFinish;
                }
            });
        }

        private string RequireURL()
        {
            string url = URL;
            if (url == "")
            {
                throw new PosControlException("No page loaded.", ErrorCode.Illegal);
            }
            return url;
        }

        private static FileInfo MediaFile(string fileName, string type)
        {
            FileInfo file = new FileInfo(fileName ?? "");
            if (!file.Exists)
            {
                throw new PosControlException("No such file: " + fileName, ErrorCode.NoExist);
            }
            if (!string.Equals(file.Extension.TrimStart('.'), type, StringComparison.OrdinalIgnoreCase))
            {
                throw new PosControlException("File is not of type " + type + ": " + fileName, ErrorCode.Illegal);
            }
            return file;
        }

        private static int Percent(int value)
        {
            if (value < 0 || value > 100)
            {
                throw new PosControlException("Value out of 0-100.", ErrorCode.Illegal);
            }
            return value;
        }

        private static string OneOf(string value, string[] list)
        {
            if (!list.Contains(value))
            {
                throw new PosControlException("Not in the list: " + value, ErrorCode.Illegal);
            }
            return value;
        }
    }
}
