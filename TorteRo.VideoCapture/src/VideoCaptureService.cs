/*
 * Hosts a UnifiedPOS VideoCapture device as a WCF service by handing a description, two version
 * values and a session timeout check period to its base class. The check period comes from an app
 * setting when that key exists, otherwise from the base default.
 */
using System;
using System.ServiceModel;

using Microsoft.PointOfService;

namespace TorteRo.VideoCapture
{
    /// <summary>
    /// One instance serves every client, and WCF does not serialize calls, so calls may run
    /// concurrently on it.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, Namespace = "http://www.nrf-arts.org/UnifiedPOS/VideoCapture/")]
    public class VideoCaptureService : VideoCaptureServiceProviderBehaviorCore
    {
        /// <summary>
        /// Version 1.16.0, passed to the base constructor as the device control version.
        /// </summary>
        private static UnifiedPOS.VideoCapture.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.VideoCapture.V1_4.UposVersion()
        {
            Major = 1,
            Minor = 16,
            Build = 0
        };
        /// <summary>
        /// Version 1.4.0, passed as the WS-POS version.
        /// </summary>
        private static UnifiedPOS.VideoCapture.V1_4.UposVersion _wsposVersion = new UnifiedPOS.VideoCapture.V1_4.UposVersion()
        {
            Major = 1,
            Minor = 4,
            Build = 0
        };

        private const string DeviceControlDescription = "WS-POS Implementation POS for .net VideoCapture Device";


        /// <summary>
        /// A setting of "30000" yields 30000. A non-numeric value makes int.Parse throw, so
        /// construction fails.
        /// </summary>
        public VideoCaptureService() : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion, 
            TorteRo.Common.StringArrayContainsHelper.Contains(System.Configuration.ConfigurationManager.AppSettings.AllKeys, "VideoCaptureService_ProviderSessionTimeoutCheckPeriod") ? 
            int.Parse(System.Configuration.ConfigurationManager.AppSettings["VideoCaptureService_ProviderSessionTimeoutCheckPeriod"]) : ProviderSessionTimeoutCheckPeriodDefaultValue)
        {
        }
    }
}
