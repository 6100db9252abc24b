/*
 * Hosts a WCF sound player service as one shared instance that takes concurrent calls, and hands
 * its description, its two versions and a session timeout check period to the base class. The
 * period comes from an app setting when that key exists, otherwise from a default constant.
 */
using System;
using System.Linq;
using System.ServiceModel;

using TorteRo.Common;
using System.Configuration;

using UnifiedPOS.SoundPlayer;
using UnifiedPOS.SoundPlayer.V1_4;

namespace TorteRo.SoundPlayer
{
    /// <summary>
    /// 
    /// Implements WS-POS Sound Player Service.
    ///  
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/",
                     InstanceContextMode = InstanceContextMode.Single,
                     ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class   SoundPlayerService : SoundPlayerServiceProviderBehaviorCore
    {
        //------------------------------------------------------------
        //      Static

        static private UnifiedPOS.SoundPlayer.V1_4.UposVersion _deviceControlVersion = new UposVersion()
        {
            Major = 1,
            Minor = 16,
            Build = 0
        };

        /// <summary>
        /// The WS-POS protocol version 1.4 is kept apart from the device control version 1.16
        /// above, and both go to the base constructor.
        /// </summary>
        static private UnifiedPOS.SoundPlayer.V1_4.UposVersion _wsposVersion = new UposVersion()
        {
            Major = 1,
            Minor = 4,
            Build = 0
        };

        //------------------------------------------------------------
        //          Object Creation

        private const string DeviceControlDescription    = "WS-POS Implementation POS for .net SoundPlayer Device";

        /// <summary>
        /// The key is checked before parsing, so a missing setting falls back to the default; a
        /// present but non-numeric value makes Int32.Parse throw and construction fail.
        /// </summary>
        public SoundPlayerService()
            : base(DeviceControlDescription,
                   _deviceControlVersion,
                   _wsposVersion,
                  (StringArrayContainsHelper.Contains(System.Configuration.ConfigurationManager.AppSettings.AllKeys, "SoundPlayerService_ProviderSessionTimeoutCheckPeriod")
                   ?
                    Int32.Parse(System.Configuration.ConfigurationManager.AppSettings["SoundPlayerService_ProviderSessionTimeoutCheckPeriod"])
                   :
                   ProviderSessionTimeoutCheckPeriodDefaultValue))
        {
        }
    }
}
