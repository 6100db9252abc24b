// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated tone indicator, which also
// plays sound files as the SoundPlayer of OpenPOS.Extension. Each Sound or SoundImmediate appends
// the tones it sounds (pitch, duration, volume, cycles and waits) as one line to
// devices/<DeviceType>.out; with AsyncMode set, Sound does so later, in the order asked, and an
// OutputCompleteEvent with its OutputId follows. PlaySound always works that way; a sound played
// in a loop plays on until StopSound or ClearOutput ends it, and its OutputCompleteEvent follows
// then. The device type is the name a service built it with (e.g. SoundPlayer), else ToneIndicator.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using OpenPOS.Extension;
using UnifiedPOS.SoundPlayer.V1_4;
using CapStorage = UnifiedPOS.SoundPlayer.V1_4.CapStorage;
using Storage = UnifiedPOS.SoundPlayer.V1_4.Storage;

namespace Microsoft.PointOfService
{
    public class ToneIndicator : PosDevice, ISoundPlayer116
    {
        private readonly OrderedOutput output = new OrderedOutput();
        private readonly List<int> looping = new List<int>();
        private int tone1Pitch = 1000;
        private int tone1Duration = 100;
        private int tone1Volume = 100;
        private int tone2Pitch;
        private int tone2Duration;
        private int tone2Volume = 100;
        private int interToneWait;
        private int melodyVolume = 100;
        private int volume = 100;

        public ToneIndicator()
        {
        }

        /// <summary>The form a service builds directly: the device name, a claim timeout and whether to claim at once.</summary>
        public ToneIndicator(string deviceName, int timeout, bool claim)
        {
            Name = deviceName;
            ClaimTimeout = timeout;
            ClaimAtOpen = claim;
        }

        public string Name { get; private set; }

        public override string DeviceTypeName { get { return Name ?? base.DeviceTypeName; } }
        public int ClaimTimeout { get; private set; }
        public bool ClaimAtOpen { get; private set; }

        public override void Open()
        {
            base.Open();
            if (ClaimAtOpen)
            {
                Claim(ClaimTimeout);
            }
        }

        public int CapMelody { get { return 0; } }
        public bool CapPitch { get { return true; } }
        public bool CapVolume { get { return true; } }

        public bool AsyncMode { get; set; }
        public int MelodyType { get; set; }

        /// <summary>The ID of the last asynchronous Sound.</summary>
        public int OutputId { get; private set; }

        public int Tone1Pitch { get { return tone1Pitch; } set { tone1Pitch = NotNegative(value); } }
        public int Tone1Duration { get { return tone1Duration; } set { tone1Duration = NotNegative(value); } }
        public int Tone1Volume { get { return tone1Volume; } set { tone1Volume = InVolumeRange(value); } }
        public int Tone2Pitch { get { return tone2Pitch; } set { tone2Pitch = NotNegative(value); } }
        public int Tone2Duration { get { return tone2Duration; } set { tone2Duration = NotNegative(value); } }
        public int Tone2Volume { get { return tone2Volume; } set { tone2Volume = InVolumeRange(value); } }
        public int InterToneWait { get { return interToneWait; } set { interToneWait = NotNegative(value); } }
        public int MelodyVolume { get { return melodyVolume; } set { melodyVolume = InVolumeRange(value); } }

        /// <summary>
        /// Sounds the two tones numberOfCycles times (-1: until ClearOutput, asynchronous only),
        /// interSoundWait milliseconds apart.
        /// </summary>
        public void Sound(int numberOfCycles, int interSoundWait)
        {
            VerifyEnabled();
            if (numberOfCycles == 0 || numberOfCycles < -1 || (numberOfCycles == -1 && !AsyncMode) || interSoundWait < 0)
            {
                throw new PosControlException("Bad number of cycles or wait.", ErrorCode.Illegal);
            }
            string line = string.Format("Sound: {0}, {1} ms between cycles", Tones(numberOfCycles == -1 ? "cycles until ClearOutput" : numberOfCycles + " cycles"), interSoundWait);
            if (!AsyncMode)
            {
                WriteOutput(line);
                return;
            }
            Emit(line);
        }

        /// <summary>Sounds the two tones once, at once, whatever AsyncMode says.</summary>
        public void SoundImmediate()
        {
            VerifyEnabled();
            WriteOutput("SoundImmediate: " + Tones("1 cycle"));
        }

        /// <summary>Drops the asynchronous sounds not yet done.</summary>
        public void ClearOutput()
        {
            VerifyClaimed();
            output.DropAll();
            EndLoops(id => true);
        }

        public override void Close()
        {
            base.Close();
            EndLoops(id => true);
        }

        private void Emit(string line)
        {
            OutputId = output.Queue(QueueOutput, () => WriteOutput(line));
        }

        #region SoundPlayer (ISoundPlayer116)

        public string CapAssociatedHardTotalsDevice { get { return ""; } }
        public bool CapMultiPlay { get { return true; } }
        public string[] CapSoundTypeList { get { return new[] { "WAV", "MP3" }; } }
        public CapStorage CapStorage { get { return CapStorage.HostOnly; } }
        public string[] DeviceSoundList { get { return new string[0]; } }

        /// <summary>The IDs of the sounds asked for and not yet done.</summary>
        public int[] OutputIdList { get { int[] pending = output.Pending; lock (looping) return pending.Union(looping).ToArray(); } }

        public Storage Storage
        {
            get { return Storage.Host; }
            set { if (value != Storage.Host) throw new PosControlException("Only sounds of the host are played.", ErrorCode.Illegal); }
        }

        public int Volume { get { return volume; } set { volume = InVolumeRange(value); } }

        /// <summary>
        /// Plays a sound file of the host later; the output line names the file, its size and the
        /// volume. With loop it plays on, in OutputIdList, until StopSound or ClearOutput.
        /// </summary>
        public void PlaySound(string fileName, bool loop)
        {
            VerifyEnabled();
            if (!File.Exists(fileName)) throw new PosControlException("No such sound file: " + fileName, ErrorCode.NoExist);
            string line = string.Format("PlaySound: {0} ({1} bytes) at volume {2}{3}", Path.GetFileName(fileName), new FileInfo(fileName).Length, volume, loop ? ", in a loop" : "");
            if (!loop)
            {
                Emit(line);
                return;
            }
            int id = 0;
            OutputId = output.Queue(inTurn => id = QueueOutput(() =>
            {
                inTurn();
                lock (looping) while (looping.Contains(id)) Monitor.Wait(looping);
            }), () => { WriteOutput(line); lock (looping) looping.Add(id); });
        }

        /// <summary>Drops a sound not yet done, or ends one playing in a loop.</summary>
        public void StopSound(int outputId)
        {
            VerifyEnabled();
            if (!output.Drop(outputId) && !EndLoops(id => id == outputId)) throw new PosControlException("No such sound playing.", ErrorCode.Illegal);
        }

        /// <summary>Ends the sounds playing in a loop that match; true when one did.</summary>
        private bool EndLoops(Predicate<int> match)
        {
            lock (looping)
            {
                Monitor.PulseAll(looping);
                return looping.RemoveAll(match) > 0;
            }
        }

        #endregion

        private string Tones(string cycles)
        {
            return string.Format("{0} of tone1 {1} Hz {2} ms volume {3}, tone2 {4} Hz {5} ms volume {6}, {7} ms between tones",
                cycles, tone1Pitch, tone1Duration, tone1Volume, tone2Pitch, tone2Duration, tone2Volume, interToneWait);
        }

        private static int NotNegative(int value)
        {
            if (value < 0) throw new PosControlException("Value must not be negative.", ErrorCode.Illegal);
            return value;
        }

        private static int InVolumeRange(int value)
        {
            if (value < 0 || value > 100) throw new PosControlException("Volume must be 0 to 100.", ErrorCode.Illegal);
            return value;
        }
    }
}
