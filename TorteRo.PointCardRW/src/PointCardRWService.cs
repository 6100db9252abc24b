/*
 * Hosts the PointCardRW device as a single service instance that may handle calls concurrently;
 * all behavior comes from the base class. The constructor passes the base a description, two
 * version numbers and a session-timeout check period. That period comes from the
 * PointCardRWService_ProviderSessionTimeoutCheckPeriod app setting, or 1 when the key is absent;
 * int.Parse throws if the value isn't an integer.
 */
#pragma warning disable 1591
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;

using UnifiedPOS;
using UnifiedPOS.PointCardRW;
using UnifiedPOS.PointCardRW.V1_4;

using TorteRo.Common;

using Microsoft.PointOfService;
using System.Configuration;

/// <summary>
///
/// PointCardRW class of .net application layer
///
/// </summary>
/// 
namespace TorteRo.PointCardRW
{
    /// <summary>
    /// This class provides the service layer of the PointCardRW device. 
    /// </summary>
    /// 

    [ServiceBehavior(Namespace="http://www.nrf-arts.org/UnifiedPOS/PointCardRW/", InstanceContextMode=InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class PointCardRWService : PointCardRWServiceProviderBehaviorCore
    {
        /// <summary>
        /// Device control version 1.16.0, handed to the base class when the service is built.
        /// </summary>
        private static UnifiedPOS.PointCardRW.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.PointCardRW.V1_4.UposVersion { Major = 1, Minor = 16, Build = 0 };
        /// <summary>
        /// WS-POS version 1.4.0, which matches the V1_4 contract namespace used for both versions.
        /// </summary>
        private static UnifiedPOS.PointCardRW.V1_4.UposVersion _wsposVersion = new UnifiedPOS.PointCardRW.V1_4.UposVersion { Major = 1, Minor = 4, Build = 0 };

        /// <summary>
        /// Description text the base class receives as its first constructor argument.
        /// </summary>
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net PointCardRW Device";

        /// <summary>
        /// Constructor
        /// </summary>
        public PointCardRWService()
            : base(DeviceControlDescription,
            _deviceControlVersion,
            _wsposVersion,
            (StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "PointCardRWService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(ConfigurationManager.AppSettings["PointCardRWService_ProviderSessionTimeoutCheckPeriod"]) : 1)
            )
          { }
    }
}
