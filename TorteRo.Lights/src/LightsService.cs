/*
 * Exposes a UnifiedPOS Lights device as a WCF service in which one shared instance serves all
 * callers, with calls allowed to run concurrently. The constructor passes the base class a
 * description, the device-control and WS-POS versions, and a session-timeout check period taken
 * from app settings.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Configuration;
using TorteRo.Common;
using Microsoft.PointOfService;
using UnifiedPOS.Lights.V1_4;

namespace TorteRo.Lights
{
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/Lights/"
        , InstanceContextMode = InstanceContextMode.Single
        , ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LightsService
        : LightsServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net Lights Device";

        // UposService major, minor, build version number
        private static UposVersion _deviceControlVersion = new UposVersion()
        {
            Major = 1,
            Minor = 16,
            Build = 0
        };
        // WS-POS version number of this service
        private static UposVersion _wsposVersion = new UposVersion()
        {
            Major = 1,
            Minor = 4,
            Build = 0
        };
        
        /// <summary>
        /// The check period is 1 unless the app setting key exists. If the key exists with a
        /// non-numeric value, int.Parse throws and the service cannot be constructed.
        /// </summary>
        public LightsService()
            : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion,
            StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "LightsService_ProviderSessionTimeoutCheckPeriod") ?
            int.Parse(ConfigurationManager.AppSettings["LightsService_ProviderSessionTimeoutCheckPeriod"]) : 1)
        {
        }
    }
}
