// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated bump bar of two units (kitchen
// key pads). A line "<unit>:<scan code>" appended to devices/<DeviceType>.in while the device is
// enabled is one key pressed on unit 1 or 2: a DataEvent follows whose status is the logical key
// SetKeyTranslation gave that scan code (the scan code itself when none was given), with
// EventUnitId set to the unit. With an AutoToneDuration set, the unit sounds its key tone. What the
// units sound is appended to devices/<DeviceType>.out; with AsyncMode set, BumpBarSound runs later
// and completes with an OutputCompleteEvent.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.PointOfService
{
    public class BumpBar : PosDevice
    {
        private const DeviceUnits Online = DeviceUnits.Unit1 | DeviceUnits.Unit2;
        private const int KeysPerUnit = 16;

        private readonly OrderedOutput output = new OrderedOutput();
        private readonly Dictionary<int, Dictionary<int, int>> translation = new Dictionary<int, Dictionary<int, int>>();
        private readonly Dictionary<int, int> autoToneDuration = new Dictionary<int, int>();
        private readonly Dictionary<int, int> autoToneFrequency = new Dictionary<int, int>();
        private readonly Dictionary<int, int> queuedKeys = new Dictionary<int, int>();
        private DeviceUnits currentUnitId = DeviceUnits.Unit1;
        private int timeout = 1000;

        public BumpBar()
        {
            ErrorString = "";
            EventString = "";
        }

        public bool AsyncMode { get; set; }

        /// <summary>The ID of the last asynchronous BumpBarSound.</summary>
        public int OutputId { get; private set; }

        /// <summary>Milliseconds the units have to take a buffered output.</summary>
        public int Timeout
        {
            get { VerifyOpen(); return timeout; }
            set
            {
                VerifyOpen();
                if (value < 0) throw new PosControlException("Timeout must not be negative.", ErrorCode.Illegal);
                timeout = value;
            }
        }

        public DeviceUnits UnitsOnline { get { VerifyOpen(); return Online; } }

        /// <summary>The unit whose tone, keys and queued data the properties below tell of.</summary>
        public DeviceUnits CurrentUnitId
        {
            get { VerifyOpen(); return currentUnitId; }
            set
            {
                VerifyOpen();
                if (UnitNumbers(value).Count() != 1 || (value & ~Online) != 0)
                {
                    throw new PosControlException("Not one online unit: " + value, ErrorCode.Illegal);
                }
                currentUnitId = value;
            }
        }

        public bool CapTone { get { VerifyOpen(); return true; } }
        public int Keys { get { VerifyOpen(); return KeysPerUnit; } }

        public int AutoToneDuration
        {
            get { VerifyOpen(); return ValueOf(autoToneDuration); }
            set { VerifyOpen(); autoToneDuration[(int)currentUnitId] = NotNegative(value); }
        }

        public int AutoToneFrequency
        {
            get { VerifyOpen(); return ValueOf(autoToneFrequency); }
            set { VerifyOpen(); autoToneFrequency[(int)currentUnitId] = NotNegative(value); }
        }

        /// <summary>The keys of the current unit queued and not yet delivered.</summary>
        public int BumpBarDataCount { get { VerifyOpen(); lock (queuedKeys) { return ValueOf(queuedKeys); } } }

        public string ErrorString { get; private set; }
        public DeviceUnits ErrorUnits { get; private set; }
        public string EventString { get; private set; }
        public DeviceUnits EventUnitId { get; private set; }
        public DeviceUnits EventUnits { get; private set; }

        /// <summary>Makes a scan code of the given units arrive as the logical key.</summary>
        public void SetKeyTranslation(DeviceUnits units, int scanCode, int logicalKey)
        {
            VerifyClaimed();
            VerifyUnits(units);
            foreach (int unit in UnitNumbers(units))
            {
                Dictionary<int, int> keys;
                if (!translation.TryGetValue(unit, out keys))
                {
                    translation[unit] = keys = new Dictionary<int, int>();
                }
                keys[scanCode] = logicalKey;
            }
        }

        /// <summary>
        /// Sounds a tone on the given units numberOfCycles times (-1: until ClearOutput,
        /// asynchronous only), interSoundWait milliseconds apart.
        /// </summary>
        public void BumpBarSound(DeviceUnits units, int frequency, int duration, int numberOfCycles, int interSoundWait)
        {
            VerifyEnabled();
            VerifyUnits(units);
            if (frequency <= 0 || duration <= 0 || numberOfCycles == 0 || numberOfCycles < -1 || (numberOfCycles == -1 && !AsyncMode) || interSoundWait < 0)
            {
                throw new PosControlException("Bad frequency, duration, cycles or wait.", ErrorCode.Illegal);
            }
            string line = string.Format("BumpBarSound: units {0}, {1} Hz {2} ms, {3}, {4} ms between cycles",
                string.Join(",", UnitNumbers(units)), frequency, duration,
                numberOfCycles == -1 ? "cycles until ClearOutput" : numberOfCycles + " cycles", interSoundWait);
            if (!AsyncMode)
            {
                WriteOutput(line);
                return;
            }
            OutputId = output.Queue(QueueOutput, () => WriteOutput(line));
        }

        /// <summary>Drops the asynchronous sounds not yet done.</summary>
        public void ClearOutput()
        {
            VerifyClaimed();
            output.DropAll();
        }

        /// <summary>Drops the keys not yet delivered.</summary>
        public new void ClearInput()
        {
            base.ClearInput();
            lock (queuedKeys)
            {
                queuedKeys.Clear();
            }
        }

        protected override void OnInput(string line)
        {
            string[] parts = line.Split(':');
            int unit;
            int scanCode;
            if (parts.Length != 2 || !int.TryParse(parts[0].Trim(), out unit) || !int.TryParse(parts[1].Trim(), out scanCode)
                || unit < 1 || unit > 4 || ((int)Online & (1 << (unit - 1))) == 0)
            {
                QueueInputError(ErrorCode.Failure, 0);
                return;
            }
            DeviceUnits unitId = (DeviceUnits)(1 << (unit - 1));
            int tone;
            if (autoToneDuration.TryGetValue((int)unitId, out tone) && tone > 0)
            {
                int pitch;
                autoToneFrequency.TryGetValue((int)unitId, out pitch);
                WriteOutput(string.Format("AutoTone: unit {0}, {1} Hz {2} ms", unit, pitch, tone));
            }
            Dictionary<int, int> keys;
            int logicalKey;
            if (!translation.TryGetValue(unit, out keys) || !keys.TryGetValue(scanCode, out logicalKey))
            {
                logicalKey = scanCode;
            }
            lock (queuedKeys)
            {
                queuedKeys[(int)unitId] = ValueOf(queuedKeys, unitId) + 1;
            }
            QueueData(logicalKey, () =>
            {
                lock (queuedKeys)
                {
                    if (queuedKeys.ContainsKey((int)unitId)) queuedKeys[(int)unitId]--;
                }
                EventUnitId = unitId;
            });
        }

        private int ValueOf(Dictionary<int, int> perUnit)
        {
            return ValueOf(perUnit, currentUnitId);
        }

        private static int ValueOf(Dictionary<int, int> perUnit, DeviceUnits unitId)
        {
            int value;
            return perUnit.TryGetValue((int)unitId, out value) ? value : 0;
        }

        private static void VerifyUnits(DeviceUnits units)
        {
            if (units == DeviceUnits.None || (units & ~Online) != 0)
            {
                throw new PosControlException("Not online units: " + units, ErrorCode.Illegal);
            }
        }

        private static IEnumerable<int> UnitNumbers(DeviceUnits units)
        {
            return Enumerable.Range(1, 4).Where(u => ((int)units & (1 << (u - 1))) != 0);
        }

        private static int NotNegative(int value)
        {
            if (value < 0) throw new PosControlException("Value must not be negative.", ErrorCode.Illegal);
            return value;
        }
    }
}
