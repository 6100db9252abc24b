// Stand-in for POS for .NET (Microsoft.PointOfService): exception, statistic, DirectIO result
// and device type names.
using System;

namespace Microsoft.PointOfService
{
    public class PosException : Exception
    {
        public PosException(string message) : base(message) { }
        public PosException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class PosControlException : PosException
    {
        public PosControlException(string message, ErrorCode errorCode)
            : this(message, errorCode, 0, null) { }

        public PosControlException(string message, ErrorCode errorCode, int errorCodeExtended)
            : this(message, errorCode, errorCodeExtended, null) { }

        public PosControlException(string message, ErrorCode errorCode, Exception innerException)
            : this(message, errorCode, 0, innerException) { }

        public PosControlException(string message, ErrorCode errorCode, int errorCodeExtended, Exception innerException)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
            ErrorCodeExtended = errorCodeExtended;
        }

        public ErrorCode ErrorCode { get; private set; }
        public int ErrorCodeExtended { get; private set; }
    }

    public class Statistic
    {
        public Statistic(string name, object value)
        {
            Name = name;
            Value = value;
        }
        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public class DirectIOData
    {
        public DirectIOData() { }
        public DirectIOData(int data, object obj)
        {
            Data = data;
            Object = obj;
        }
        public int Data { get; set; }
        public object Object { get; set; }
    }

    /// <summary>Device type names; each equals the name of the stand-in class that simulates it.</summary>
    public static class DeviceType
    {
        public const string Belt = "Belt";
        public const string BillAcceptor = "BillAcceptor";
        public const string BillDispenser = "BillDispenser";
        public const string Biometrics = "Biometrics";
        public const string BumpBar = "BumpBar";
        public const string CashChanger = "CashChanger";
        public const string CashDrawer = "CashDrawer";
        public const string Cat = "Cat";
        public const string CheckScanner = "CheckScanner";
        public const string CoinAcceptor = "CoinAcceptor";
        public const string CoinDispenser = "CoinDispenser";
        public const string DeviceMonitor = "DeviceMonitor";
        public const string ElectronicJournal = "ElectronicJournal";
        public const string ElectronicValueRW = "ElectronicValueRW";
        public const string FiscalPrinter = "FiscalPrinter";
        public const string Gate = "Gate";
        public const string GestureControl = "GestureControl";
        public const string GraphicDisplay = "GraphicDisplay";
        public const string HardTotals = "HardTotals";
        public const string ImageScanner = "ImageScanner";
        public const string IndividualRecognition = "IndividualRecognition";
        public const string ItemDispenser = "ItemDispenser";
        public const string Keylock = "Keylock";
        public const string Lights = "Lights";
        public const string LineDisplay = "LineDisplay";
        public const string Micr = "Micr";
        public const string MotionSensor = "MotionSensor";
        public const string Msr = "Msr";
        public const string PinPad = "PinPad";
        public const string PointCardRW = "PointCardRW";
        public const string PosKeyboard = "PosKeyboard";
        public const string PosPower = "PosPower";
        public const string PosPrinter = "PosPrinter";
        public const string RemoteOrderDisplay = "RemoteOrderDisplay";
        public const string RFIDScanner = "RFIDScanner";
        public const string Scale = "Scale";
        public const string Scanner = "Scanner";
        public const string SignatureCapture = "SignatureCapture";
        public const string SmartCardRW = "SmartCardRW";
        public const string SoundPlayer = "SoundPlayer";
        public const string SoundRecorder = "SoundRecorder";
        public const string SpeechSynthesis = "SpeechSynthesis";
        public const string ToneIndicator = "ToneIndicator";
        public const string VideoCapture = "VideoCapture";
        public const string VoiceRecognition = "VoiceRecognition";
    }
}
