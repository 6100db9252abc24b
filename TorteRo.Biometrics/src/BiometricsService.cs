/*
 * Exposes a WS-POS biometrics device as a WCF service whose behaviour comes from
 * BiometricsServiceProviderBehaviorCore; the constructor only passes in the device description,
 * two version numbers and a provider-session timeout check period read from app settings.
 */
using System;
using System.ServiceModel;

using UnifiedPOS.Biometrics.V1_4;
using TorteRo.Common;
using Microsoft.PointOfService;
using System.Configuration;

namespace TorteRo.Biometrics
{
	/// <summary>
	/// One shared instance serves every call, and calls may run at the same time, so any state held
	/// by the base class is shared across concurrent requests.
	/// </summary>
	[ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/", InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class BiometricsService : BiometricsServiceProviderBehaviorCore
    {
        #region Construction and Destruction

        private const String DeviceControlDescription =
                 "WS-POS Implementation POS for .net Biometrics Device";

        /// <summary>
        /// Without the BiometricsService_ProviderSessionTimeoutCheckPeriod key the default value is
        /// used; if the key holds a non-integer, int.Parse throws and the service cannot be
        /// constructed.
        /// </summary>
        public BiometricsService()
            : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion, StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "BiometricsService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(ConfigurationManager.AppSettings["BiometricsService_ProviderSessionTimeoutCheckPeriod"]) : ProviderSessionTimeoutCheckPeriodDefaultValue)
        {
        }
        #endregion Construction and Destruction

        #region Private Variables

        /// <summary>
        /// These are static, so they are set before the constructor passes them to the base: device
        /// control version 1.16.0 and WS-POS version 1.4.0.
        /// </summary>
        private static UposVersion _deviceControlVersion = new UposVersion { Major = 1, Minor = 16, Build = 0 };
        private static UposVersion _wsposVersion = new UposVersion { Major = 1, Minor = 4, Build = 0 };
        #endregion Private Variables
    }
}
