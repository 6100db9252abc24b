/*
 * Exposes the remote order display as a WCF service, passing its base class a fixed description,
 * two versions and a session timeout check period read from configuration.
 */
using System;

namespace TorteRo.RemoteOrderDisplay
{
    using System.ServiceModel;

    /// <summary>
    /// One instance serves every call, and calls may run on it concurrently.
    /// </summary>
    [ServiceBehavior(
        Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/",
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class RemoteOrderDisplayService : RemoteOrderDisplayServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription =
            "WS-POS Implementation POS for .net RemoteOrderDisplay Device";

        /// <summary>
        /// App settings supply the check period when the key exists, parsed with int.Parse, which
        /// throws on non-numeric text; a missing key gives 1.
        /// </summary>
        public RemoteOrderDisplayService() : base(
            DeviceControlDescription, 
            _deviceControlVersion, 
            _wsposVersion, Common.StringArrayContainsHelper.Contains(System.Configuration.ConfigurationManager.AppSettings.AllKeys,
           "RemoteOrderDisplayService_ProviderSessionTimeoutCheckPeriod") ? 
            int.Parse(System.Configuration.ConfigurationManager.AppSettings["RemoteOrderDisplayService_ProviderSessionTimeoutCheckPeriod"]) : 1)
        {
        }

        /// <summary>
        /// Static initializers run before any instance constructor, so both versions are already
        /// set when they are passed to the base.
        /// </summary>
        private static UnifiedPOS.RemoteOrderDisplay.V1_4.UposVersion _deviceControlVersion = new global::UnifiedPOS.RemoteOrderDisplay.V1_4.UposVersion() { Major = 1, Minor = 16, Build = 0 };
        private static UnifiedPOS.RemoteOrderDisplay.V1_4.UposVersion _wsposVersion = new global::UnifiedPOS.RemoteOrderDisplay.V1_4.UposVersion() { Major = 1, Minor = 4, Build = 0 };
    }
}
