// Stand-in for the OpenPOS device extension (OpenPOS.Extension), outside code that is not part of
// this product: the UnifiedPOS 1.16 VideoCapture members a device adds to POS for .NET, as the
// VideoCapture service calls them. Its enums are numbered like the service contract's enums, which
// the service casts them to.
namespace OpenPOS.Extension
{
    public enum CapStorage
    {
        HostOnly = 0,
        HardTotalsOnly = 1,
        All = 2,
    }

    public enum Storage
    {
        Host = 0,
        HardTotals = 1,
        HostHardTotals = 2,
    }

    public enum VideoCaptureMode
    {
        Photo = 0,
        Video = 1,
        All = 2,
    }

    public interface IVideoCapture116
    {
        string CapAssociatedHardTotalsDevice { get; }
        bool CapAutoExposure { get; }
        bool CapAutoFocus { get; }
        bool CapAutoGain { get; }
        bool CapAutoWhiteBalance { get; }
        bool CapBrightness { get; }
        bool CapContrast { get; }
        bool CapExposure { get; }
        bool CapGain { get; }
        bool CapHorizontalFlip { get; }
        bool CapHue { get; }
        bool CapPhoto { get; }
        bool CapPhotoColorSpace { get; }
        bool CapPhotoFrameRate { get; }
        bool CapPhotoResolution { get; }
        bool CapPhotoType { get; }
        bool CapSaturation { get; }
        CapStorage CapStorage { get; }
        bool CapVerticalFlip { get; }
        bool CapVideo { get; }
        bool CapVideoColorSpace { get; }
        bool CapVideoFrameRate { get; }
        bool CapVideoResolution { get; }
        bool CapVideoType { get; }

        bool AutoExposure { get; set; }
        bool AutoFocus { get; set; }
        bool AutoGain { get; set; }
        bool AutoWhiteBalance { get; set; }
        int Brightness { get; set; }
        int Contrast { get; set; }
        int Exposure { get; set; }
        int Gain { get; set; }
        bool HorizontalFlip { get; set; }
        int Hue { get; set; }
        string PhotoColorSpace { get; set; }
        string[] PhotoColorSpaceList { get; }
        int PhotoFrameRate { get; set; }
        int PhotoMaxFrameRate { get; }
        string PhotoResolution { get; set; }
        string[] PhotoResolutionList { get; }
        string PhotoType { get; set; }
        string[] PhotoTypeList { get; }
        int RemainingRecordingTimeInSec { get; }
        int Saturation { get; set; }
        Storage Storage { get; set; }
        bool VerticalFlip { get; set; }
        VideoCaptureMode VideoCaptureMode { get; set; }
        string VideoColorSpace { get; set; }
        string[] VideoColorSpaceList { get; }
        int VideoFrameRate { get; set; }
        int VideoMaxFrameRate { get; }
        string VideoResolution { get; set; }
        string[] VideoResolutionList { get; }
        string VideoType { get; set; }
        string[] VideoTypeList { get; }

        void StartVideo(string fileName, bool overWrite, int recordingTime);
        void StopVideo();
        void TakePhoto(string fileName, bool overWrite, int timeout);
    }
}
