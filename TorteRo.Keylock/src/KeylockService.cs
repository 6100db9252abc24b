/*
 * Exposes a Keylock device as a WCF service by passing a fixed description, two version numbers
 * and a session timeout check period to its base class. The period comes from the app setting
 * KeylockService_ProviderSessionTimeoutCheckPeriod, or 1 when that key is absent. If the key is
 * present but not an integer, Int32.Parse throws and the service cannot be constructed.
 */
namespace TorteRo.Keylock
{
    using System;
    using System.Configuration;
    using System.ServiceModel;
    using UnifiedPOS.Keylock.V1_4;

    using TorteRo.Common;

    /// <summary>
    /// WCF builds one instance for all calls and lets calls run on it concurrently, so state held
    /// in this object is reached from several threads.
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/Keylock/", InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class KeylockService : KeylockServiceProviderBehaviorCore
    {
        /////////////////////////////////////////////////////////////////////////////
        // Device Control Description values
        //
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net Keylock Device";
        /////////////////////////////////////////////////////////////////////////////
        public KeylockService()
            : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion, StringArrayContainsHelper.Contains(
				ConfigurationManager.AppSettings.AllKeys, "KeylockService_ProviderSessionTimeoutCheckPeriod") ?
                Int32.Parse(ConfigurationManager.AppSettings["KeylockService_ProviderSessionTimeoutCheckPeriod"]) : 1) // The default for POSProviderSessionTimeoutCheckPeriod is 1.
        {
        }

        /// <summary>
        /// Static initializers run before any instance constructor, so this field is set when the
        /// constructor above passes it to the base class.
        /// </summary>
        private static UposVersion _deviceControlVersion = new UposVersion() { Major = 1, Minor = 16, Build = 0 };
        private static UposVersion _wsposVersion = new UposVersion() { Major = 1, Minor = 4, Build = 0 };
    }
}
