/*
 * Checks the CAT web service. A synchronous sale authorization sets the settled amount,
 * transaction type and sequence number at once, and writes a line to the device's output file. A
 * refund made in async mode is reported through an output complete event, and its results are read
 * once that event is acknowledged.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.CAT.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class CATTests
    {
        [Fact]
        public void ASaleIsAuthorizedAndCompletesAsynchronously()
        {
            CAT cat = new ChannelFactory<CAT>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/CAT").CreateChannel();
            string id = Guid.NewGuid().ToString();
            cat.OpenSession(id, null);
            cat.OpenDevice(id);
            cat.Claim(id, 1000);
            // Sequence 1, amount 1000 and tax 100, as the logged line shows; the settled amount is
            // amount plus tax, 1000 + 100 = 1100.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => cat.AuthorizeSales(id, 1, 1000, 100, 1000));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            cat.SetDeviceEnabled(id, true);
            cat.AuthorizeSales(id, 1, 1000, 100, 1000);
            Assert.Equal(1100m, cat.GetSettledAmount(id));
            Assert.Equal(CreditTransactionType.Sales, cat.GetTransactionType(id));
            Assert.Equal(1, cat.GetSequenceNumber(id));
            // The approval code is read back from the service so the log line matches whatever
            // code was issued.
            Assert.Contains("Sales seq=1 amount=1000 tax=100 settled=1100 approval=" + cat.GetApprovalCode(id), File.ReadAllText(HostFixture.DevicePath("Cat.out")));

            cat.SetAsyncMode(id, true);
            cat.AuthorizeRefund(id, 2, 300, 30, 1000);
            CATEvent polled = cat.PollForUPOSEvent(id);
            Assert.NotNull(polled.OutputCompleteEvent);
            Assert.Equal(cat.GetOutputID(id), polled.OutputCompleteEvent.OutputID);
            cat.SetEventResponse(id, new CATEventResponse { OutputCompleteEventResponse = new OutputCompleteEventResponse { EventID = polled.OutputCompleteEvent.EventID } });
            // The refund of 300 with tax 30 settles at 330, read only after the completion event
            // was acknowledged.
            Assert.Equal(330m, cat.GetSettledAmount(id));
            Assert.Equal(CreditTransactionType.Refund, cat.GetTransactionType(id));

            cat.CloseDevice(id);
            cat.CloseSession(id);
        }
    }
}
