/*
 * Exposes the bill dispenser over WCF, passing the base provider a fixed description, device
 * control and WS-POS versions, and a session timeout check period.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using UnifiedPOS.BillDispenser.V1_4;
using TorteRo.Common;

namespace TorteRo.BillDispenser
{
    /// <summary>
    /// One shared instance serves all clients in parallel, so state kept by the base class sees
    /// concurrent calls.
    /// </summary>
    [ServiceBehavior(
    Namespace = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/",
    InstanceContextMode = InstanceContextMode.Single,
    ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class BillDispenserService : BillDispenserServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net BillDispenser Device";
        private static UposVersion _deviceControlVersion = new UposVersion() { Major = 1, Minor = 16,Build = 0 };
        private static UnifiedPOS.BillDispenser.V1_4.UposVersion _wsposVersion = new UnifiedPOS.BillDispenser.V1_4.UposVersion() { Major = 1, Minor = 4, Build = 0 };

        /// <summary>
        /// The period comes from app settings when that key exists, else the base default; a
        /// non-integer setting makes int.Parse throw during construction.
        /// </summary>
        public BillDispenserService()
            : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion, (StringArrayContainsHelper.Contains(System.Configuration.ConfigurationManager.AppSettings.AllKeys, "BillDispenserService_ProviderSessionTimeoutCheckPeriod"))?(int.Parse(System.Configuration.ConfigurationManager.AppSettings["BillDispenserService_ProviderSessionTimeoutCheckPeriod"])):(ProviderSessionTimeoutCheckPeriodDefaultValue))
        {
        }
    }
}
