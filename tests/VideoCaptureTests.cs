/*
 * Checks that the VideoCapture service refuses to take a photo until enabled. It then takes a
 * photo while a pool thread feeds a frame line into the device input, and checks the data event
 * and that the photo file holds that frame.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using UnifiedPOS.VideoCapture.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class VideoCaptureTests
    {
        [Fact]
        public void APhotoOfAFedFrameIsTaken()
        {
            VideoCapture camera = new ChannelFactory<VideoCapture>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/VideoCapture").CreateChannel();
            string id = Guid.NewGuid().ToString();
            // The photo file name contains the session GUID, so each run writes its own file.
            string photo = HostFixture.DevicePath("photo-" + id + ".raw");
            camera.OpenSession(id, null);
            camera.OpenDevice(id);
            camera.Claim(id, 1000);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => camera.TakePhoto(id, photo, false, 1000));
            // Claimed but not enabled, so TakePhoto must fault with Disabled.
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            camera.SetDeviceEnabled(id, true);
            camera.SetDataEventEnabled(id, true);
            // The frame is appended 500 ms later on a pool thread, so it arrives while TakePhoto
            // is already waiting under its 20000 ms timeout.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Thread.Sleep(500);
                File.AppendAllText(HostFixture.DevicePath("VideoCapture.in"), "frame 0001: 10 20 30\n");
            });
            camera.TakePhoto(id, photo, false, 20000);

            VideoCaptureEvent polled = camera.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            camera.SetEventResponse(id, new VideoCaptureEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });
            // The photo holds the fed frame line without its trailing newline.
            Assert.Equal("frame 0001: 10 20 30", File.ReadAllText(photo));

            camera.CloseDevice(id);
            camera.CloseSession(id);
            // Reached only when every assertion above passes.
            File.Delete(photo);
        }
    }
}
