/*
 * Claims and enables a magnetic stripe reader, feeds one swipe line holding two tracks, and checks
 * the track 2 bytes and parsed fields before acknowledging the data event. Enabling before Claim
 * must fault with NotClaimed.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Text;
using UnifiedPOS.MSR.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class MSRTests
    {
        [Fact]
        public void AFedSwipeIsReadAndParsed()
        {
            MSR msr = new ChannelFactory<MSR>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/MSR").CreateChannel();
            string id = Guid.NewGuid().ToString();
            msr.OpenSession(id, null);
            msr.OpenDevice(id);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => msr.SetDeviceEnabled(id, true));
            Assert.Equal(ErrorCode.NotClaimed, fault.Detail.ErrorCode);

            msr.Claim(id, 1000);
            msr.SetDeviceEnabled(id, true);
            msr.SetDataEventEnabled(id, true);
            // '|' separates track 1 from track 2. The expected results show track 2 without its
            // ';' and '?' sentinels, the account before '=', the four digits after it as the
            // expiration date, and the surname from before '/' in track 1.
            File.AppendAllText(HostFixture.DevicePath("Msr.in"), "%B4111111111111111^DOE/JOHN A.MR^2512101123?|;4111111111111111=2512101456?\n");

            MSREvent polled = msr.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            // Track data come back as bytes, hence the ASCII decode.
            Assert.Equal("4111111111111111=2512101456", Encoding.ASCII.GetString(msr.GetTrack2Data(id)));
            Assert.Equal("4111111111111111", msr.GetAccountNumber(id));
            Assert.Equal("2512", msr.GetExpirationDate(id));
            Assert.Equal("DOE", msr.GetSurname(id));
            msr.SetEventResponse(id, new MSREventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });

            msr.CloseDevice(id);
            msr.CloseSession(id);
        }
    }
}
