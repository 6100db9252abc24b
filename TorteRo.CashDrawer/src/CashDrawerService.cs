/*
 * Hosts a WCF cash drawer service as one shared object, giving its base class a fixed description,
 * device control version 1.16.0, WS-POS version 1.4.0 and a session timeout check period from app
 * settings.
 */
using System;
using System.ServiceModel;
using UnifiedPOS.CashDrawer.V1_4;
using TorteRo.CashDrawer;

namespace TorteRo.CashDrawer
{
    /// <summary>
    /// Single instance with multiple concurrency means parallel requests all run on this one
    /// object, so any state it keeps is shared across threads.
    /// </summary>
    [ServiceBehaviorAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/", InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class CashDrawerService : CashDrawerServiceProviderBehaviorCore
    {
        const string DeviceControlDescription = "WS-POS Implementation POS for .net CashDrawer Device";

        static UnifiedPOS.CashDrawer.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.CashDrawer.V1_4.UposVersion { Major = 1, Minor = 16, Build = 0 };
        static UnifiedPOS.CashDrawer.V1_4.UposVersion _wsposVersion = new UnifiedPOS.CashDrawer.V1_4.UposVersion { Major = 1, Minor = 4, Build = 0 };
        /// <summary>
        /// Without the app setting key the base default period is used; a present but non-integer
        /// value makes int.Parse throw, so construction fails.
        /// </summary>
        public CashDrawerService()
            : base(
                  DeviceControlDescription,
                  _deviceControlVersion,
                  _wsposVersion,
                  global::TorteRo.Common.StringArrayContainsHelper.Contains(System.Configuration.ConfigurationManager.AppSettings.AllKeys, "CashDrawerService_ProviderSessionTimeoutCheckPeriod")
                  ? int.Parse(System.Configuration.ConfigurationManager.AppSettings["CashDrawerService_ProviderSessionTimeoutCheckPeriod"])
                  : ProviderSessionTimeoutCheckPeriodDefaultValue) { }
    }

}
