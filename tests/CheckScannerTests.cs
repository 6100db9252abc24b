/*
 * Checks the CheckScanner web service with a real image. A 5 by 3 PNG with one red and one blue
 * corner pixel is saved among the device files, and its path is appended to the device's input
 * file. After insertion and image retrieval, the image bytes must decode to the same size and
 * pixels. The image file is deleted at the end.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.CheckScanner.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class CheckScannerTests
    {
        [Fact]
        public void AFedCheckIsScannedIntoImageData()
        {
            CheckScanner scanner = new ChannelFactory<CheckScanner>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/CheckScanner").CreateChannel();
            string id = Guid.NewGuid().ToString();
            // The session GUID in the file name gives each run its own image file.
            string check = HostFixture.DevicePath("check-" + id + ".png");
            using (Bitmap image = new Bitmap(5, 3))
            {
                image.SetPixel(0, 0, Color.Red);
                image.SetPixel(4, 2, Color.Blue);
                image.Save(check, ImageFormat.Png);
            }
            scanner.OpenSession(id, null);
            scanner.OpenDevice(id);
            // Release before Claim must fault; only the fault type is checked, not its error code.
            Assert.Throws<FaultException<UposException>>(() => scanner.Release(id));
            Assert.False(scanner.GetFreezeEvents(id));
            scanner.Claim(id, 1000);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => scanner.BeginInsertion(id, 1000));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            scanner.SetDeviceEnabled(id, true);
            scanner.SetDataEventEnabled(id, true);
            // The path is fed before BeginInsertion, which gets 10000 ms for a check to appear.
            File.AppendAllText(HostFixture.DevicePath("CheckScanner.in"), check + "\n");
            scanner.BeginInsertion(id, 10000);
            scanner.EndInsertion(id);
            // -1 is the UnifiedPOS crop area for the entire image, so the whole 5 by 3 picture is
            // expected back.
            scanner.RetrieveImage(id, -1);

            CheckScannerEvent polled = scanner.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            scanner.SetEventResponse(id, new CheckScannerEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });
            using (Bitmap scanned = new Bitmap(new MemoryStream(scanner.GetImageData(id))))
            {
                Assert.Equal(new Size(5, 3), scanned.Size);
                // ToArgb is compared because Color equality also compares whether a color is
                // named, so Color.Red would not equal a decoded pixel of the same value.
                Assert.Equal(Color.Red.ToArgb(), scanned.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), scanned.GetPixel(4, 2).ToArgb());
            }
            // The document width is expected to equal the image width in pixels, 5.
            Assert.Equal(5, scanner.GetDocumentWidth(id));

            scanner.CloseDevice(id);
            scanner.CloseSession(id);
            File.Delete(check);
        }
    }
}
