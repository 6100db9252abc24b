/*
 * Hosts a WCF service for the UnifiedPOS GestureControl device by handing the base provider a
 * fixed description, two version numbers and a session timeout check period. The period is read
 * from the app settings when the key exists, otherwise the base default is used.
 */
using System;
using System.Linq;
using System.Configuration;
using System.ServiceModel;

namespace TorteRo.GestureControl
{
    /// <summary>
    /// One instance serves every client, and calls may run on it in parallel.
    /// </summary>
    [ServiceBehavior(
    Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/",
    InstanceContextMode = InstanceContextMode.Single,
    ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class GestureControlService : GestureControlServiceProviderBehaviorCore
    {
        #region Constants
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net GestureControl Device";
        #endregion Constants

        #region Constructor
        /// <summary>
        /// A present but non-numeric setting makes int.Parse throw, so the service fails to
        /// construct.
        /// </summary>
        public GestureControlService()
            : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion, TorteRo.Common.StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "GestureControlService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(ConfigurationManager.AppSettings["GestureControlService_ProviderSessionTimeoutCheckPeriod"]) : ProviderSessionTimeoutCheckPeriodDefaultValue)
        { }
        #endregion Constructor

        #region Versions

        /// <summary>
        /// As a static field it is set before any instance constructor passes it to the base class.
        /// </summary>
        private static UnifiedPOS.GestureControl.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.GestureControl.V1_4.UposVersion() { Major = 1, Minor = 16, Build = 0 };
        /// <summary>
        /// This version is separate from the device control version above.
        /// </summary>
        private static UnifiedPOS.GestureControl.V1_4.UposVersion _wsposVersion = new UnifiedPOS.GestureControl.V1_4.UposVersion() { Major = 1, Minor = 4, Build = 0 };
        #endregion
    }
}
