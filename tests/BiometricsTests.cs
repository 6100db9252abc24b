/*
 * Checks an enroll capture on the Biometrics web service. A fingerprint enroll reference record is
 * built, and a capture is refused while the device is disabled. Once enabled, a sample line
 * appended to the device's input file must arrive as a data event. It must also come back in the
 * record read by GetBIR, with matching bytes, size and purpose.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Text;
using UnifiedPOS.Biometrics.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class BiometricsTests
    {
        [Fact]
        public void AnEnrollCaptureReturnsTheFedSample()
        {
            Biometrics biometrics = new ChannelFactory<Biometrics>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/Biometrics").CreateChannel();
            string id = Guid.NewGuid().ToString();
            // The reference sets only version, purpose, sensor type and an empty data block; the
            // same object is passed to the refused capture and to the accepted one.
            BiometricsInformationRecord reference = new BiometricsInformationRecord
            {
                Version = new UposVersion { Major = 1 },
                Purpose = BIRPurpose.Enroll,
                SensorType = SensorType.Fingerprint,
                BiometricDataBlock = new byte[0],
            };
            biometrics.OpenSession(id, null);
            biometrics.OpenDevice(id);
            biometrics.Claim(id, 1000);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => biometrics.BeginEnrollCapture(id, reference, new byte[0]));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            biometrics.SetDeviceEnabled(id, true);
            biometrics.SetDataEventEnabled(id, true);
            biometrics.BeginEnrollCapture(id, reference, Encoding.UTF8.GetBytes("customer 7"));
            File.AppendAllText(HostFixture.DevicePath("Biometrics.in"), "ridge-loop-0815\n");

            BiometricsEvent polled = biometrics.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            biometrics.SetEventResponse(id, new BiometricsEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });
            // EndCapture is called after the data event is acknowledged, and the captured record
            // is read only after that.
            biometrics.EndCapture(id);

            BiometricsInformationRecord captured = biometrics.GetBIR(id);
            Assert.Equal("ridge-loop-0815", Encoding.UTF8.GetString(captured.BiometricDataBlock));
            // 15 is the UTF-8 byte length of the sample ridge-loop-0815, one byte for each of its
            // 15 ASCII characters.
            Assert.Equal(15, captured.BiometricDataBlockSize);
            Assert.Equal(BIRPurpose.Enroll, captured.Purpose);

            biometrics.CloseDevice(id);
            biometrics.CloseSession(id);
        }
    }
}
