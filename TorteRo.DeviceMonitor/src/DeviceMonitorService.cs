/*
 * Exposes the DeviceMonitor as a WCF service, with one instance handling concurrent calls. It
 * fixes the device description and version numbers, and takes the session timeout check period
 * from app settings when that key is present.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using TorteRo.Common;
using UnifiedPOS.DeviceMonitor.V1_4;

namespace TorteRo.DeviceMonitor
{
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/",
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class DeviceMonitorService : DeviceMonitorServiceProviderBehaviorCore
    {
        private const String DeviceControlDescription = "WS-POS Implementation POS for .net DeviceMonitor Device";

        /// <summary>
        /// Device control version 1.16.0. It is static so that it can be passed in the base
        /// constructor call.
        /// </summary>
        private static UposVersion _deviceControlVersion = new UposVersion
        {
            Major = 1,
            Minor = 16,
            Build = 0
        };

        /// <summary>
        /// WS-POS version 1.4.0, which is passed to the base constructor next to the device control
        /// version.
        /// </summary>
        private static UposVersion _wsposVersion = new UposVersion
        {
            Major = 1,
            Minor = 4,
            Build = 0
        };

        /// <summary>
        /// Uses the DeviceMonitorService_ProviderSessionTimeoutCheckPeriod app setting if the key
        /// exists, otherwise the inherited default. A value that is not an integer makes int.Parse
        /// throw, so construction fails.
        /// </summary>
        public DeviceMonitorService()
            : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion,
                StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "DeviceMonitorService_ProviderSessionTimeoutCheckPeriod")
                    ? int.Parse(ConfigurationManager.AppSettings["DeviceMonitorService_ProviderSessionTimeoutCheckPeriod"])
                    : ProviderSessionTimeoutCheckPeriodDefaultValue)
        {
        }       
    }
}
