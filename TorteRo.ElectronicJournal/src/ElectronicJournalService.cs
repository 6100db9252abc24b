using TorteRo.Common;
using System.ServiceModel;
using System;
using System.Configuration;

namespace TorteRo.ElectronicJournal
{
    /// <summary>
    /// Single instance with Multiple concurrency means one object serves all callers at once, so
    /// any state added here must be thread-safe.
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/",
        InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ElectronicJournalService : ElectronicJournalServiceProviderBehaviorCore
    {
        #region ElectronicJournalService Version Info
        // Change the following "WS-POS Implementation POS for .net" message to your specific manufacturer and model if you will, 
        // and also adjust the Major/Minor/Build values of the associated "_deviceControlVersion" and "_wsposVersion" variables 
        // in accord with any specific Device Control Version you are using and the WSPOS Schema you are implementing with.
        // These will then be reflected as shown using the Device.DeviceDescription and Device.DeviceServiceDescription properties
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net ElectronicJournal Device";
        /// <summary>
        /// These static version objects are shared by every use of the class; changing their fields
        /// affects all callers.
        /// </summary>
        private static UnifiedPOS.ElectronicJournal.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.ElectronicJournal.V1_4.UposVersion() { Major = 1, Minor = 16, Build = 0 };
        private static UnifiedPOS.ElectronicJournal.V1_4.UposVersion _wsposVersion = new UnifiedPOS.ElectronicJournal.V1_4.UposVersion() { Major = 1, Minor = 4, Build = 0 };
        #endregion ElectronicJournalService Version Info

        /// <summary>
        /// The timeout check period is read from the setting only when its key is present;
        /// otherwise 1 is passed. A present but non-integer or empty value makes int.Parse throw,
        /// so the service fails to construct.
        /// </summary>
        public ElectronicJournalService()
            : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion,
                 StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "ElectronicJournalService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(ConfigurationManager.AppSettings["ElectronicJournalService_ProviderSessionTimeoutCheckPeriod"]) : ProviderSessionTimeoutCheckPeriodDefaultValue)
        {
            // Modify this constructor or base class constructor if you want to support asychronous events or a specific threading method, 
            // or want to initialize anything a certain way ahead of time (before WSPOSProviderCommonBehavior functionality is initialized). 
        }
    }
}
