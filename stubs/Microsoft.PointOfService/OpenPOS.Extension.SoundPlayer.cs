// Stand-in for OpenPOS.Extension, an extension library outside this product: the UnifiedPOS 1.16
// SoundPlayer members that a POS for .NET ToneIndicator service object offers as ISoundPlayer116.
namespace OpenPOS.Extension
{
    public interface ISoundPlayer116
    {
        string CapAssociatedHardTotalsDevice { get; }
        bool CapMultiPlay { get; }
        string[] CapSoundTypeList { get; }
        UnifiedPOS.SoundPlayer.V1_4.CapStorage CapStorage { get; }
        bool CapVolume { get; }
        string[] DeviceSoundList { get; }
        int[] OutputIdList { get; }
        UnifiedPOS.SoundPlayer.V1_4.Storage Storage { get; set; }
        int Volume { get; set; }
        void PlaySound(string fileName, bool loop);
        void StopSound(int outputId);
    }
}
