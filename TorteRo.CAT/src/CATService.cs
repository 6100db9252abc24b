/*
 * Hosts the CAT device as one shared WCF service, handing the base class a fixed description,
 * device control version 1.16.0, WS-POS version 1.4.0, and a session timeout check period taken
 * from app settings.
 */
using System;
using System.Configuration;
using System.ServiceModel;

namespace TorteRo.CAT
{
    /// <summary>
    /// One instance serves every call, and calls may run on it in parallel.
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CAT/",
        InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class CATService :
        CATServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net CAT Device";
        private static UnifiedPOS.CAT.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.CAT.V1_4.UposVersion
        {
            Major = 1,
            Minor = 16,
            Build = 0
        };

        private static UnifiedPOS.CAT.V1_4.UposVersion _wsposVersion = new UnifiedPOS.CAT.V1_4.UposVersion
        {
            Major = 1,
            Minor = 4,
            Build = 0
        };

        /// <summary>
        /// If the key is absent, the base default is used; a non-numeric value makes int.Parse
        /// throw, so construction fails.
        /// </summary>
        public CATService() : base(DeviceControlDescription,
            _deviceControlVersion, _wsposVersion,
            Common.StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys,
                "CATService_ProviderSessionTimeoutCheckPeriod")
                ? int.Parse(ConfigurationManager.AppSettings["CATService_ProviderSessionTimeoutCheckPeriod"]) : ProviderSessionTimeoutCheckPeriodDefaultValue)
        {
        }
    }
}
