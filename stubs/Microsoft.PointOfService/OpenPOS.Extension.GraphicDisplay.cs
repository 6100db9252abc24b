// Stand-in for OpenPOS.Extension, the outside extension interface of UnifiedPOS 1.16 devices that
// POS for .NET lacks: the GraphicDisplay members the 027 service calls. Enum-valued properties are
// plain ints in UnifiedPOS order (DisplayMode, LoadStatus, Storage, CapStorage).
namespace OpenPOS.Extension
{
    public interface IGraphicDisplay116
    {
        string CapAssociatedHardTotalsDevice { get; }
        bool CapBrightness { get; }
        bool CapImageType { get; }
        int CapStorage { get; }
        bool CapURLBack { get; }
        bool CapURLForward { get; }
        bool CapVideoType { get; }
        bool CapVolume { get; }
        int Brightness { get; set; }
        int DisplayMode { get; set; }
        string ImageType { get; set; }
        string[] ImageTypeList { get; }
        int LoadStatus { get; }
        int Storage { get; set; }
        string URL { get; }
        string VideoType { get; set; }
        string[] VideoTypeList { get; }
        int Volume { get; set; }

        void CancelURLLoading();
        void GoURLBack();
        void GoURLForward();
        void LoadImage(string fileName);
        void LoadURL(string url);
        void PlayVideo(string fileName, bool loop);
        void StopVideo();
        void UpdateURLPage();
    }
}
