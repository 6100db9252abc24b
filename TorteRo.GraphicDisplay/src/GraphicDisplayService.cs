/*
 * Exposes a UnifiedPOS GraphicDisplay device as a WCF service by passing a description, two
 * version numbers and a session timeout check period to its base class.
 */
using System;
using System.ServiceModel;
using System.Linq;
using Microsoft.PointOfService;

namespace TorteRo.GraphicDisplay
{
    /// <summary>
    /// Single instance with Multiple concurrency means one service object handles every call,
    /// possibly at the same time, so any state it holds is shared across concurrent requests.
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/",
                     InstanceContextMode = InstanceContextMode.Single,
                     ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class GraphicDisplayService : GraphicDisplayServiceProviderBehaviorCore
    {
        private static UnifiedPOS.GraphicDisplay.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.GraphicDisplay.V1_4.UposVersion() { Major = 1, Minor = 16, Build = 0 };
        private static UnifiedPOS.GraphicDisplay.V1_4.UposVersion _wsposVersion = new UnifiedPOS.GraphicDisplay.V1_4.UposVersion() { Major = 1, Minor = 4, Build = 0 };
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net GraphicDisplay Device";

        /// <summary>
        /// The timeout check period comes from the app setting when that key exists; int.Parse
        /// throws on non-numeric text, failing construction. A missing key uses the base default.
        /// </summary>
        public GraphicDisplayService()
            : base(
            DeviceControlDescription,
            _deviceControlVersion,
            _wsposVersion,
            TorteRo.Common.StringArrayContainsHelper.Contains(System.Configuration.ConfigurationManager.AppSettings.AllKeys, "GraphicDisplayService_ProviderSessionTimeoutCheckPeriod") ? 
                int.Parse(System.Configuration.ConfigurationManager.AppSettings["GraphicDisplayService_ProviderSessionTimeoutCheckPeriod"]) 
                : ProviderSessionTimeoutCheckPeriodDefaultValue
            )
        {
        }
    }
}
