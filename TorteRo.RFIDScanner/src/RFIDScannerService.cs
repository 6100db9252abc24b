/*
 * Configures the WS-POS RFID scanner service and hands the base provider behavior its description,
 * its two version records and a session timeout check period read from app settings. The period
 * defaults to 1 when the setting is absent.
 */
using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel;

using TorteRo.Common;
using UnifiedPOS.RFIDScanner;

namespace TorteRo.RFIDScanner
{
    /// <summary>
    /// One service object serves every client, and calls to it may run in parallel.
    /// </summary>
    [ServiceBehavior(
        Namespace = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/",
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class RFIDScannerService : RFIDScannerServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription = @"WS-POS Implementation POS for .net RFIDScanner Device";
        /// <summary>
        /// The static version fields below are initialized before this constructor runs. A setting
        /// value that is not an integer makes int.Parse throw, which stops the service from being
        /// constructed.
        /// </summary>
        public RFIDScannerService() :
            base(DeviceControlDescription, _deviceControlVersion, _wsposVersion, (ConfigurationManager.AppSettings.AllKeys.Contains("RFIDScannerService_ProviderSessionTimeoutCheckPeriod") ?
                int.Parse(ConfigurationManager.AppSettings["RFIDScannerService_ProviderSessionTimeoutCheckPeriod"]) : 1)) { }
        // device control properties
        private static UnifiedPOS.RFIDScanner.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.RFIDScanner.V1_4.UposVersion()
        {
            Major = 1,
            Minor = 16,
            Build = 0
        };
        // WS-POS extension versioning
        private static UnifiedPOS.RFIDScanner.V1_4.UposVersion _wsposVersion = new UnifiedPOS.RFIDScanner.V1_4.UposVersion()
        {
            Major = 1,
            Minor = 4,
            Build = 0
        };
    }
}
