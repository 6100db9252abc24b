// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated electronic journal. While
// StorageEnabled is set, each line appended to devices/ElectronicJournal.in is one printed line the
// journal stores. The journal is kept in memory, and each stored line, marker and printout is also
// written to devices/ElectronicJournal.out. A marker names a position in the journal: AddMarker
// names the current end, and the Retrieve methods compute markers of the form "<MarkerType>:<line>".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Microsoft.PointOfService
{
    /// <summary>
    /// The journal is kept only in memory and is lost with the object, unlike a UnifiedPOS
    /// electronic journal, whose medium keeps its content across sessions. Sessions are not counted
    /// either: RetrieveMarker accepts only session 1, which stands for everything stored since the
    /// object was made or the medium was last erased.
    /// </summary>
    public enum MarkerType
    {
        SessionBegin = 1,
        SessionEnd = 2,
        Document = 3,
        Head = 4,
        Tail = 5,
    }

    [Flags]
    public enum ElectronicJournalStations
    {
        None = 0,
        Journal = 1,
        Receipt = 2,
        Slip = 4,
    }

    public class ElectronicJournal : PosDevice
    {
        private const string DateTimeFormat = "yyyyMMddHHmmss";
        private const decimal Size = 1000000;

        private readonly object journalLock = new object();
        private readonly List<string> lines = new List<string>();
        private readonly List<DateTime> times = new List<DateTime>();
        private readonly List<KeyValuePair<string, int>> markers = new List<KeyValuePair<string, int>>();
        private ElectronicJournalStations station = ElectronicJournalStations.Journal;
        private int outputId;

        public bool AsyncMode { get; set; }
        public bool FlagWhenIdle { get; set; }
        public bool Watermark { get; set; }
        public bool StorageEnabled { get; set; }
        public bool Suspended { get; private set; }
        public string MediumId { get; private set; } = "";
        public int OutputId { get { VerifyOpen(); return outputId; } }

        public bool CapAddMarker { get { return true; } }
        public bool CapErasableMedium { get { return true; } }
        public bool CapInitializeMedium { get { return true; } }
        public bool CapMediumIsAvailable { get { return true; } }
        public bool CapPrintContent { get { return true; } }
        public bool CapPrintContentFile { get { return true; } }
        public bool CapRetrieveCurrentMarker { get { return true; } }
        public bool CapRetrieveMarker { get { return true; } }
        public bool CapRetrieveMarkerByDateTime { get { return true; } }
        public bool CapRetrieveMarkersDateTime { get { return true; } }
        public ElectronicJournalStations CapStation { get { return ElectronicJournalStations.Journal | ElectronicJournalStations.Receipt; } }
        public bool CapStorageEnabled { get { return true; } }
        public bool CapSuspendPrintContent { get { return true; } }
        public bool CapSuspendQueryContent { get { return true; } }
        public bool CapWatermark { get { return true; } }

        /// <summary>
        /// The medium is always reported as available, and its size is a fixed count of characters.
        /// </summary>
        public bool MediumIsAvailable { get { VerifyOpen(); return true; } }
        public decimal MediumSize { get { VerifyOpen(); return Size; } }

        /// <summary>The medium's size less the characters stored on it.</summary>
        public decimal MediumFreeSpace
        {
            get { VerifyOpen(); lock (journalLock) { return Size - lines.Sum(l => (decimal)l.Length + 1); } }
        }

        public ElectronicJournalStations Station
        {
            get { VerifyOpen(); return station; }
            set
            {
                VerifyOpen();
                if (value == ElectronicJournalStations.None || (value & ~CapStation) != 0)
                {
                    throw new PosControlException("Station not supported.", ErrorCode.Illegal);
                }
                station = value;
            }
        }

        public void ClearOutput()
        {
            VerifyClaimed();
            Suspended = false;
        }

        public void AddMarker(string marker)
        {
            VerifyEnabled();
            lock (journalLock)
            {
                if (string.IsNullOrEmpty(marker) || markers.Any(m => m.Key == marker))
                {
                    throw new PosControlException("Marker empty or already used: " + marker, ErrorCode.Illegal);
                }
                markers.Add(new KeyValuePair<string, int>(marker, lines.Count));
                WriteOutput("Marker: " + marker + " at " + lines.Count);
            }
        }

        public string RetrieveCurrentMarker(MarkerType markerType)
        {
            VerifyEnabled();
            lock (journalLock)
            {
                switch (markerType)
                {
                    case MarkerType.Head:
                    case MarkerType.SessionBegin:
                        return Marker(markerType, 0);
                    case MarkerType.Document:
                        return Marker(markerType, markers.Count == 0 ? 0 : markers[markers.Count - 1].Value);
                    default:
                        return Marker(markerType, lines.Count);
                }
            }
        }

        /// <summary>The journal holds one session (this device's); documents are the marked parts, counted from 1.</summary>
        public string RetrieveMarker(MarkerType markerType, int sessionNumber, int documentNumber)
        {
            VerifyEnabled();
            if (sessionNumber != 1)
            {
                throw new PosControlException("No session " + sessionNumber + ".", ErrorCode.Illegal);
            }
            if (markerType != MarkerType.Document)
            {
                return RetrieveCurrentMarker(markerType);
            }
            lock (journalLock)
            {
                if (documentNumber < 1 || documentNumber > markers.Count)
                {
                    throw new PosControlException("No document " + documentNumber + ".", ErrorCode.Illegal);
                }
                return Marker(markerType, markers[documentNumber - 1].Value);
            }
        }

        /// <summary>The marker of the markerNumber-th line (from 1) stored at or after dateTime (yyyyMMddHHmmss).</summary>
        public string RetrieveMarkerByDateTime(MarkerType markerType, string dateTime, string markerNumber)
        {
            VerifyEnabled();
            DateTime from;
            int number;
            if (!DateTime.TryParseExact(dateTime, DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out from)
                || !int.TryParse(markerNumber, out number) || number < 1)
            {
                throw new PosControlException("Bad date/time or marker number.", ErrorCode.Illegal);
            }
            lock (journalLock)
            {
                int[] found = Enumerable.Range(0, times.Count).Where(i => times[i] >= from).ToArray();
                if (number > found.Length)
                {
                    throw new PosControlException("No marker at that date/time.", ErrorCode.Illegal);
                }
                return Marker(markerType, found[number - 1]);
            }
        }

        /// <summary>The date and time (yyyyMMddHHmmss) the line at the marker was stored.</summary>
        public string RetrieveMarkersDateTime(string marker)
        {
            VerifyEnabled();
            lock (journalLock)
            {
                int position = Position(marker);
                DateTime time = position < times.Count ? times[position] : DateTime.Now;
                return time.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Writes the lines between the two markers to the file; a DataEvent follows in AsyncMode.</summary>
        public void QueryContent(string fileName, string fromMarker, string toMarker)
        {
            VerifyEnabled();
            string[] content = Content(fromMarker, toMarker);
            File.WriteAllLines(fileName, content);
            if (AsyncMode)
            {
                QueueData(0, null);
            }
        }

        public void PrintContent(string fromMarker, string toMarker)
        {
            VerifyEnabled();
            Print(Content(fromMarker, toMarker));
        }

        public void PrintContentFile(string fileName)
        {
            VerifyEnabled();
            Print(File.ReadAllLines(fileName));
        }

        /// <summary>
        /// These methods only set or clear Suspended, and Print and QueryContent never read it. A
        /// printout or query therefore cannot be paused, resumed or cancelled here, unlike
        /// UnifiedPOS, where these calls act on a PrintContent or QueryContent that is still
        /// running.
        /// </summary>
        public void SuspendPrintContent() { VerifyEnabled(); Suspended = true; }
        public void SuspendQueryContent() { VerifyEnabled(); Suspended = true; }
        public void ResumePrintContent() { VerifyEnabled(); Suspended = false; }
        public void ResumeQueryContent() { VerifyEnabled(); Suspended = false; }
        public void CancelPrintContent() { VerifyEnabled(); Suspended = false; }
        public void CancelQueryContent() { VerifyEnabled(); Suspended = false; }

        public void EraseMedium()
        {
            VerifyEnabled();
            lock (journalLock)
            {
                lines.Clear();
                times.Clear();
                markers.Clear();
                WriteOutput("Erased");
            }
        }

        public void InitializeMedium(string mediumId)
        {
            VerifyEnabled();
            EraseMedium();
            MediumId = mediumId;
            WriteOutput("Initialized: " + mediumId);
        }

        protected override void OnInput(string line)
        {
            if (!StorageEnabled)
            {
                return;
            }
            lock (journalLock)
            {
                lines.Add(line);
                times.Add(DateTime.Now);
                WriteOutput("Stored: " + line);
            }
        }

        private static string Marker(MarkerType markerType, int position)
        {
            return markerType + ":" + position;
        }

        /// <summary>The journal line a marker names: one AddMarker named, or one of the form "<MarkerType>:<line>".</summary>
        private int Position(string marker)
        {
            foreach (KeyValuePair<string, int> named in markers)
            {
                if (named.Key == marker)
                {
                    return named.Value;
                }
            }
            int colon = (marker ?? "").LastIndexOf(':');
            MarkerType type;
            int position;
            if (colon > 0 && Enum.TryParse(marker.Substring(0, colon), out type)
                && int.TryParse(marker.Substring(colon + 1), out position) && position >= 0 && position <= lines.Count)
            {
                return position;
            }
            throw new PosControlException("Unknown marker: " + marker, ErrorCode.Illegal);
        }

        private string[] Content(string fromMarker, string toMarker)
        {
            lock (journalLock)
            {
                int from = Position(fromMarker);
                int to = Position(toMarker);
                if (from > to)
                {
                    throw new PosControlException("Markers out of order.", ErrorCode.Illegal);
                }
                return lines.GetRange(from, to - from).ToArray();
            }
        }

        private void Print(string[] content)
        {
            Action work = () =>
            {
                foreach (string line in content)
                {
                    WriteOutput("Printed: " + line);
                }
            };
            if (AsyncMode)
            {
                outputId = QueueOutput(work);
            }
            else
            {
                work();
            }
        }
    }
}
