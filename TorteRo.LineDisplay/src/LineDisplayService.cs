namespace TorteRo.LineDisplay
{
    using System.ServiceModel;
    using TorteRo.Common;
    using UnifiedPOS.LineDisplay.V1_4;

    /// <summary>
    /// One service object handles every call, and calls may run in parallel, so any state the base
    /// class keeps is shared across concurrent requests.
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/", InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LineDisplayService : LineDisplayServiceProviderBehaviorCore
    {
        /// <summary>
        /// Sent to the base class as the device control description.
        /// </summary>
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net LineDisplay Device";

        /// <summary>
        /// The check period comes from app settings and falls back to 1 when the key is missing; a
        /// value that is not an integer makes int.Parse throw here.
        /// </summary>
        public LineDisplayService()
            : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion, (StringArrayContainsHelper.Contains(System.Configuration.ConfigurationManager.AppSettings.AllKeys, "LineDisplayService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(System.Configuration.ConfigurationManager.AppSettings["LineDisplayService_ProviderSessionTimeoutCheckPeriod"]) : 1))
        {
        }

        /// <summary>POS for .NET LineDisplay Device Control version.</summary>
        private static UposVersion _deviceControlVersion = new UposVersion { Major = 1, Minor = 16, Build = 0 };
        /// <summary>UnifiedPOS WS-POS version.</summary>
        private static UposVersion _wsposVersion = new UposVersion { Major = 1, Minor = 4, Build = 0 };
    }
}
