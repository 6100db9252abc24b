/*
 * Hosts the BumpBar WS-POS service as one shared instance that accepts concurrent calls, handing
 * the base behavior a description, two versions and a session-timeout check period. The period is
 * read from the app setting BumpBarService_ProviderSessionTimeoutCheckPeriod when that key exists,
 * otherwise the base default is used; a present but non-numeric value makes int.Parse throw, so
 * the service fails to construct.
 */
using System;
using System.Linq;
using System.ServiceModel;

namespace TorteRo.BumpBar
{
    /// <summary>
    /// Implements the WS-POS service for a BumpBar UnifiedPOS device class.
    /// </summary>
    [ServiceBehavior(
         Namespace = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/"
        , InstanceContextMode = InstanceContextMode.Single
        , ConcurrencyMode = ConcurrencyMode.Multiple
    )]
    public class BumpBarService : BumpBarServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net BumpBar Device";

        /// <summary>
        /// Device control version reported as 1.16.0; it is static because the constructor
        /// initializer that passes it to the base cannot reference instance fields.
        /// </summary>
        private static UnifiedPOS.BumpBar.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.BumpBar.V1_4.UposVersion()
        {
            Major = 1,
            Minor = 16,
            Build = 0
        };

        /// <summary>
        /// WS-POS version 1.4.0, matching the V1_4 contract types used here.
        /// </summary>
        private static UnifiedPOS.BumpBar.V1_4.UposVersion _wsposVersion = new UnifiedPOS.BumpBar.V1_4.UposVersion()
        {
            Major = 1,
            Minor = 4,
            Build = 0
        };

        /// <summary>
        /// Default constructor
        /// </summary>
        public BumpBarService()
            : base(
            DeviceControlDescription,
            _deviceControlVersion,
            _wsposVersion,
        (TorteRo.Common.StringArrayContainsHelper.Contains(System.Configuration.ConfigurationManager.AppSettings.AllKeys, "BumpBarService_ProviderSessionTimeoutCheckPeriod"))
            ? int.Parse(System.Configuration.ConfigurationManager.AppSettings["BumpBarService_ProviderSessionTimeoutCheckPeriod"])
            : ProviderSessionTimeoutCheckPeriodDefaultValue
            )
        {
        }
    }
}
