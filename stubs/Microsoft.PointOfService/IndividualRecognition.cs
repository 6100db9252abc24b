// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated individual recognition device
// (a camera that recognizes people). Each line appended to devices/IndividualRecognition.in while
// the device is enabled is one recognition: "ID[,ID...][;key:value,...]", the recognized
// individuals' IDs and what was recognized about them (e.g. "C001;Age:30,Gender:Female").
using System;
using System.Linq;

namespace Microsoft.PointOfService
{
    public class IndividualRecognition : PosDevice
    {
        private static readonly string[] capIndividualList = { "Age", "Gender" };

        private string[] individualIds = new string[0];
        private string information = "";
        private string filter = "";

        /// <summary>The kinds of information the device recognizes about an individual.</summary>
        public string[] CapIndividualList { get { VerifyOpen(); return (string[])capIndividualList.Clone(); } }

        public string[] IndividualIds { get { VerifyOpen(); return (string[])individualIds.Clone(); } }

        /// <summary>The recognized information, only the kinds the filter names when it is set.</summary>
        public string IndividualRecognitionInformation { get { VerifyOpen(); return information; } }

        /// <summary>Comma-separated kinds of CapIndividualList; empty for all.</summary>
        public string IndividualRecognitionFilter
        {
            get { VerifyOpen(); return filter; }
            set
            {
                VerifyOpen();
                string[] kinds = Split(value ?? "", ',');
                string unknown = kinds.FirstOrDefault(k => !capIndividualList.Contains(k));
                if (unknown != null)
                {
                    throw new PosControlException("Not a kind the device recognizes: " + unknown, ErrorCode.Illegal);
                }
                filter = string.Join(",", kinds);
            }
        }

        public void ClearInputProperties()
        {
            VerifyOpen();
            individualIds = new string[0];
            information = "";
        }

        protected override void OnInput(string line)
        {
            int split = line.IndexOf(';');
            string[] ids = Split(split < 0 ? line : line.Substring(0, split), ',');
            string[] found = split < 0 ? new string[0] : Split(line.Substring(split + 1), ',');
            string[] kinds = Split(filter, ',');
            string info = string.Join(",", found.Where(f => kinds.Length == 0 || kinds.Contains(f.Split(':')[0].Trim())));
            QueueData(ids.Length, () =>
            {
                individualIds = ids;
                information = info;
            });
        }

        private static string[] Split(string text, char separator)
        {
            return text.Split(separator).Select(t => t.Trim()).Where(t => t.Length > 0).ToArray();
        }
    }
}
