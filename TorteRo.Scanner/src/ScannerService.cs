/*
 * Exposes a UnifiedPOS scanner as a WCF service by passing a fixed description, device control
 * version 1.16, WS-POS version 1.4 and a session timeout check period to the base provider core.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using PosScanner = Microsoft.PointOfService.Scanner;
using UnifiedPOS.Scanner.V1_4;


namespace TorteRo.Scanner
{
    /// <summary>
    /// One shared instance serves every client, and Multiple concurrency lets calls on it run in
    /// parallel.
    /// </summary>
    [ServiceBehavior
        (Namespace = "http://www.nrf-arts.org/UnifiedPOS/Scanner/",
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ScannerService : ScannerServiceProviderBehaviorCore
    {
        /// <summary>
        /// The check period comes from the app setting when that key exists, otherwise from the
        /// default constant; a present but non-integer value makes int.Parse throw.
        /// </summary>
        public ScannerService()
            : base
                (ScannerService.DeviceControlDescription,
                _deviceControlVersion,
                _wsposVersion, 
                Common.StringArrayContainsHelper.Contains(System.Configuration.ConfigurationManager.AppSettings.AllKeys, "ScannerService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(System.Configuration.ConfigurationManager.AppSettings["ScannerService_ProviderSessionTimeoutCheckPeriod"]) : ProviderSessionTimeoutCheckPeriodDefaultValue)
        {
        }

        /// <summary>
        /// Static fields are initialized before any instance constructor runs, so the base call
        /// receives these versions.
        /// </summary>
        private static UnifiedPOS.Scanner.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.Scanner.V1_4.UposVersion() { Major = 1, Minor = 16, Build = 0 };
        private static UnifiedPOS.Scanner.V1_4.UposVersion _wsposVersion = new UnifiedPOS.Scanner.V1_4.UposVersion() { Major = 1, Minor = 4, Build = 0 };
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net Scanner Device";
    }
}
