/*
 * Hosts a scale device as a WCF service, passing a fixed description, device-control and WS-POS
 * versions, and a session timeout check period read from app settings to the base provider.
 */
using System;
using System.ServiceModel;
using System.Configuration;

using UnifiedPOS;
using UnifiedPOS.Scale.V1_4;

using TorteRo.Scale;
using TorteRo.Common;

namespace TorteRo.Scale
{
    /// <summary>
    /// WCF serves every client from one instance and may run calls on it concurrently.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single,
                     ConcurrencyMode = ConcurrencyMode.Multiple,
                     Namespace = "http://www.nrf-arts.org/UnifiedPOS/Scale/")]
    public class ScaleService : ScaleServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net Scale Device";
        private static UposVersion _deviceControlVersion = new UposVersion() { Major = 1, Minor = 16, Build = 0};
        private static UposVersion _wsposVersion = new UposVersion() { Major = 1, Minor = 4, Build = 0 };

        /// <summary>
        /// If the setting is absent the period is 1. A value of "30" gives 30, and a non-integer
        /// value makes int.Parse throw.
        /// </summary>
        public ScaleService() : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion,
            (StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "ScaleService_ProviderSessionTimeoutCheckPeriod")
            ? int.Parse(ConfigurationManager.AppSettings["ScaleService_ProviderSessionTimeoutCheckPeriod"])
            : 1)) { }
    }
}
