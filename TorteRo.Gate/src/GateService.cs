/*
 * Hosts the Gate device service as a single shared instance that accepts concurrent calls. It
 * passes its description, device-control version 1.16.0 and WS-POS version 1.4.0 to the base
 * class, along with a session timeout check period.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Configuration;

namespace TorteRo.Gate
{
    // ゲートサービスクラス
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/Gate/",
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class GateService : GateServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net Gate Device";

        private static UnifiedPOS.Gate.V1_4.UposVersion _deviceControlVersion = 
            new UnifiedPOS.Gate.V1_4.UposVersion { Major = 1, Minor = 16, Build = 0 };
        private static UnifiedPOS.Gate.V1_4.UposVersion _wsposVersion =
            new UnifiedPOS.Gate.V1_4.UposVersion { Major = 1, Minor = 4, Build = 0 };

        /// <summary>
        /// Uses the app setting GateService_ProviderSessionTimeoutCheckPeriod when that key exists
        /// and the base default otherwise. A value that is not an integer makes int.Parse throw, so
        /// construction fails.
        /// </summary>
        public GateService()
            : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion, 
                  Common.StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "GateService_ProviderSessionTimeoutCheckPeriod") ? 
                      int.Parse(ConfigurationManager.AppSettings["GateService_ProviderSessionTimeoutCheckPeriod"]) : ProviderSessionTimeoutCheckPeriodDefaultValue)
        { }

    }
}
