/*
 * Hosts the WS-POS MSR service by handing the base provider a fixed device description, device
 * control version 1.16.0, WS-POS version 1.4.0 and a session timeout check period.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using UnifiedPOS.MSR.V1_4;
using TorteRo.Common;

namespace TorteRo.MSR
{
    /// <summary>
    /// One shared instance serves every call, and calls may run concurrently on it.
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MSR/", InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class MSRService : MSRServiceProviderBehaviorCore
    {
        #region Constructors and Destructors

        /// <summary>
        /// The period is 1 when the app setting key is absent; a present but non-numeric value
        /// makes int.Parse throw here.
        /// </summary>
        public MSRService()
            : base(
                DeviceControlDescription,
                _deviceControlVersion,
                _wsposVersion,
                StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "MSRService_ProviderSessionTimeoutCheckPeriod")
                    ? int.Parse(ConfigurationManager.AppSettings["MSRService_ProviderSessionTimeoutCheckPeriod"])
                    : 1
                )
        {
        }

        #endregion

        #region Fields
        //모든 구성품에 설정
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net MSR Device";

        //JavaPOS 스펙 버전 설정
        private static UposVersion _deviceControlVersion = new UposVersion()
        {
            Major = 1,
            Minor = 16,
            Build = 0
        };

        //WS-POS 스펙 버전 설정
        private static UposVersion _wsposVersion = new UposVersion()
        {
            Major = 1,
            Minor = 4,
            Build = 0
        };
        #endregion
    }
}
