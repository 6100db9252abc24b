using System;
using System.ServiceModel;
using System.Linq;
using System.Configuration;

namespace TorteRo.Belt
{
    // NOTE:
    // InstanceContextMode Must be set to Single as the class is a singleton
    // ConcurrencyMode Must be set to Multiple as the class is threadsafe

    // You can ONLY change the Namespace of the ServiceBehavior 
    //     This must be set to your company's namespace
    // The Namespace must end with Belt
    // You Must NOT change the InstanceContextMode and ConcurrencyMode
 
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/Belt/",
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class BeltService : BeltServiceProviderBehaviorCore
    {
        // You can name your device implementation what you like.
        // You Can Add additional methods and/or base classes to implement your device

        // Set your device description
        const string _deviceDescription = "WS-POS Implementation POS for .net Belt Device";
        /// <summary>
        /// Reported to clients as the device control version, here 1.16.0; it is separate from the
        /// web service contract version below.
        /// </summary>
        static UnifiedPOS.Belt.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.Belt.V1_4.UposVersion
                                                                            {
                                                                                Major = 1,
                                                                                Minor = 16,
                                                                                Build = 0
                                                                            };
        /// <summary>
        /// Reported as the web service contract version, 1.4.0, matching the V1_4 types used for
        /// both fields.
        /// </summary>
        static UnifiedPOS.Belt.V1_4.UposVersion _wsposVersion = new UnifiedPOS.Belt.V1_4.UposVersion
                                                                    {
                                                                        Major = 1,
                                                                        Minor = 4,
                                                                        Build = 0
                                                                    };
        /// <summary>
        /// The timeout check period comes from the appSettings key
        /// BeltService_ProviderSessionTimeoutCheckPeriod and falls back to 1 when the key is
        /// absent. A key that is present but not an integer makes int.Parse throw, so the service
        /// cannot be constructed; nothing here checks for zero or negative values.
        /// </summary>
        public BeltService()
            : base(_deviceDescription,
            _deviceControlVersion,
            _wsposVersion,
            ConfigurationManager.AppSettings.AllKeys.Contains("BeltService_ProviderSessionTimeoutCheckPeriod") ?
            int.Parse(ConfigurationManager.AppSettings["BeltService_ProviderSessionTimeoutCheckPeriod"])
            : ProviderSessionTimeoutCheckPeriodDefaultValue
            )
        {
        }
     }
}
