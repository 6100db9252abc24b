// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated barcode scanner. Each line
// appended to devices/Scanner.in while the device is enabled is one scan of that label.
using System;
using System.Linq;
using System.Text;

namespace Microsoft.PointOfService
{
    /// <summary>UnifiedPOS ScanDataType values of the symbologies the stand-in tells apart.</summary>
    public enum BarCodeSymbology
    {
        Unknown = 0,
        Upca = 101,
        EanJan8 = 103,
        EanJan13 = 104,
        Other = 501,
    }

    public class Scanner : PosDevice
    {
        private byte[] scanData = new byte[0];
        private byte[] scanDataLabel = new byte[0];
        private BarCodeSymbology scanDataType = BarCodeSymbology.Unknown;

        public bool DecodeData { get; set; }

        public byte[] ScanData { get { VerifyOpen(); return scanData; } }

        /// <summary>The decoded label; empty unless DecodeData was set when the data was delivered.</summary>
        public byte[] ScanDataLabel { get { VerifyOpen(); return scanDataLabel; } }

        public BarCodeSymbology ScanDataType { get { VerifyOpen(); return scanDataType; } }

        public void ClearInputProperties()
        {
            VerifyOpen();
            scanData = new byte[0];
            scanDataLabel = new byte[0];
            scanDataType = BarCodeSymbology.Unknown;
        }

        protected override void OnInput(string line)
        {
            byte[] data = Encoding.UTF8.GetBytes(line);
            BarCodeSymbology type = !line.All(char.IsDigit) ? BarCodeSymbology.Other
                : line.Length == 13 ? BarCodeSymbology.EanJan13
                : line.Length == 12 ? BarCodeSymbology.Upca
                : line.Length == 8 ? BarCodeSymbology.EanJan8
                : BarCodeSymbology.Unknown;
            QueueData(0, () =>
            {
                scanData = data;
                scanDataLabel = DecodeData ? data : new byte[0];
                scanDataType = DecodeData ? type : BarCodeSymbology.Unknown;
            });
        }
    }
}
