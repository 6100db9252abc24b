// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated RFID reader/writer. Each line
// appended to devices/RFIDScanner.in while the device is enabled is a tag entering the RF field,
// written `<tag id in hex>:<user data>` (a tag seen before keeps its stored user data). ReadTags
// reads the tags that enter the field before its timeout ends and raises one DataEvent with them;
// StartReadTags raises one per tag until StopReadTags. The write, lock and disable methods change
// the tags the reader has seen and complete with an OutputCompleteEvent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace Microsoft.PointOfService
{
    public enum RFIDReadOptions
    {
        FullUserData = 0x01,
        PartialUserData = 0x02,
        Id = 0x10,
        IdFullUserData = 0x11,
        IdPartialUserData = 0x12,
    }

    public enum WriteTagSections
    {
        None = 0,
        Id = 1,
        UserData = 2,
        All = 3,
    }

    [Flags]
    public enum RFIDProtocols
    {
        Epc0 = 0x01,
        Epc0Plus = 0x02,
        Epc1 = 0x04,
        Epc1G2 = 0x08,
        EpcClass3 = 0x10,
        Other = 0x1000000,
        All = 0x40000000,
    }

    public class RFIDScanner : PosDevice
    {
        private class Tag
        {
            public byte[] Id;
            public byte[] UserData;
            public bool Locked;
        }

        private readonly object field = new object();
        private readonly List<Tag> tagsInField = new List<Tag>();
        private List<Tag> reading;
        private Func<Tag, Tag> readFilter;
        private List<Tag> tags = new List<Tag>();
        private int current;
        private int lastOutputId;

        public RFIDScanner()
        {
            ProtocolMask = RFIDProtocols.Epc1G2;
        }

        /// <summary>
        /// Each capability here is a fixed value, the same for every simulated reader; in POS for
        /// .NET these report what the actual RFID reader supports.
        /// </summary>
        public RFIDProtocols CapMultipleProtocols { get { return RFIDProtocols.Epc1G2; } }
        public bool CapDisableTag { get { return true; } }
        public bool CapLockTag { get { return true; } }
        public bool CapContinuousRead { get { return true; } }
        public bool CapReadTimer { get { return false; } }
        public WriteTagSections CapWriteTag { get { return WriteTagSections.All; } }

        public RFIDProtocols ProtocolMask { get; set; }
        public int ReadTimerInterval { get; set; }
        public bool ContinuousReadMode { get; private set; }
        public int OutputId { get { return lastOutputId; } }

        public int TagCount { get { VerifyOpen(); return tags.Count; } }
        public byte[] CurrentTagId { get { VerifyOpen(); return tags.Count > 0 ? tags[current].Id : new byte[0]; } }
        public byte[] CurrentTagUserData { get { VerifyOpen(); return tags.Count > 0 ? tags[current].UserData : new byte[0]; } }
        /// <summary>
        /// Every tag read by this stub reports Epc1G2, whatever ProtocolMask holds; in POS for .NET
        /// this gives the protocol the current tag was actually read with.
        /// </summary>
        public RFIDProtocols CurrentTagProtocol { get { VerifyOpen(); return tags.Count > 0 ? RFIDProtocols.Epc1G2 : 0; } }

        public void ClearInputProperties()
        {
            VerifyOpen();
            tags = new List<Tag>();
            current = 0;
        }

        public void ClearOutput()
        {
            // Only checks the claim. Writes, locks and disables already queued through QueueOutput
            // still run. In UnifiedPOS, clearOutput drops queued output requests.
            VerifyClaimed();
        }

        public void FirstTag() { MoveTo(0); }
        public void NextTag() { MoveTo(current + 1); }
        public void PreviousTag() { MoveTo(current - 1); }

        /// <summary>Reads the tags that enter the field within timeout milliseconds; one DataEvent follows with them.</summary>
        public void ReadTags(RFIDReadOptions cmd, byte[] filterId, byte[] filterMask, int start, int length, int timeout, byte[] password)
        {
            VerifyEnabled();
            List<Tag> found = new List<Tag>();
            lock (field)
            {
                if (reading != null)
                {
                    throw new PosControlException("A read is already in progress.", ErrorCode.Busy);
                }
                reading = found;
                readFilter = Reader(cmd, filterId, filterMask, start, length);
            }
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Thread.Sleep(Math.Max(0, timeout));
                lock (field)
                {
                    reading = null;
                }
                if (found.Count == 0)
                {
                    QueueInputError(ErrorCode.Timeout, 0);
                    return;
                }
                QueueData(0, () => { tags = found; current = 0; });
            });
        }

        public void StartReadTags(RFIDReadOptions cmd, byte[] filterId, byte[] filterMask, int start, int length, byte[] password)
        {
            VerifyEnabled();
            lock (field)
            {
                readFilter = Reader(cmd, filterId, filterMask, start, length);
                ContinuousReadMode = true;
            }
        }

        public void StopReadTags(byte[] password)
        {
            VerifyEnabled();
            ContinuousReadMode = false;
        }

        /// <summary>Writes userData into the tag's user data from byte start on.</summary>
        public void WriteTagData(byte[] tagId, byte[] userData, int start, int timeout, byte[] password)
        {
            // The timeout and password arguments are ignored here, as they are in WriteTagId,
            // LockTag and DisableTag. In UnifiedPOS, timeout limits how long the operation may
            // take.
            VerifyEnabled();
            lastOutputId = QueueOutput(() =>
            {
                Tag tag = Writable(tagId);
                byte[] data = tag.UserData.Length < start + userData.Length ? tag.UserData.Concat(new byte[start + userData.Length - tag.UserData.Length]).ToArray() : tag.UserData.ToArray();
                Array.Copy(userData, 0, data, start, userData.Length);
                tag.UserData = data;
            });
        }

        public void WriteTagId(byte[] sourceTagId, byte[] destinationTagId, int timeout, byte[] password)
        {
            VerifyEnabled();
            lastOutputId = QueueOutput(() => Writable(sourceTagId).Id = destinationTagId.ToArray());
        }

        public void LockTag(byte[] tagId, int timeout, byte[] password)
        {
            VerifyEnabled();
            lastOutputId = QueueOutput(() => Writable(tagId).Locked = true);
        }

        /// <summary>Disables the tag for good: it no longer answers in the field.</summary>
        public void DisableTag(byte[] tagId, int timeout, byte[] password)
        {
            VerifyEnabled();
            lastOutputId = QueueOutput(() =>
            {
                Tag tag = Find(tagId);
                lock (field)
                {
                    tagsInField.Remove(tag);
                }
            });
        }

        protected override void OnInput(string line)
        {
            int colon = line.IndexOf(':');
            string id = colon < 0 ? line : line.Substring(0, colon);
            if (id.Length == 0 || id.Length % 2 != 0 || !id.All(Uri.IsHexDigit))
            {
                QueueInputError(ErrorCode.Failure, 0);
                return;
            }
            byte[] tagId = Enumerable.Range(0, id.Length / 2).Select(i => System.Convert.ToByte(id.Substring(i * 2, 2), 16)).ToArray();
            byte[] userData = Encoding.UTF8.GetBytes(colon < 0 ? "" : line.Substring(colon + 1));
            lock (field)
            {
                Tag tag = tagsInField.FirstOrDefault(t => t.Id.SequenceEqual(tagId));
                if (tag == null)
                {
                    tag = new Tag { Id = tagId, UserData = userData };
                    tagsInField.Add(tag);
                }
                Tag read = readFilter == null ? null : readFilter(tag);
                if (read != null && reading != null && !reading.Any(t => t.Id.SequenceEqual(read.Id)))
                {
                    reading.Add(read);
                }
                else if (read != null && ContinuousReadMode)
                {
                    QueueData(0, () => { tags = new List<Tag> { read }; current = 0; });
                }
            }
        }

        /// <summary>What a read with these options takes from a tag, or null when the filter leaves the tag out.</summary>
        private static Func<Tag, Tag> Reader(RFIDReadOptions cmd, byte[] filterId, byte[] filterMask, int start, int length)
        {
            return tag =>
            {
                for (int i = 0; filterId != null && filterMask != null && i < Math.Min(filterId.Length, filterMask.Length); i++)
                {
                    byte id = i < tag.Id.Length ? tag.Id[i] : (byte)0;
                    if ((id & filterMask[i]) != (filterId[i] & filterMask[i])) return null;
                }
                bool withId = cmd == RFIDReadOptions.Id || cmd == RFIDReadOptions.IdFullUserData || cmd == RFIDReadOptions.IdPartialUserData;
                bool partial = cmd == RFIDReadOptions.PartialUserData || cmd == RFIDReadOptions.IdPartialUserData;
                byte[] data = cmd == RFIDReadOptions.Id ? new byte[0]
                    : partial ? tag.UserData.Skip(start).Take(length).ToArray() : tag.UserData.ToArray();
                return new Tag { Id = withId ? tag.Id.ToArray() : new byte[0], UserData = data };
            };
        }

        private Tag Find(byte[] tagId)
        {
            lock (field)
            {
                Tag tag = tagsInField.FirstOrDefault(t => t.Id.SequenceEqual(tagId ?? new byte[0]));
                if (tag == null)
                {
                    throw new PosControlException("No such tag in the field.", ErrorCode.NoExist);
                }
                return tag;
            }
        }

        private Tag Writable(byte[] tagId)
        {
            Tag tag = Find(tagId);
            if (tag.Locked)
            {
                throw new PosControlException("The tag is locked.", ErrorCode.Failure);
            }
            return tag;
        }

        private void MoveTo(int index)
        {
            VerifyEnabled();
            if (index < 0 || index >= tags.Count)
            {
                throw new PosControlException("No tag there.", ErrorCode.Illegal);
            }
            current = index;
        }
    }
}
