// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated image scanner. Between
// StartSession and StopSession, each line appended to devices/ImageScanner.in while the device is
// enabled is one captured image: the path of an image file (PNG, BMP, JPEG, GIF or TIFF). It
// becomes FrameData and a DataEvent; a file that can't be read gives an ErrorEvent instead.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;

namespace Microsoft.PointOfService
{
    public enum FrameType
    {
        Still = 1,
        Video = 2,
    }

    public enum ImageMode
    {
        DecodeOnly = 1,
        StillOnly = 2,
        StillDecode = 3,
        VideoDecode = 4,
        VideoStill = 5,
        All = 6,
    }

    public enum ImageQuality
    {
        Low = 1,
        Medium = 2,
        High = 3,
    }

    public class ImageScanner : PosDevice
    {
        private static readonly ReadOnlyCollection<Bitmap> NoFrames = new ReadOnlyCollection<Bitmap>(new List<Bitmap>());
        private ReadOnlyCollection<Bitmap> frameData = NoFrames;
        private bool sessionStarted;

        public ImageScanner()
        {
            ImageMode = ImageMode.StillOnly;
            ImageQuality = ImageQuality.Medium;
            FrameType = FrameType.Still;
            VideoCount = 1;
            VideoRate = 1;
        }

        /// <summary>The device of that logical name; this stand-in has one, named after its type.</summary>
        public ImageScanner(string logicalDeviceName) : this()
        {
            if (!string.Equals(logicalDeviceName, DeviceTypeName, StringComparison.OrdinalIgnoreCase))
            {
                throw new PosControlException("No image scanner named " + logicalDeviceName + ".", ErrorCode.NoExist);
            }
        }

        public bool CapAim { get { return true; } }
        public bool CapDecodeData { get { return false; } }
        public bool CapHostTriggered { get { return true; } }
        public bool CapIlluminate { get { return true; } }
        public bool CapImageData { get { return true; } }
        public bool CapImageQuality { get { return true; } }
        public bool CapVideoData { get { return false; } }

        public bool AimMode { get; set; }
        public bool IlluminateMode { get; set; }
        public ImageMode ImageMode { get; set; }
        public ImageQuality ImageQuality { get; set; }
        public int VideoCount { get; set; }
        public int VideoRate { get; set; }
        public FrameType FrameType { get; private set; }

        /// <summary>The frames of the last delivered capture.</summary>
        public ReadOnlyCollection<Bitmap> FrameData
        {
            get { VerifyOpen(); return frameData; }
        }

        public void ClearInputProperties()
        {
            VerifyOpen();
            frameData = NoFrames;
        }

        public void StartSession()
        {
            VerifyEnabled();
            sessionStarted = true;
            WriteOutput("StartSession");
        }

        public void StopSession()
        {
            VerifyEnabled();
            if (!sessionStarted)
            {
                throw new PosControlException("No session started.", ErrorCode.Illegal);
            }
            sessionStarted = false;
            WriteOutput("StopSession");
        }

        protected override void OnInput(string line)
        {
            if (!sessionStarted)
            {
                return;
            }
            Bitmap frame;
            try
            {
                // Image.FromStream, unlike Mono's Bitmap(Stream), refuses a file that is no image.
                frame = (Bitmap)Image.FromStream(new MemoryStream(File.ReadAllBytes(line.Trim())));
            }
            catch (Exception)
            {
                QueueInputError(ErrorCode.Failure, 0);
                return;
            }
            ReadOnlyCollection<Bitmap> frames = new ReadOnlyCollection<Bitmap>(new List<Bitmap> { frame });
            QueueData(0, () =>
            {
                frameData = frames;
                FrameType = FrameType.Still;
            });
        }
    }
}
