// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated signature capture pad. After
// BeginCapture (which shows its form: a line in devices/SignatureCapture.out), a line appended to
// devices/SignatureCapture.in while the device is enabled is one signature: points "x,y x,y ...",
// strokes separated by ';'. It becomes PointArray (a stroke ends with the point 0xFFFF,0xFFFF),
// RawData (each point as two little-endian 16-bit values) and a DataEvent, and ends the capture.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Drawing;

namespace Microsoft.PointOfService
{
    public class SignatureCapture : PosDevice
    {
        private const int EndOfStroke = 0xFFFF;

        private readonly object captureLock = new object();
        private Point[] pointArray = new Point[0];
        private byte[] rawData = new byte[0];
        private bool capturing;
        private bool realTimeDataEnabled;

        /// <summary>
        /// Capabilities are fixed values here; a real SignatureCapture reports those of its device.
        /// </summary>
        public bool CapDisplay { get { return true; } }
        public bool CapRealTimeData { get { return false; } }
        public bool CapUserTerminated { get { return true; } }
        public int MaximumX { get { return 1023; } }
        public int MaximumY { get { return 511; } }

        public Point[] PointArray { get { VerifyOpen(); return pointArray; } }
        public byte[] RawData { get { VerifyOpen(); return rawData; } }

        public bool RealTimeDataEnabled
        {
            get { VerifyOpen(); return realTimeDataEnabled; }
            set
            {
                VerifyOpen();
                if (value && !CapRealTimeData)
                {
                    throw new PosControlException("Real-time data not supported.", ErrorCode.Illegal);
                }
                realTimeDataEnabled = value;
            }
        }

        /// <summary>
        /// formName is only written out and never looked up, so an unknown form does not fail here
        /// as it does in UnifiedPOS (NoExist).
        /// </summary>
        public void BeginCapture(string formName)
        {
            VerifyEnabled();
            lock (captureLock)
            {
                capturing = true;
            }
            WriteOutput("Form: " + formName);
        }

        public void EndCapture()
        {
            VerifyEnabled();
            lock (captureLock)
            {
                if (!capturing)
                {
                    throw new PosControlException("No capture in progress.", ErrorCode.Illegal);
                }
                capturing = false;
            }
            WriteOutput("Capture ended");
        }

        public void ClearInputProperties()
        {
            VerifyOpen();
            pointArray = new Point[0];
            rawData = new byte[0];
        }

        protected override void OnInput(string line)
        {
            List<Point> points = new List<Point>();
            foreach (string stroke in line.Split(';'))
            {
                foreach (string pair in stroke.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] xy = pair.Split(',');
                    int x, y;
                    if (xy.Length != 2 || !int.TryParse(xy[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out x)
                        || !int.TryParse(xy[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out y)
                        || x < 0 || x > MaximumX || y < 0 || y > MaximumY)
                    {
                        QueueInputError(ErrorCode.Failure, 0);
                        return;
                    }
                    points.Add(new Point(x, y));
                }
                if (points.Count > 0 && points[points.Count - 1].X != EndOfStroke)
                {
                    points.Add(new Point(EndOfStroke, EndOfStroke));
                }
            }
            lock (captureLock)
            {
                if (!capturing || points.Count == 0)
                {
                    return;
                }
                capturing = false;
            }
            Point[] signature = points.ToArray();
            // UnifiedPOS leaves the format of RawData to the device; here each point is four
            // bytes, e.g. (300, 5) gives 44, 1, 5, 0, and a stroke end gives four 255s.
            byte[] raw = signature.SelectMany(p => new[] { (byte)(p.X & 0xFF), (byte)(p.X >> 8), (byte)(p.Y & 0xFF), (byte)(p.Y >> 8) }).ToArray();
            QueueData(0, () =>
            {
                pointArray = signature;
                rawData = raw;
            });
        }
    }
}
