// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated biometrics sensor. During a
// capture (BeginEnrollCapture or BeginVerifyCapture) each line appended to devices/Biometrics.in
// is one sample: it becomes the captured BiometricsInformationRecord and a DataEvent. Verify and
// Identify wait for a sample the same way; all matching compares the records' data blocks.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;

namespace Microsoft.PointOfService
{
    /// <summary>
    /// Simulates a biometrics sensor whose only matching is byte-for-byte equality of data blocks.
    /// Under sampleLock, OnInput turns each fed line into a Processed record through Record. It
    /// hands that record to a pending WaitForSample first, and only when nothing is waiting does it
    /// give it to an open capture, as a queued DataEvent whose action sets bir. BeginEnrollCapture
    /// or BeginVerifyCapture must come before EndCapture, which throws while capturing is Unknown.
    /// Verify and Identify block in WaitForSample, then pass the sample to VerifyMatch or
    /// IdentifyMatch.
    /// </summary>
    [Flags]
    public enum BirDataTypes
    {
        Raw = 1,
        Intermediate = 2,
        Processed = 4,
        Encrypted = 16,
        Signed = 32,
    }

    public enum BirPurpose
    {
        Unknown = 0,
        Verify = 1,
        Identify = 2,
        Enroll = 3,
        EnrollForVerificationOnly = 4,
        EnrollForIdentificationOnly = 5,
        Audit = 6,
    }

    [Flags]
    public enum SensorColor
    {
        Monochrome = 1,
        GrayScale = 2,
        Color16 = 4,
        Color256 = 8,
        Full = 16,
    }

    public enum SensorOrientation
    {
        Normal = 1,
        Right = 2,
        Inverted = 3,
        Left = 4,
    }

    public enum SensorType
    {
        FacialFeatures = 1,
        Voice = 2,
        Fingerprint = 3,
        Iris = 4,
        Retina = 5,
        HandGeometry = 6,
        SignatureDynamics = 7,
        KeystrokeDynamics = 8,
        LipMovement = 9,
        ThermalFaceImage = 10,
        ThermalHandImage = 11,
        Gait = 12,
        Password = 13,
    }

    public class BiometricsInformationRecord
    {
        private readonly byte[] biometricDataBlock;

        public BiometricsInformationRecord(Version version, BirDataTypes dataType, int formatOwner, int formatId, BirPurpose purpose, SensorType sensorType, byte[] biometricDataBlock)
        {
            Version = version;
            DataType = dataType;
            FormatOwner = formatOwner;
            FormatId = formatId;
            Purpose = purpose;
            SensorType = sensorType;
            this.biometricDataBlock = biometricDataBlock ?? new byte[0];
            CreatedTime = DateTime.Now;
        }

        public Version Version { get; private set; }
        public BirDataTypes DataType { get; private set; }
        public int FormatOwner { get; private set; }
        public int FormatId { get; private set; }
        public BirPurpose Purpose { get; private set; }
        public SensorType SensorType { get; private set; }
        public DateTime CreatedTime { get; private set; }
        public int BiometricDataBlockSize { get { return biometricDataBlock.Length; } }

        public byte[] GetBiometricDataBlock()
        {
            return (byte[])biometricDataBlock.Clone();
        }

        internal bool Matches(BiometricsInformationRecord other)
        {
            return other != null && biometricDataBlock.SequenceEqual(other.biometricDataBlock);
        }
    }

    public class BiometricsVerifyResult
    {
        private readonly byte[] payload;

        public BiometricsVerifyResult(bool result, int falseAcceptRateAchieved, int falseRejectRateAchieved, BiometricsInformationRecord adaptedBir, byte[] payload)
        {
            Result = result;
            FalseAcceptRateAchieved = falseAcceptRateAchieved;
            FalseRejectRateAchieved = falseRejectRateAchieved;
            AdaptedBir = adaptedBir;
            this.payload = payload ?? new byte[0];
        }

        public bool Result { get; private set; }
        public int FalseAcceptRateAchieved { get; private set; }
        public int FalseRejectRateAchieved { get; private set; }
        public BiometricsInformationRecord AdaptedBir { get; private set; }

        public byte[] GetPayload()
        {
            return (byte[])payload.Clone();
        }
    }

    public class Biometrics : PosDevice
    {
        /// <summary>UnifiedPOS DataEvent status of an enrollment sample and of a verification sample.</summary>
        public const int StatusEnroll = 1;
        public const int StatusVerify = 2;

        private readonly object sampleLock = new object();
        private BirPurpose capturing = BirPurpose.Unknown;
        private bool waitingForSample;
        private BiometricsInformationRecord sample;
        private BiometricsInformationRecord reference;
        private byte[] payload = new byte[0];
        private BiometricsInformationRecord bir;

        public Biometrics()
        {
            SensorColor = SensorColor.GrayScale;
            SensorOrientation = SensorOrientation.Normal;
            SensorType = SensorType.Fingerprint;
        }

        public int Algorithm { get; set; }
        public string[] AlgorithmList { get { return new[] { "Exact match" }; } }
        public bool CapPrematchData { get { return true; } }
        public bool CapRawSensorData { get { return false; } }
        public bool CapRealTimeData { get { return false; } }
        public SensorColor CapSensorColor { get { return SensorColor.Monochrome | SensorColor.GrayScale; } }
        public SensorOrientation CapSensorOrientation { get { return SensorOrientation.Normal; } }
        public SensorType CapSensorType { get { return SensorType.Fingerprint; } }
        public bool CapTemplateAdaptation { get { return true; } }
        public bool RealTimeDataEnabled { get; set; }
        public SensorColor SensorColor { get; set; }
        public SensorOrientation SensorOrientation { get; set; }
        public SensorType SensorType { get; set; }

        public Bitmap RawSensorData
        {
            get { throw new PosControlException("The sensor keeps no raw data.", ErrorCode.Illegal); }
        }

        /// <summary>The record of the last sample delivered by a DataEvent.</summary>
        public BiometricsInformationRecord BiometricsInformationRecord
        {
            get { VerifyOpen(); return bir; }
        }

        public void ClearInputProperties()
        {
            VerifyOpen();
            bir = null;
        }

        public void BeginEnrollCapture(BiometricsInformationRecord referenceBir, byte[] payload)
        {
            VerifyEnabled();
            lock (sampleLock)
            {
                reference = referenceBir;
                this.payload = payload ?? new byte[0];
                capturing = BirPurpose.Enroll;
            }
        }

        public void BeginVerifyCapture()
        {
            VerifyEnabled();
            lock (sampleLock)
            {
                capturing = BirPurpose.Verify;
            }
        }

        public void EndCapture()
        {
            VerifyEnabled();
            lock (sampleLock)
            {
                if (capturing == BirPurpose.Unknown)
                {
                    throw new PosControlException("No capture in progress.", ErrorCode.Illegal);
                }
                capturing = BirPurpose.Unknown;
            }
        }

        public BiometricsVerifyResult Verify(int maxFARRequested, int maxFRRRequested, bool farPrecedence, BiometricsInformationRecord referenceBir, bool adaptBir, int timeout)
        {
            return VerifyMatch(maxFARRequested, maxFRRRequested, farPrecedence, WaitForSample(timeout), referenceBir, adaptBir);
        }

        /// <summary>
        /// This method and IdentifyMatch ignore maxFARRequested, maxFRRRequested and farPrecedence,
        /// and the achieved rates here are fixed at 0 on a match and int.MaxValue otherwise.
        /// UnifiedPOS instead decides a match against the requested rates and reports the rates
        /// actually reached.
        /// </summary>
        public BiometricsVerifyResult VerifyMatch(int maxFARRequested, int maxFRRRequested, bool farPrecedence, BiometricsInformationRecord sampleBir, BiometricsInformationRecord referenceBir, bool adaptBir)
        {
            VerifyEnabled();
            bool match = referenceBir != null && referenceBir.Matches(sampleBir);
            BiometricsInformationRecord adapted = adaptBir && match ? Record(BirPurpose.Verify, sampleBir.GetBiometricDataBlock()) : referenceBir;
            return new BiometricsVerifyResult(match, match ? 0 : int.MaxValue, match ? 0 : int.MaxValue, adapted, match ? payload : null);
        }

        public int[] Identify(int maxFARRequested, int maxFRRRequested, bool farPrecedence, List<BiometricsInformationRecord> referenceBirPopulation, int timeout)
        {
            return IdentifyMatch(maxFARRequested, maxFRRRequested, farPrecedence, WaitForSample(timeout), referenceBirPopulation);
        }

        public int[] IdentifyMatch(int maxFARRequested, int maxFRRRequested, bool farPrecedence, BiometricsInformationRecord sampleBir, List<BiometricsInformationRecord> referenceBirPopulation)
        {
            VerifyEnabled();
            return Enumerable.Range(0, referenceBirPopulation.Count).Where(i => referenceBirPopulation[i].Matches(sampleBir)).ToArray();
        }

        /// <summary>The sample's data block followed by the prematch data's.</summary>
        public BiometricsInformationRecord ProcessPrematchData(BiometricsInformationRecord sampleBir, BiometricsInformationRecord prematchDataBir)
        {
            VerifyEnabled();
            return Record(sampleBir.Purpose, sampleBir.GetBiometricDataBlock().Concat(prematchDataBir.GetBiometricDataBlock()).ToArray());
        }

        private BiometricsInformationRecord Record(BirPurpose purpose, byte[] data)
        {
            return new BiometricsInformationRecord(new Version(1, 0, 0), BirDataTypes.Processed, 0, Algorithm, purpose, SensorType, data);
        }

        /// <summary>A sample fed while Verify or Identify waits, or a Timeout error.</summary>
        private BiometricsInformationRecord WaitForSample(int timeout)
        {
            VerifyEnabled();
            lock (sampleLock)
            {
                sample = null;
                waitingForSample = true;
                try
                {
                    DeviceWait.Until(sampleLock, () => sample != null, timeout, "No sample within the timeout.");
                    return sample;
                }
                finally
                {
                    waitingForSample = false;
                }
            }
        }

        protected override void OnInput(string line)
        {
            byte[] data = Encoding.UTF8.GetBytes(line);
            lock (sampleLock)
            {
                if (waitingForSample)
                {
                    sample = Record(BirPurpose.Verify, data);
                    Monitor.PulseAll(sampleLock);
                }
                else if (capturing != BirPurpose.Unknown)
                {
                    BirPurpose purpose = capturing;
                    BiometricsInformationRecord captured = Record(purpose, data);
                    QueueData(purpose == BirPurpose.Enroll ? StatusEnroll : StatusVerify, () => bir = captured);
                }
            }
        }
    }
}
