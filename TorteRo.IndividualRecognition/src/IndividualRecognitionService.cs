/*
 * Exposes the IndividualRecognition device as a WCF service with one shared instance that may
 * serve concurrent calls, handing the base provider its description, version numbers and
 * session-timeout check period.
 */
using System;

using System.ServiceModel;
using TorteRo.Common;
using UnifiedPOS.IndividualRecognition.V1_4;
using System.Configuration;

namespace TorteRo.IndividualRecognition
{
    /// <summary>
    /// IndividualRecognition Servie Provider Core
    /// </summary>
    [ServiceBehavior(Namespace = @"http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/", InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class IndividualRecognitionService : IndividualRecognitionServiceProviderBehaviorCore
    {
        #region Constructor
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net IndividualRecognition Device";

        /// <summary>
        /// The check period comes from the app setting when that key exists, otherwise 1; a present
        /// but non-numeric value makes int.Parse throw, so construction fails.
        /// </summary>
        public IndividualRecognitionService()
            : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion,
            StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "IndividualRecognitionService_ProviderSessionTimeoutCheckPeriod") ?
            int.Parse(ConfigurationManager.AppSettings["IndividualRecognitionService_ProviderSessionTimeoutCheckPeriod"]) : 1)
        {
        }
        #endregion

        #region Private Field

        /// <summary>
        /// Static initializers run before the first instance is built, so the base call receives
        /// 1.16.0 rather than null.
        /// </summary>
        private static UposVersion _deviceControlVersion = new UposVersion { Major = 1, Minor = 16, Build = 0 };
        private static UposVersion _wsposVersion = new UposVersion { Major = 1, Minor = 4, Build = 0 };

        #endregion
    }
}
