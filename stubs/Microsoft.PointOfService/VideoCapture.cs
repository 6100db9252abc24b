// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated video camera, an image
// scanner device with the OpenPOS VideoCapture extension. Each line appended to
// devices/VideoCapture.in while the device is enabled is one frame. TakePhoto waits for a frame and
// writes it to the photo file; between StartVideo and StopVideo (or the end of the recording time)
// every frame is appended to the video file. Each photo and each finished video raises a DataEvent.
using System;
using System.IO;
using System.Text;
using System.Threading;
using OpenPOS.Extension;

namespace Microsoft.PointOfService
{
    public class VideoCapture : ImageScanner, IVideoCapture116
    {
        /// <summary>DataEvent status of a photo taken and of a video recorded.</summary>
        public const int StatusPhoto = 1;
        public const int StatusVideo = 2;

        private readonly object frameLock = new object();
        private bool waitingForPhoto;
        private string photoFrame;
        private string videoFile;
        private int videoFrames;
        private DateTime videoEnd;
        private Timer videoTimer;
        private string photoType = "raw";
        private string photoColorSpace = "RGB24";
        private string photoResolution = "640x480";
        private int photoFrameRate = 1;
        private string videoType = "raw";
        private string videoColorSpace = "RGB24";
        private string videoResolution = "640x480";
        private int videoFrameRate = 30;

        public VideoCapture()
        {
            Brightness = 50;
            Contrast = 50;
            Exposure = 50;
            Gain = 50;
            Hue = 50;
            Saturation = 50;
            VideoCaptureMode = VideoCaptureMode.All;
        }

        public string CapAssociatedHardTotalsDevice { get { return ""; } }
        public bool CapAutoExposure { get { return true; } }
        public bool CapAutoFocus { get { return true; } }
        public bool CapAutoGain { get { return true; } }
        public bool CapAutoWhiteBalance { get { return true; } }
        public bool CapBrightness { get { return true; } }
        public bool CapContrast { get { return true; } }
        public bool CapExposure { get { return true; } }
        public bool CapGain { get { return true; } }
        public bool CapHorizontalFlip { get { return true; } }
        public bool CapHue { get { return true; } }
        public bool CapPhoto { get { return true; } }
        public bool CapPhotoColorSpace { get { return true; } }
        public bool CapPhotoFrameRate { get { return true; } }
        public bool CapPhotoResolution { get { return true; } }
        public bool CapPhotoType { get { return true; } }
        public bool CapSaturation { get { return true; } }
        public CapStorage CapStorage { get { return CapStorage.HostOnly; } }
        public bool CapVerticalFlip { get { return true; } }
        public bool CapVideo { get { return true; } }
        public bool CapVideoColorSpace { get { return true; } }
        public bool CapVideoFrameRate { get { return true; } }
        public bool CapVideoResolution { get { return true; } }
        public bool CapVideoType { get { return true; } }

        public bool AutoExposure { get; set; }
        public bool AutoFocus { get; set; }
        public bool AutoGain { get; set; }
        public bool AutoWhiteBalance { get; set; }
        public int Brightness { get; set; }
        public int Contrast { get; set; }
        public int Exposure { get; set; }
        public int Gain { get; set; }
        public bool HorizontalFlip { get; set; }
        public int Hue { get; set; }
        public int Saturation { get; set; }
        public bool VerticalFlip { get; set; }
        public VideoCaptureMode VideoCaptureMode { get; set; }

        public Storage Storage
        {
            get { return Storage.Host; }
            set
            {
                if (value != Storage.Host)
                {
                    throw new PosControlException("Only the host stores photos and videos.", ErrorCode.Illegal);
                }
            }
        }

        public string[] PhotoTypeList { get { return new[] { "raw" }; } }
        public string[] PhotoColorSpaceList { get { return new[] { "RGB24", "GRAY8" }; } }
        public string[] PhotoResolutionList { get { return new[] { "640x480", "1280x720" }; } }
        public int PhotoMaxFrameRate { get { return 30; } }
        public string[] VideoTypeList { get { return new[] { "raw" }; } }
        public string[] VideoColorSpaceList { get { return new[] { "RGB24", "GRAY8" }; } }
        public string[] VideoResolutionList { get { return new[] { "640x480", "1280x720" }; } }
        public int VideoMaxFrameRate { get { return 30; } }

        public string PhotoType { get { return photoType; } set { photoType = OneOf(value, PhotoTypeList); } }
        public string PhotoColorSpace { get { return photoColorSpace; } set { photoColorSpace = OneOf(value, PhotoColorSpaceList); } }
        public string PhotoResolution { get { return photoResolution; } set { photoResolution = OneOf(value, PhotoResolutionList); } }
        public int PhotoFrameRate { get { return photoFrameRate; } set { photoFrameRate = Rate(value, PhotoMaxFrameRate); } }
        public string VideoType { get { return videoType; } set { videoType = OneOf(value, VideoTypeList); } }
        public string VideoColorSpace { get { return videoColorSpace; } set { videoColorSpace = OneOf(value, VideoColorSpaceList); } }
        public string VideoResolution { get { return videoResolution; } set { videoResolution = OneOf(value, VideoResolutionList); } }
        public int VideoFrameRate { get { return videoFrameRate; } set { videoFrameRate = Rate(value, VideoMaxFrameRate); } }

        /// <summary>The seconds left of the recording under way; 0 when none is.</summary>
        public int RemainingRecordingTimeInSec
        {
            get
            {
                lock (frameLock)
                {
                    return videoFile == null ? 0 : Math.Max(0, (int)Math.Ceiling((videoEnd - DateTime.Now).TotalSeconds));
                }
            }
        }

        /// <summary>Waits up to timeout milliseconds (-1: forever) for a frame and writes it to fileName.</summary>
        public void TakePhoto(string fileName, bool overWrite, int timeout)
        {
            VerifyEnabled();
            if (VideoCaptureMode == VideoCaptureMode.Video)
            {
                throw new PosControlException("VideoCaptureMode allows no photo.", ErrorCode.Illegal);
            }
            VerifyTarget(fileName, overWrite);
            string frame;
            lock (frameLock)
            {
                if (videoFile != null)
                {
                    throw new PosControlException("A video is being recorded.", ErrorCode.Busy);
                }
                photoFrame = null;
                waitingForPhoto = true;
                try
                {
                    DeviceWait.Until(frameLock, () => photoFrame != null, timeout, "No frame within the timeout.");
                    frame = photoFrame;
                }
                finally
                {
                    waitingForPhoto = false;
                }
            }
            File.WriteAllBytes(fileName, Encoding.UTF8.GetBytes(frame));
            WriteOutput("Photo " + fileName);
            QueueData(StatusPhoto, () => { });
        }

        /// <summary>Records the frames fed from now on into fileName, for recordingTime seconds (-1: until StopVideo).</summary>
        public void StartVideo(string fileName, bool overWrite, int recordingTime)
        {
            VerifyEnabled();
            if (VideoCaptureMode == VideoCaptureMode.Photo)
            {
                throw new PosControlException("VideoCaptureMode allows no video.", ErrorCode.Illegal);
            }
            VerifyTarget(fileName, overWrite);
            lock (frameLock)
            {
                if (videoFile != null)
                {
                    throw new PosControlException("A video is being recorded.", ErrorCode.Busy);
                }
                File.WriteAllText(fileName, "");
                videoFile = fileName;
                videoFrames = 0;
                videoEnd = recordingTime < 0 ? DateTime.MaxValue : DateTime.Now.AddSeconds(recordingTime);
                if (recordingTime >= 0)
                {
                    videoTimer = new Timer(_ => FinishVideo(), null, recordingTime * 1000, Timeout.Infinite);
                }
            }
        }

        public void StopVideo()
        {
            VerifyEnabled();
            if (!FinishVideo())
            {
                throw new PosControlException("No video is being recorded.", ErrorCode.Illegal);
            }
        }

        private bool FinishVideo()
        {
            string file;
            int frames;
            lock (frameLock)
            {
                if (videoFile == null)
                {
                    return false;
                }
                if (videoTimer != null)
                {
                    videoTimer.Dispose();
                    videoTimer = null;
                }
                file = videoFile;
                frames = videoFrames;
                videoFile = null;
            }
            WriteOutput("Video " + file + ": " + frames + " frames");
            QueueData(StatusVideo, () => { });
            return true;
        }

        private static void VerifyTarget(string fileName, bool overWrite)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new PosControlException("No file name.", ErrorCode.Illegal);
            }
            if (!overWrite && File.Exists(fileName))
            {
                throw new PosControlException(fileName + " exists.", ErrorCode.Exists);
            }
        }

        private static string OneOf(string value, string[] allowed)
        {
            if (Array.IndexOf(allowed, value) < 0)
            {
                throw new PosControlException(value + " is not supported.", ErrorCode.Illegal);
            }
            return value;
        }

        private static int Rate(int value, int max)
        {
            if (value < 1 || value > max)
            {
                throw new PosControlException("Frame rate out of range.", ErrorCode.Illegal);
            }
            return value;
        }

        protected override void OnInput(string line)
        {
            lock (frameLock)
            {
                if (waitingForPhoto)
                {
                    photoFrame = line;
                    Monitor.PulseAll(frameLock);
                }
                else if (videoFile != null)
                {
                    File.AppendAllText(videoFile, line + "\n", new UTF8Encoding(false));
                    videoFrames++;
                }
            }
        }
    }
}
