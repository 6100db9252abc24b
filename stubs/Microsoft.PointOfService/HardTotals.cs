// Stand-in for POS for .NET (Microsoft.PointOfService): simulated hard totals (non-volatile totals
// memory). Each totals file is one file in devices/HardTotals/, so the totals outlive the device
// and the host. Write and SetAll inside BeginTrans/CommitTrans can be undone with Rollback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace Microsoft.PointOfService
{
    /// <summary>
    /// Simulates hard totals memory by keeping each totals file as a disk file in a folder named
    /// after the device type, next to the device's output file. A file created with error detection
    /// also gets a .sum file that holds its checksum. Handles and file claims are kept in static
    /// dictionaries, locked on the handles map, so every instance in the process shares them.
    /// ClaimFile waits on that monitor until ReleaseFile or Close pulses it. Write and SetAll go
    /// through Change, which saves a file's first content in the instance's transaction so that
    /// Rollback can write it back.
    /// </summary>
    public class HardTotals : PosDevice
    {
        /// <summary>UnifiedPOS extended error codes of HardTotals.</summary>
        public const int ExtendedNoRoom = 201;
        public const int ExtendedValidation = 202;

        private const int Capacity = 65536;
        private const string ValidationExtension = ".sum";

        // Handles and file claims are the device's, shared by every instance that drives it.
        private static readonly Dictionary<string, int> handles = new Dictionary<string, int>(StringComparer.Ordinal);
        private static readonly Dictionary<int, HardTotals> fileClaims = new Dictionary<int, HardTotals>();
        private static int lastHandle;

        private Dictionary<string, byte[]> transaction;

        /// <summary>HardTotals is sharable: it may be enabled without Claim; ClaimFile guards single files.</summary>
        protected override bool Exclusive { get { return false; } }

        /// <summary>
        /// These capability properties, and TotalsSize with its 65536-byte capacity, give fixed
        /// values in this stub, whereas a real device's service object reports what its hardware
        /// supports.
        /// </summary>
        public bool CapErrorDetection { get { VerifyOpen(); return true; } }
        public bool CapSingleFile { get { VerifyOpen(); return false; } }
        public bool CapTransactions { get { VerifyOpen(); return true; } }
        public int TotalsSize { get { VerifyOpen(); return Capacity; } }
        public int FreeData { get { VerifyOpen(); lock (handles) { return Capacity - Files().Sum(f => (int)f.Length); } } }
        public int NumberOfFiles { get { VerifyOpen(); lock (handles) { return Files().Count(); } } }
        public bool TransactionInProgress { get { VerifyOpen(); return transaction != null; } }

        public int Create(string fileName, int size, bool errorDetection)
        {
            VerifyEnabled();
            lock (handles)
            {
                string path = TotalsPath(fileName);
                if (File.Exists(path))
                {
                    throw new PosControlException("Totals file exists: " + fileName, ErrorCode.Exists);
                }
                if (size <= 0)
                {
                    throw new PosControlException("Size must be positive.", ErrorCode.Illegal);
                }
                if (size > Capacity - Files().Sum(f => (int)f.Length))
                {
                    throw new PosControlException("No room for " + size + " bytes.", ErrorCode.Extended, ExtendedNoRoom);
                }
                File.WriteAllBytes(path, new byte[size]);
                if (errorDetection)
                {
                    File.WriteAllText(path + ValidationExtension, Checksum(new byte[size]));
                }
                return Handle(fileName);
            }
        }

        public int Find(string fileName, out int size)
        {
            VerifyEnabled();
            lock (handles)
            {
                FileInfo file = new FileInfo(TotalsPath(fileName));
                if (!file.Exists)
                {
                    throw new PosControlException("No totals file " + fileName, ErrorCode.NoExist);
                }
                size = (int)file.Length;
                return Handle(fileName);
            }
        }

        public string FindByIndex(int index)
        {
            VerifyEnabled();
            lock (handles)
            {
                string[] names = Files().Select(f => f.Name).OrderBy(n => n, StringComparer.Ordinal).ToArray();
                if (index < 0 || index >= names.Length)
                {
                    throw new PosControlException("No totals file at index " + index, ErrorCode.Illegal);
                }
                return names[index];
            }
        }

        public void Delete(string fileName)
        {
            VerifyEnabled();
            lock (handles)
            {
                string path = TotalsPath(fileName);
                if (!File.Exists(path))
                {
                    throw new PosControlException("No totals file " + fileName, ErrorCode.NoExist);
                }
                int handle;
                if (handles.TryGetValue(fileName, out handle))
                {
                    VerifyFileFree(handle);
                    handles.Remove(fileName);
                }
                File.Delete(path);
                File.Delete(path + ValidationExtension);
            }
        }

        public void Rename(int hTotalsFile, string fileName)
        {
            VerifyEnabled();
            lock (handles)
            {
                string oldName = NameOf(hTotalsFile);
                string path = TotalsPath(fileName);
                if (File.Exists(path))
                {
                    throw new PosControlException("Totals file exists: " + fileName, ErrorCode.Exists);
                }
                File.Move(TotalsPath(oldName), path);
                if (File.Exists(TotalsPath(oldName) + ValidationExtension))
                {
                    File.Move(TotalsPath(oldName) + ValidationExtension, path + ValidationExtension);
                }
                handles.Remove(oldName);
                handles[fileName] = hTotalsFile;
            }
        }

        public byte[] Read(int hTotalsFile, int offset, int count)
        {
            VerifyEnabled();
            lock (handles)
            {
                byte[] data = File.ReadAllBytes(TotalsPath(NameOf(hTotalsFile)));
                VerifyRange(data, offset, count);
                return data.Skip(offset).Take(count).ToArray();
            }
        }

        public void Write(int hTotalsFile, byte[] data, int offset, int count)
        {
            VerifyEnabled();
            lock (handles)
            {
                if (data == null || count < 0 || count > data.Length)
                {
                    throw new PosControlException("Count exceeds the data given.", ErrorCode.Illegal);
                }
                Change(hTotalsFile, totals =>
                {
                    VerifyRange(totals, offset, count);
                    Array.Copy(data, 0, totals, offset, count);
                });
            }
        }

        public void SetAll(int hTotalsFile, byte value)
        {
            VerifyEnabled();
            lock (handles)
            {
                Change(hTotalsFile, totals =>
                {
                    for (int i = 0; i < totals.Length; i++) totals[i] = value;
                });
            }
        }

        public void ValidateData(int hTotalsFile)
        {
            VerifyEnabled();
            lock (handles)
            {
                string path = TotalsPath(NameOf(hTotalsFile));
                if (File.Exists(path + ValidationExtension)
                    && File.ReadAllText(path + ValidationExtension) != Checksum(File.ReadAllBytes(path)))
                {
                    throw new PosControlException("Validation data does not match.", ErrorCode.Extended, ExtendedValidation);
                }
            }
        }

        public void RecalculateValidationData(int hTotalsFile)
        {
            VerifyEnabled();
            lock (handles)
            {
                string path = TotalsPath(NameOf(hTotalsFile));
                if (!File.Exists(path + ValidationExtension))
                {
                    throw new PosControlException("The file was created without error detection.", ErrorCode.Illegal);
                }
                File.WriteAllText(path + ValidationExtension, Checksum(File.ReadAllBytes(path)));
            }
        }

        public void ClaimFile(int hTotalsFile, int timeout)
        {
            VerifyEnabled();
            DateTime limit = timeout < 0 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(timeout);
            lock (handles)
            {
                NameOf(hTotalsFile);
                HardTotals holder;
                while (fileClaims.TryGetValue(hTotalsFile, out holder) && holder != this)
                {
                    TimeSpan left = limit - DateTime.Now;
                    if (left <= TimeSpan.Zero)
                    {
                        throw new PosControlException("Totals file claimed by another instance.", ErrorCode.Timeout);
                    }
                    Monitor.Wait(handles, left > TimeSpan.FromSeconds(1) ? TimeSpan.FromSeconds(1) : left);
                }
                fileClaims[hTotalsFile] = this;
            }
        }

        public void ReleaseFile(int hTotalsFile)
        {
            VerifyEnabled();
            lock (handles)
            {
                HardTotals holder;
                if (!fileClaims.TryGetValue(hTotalsFile, out holder) || holder != this)
                {
                    throw new PosControlException("Totals file not claimed by this instance.", ErrorCode.Illegal);
                }
                fileClaims.Remove(hTotalsFile);
                Monitor.PulseAll(handles);
            }
        }

        public void BeginTrans()
        {
            VerifyEnabled();
            transaction = new Dictionary<string, byte[]>();
        }

        public void CommitTrans()
        {
            VerifyEnabled();
            VerifyTransaction();
            transaction = null;
        }

        /// <summary>Puts back every totals file written since BeginTrans.</summary>
        public void Rollback()
        {
            VerifyEnabled();
            VerifyTransaction();
            lock (handles)
            {
                foreach (KeyValuePair<string, byte[]> original in transaction)
                {
                    File.WriteAllBytes(TotalsPath(original.Key), original.Value);
                }
                transaction = null;
            }
        }

        public override void Close()
        {
            lock (handles)
            {
                foreach (int handle in fileClaims.Where(c => c.Value == this).Select(c => c.Key).ToList())
                {
                    fileClaims.Remove(handle);
                }
                Monitor.PulseAll(handles);
            }
            transaction = null;
            base.Close();
        }

        /// <summary>Changes a totals file's bytes, keeping its first content while a transaction runs.</summary>
        private void Change(int hTotalsFile, Action<byte[]> change)
        {
            string name = NameOf(hTotalsFile);
            VerifyFileFree(hTotalsFile);
            string path = TotalsPath(name);
            byte[] totals = File.ReadAllBytes(path);
            if (transaction != null && !transaction.ContainsKey(name))
            {
                transaction[name] = (byte[])totals.Clone();
            }
            change(totals);
            File.WriteAllBytes(path, totals);
        }

        private void VerifyTransaction()
        {
            if (transaction == null)
            {
                throw new PosControlException("No transaction in progress.", ErrorCode.Illegal);
            }
        }

        private void VerifyFileFree(int hTotalsFile)
        {
            HardTotals holder;
            if (fileClaims.TryGetValue(hTotalsFile, out holder) && holder != this)
            {
                throw new PosControlException("Totals file claimed by another instance.", ErrorCode.Claimed);
            }
        }

        private static void VerifyRange(byte[] totals, int offset, int count)
        {
            if (offset < 0 || count < 0 || offset + count > totals.Length)
            {
                throw new PosControlException("Offset and count exceed the file's size " + totals.Length, ErrorCode.Illegal);
            }
        }

        private static int Handle(string fileName)
        {
            int handle;
            if (!handles.TryGetValue(fileName, out handle))
            {
                handle = ++lastHandle;
                handles[fileName] = handle;
            }
            return handle;
        }

        /// <summary>The name of the existing totals file a handle stands for.</summary>
        private string NameOf(int hTotalsFile)
        {
            string name = handles.Where(h => h.Value == hTotalsFile).Select(h => h.Key).FirstOrDefault();
            if (name == null || !File.Exists(TotalsPath(name)))
            {
                throw new PosControlException("Invalid totals file handle " + hTotalsFile, ErrorCode.Illegal);
            }
            return name;
        }

        /// <summary>UnifiedPOS file names: 1 to 10 characters; here letters, digits, '-' and '_'.</summary>
        private string TotalsPath(string fileName)
        {
            if (fileName == null || !Regex.IsMatch(fileName, "^[A-Za-z0-9_-]{1,10}$"))
            {
                throw new PosControlException("Invalid totals file name: " + fileName, ErrorCode.Illegal);
            }
            return Path.Combine(Folder(), fileName);
        }

        private IEnumerable<FileInfo> Files()
        {
            return new DirectoryInfo(Folder()).GetFiles().Where(f => f.Extension != ValidationExtension);
        }

        private string Folder()
        {
            string folder = Path.Combine(Path.GetDirectoryName(DevicePath(".out")), DeviceTypeName);
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string Checksum(byte[] data)
        {
            return data.Aggregate(0u, (sum, b) => unchecked(sum * 31 + b)).ToString("X8");
        }
    }
}
