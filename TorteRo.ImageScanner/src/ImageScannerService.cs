/*
 * Exposes the image scanner as a WCF service in which one shared instance handles concurrent
 * calls, with the work left to the base class. The constructor passes that class a fixed
 * description, two version numbers and a session timeout check period, read from the app setting
 * ImageScannerService_ProviderSessionTimeoutCheckPeriod when that key exists and otherwise 1. A
 * present but non-integer value makes int.Parse throw during construction.
 */
namespace TorteRo.ImageScanner
{
    using System.ServiceModel;
    using TorteRo.Common;
    using System.Configuration;

    /// <summary>
    /// WS-POS WCF implementation of the UnifiedPOS ImageScanner Service
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/", InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ImageScannerService : ImageScannerServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net ImageScanner Device";

        /// <summary>
        /// Device control version 1.16.0, passed to the base constructor.
        /// </summary>
        private static UnifiedPOS.ImageScanner.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.ImageScanner.V1_4.UposVersion() { Major = 1, Minor = 16, Build = 0 };
        /// <summary>
        /// WS-POS version 1.4.0, built from the same V1_4 contract type as the device control
        /// version.
        /// </summary>
        private static UnifiedPOS.ImageScanner.V1_4.UposVersion _wsposVersion = new UnifiedPOS.ImageScanner.V1_4.UposVersion() { Major = 1, Minor = 4, Build = 0 };

        /// <summary>
        /// Initializes a new instance of the ImageScannerService class.
        /// </summary>
        public ImageScannerService()
            : base(
                DeviceControlDescription,
                _deviceControlVersion,
                _wsposVersion,
                StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "ImageScannerService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(ConfigurationManager.AppSettings["ImageScannerService_ProviderSessionTimeoutCheckPeriod"]) : 1)
        {
        }
    }
}
