#pragma warning disable 1591

namespace TorteRo.SpeechSynthesis
{
    /// <summary>
    /// With a single instance context and multiple concurrency, WCF routes every client call to one
    /// shared object on parallel threads.
    /// </summary>
    [System.ServiceModel.ServiceBehaviorAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/", InstanceContextMode=System.ServiceModel.InstanceContextMode.Single, ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple)]
    public class SpeechSynthesisService : SpeechSynthesisServiceProviderBehaviorCore
    {
        /// <summary>
        /// Passed to the base constructor with both versions below and a session timeout check
        /// period taken from the SpeechSynthesisService_ProviderSessionTimeoutCheckPeriod app
        /// setting, or the base default when that key is absent; a non-integer value makes
        /// int.Parse throw.
        /// </summary>
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net SpeechSynthesis Device";
        /// <summary>
        /// Device control version 1.16.0, handed to the base class.
        /// </summary>
        private static UnifiedPOS.SpeechSynthesis.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.SpeechSynthesis.V1_4.UposVersion()
        {
            Major = 1,
            Minor = 16,
            Build = 0
        };

        /// <summary>
        /// WS-POS interface version 1.4.0, matching the V1_4 contract namespace.
        /// </summary>
        private static UnifiedPOS.SpeechSynthesis.V1_4.UposVersion _wsposVersion = new UnifiedPOS.SpeechSynthesis.V1_4.UposVersion()
        {
            Major = 1,
            Minor = 4,
            Build = 0
        };

        // Main constructor must be public
        public SpeechSynthesisService()
            : base(
                DeviceControlDescription,
                _deviceControlVersion,
                _wsposVersion,
                TorteRo.Common.StringArrayContainsHelper.Contains(System.Configuration.ConfigurationManager.AppSettings.AllKeys, "SpeechSynthesisService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(System.Configuration.ConfigurationManager.AppSettings["SpeechSynthesisService_ProviderSessionTimeoutCheckPeriod"]) : ProviderSessionTimeoutCheckPeriodDefaultValue)
        { }
    }
}
