/*
 * Tests the hard totals service's named files. A file is created with a size, written at an
 * offset, read back, found by name and deleted, with free space tracked along the way. The second
 * test shows that a rolled-back transaction restores the earlier contents.
 */
using System;
using System.ServiceModel;
using UnifiedPOS.HardTotals.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class HardTotalsTests
    {
        private static HardTotals Connect()
        {
            return new ChannelFactory<HardTotals>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/HardTotals").CreateChannel();
        }

        [Fact]
        public void TotalsAreStoredAndReadBack()
        {
            HardTotals totals = Connect();
            string id = Guid.NewGuid().ToString();
            // The name is taken from the new session id, so each run creates a file that no
            // earlier run left behind.
            string name = "T" + id.Substring(0, 8);
            totals.OpenSession(id, null);
            totals.OpenDevice(id);
            totals.Claim(id, 1000);
            totals.SetDeviceEnabled(id, true);

            int free = totals.GetFreeData(id);
            // Create returns the handle that later Write, Read and Find results refer to.
            int handle = totals.Create(id, name, 16, true);
            // Four bytes are written at offset 4. Reading 8 bytes from offset 0 gives zeros for
            // the first four, so a new file starts zero-filled.
            totals.Write(id, handle, new byte[] { 1, 2, 3, 4 }, 4, 4);
            Assert.Equal(new byte[] { 0, 0, 0, 0, 1, 2, 3, 4 }, totals.Read(id, handle, 0, 8));
            FindResult found = totals.Find(id, name);
            Assert.Equal(handle, found.HTotalsFile);
            Assert.Equal(16, found.Size);
            // Creating the file takes exactly its 16 bytes from the free data, and deleting it
            // gives them back.
            Assert.Equal(free - 16, totals.GetFreeData(id));

            totals.Delete(id, name);
            // The deleted file's handle no longer reads and fails with Illegal.
            FaultException<UposException> gone = Assert.Throws<FaultException<UposException>>(() => totals.Read(id, handle, 0, 8));
            Assert.Equal(ErrorCode.Illegal, gone.Detail.ErrorCode);
            Assert.Equal(free, totals.GetFreeData(id));

            totals.SetDeviceEnabled(id, false);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => totals.Create(id, name, 16, false));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            totals.CloseDevice(id);
            totals.CloseSession(id);
        }

        [Fact]
        public void RollbackUndoesWritesOfTheTransaction()
        {
            HardTotals totals = Connect();
            string id = Guid.NewGuid().ToString();
            string name = "R" + id.Substring(0, 8);
            totals.OpenSession(id, null);
            totals.OpenDevice(id);
            totals.SetDeviceEnabled(id, true);
            int handle = totals.Create(id, name, 4, false);
            // Writing 7, 7 at offset 0 of a 4-byte file leaves 7, 7, 0, 0.
            totals.Write(id, handle, new byte[] { 7, 7 }, 0, 2);

            totals.BeginTrans(id);
            // SetAll fills the whole file with 9, and reads inside the transaction already see it.
            totals.SetAll(id, handle, 9);
            Assert.Equal(new byte[] { 9, 9, 9, 9 }, totals.Read(id, handle, 0, 4));
            // Rollback ends the transaction and brings back 7, 7, 0, 0.
            totals.Rollback(id);

            Assert.False(totals.GetTransactionInProgress(id));
            Assert.Equal(new byte[] { 7, 7, 0, 0 }, totals.Read(id, handle, 0, 4));
            totals.Delete(id, name);
            totals.CloseDevice(id);
            totals.CloseSession(id);
        }
    }
}
