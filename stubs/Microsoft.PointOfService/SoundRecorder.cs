// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated sound recorder, with the
// UnifiedPOS 1.16 SoundRecorder members of OpenPOS.Extension. StartRecording starts a recording;
// the next line appended to devices/SoundRecorder.in while it records is the sound, which ends
// the recording: it becomes SoundData (the line's UTF-8 bytes) with a DataEvent. A recording
// ends without sound when its RecordingTime (seconds) is over first, or on StopRecording. The
// recording is kept by the host only (CapStorage HostOnly).
using System;
using System.Linq;
using System.Text;
using OpenPOS.Extension;

namespace Microsoft.PointOfService
{
    public class SoundRecorder : PosDevice, ISoundRecorder116
    {
        /// <summary>UnifiedPOS SREC_FOREVER: record until StopRecording.</summary>
        private const int Forever = -1;

        private static readonly string[] channels = { "1", "2" };
        private static readonly string[] samplingRates = { "8000", "16000", "44100" };
        private static readonly string[] soundTypes = { "wav", "raw" };

        private readonly object recordLock = new object();
        private string channel = channels[0];
        private string samplingRate = samplingRates[1];
        private string soundType = soundTypes[0];
        private int recordingLevel = 50;
        private byte[] soundData = new byte[0];
        private bool recording;
        private DateTime recordingStarted;
        private int recordingTime;

        /// <summary>
        /// Capabilities are fixed values here; a real SoundRecorder reports those of its device.
        /// </summary>
        public string CapAssociatedHardTotalsDevice { get { VerifyOpen(); return ""; } }
        public string[] CapChannel { get { VerifyOpen(); return channels.ToArray(); } }
        public bool CapRecordingLevel { get { VerifyOpen(); return true; } }
        public string[] CapSamplingRate { get { VerifyOpen(); return samplingRates.ToArray(); } }
        public string[] CapSoundType { get { VerifyOpen(); return soundTypes.ToArray(); } }
        public SoundRecorderCapStorage CapStorage { get { VerifyOpen(); return SoundRecorderCapStorage.HostOnly; } }

        public string Channel
        {
            get { VerifyOpen(); return channel; }
            set { VerifyOpen(); channel = OneOf(channels, value, "Channel"); }
        }

        public string SamplingRate
        {
            get { VerifyOpen(); return samplingRate; }
            set { VerifyOpen(); samplingRate = OneOf(samplingRates, value, "SamplingRate"); }
        }

        public string SoundType
        {
            get { VerifyOpen(); return soundType; }
            set { VerifyOpen(); soundType = OneOf(soundTypes, value, "SoundType"); }
        }

        public int RecordingLevel
        {
            get { VerifyOpen(); return recordingLevel; }
            set
            {
                VerifyOpen();
                if (value < 0 || value > 100)
                {
                    throw new PosControlException("RecordingLevel is 0 to 100.", ErrorCode.Illegal);
                }
                recordingLevel = value;
            }
        }

        public SoundRecorderStorage Storage
        {
            get { VerifyOpen(); return SoundRecorderStorage.Host; }
            set
            {
                VerifyOpen();
                if (value != SoundRecorderStorage.Host)
                {
                    throw new PosControlException("Recordings are kept by the host only.", ErrorCode.Illegal);
                }
            }
        }

        /// <summary>Seconds left of the recording time asked for; 0 while not recording.</summary>
        public int RemainingRecordingTimeInSec
        {
            get
            {
                VerifyOpen();
                lock (recordLock)
                {
                    if (!recording || recordingTime == Forever)
                    {
                        return 0;
                    }
                    return Math.Max(0, recordingTime - (int)(DateTime.Now - recordingStarted).TotalSeconds);
                }
            }
        }

        public byte[] SoundData { get { VerifyOpen(); return soundData; } }

        /// <summary>Whether a recording runs: one started, not stopped, whose RecordingTime is not over.</summary>
        private bool Recording
        {
            get { return recording && (recordingTime == Forever || (DateTime.Now - recordingStarted).TotalSeconds <= recordingTime); }
        }

        public void ClearInputProperties()
        {
            VerifyOpen();
            soundData = new byte[0];
        }

        public void StartRecording(string fileName, bool overWrite, int recordingTime)
        {
            VerifyEnabled();
            if (recordingTime <= 0 && recordingTime != Forever)
            {
                throw new PosControlException("RecordingTime must be positive or FOREVER.", ErrorCode.Illegal);
            }
            lock (recordLock)
            {
                if (Recording)
                {
                    throw new PosControlException("Already recording.", ErrorCode.Busy);
                }
                recording = true;
                recordingStarted = DateTime.Now;
                this.recordingTime = recordingTime;
            }
        }

        public void StopRecording()
        {
            VerifyEnabled();
            lock (recordLock)
            {
                if (!Recording)
                {
                    throw new PosControlException("Not recording.", ErrorCode.Illegal);
                }
                recording = false;
            }
        }

        protected override void OnInput(string line)
        {
            lock (recordLock)
            {
                if (!Recording)
                {
                    return;
                }
                recording = false;
            }
            // SoundData holds the UTF-8 bytes of the input line, not audio in the chosen
            // SoundType, SamplingRate or Channel; those settings, like RecordingLevel, are only
            // stored.
            byte[] sound = Encoding.UTF8.GetBytes(line);
            QueueData(0, () => soundData = sound);
        }

        private static string OneOf(string[] allowed, string value, string property)
        {
            if (!allowed.Contains(value))
            {
                throw new PosControlException(property + " must be one of " + string.Join(",", allowed) + ".", ErrorCode.Illegal);
            }
            return value;
        }
    }
}
