/*
 * Switches light 1 on and off, checking each step against the last line written to the Lights
 * output file. It first confirms that calls fault with Disabled while the device is disabled. No
 * Claim is made, and the test expects the device to be enabled right after OpenDevice.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using UnifiedPOS.Lights.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class LightsTests
    {
        private static string LastOutput()
        {
            // Only the final line is read, so each assertion sees just the most recent output.
            return File.ReadAllLines(HostFixture.DevicePath("Lights.out")).Last();
        }

        [Fact]
        public void ALightIsSwitchedOnAndOff()
        {
            Lights lights = new ChannelFactory<Lights>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/Lights").CreateChannel();
            string id = Guid.NewGuid().ToString();
            lights.OpenSession(id, null);
            lights.OpenDevice(id);
            Assert.True(lights.GetDeviceEnabled(id));
            lights.SetDeviceEnabled(id, false);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => lights.SwitchOn(id, 1, 500, 250, 2, 1));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            lights.SetDeviceEnabled(id, true);
            lights.SwitchOn(id, 1, 500, 250, 2, 1);
            // The expected text shows the trailing 2 and 1 arguments as color Custom1 and alarm
            // None.
            Assert.Equal("Light 1 on, blink 500/250 ms, color Custom1, alarm None", LastOutput());
            lights.SwitchOff(id, 1);
            Assert.Equal("Light 1 off", LastOutput());
            // One past GetMaxLights is out of range and faults with Illegal.
            fault = Assert.Throws<FaultException<UposException>>(() => lights.SwitchOn(id, lights.GetMaxLights(id) + 1, 0, 0, 1, 1));
            Assert.Equal(ErrorCode.Illegal, fault.Detail.ErrorCode);

            lights.CloseDevice(id);
            lights.CloseSession(id);
        }
    }
}
