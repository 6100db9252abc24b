using UnifiedPOS.MotionSensor.V1_4;

using System.ServiceModel;
using Microsoft.PointOfService;
using System;
using System.Configuration;

using TorteRo.Common;

using UnifiedPOS;

namespace TorteRo.MotionSensor
{
    /// <summary>
    /// This is an implementation of the WS-POS MotionSensor Device using the
    /// Microsoft .net Point of Service MotionSensor device.
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/",
                     InstanceContextMode = InstanceContextMode.Single,
                     ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class MotionSensorService : MotionSensorServiceProviderBehaviorCore
    {
        /// <summary>
        /// Reported as the device control description through the base class.
        /// </summary>
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net MotionSensor Device";

        /// <summary>
        /// Static because both versions are passed to the base constructor, where instance fields
        /// cannot yet be read.
        /// </summary>
        private static UposVersion _deviceControlVersion = new UposVersion { Major = 1, Minor = 16, Build = 0 };
        /// <summary>
        /// The comment says ver1.4 while Major is 1 and Minor is 4, so this value is the WS-POS
        /// specification version, kept apart from the UnifiedPOS device control version above it.
        /// </summary>
        private static UposVersion _wsposVersion = new UposVersion { Major = 1 /* ver1.4 */, Minor = 4, Build = 0 };

        /// <summary>
        /// Construct a new MotionSensorService object.
        /// </summary>
        public MotionSensorService() : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion,
                                Common.StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys,
                                "MotionSensorService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(ConfigurationManager.AppSettings["MotionSensorService_ProviderSessionTimeoutCheckPeriod"]) : 1)
        {
            // Do nothing else at this point.
        }
    }
}
