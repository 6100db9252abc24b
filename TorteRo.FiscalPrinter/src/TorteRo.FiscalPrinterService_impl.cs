/*
 * Exposes the fiscal printer as a WCF service built on a shared base class, which receives a
 * description, two version values and a session timeout check period. The period comes from the
 * FiscalPrinterService_ProviderSessionTimeoutCheckPeriod app setting when that key exists, else
 * from the base default; a non-integer value makes int.Parse throw during construction.
 */
using System.ServiceModel;
using TorteRo.FiscalPrinter;
using UnifiedPOS.FiscalPrinter.V1_4;
using System.Configuration;

namespace TorteRo.FiscalPrinter
{
    /// <summary>
    /// With Single and Multiple together, one object serves every client concurrently, so any state
    /// held in the base is shared across overlapping calls.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
                     Namespace="http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public class FiscalPrinterService : FiscalPrinterServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net FiscalPrinter Device";
        private static UposVersion _deviceControlVersion = new UposVersion { Major = 1, Minor = 16, Build = 0 };
        private static UposVersion _wsposVersion = new UposVersion { Major = 1, Minor = 4, Build = 0 };

        /// <summary>
        /// Default service constructor.
        /// </summary>
        public FiscalPrinterService() :
            base(
                    DeviceControlDescription,
                    _deviceControlVersion,
                    _wsposVersion,
                    TorteRo.Common.StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "FiscalPrinterService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(ConfigurationManager.AppSettings["FiscalPrinterService_ProviderSessionTimeoutCheckPeriod"]) : ProviderSessionTimeoutCheckPeriodDefaultValue
                )
        {
        }
    }
}
