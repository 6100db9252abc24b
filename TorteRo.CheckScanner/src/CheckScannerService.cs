/*
 * Exposes the check scanner as one shared WCF service instance that takes concurrent calls,
 * handing a fixed description, two versions and a session timeout check period to the base
 * provider behavior.
 */
using System;
using TorteRo.Common;

namespace TorteRo.CheckScanner
{
    using System.Configuration;
    using System.ServiceModel;

    /// <summary>
    /// A simple/default  CheckScanner Service Behavior
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/", InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class CheckScannerService : CheckScannerServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net CheckScanner Device";

        /// <summary>
        /// The period comes from the CheckScannerService_ProviderSessionTimeoutCheckPeriod app
        /// setting only when that key exists, otherwise the base default; a present but non-numeric
        /// value makes int.Parse throw.
        /// </summary>
        public CheckScannerService()
            : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion, StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "CheckScannerService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(ConfigurationManager.AppSettings["CheckScannerService_ProviderSessionTimeoutCheckPeriod"]) : ProviderSessionTimeoutCheckPeriodDefaultValue)
        {
        }

        /// <summary>
        /// Static initializers run before any instance constructor, so this is set when the
        /// constructor passes it to the base.
        /// </summary>
        private static UnifiedPOS.CheckScanner.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.CheckScanner.V1_4.UposVersion
        {
            Major = 1,
            Minor = 16,
            Build = 0,
        };

        private static UnifiedPOS.CheckScanner.V1_4.UposVersion _wsposVersion = new UnifiedPOS.CheckScanner.V1_4.UposVersion
        {
            Major = 1,
            Minor = 4,
            Build = 0,
        };
    }
}
