using System;
using System.Linq;
using System.ServiceModel;
using System.Configuration;
using TorteRo.Common;

using UnifiedPOS.ToneIndicator.V1_4;

namespace TorteRo.ToneIndicator
{
    /// <summary>
    /// Single instance with Multiple concurrency means one object serves every caller on parallel
    /// threads, so any state added to this class or its base must be guarded against concurrent
    /// access. The check period comes from the
    /// ToneIndicatorService_ProviderSessionTimeoutCheckPeriod app setting and falls back to 1 only
    /// when the key is absent; a present but empty or non-numeric value makes int.Parse throw, so
    /// construction fails.
    /// </summary>
    [ServiceBehavior(
        Namespace = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/",
        InstanceContextMode=InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple
        )]
    public class ToneIndicatorService : ToneIndicatorServiceProviderBehaviorCore
    {
        /// <summary>
        /// Device control description. Pass to the base class constructor.
        /// </summary>
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net ToneIndicator Device";

        /// <summary>
        /// Device control version. Pass to the base class constructor.
        /// </summary>
        private static UposVersion _deviceControlVersion = 
            new UposVersion
            {
                Major = 1,
                Minor = 16,
                Build = 0
            };

        /// <summary>
        /// WS-POS version. Pass to the base class constructor.
        /// </summary>
        private static UposVersion _wsposVersion = 
            new UposVersion
            {
                Major = 1,
                Minor = 4,
                Build = 0
            };

        /// <summary>
        /// The constructor for this service behavior class.
        /// </summary>
        public ToneIndicatorService() : base (DeviceControlDescription, _deviceControlVersion, _wsposVersion, StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "ToneIndicatorService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(ConfigurationManager.AppSettings["ToneIndicatorService_ProviderSessionTimeoutCheckPeriod"]) : ProviderSessionTimeoutCheckPeriodDefaultValue)
        {
        }
    }
}
