/*
 * Supplies a coin dispenser service, whose behavior comes from the base class, with a description,
 * two version numbers and a session timeout check period. The period is read from app settings
 * when its key exists, and otherwise the base default is used.
 */
using System;
using System.Linq;
using Microsoft.PointOfService;
using TorteRo.Common;
using System.Configuration;
using UnifiedPOS.CoinDispenser.V1_4;

namespace TorteRo.CoinDispenser
{
    /// <summary>
    /// One service instance serves every call, and calls may run at the same time, so all clients
    /// share this object's state.
    /// </summary>
    [System.ServiceModel.ServiceBehaviorAttribute(
        Namespace = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/",
        InstanceContextMode = System.ServiceModel.InstanceContextMode.Single,
        ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple
    )]
    public class CoinDispenserService : CoinDispenserServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription = @"WS-POS Implementation POS for .net CoinDispenser Device";
        private static UnifiedPOS.CoinDispenser.V1_4.UposVersion _deviceControlVersion = new UposVersion() {Major = 1,Minor = 16,Build = 0};
        private static UnifiedPOS.CoinDispenser.V1_4.UposVersion _wsposVersion = new UposVersion() { Major = 1, Minor = 4, Build = 0 };

        /// <summary>
        /// The key is checked first so that a missing setting falls back to the default instead of
        /// parsing null. A value that is present but not numeric makes int.Parse throw, which fails
        /// construction.
        /// </summary>
        public CoinDispenserService() : base(
            DeviceControlDescription,
            _deviceControlVersion,
            _wsposVersion,
            StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "CoinDispenserService_ProviderSessionTimeoutCheckPeriod")
                ? int.Parse(ConfigurationManager.AppSettings["CoinDispenserService_ProviderSessionTimeoutCheckPeriod"])
                : ProviderSessionTimeoutCheckPeriodDefaultValue)
        {
        }
    }
}
