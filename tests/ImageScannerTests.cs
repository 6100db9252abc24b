/*
 * Drives the image scanner service over a basic HTTP WCF channel. It writes a small PNG, checks
 * that starting a session before Claim faults with NotClaimed, then claims, enables and starts a
 * session. It feeds the picture's path as one line of input and expects the frame data to decode
 * back to the same picture. A fresh Guid serves as the session id and as part of the file name.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.ImageScanner.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    /// <summary>
    /// Tests in the shared "host" collection are not run in parallel with each other by xUnit.
    /// </summary>
    [Collection("host")]
    public class ImageScannerTests
    {
        [Fact]
        public void AFedImageBecomesFrameData()
        {
            ImageScanner scanner = new ChannelFactory<ImageScanner>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/ImageScanner").CreateChannel();
            string id = Guid.NewGuid().ToString();
            string picture = HostFixture.DevicePath("image-" + id + ".png");
            // A 4 by 6 bitmap with only its bottom-right pixel (3, 5) set green, so both size and
            // position can be checked after the round trip; the using block disposes the bitmap
            // once it is saved.
            using (Bitmap image = new Bitmap(4, 6))
            {
                image.SetPixel(3, 5, Color.Green);
                image.Save(picture, ImageFormat.Png);
            }
            scanner.OpenSession(id, null);
            scanner.OpenDevice(id);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => scanner.StartSession(id));
            Assert.Equal(ErrorCode.NotClaimed, fault.Detail.ErrorCode);

            scanner.Claim(id, 1000);
            scanner.SetDeviceEnabled(id, true);
            scanner.SetDataEventEnabled(id, true);
            scanner.StartSession(id);
            File.AppendAllText(HostFixture.DevicePath("ImageScanner.in"), picture + "\n");

            ImageScannerEvent polled = scanner.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            scanner.SetEventResponse(id, new ImageScannerEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });
            using (Bitmap frame = new Bitmap(new MemoryStream(scanner.GetFrameData(id))))
            {
                Assert.Equal(new Size(4, 6), frame.Size);
                // Compared through ToArgb because Color equality also compares named-color state,
                // and GetPixel returns an unnamed color.
                Assert.Equal(Color.Green.ToArgb(), frame.GetPixel(3, 5).ToArgb());
            }
            Assert.Equal(FrameType.Still, scanner.GetFrameType(id));
            scanner.StopSession(id);

            scanner.CloseDevice(id);
            scanner.CloseSession(id);
            File.Delete(picture);
        }
    }
}
