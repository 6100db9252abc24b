// Stand-in for OpenPOS.Extension, outside code that adds UnifiedPOS 1.16 members to POS for .NET
// devices: the SoundRecorder members that TorteRo.SoundRecorder calls. Storage values are UnifiedPOS's
// (SREC_CST_* and SREC_ST_*).
namespace OpenPOS.Extension
{
    public enum SoundRecorderCapStorage
    {
        HostOnly = 1,
        HardTotalsOnly = 2,
        All = 3,
    }

    public enum SoundRecorderStorage
    {
        Host = 11,
        HardTotals = 12,
        HostHardTotals = 13,
    }

    public interface ISoundRecorder116
    {
        string CapAssociatedHardTotalsDevice { get; }
        string[] CapChannel { get; }
        bool CapRecordingLevel { get; }
        string[] CapSamplingRate { get; }
        string[] CapSoundType { get; }
        SoundRecorderCapStorage CapStorage { get; }
        string Channel { get; set; }
        int RecordingLevel { get; set; }
        int RemainingRecordingTimeInSec { get; }
        string SamplingRate { get; set; }
        byte[] SoundData { get; }
        string SoundType { get; set; }
        SoundRecorderStorage Storage { get; set; }
        void ClearInputProperties();
        void StartRecording(string fileName, bool overWrite, int recordingTime);
        void StopRecording();
    }
}
