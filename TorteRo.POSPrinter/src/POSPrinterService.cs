using System;
using System.Linq;

using System.ServiceModel;
using System.Configuration;
using TorteRo.Common;

namespace TorteRo.POSPrinter
{
    /// <summary>
    /// Role: Provide WS-POS POSPrinter service provider functionalities to a client.
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/",
                     InstanceContextMode = InstanceContextMode.Single,
                     ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class POSPrinterService : POSPrinterServiceProviderBehaviorCore
    {
        /// <summary>
        /// Reported device control version 1.16.0.
        /// </summary>
        static UnifiedPOS.POSPrinter.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.POSPrinter.V1_4.UposVersion() { Major = 1, Minor = 16, Build = 0 };  // The device control version
        /// <summary>
        /// Reported WS-POS interface version 1.4.0, matching the V1_4 contract used here.
        /// </summary>
        static UnifiedPOS.POSPrinter.V1_4.UposVersion _wsposVersion = new UnifiedPOS.POSPrinter.V1_4.UposVersion() { Major = 1, Minor = 4, Build = 0 };  // The wspos implementation version
        /// <summary>
        /// Description passed to the base class as the device control description.
        /// </summary>
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net POSPrinter Device";

        /// <summary>
        /// Initializes a new instance of the POSPrinterService class.
        /// </summary>
        public POSPrinterService()
            : base(DeviceControlDescription
                    , _deviceControlVersion
                    , _wsposVersion
                    , StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "POSPrinterService_ProviderSessionTimeoutCheckPeriod")
                    ? int.Parse(ConfigurationManager.AppSettings["POSPrinterService_ProviderSessionTimeoutCheckPeriod"]) : 1)
        { }
    }
}
