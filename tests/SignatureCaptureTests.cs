/*
 * Drives the SignatureCapture service through a WCF basic HTTP channel: it opens, claims and
 * enables a session, and checks that EndCapture is refused while no capture is running. It then
 * starts a capture, appends a signature line to the device's input file, and checks the data
 * event, point array and raw data.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.SignatureCapture.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class SignatureCaptureTests
    {
        [Fact]
        public void AFedSignatureIsCaptured()
        {
            SignatureCapture pad = new ChannelFactory<SignatureCapture>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/SignatureCapture").CreateChannel();
            string id = Guid.NewGuid().ToString();
            pad.OpenSession(id, null);
            pad.OpenDevice(id);
            pad.Claim(id, 1000);
            pad.SetDeviceEnabled(id, true);
            // Ending a capture that was never begun must fault with Illegal rather than succeed.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => pad.EndCapture(id));
            Assert.Equal(ErrorCode.Illegal, fault.Detail.ErrorCode);

            pad.SetDataEventEnabled(id, true);
            pad.BeginCapture(id, "Sign here");
            // Spaces separate points and a semicolon ends a stroke, so the expected array has the
            // end of each stroke marked by a 65535,65535 point.
            File.AppendAllText(HostFixture.DevicePath("SignatureCapture.in"), "10,20 30,40;50,60\n");

            SignatureCaptureEvent polled = pad.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            pad.SetEventResponse(id, new SignatureCaptureEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });
            PointList points = pad.GetPointArray(id);
            Assert.Equal(new[] { "10,20", "30,40", "65535,65535", "50,60", "65535,65535" }, points.ConvertAll(p => p.X + "," + p.Y).ToArray());
            // Twenty bytes is the five points of the array above at four bytes apiece.
            Assert.Equal(20, pad.GetRawData(id).Length);

            pad.CloseDevice(id);
            pad.CloseSession(id);
        }
    }
}
