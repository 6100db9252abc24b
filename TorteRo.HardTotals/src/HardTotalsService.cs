/*
 * Runs one shared HardTotals web service whose behaviour comes from the base provider core. It
 * passes that core a description, two version numbers and a session timeout check period read from
 * application settings, which is 1 when the key is missing; a present but non-numeric value makes
 * int.Parse throw.
 */
using System;
using System.ServiceModel;
using System.Configuration;

using TorteRo.Common;
using UnifiedPOS.HardTotals.V1_4;
using Microsoft.PointOfService;

namespace TorteRo.HardTotals
{
    /// <summary>
    /// A single instance serves every call, and calls may run concurrently, so any state in the
    /// base core is shared by all callers.
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/",
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class HardTotalsService : HardTotalsServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net HardTotals Device";
        /// <summary>
        /// Reported to clients as device control version 1.16.0.
        /// </summary>
        private static UposVersion _deviceControlVersion = new UposVersion {Major = 1, Minor = 16, Build = 0};

        /// <summary>
        /// Passed to the base as the WS-POS version 1.4.0.
        /// </summary>
        private static UposVersion _wsposVersion = new UposVersion
        {
            Major = 1,
            Minor = 4,
            Build = 0
        };

       
        /// <summary>
        /// Constructor for the HardTotals Service Class. Reads the session timeout check period from the application settings.
        /// </summary>
        public HardTotalsService() 
            :base (DeviceControlDescription, 
                    _deviceControlVersion, 
                    _wsposVersion,
                    StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys,"HardTotalsService_ProviderSessionTimeoutCheckPeriod") ?
                        int.Parse(ConfigurationManager.AppSettings["HardTotalsService_ProviderSessionTimeoutCheckPeriod"]) : 1)
        {
        }

    }
}
