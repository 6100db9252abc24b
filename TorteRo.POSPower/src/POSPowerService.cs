/*
 * Exposes a POSPower device as one shared WS-POS service instance that handles calls concurrently,
 * passing its description, versions and a session timeout check period to the base class.
 */
using Microsoft.PointOfService;
using System;
using System.Configuration;
using System.Linq;
using TorteRo.Common;
using UnifiedPOS.POSPower.V1_4;
using System.ServiceModel;

namespace TorteRo.POSPower
{
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPower/", InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class POSPowerService : POSPowerServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net POSPower Device";
        private static UposVersion _deviceControlVersion = new UposVersion{Major = 1, Minor = 16, Build = 0};
        private static UposVersion _wsposVersion = new UposVersion { Major = 1, Minor = 4, Build = 0 };

        /// <summary>
        /// The check period comes from the POSPowerService_ProviderSessionTimeoutCheckPeriod app
        /// setting when that key exists, otherwise 1; a present but non-numeric value makes
        /// int.Parse throw, so construction fails.
        /// </summary>
        public POSPowerService()
            : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion, StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "POSPowerService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(ConfigurationManager.AppSettings["POSPowerService_ProviderSessionTimeoutCheckPeriod"]) : 1)
        {
        }
    }
}
