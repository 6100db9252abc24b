/*
 * Loads an image through the graphic display service. A 1234-byte temporary .png file is written,
 * the image type and brightness are set, and LoadImage completes with an output-complete event.
 * The output file records the path, size, type and brightness, and the display mode reads image
 * fit.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.GraphicDisplay.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class GraphicDisplayTests
    {
        private static GraphicDisplay Connect()
        {
            return new ChannelFactory<GraphicDisplay>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/GraphicDisplay").CreateChannel();
        }

        [Fact]
        public void AnImageIsShownAndCompletes()
        {
            string image = Path.Combine(Path.GetTempPath(), "menu-" + Guid.NewGuid() + ".png");
            // The file holds only zero bytes, since the output line checks only its length.
            File.WriteAllBytes(image, new byte[1234]);
            GraphicDisplay display = Connect();
            string id = Guid.NewGuid().ToString();
            display.OpenSession(id, null);
            display.OpenDevice(id);
            display.Claim(id, 1000);
            display.SetDeviceEnabled(id, true);

            display.SetImageType(id, "png");
            display.SetBrightness(id, 80);
            display.LoadImage(id, image);

            GraphicDisplayEvent polled = display.PollForUPOSEvent(id);
            Assert.NotNull(polled.OutputCompleteEvent);
            Assert.Equal(display.GetOutputID(id), polled.OutputCompleteEvent.OutputID);
            display.SetEventResponse(id, new GraphicDisplayEventResponse { OutputCompleteEventResponse = new OutputCompleteEventResponse { EventID = polled.OutputCompleteEvent.EventID } });
            Assert.Contains("Image " + image + ": 1234 bytes, png, brightness 80", File.ReadAllText(HostFixture.DevicePath("GraphicDisplay.out")));
            // The mode reads GDSP_DMODE_IMAGE_FIT although this test never sets it.
            Assert.Equal(DisplayMode.GDSP_DMODE_IMAGE_FIT, display.GetDisplayMode(id));

            display.SetDeviceEnabled(id, false);
            // After disabling, LoadImage fails with Disabled.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => display.LoadImage(id, image));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            display.CloseDevice(id);
            display.CloseSession(id);
            File.Delete(image);
        }
    }
}
