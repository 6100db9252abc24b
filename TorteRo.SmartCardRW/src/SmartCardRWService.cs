/*
 * Hosts the SmartCardRW endpoint as a WCF service and hands all behaviour to its base class.
 * Construction passes that class a fixed description, two version numbers and a session-timeout
 * check period read from the application settings.
 */
using System;
using System.ServiceModel;
using TorteRo.Common;

namespace TorteRo.SmartCardRW
{
    /// <summary>
    /// One instance serves every call, and calls may run in parallel, so any state in the base
    /// class is shared across concurrent requests.
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/",
                 InstanceContextMode = InstanceContextMode.Single,
                 ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SmartCardRWService : SmartCardRWServiceProviderBehaviorCore
    {
        #region Property Constants

        private const string DeviceControlDescription = "WS-POS Implementation POS for .net SmartCardRW Device";

        /// <summary>
        /// Device control version 1.16.0; this is separate from the WS-POS version 1.4.0 declared
        /// below.
        /// </summary>
        private static UnifiedPOS.SmartCardRW.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.SmartCardRW.V1_4.UposVersion()
                                                                          {
                                                                              Major = 1,
                                                                              Minor = 16,
                                                                              Build = 0
                                                                          };

        private static UnifiedPOS.SmartCardRW.V1_4.UposVersion _wsposVersion = new UnifiedPOS.SmartCardRW.V1_4.UposVersion()
                                                              {
                                                                  Major = 1,
                                                                  Minor = 4,
                                                                  Build = 0
                                                              };

        #endregion

        /// <summary>
        /// If the settings key exists, its text is parsed with int.Parse, so "30" gives 30 but a
        /// non-numeric value throws during construction; without the key, the base default is used.
        /// </summary>
        public SmartCardRWService()
            : base(
                DeviceControlDescription, _deviceControlVersion, _wsposVersion
                ,
                StringArrayContainsHelper.Contains(System.Configuration.ConfigurationManager.AppSettings.AllKeys, "SmartCardRWService_ProviderSessionTimeoutCheckPeriod")
                    ? int.Parse(
                        System.Configuration.ConfigurationManager.AppSettings["SmartCardRWService_ProviderSessionTimeoutCheckPeriod"])
                    : ProviderSessionTimeoutCheckPeriodDefaultValue)
        {
        }
    }
}
