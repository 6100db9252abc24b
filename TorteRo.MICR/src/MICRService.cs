/*
 * Hosts the MICR device as a WCF service by passing a fixed description, device control version
 * 1.16, WS-POS version 1.4, and a configurable session timeout check period to the base class.
 */
using System;
using System.Linq;
using System.ServiceModel;
using TorteRo.Common;
using UnifiedPOS.MICR.V1_4;
using System.Configuration;

namespace TorteRo.MICR
{
    /// <summary>
    /// One service object handles every call, and calls may run on several threads at once.
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/", InstanceContextMode = System.ServiceModel.InstanceContextMode.Single
        , ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple)]
    public class MICRService : MICRServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net MICR Device";
        private static UposVersion _deviceControlVersion = new UposVersion { Major = 1, Minor = 16, Build = 0 };
        private static UposVersion _wsposVersion = new UposVersion { Major = 1, Minor = 4, Build = 0 };

        /// <summary>
        /// An absent key gives 1, but a present non-integer value makes int.Parse throw and
        /// construction fail.
        /// </summary>
        public MICRService() : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion,
            ConfigurationManager.AppSettings.AllKeys.Contains("MICRService_ProviderSessionTimeoutCheckPeriod") ?
                int.Parse(ConfigurationManager.AppSettings["MICRService_ProviderSessionTimeoutCheckPeriod"])
                : 1)
        {
                
        }
      
    }
}
