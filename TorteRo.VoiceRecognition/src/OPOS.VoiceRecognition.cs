/*
 * Exposes the VoiceRecognition device as a WCF service with one shared instance that accepts
 * concurrent calls. The constructor gives the base class a description, two versions and a session
 * timeout check period.
 */
using System;
using System.Linq;
using System.ServiceModel;
using TorteRo.Common;

namespace TorteRo.VoiceRecognition
{
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/",
    InstanceContextMode = InstanceContextMode.Single,
    ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class VoiceRecognitionService : UnifiedPOS.WSPOSBehavior.VoiceRecognition.VoiceRecognitionServiceProviderBehaviorCore
    {
        const string DeviceControlDescription = "WS-POS Implementation POS for .net VoiceRecognition Device";
        /// <summary>
        /// The check period comes from the app setting when the key exists, otherwise the default;
        /// a present but non-integer value makes int.Parse throw, so construction fails.
        /// </summary>
        public VoiceRecognitionService() : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion, StringArrayContainsHelper.Contains
            (System.Configuration.ConfigurationManager.AppSettings.AllKeys,
            "VoiceRecognitionService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(System.Configuration.ConfigurationManager.AppSettings["VoiceRecognitionService_ProviderSessionTimeoutCheckPeriod"]) : ProviderSessionTimeoutCheckPeriodDefaultValue) { }
        /// <summary>
        /// Static, so it is set before the constructor passes it to the base class.
        /// </summary>
        private static UnifiedPOS.VoiceRecognition.V1_4.UposVersion _deviceControlVersion = new global::UnifiedPOS.VoiceRecognition.V1_4.UposVersion { Major = 1, Minor = 16, Build = 0 };
        private static UnifiedPOS.VoiceRecognition.V1_4.UposVersion _wsposVersion = new global::UnifiedPOS.VoiceRecognition.V1_4.UposVersion { Major = 1, Minor = 4, Build = 0 };
    }
}
