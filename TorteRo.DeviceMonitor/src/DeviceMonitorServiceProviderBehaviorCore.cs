/*
 * Adds no behavior of its own: both constructors forward their arguments unchanged and in the same
 * order to DeviceMonitorServiceCoreBehavior. The service behavior attribute repeats the namespace,
 * single-instance and concurrent-call settings. The Verbose symbol is defined for this file only.
 */
#define Verbose

using System;
using System.ServiceModel;

using TorteRo.Common;
using UnifiedPOS.DeviceMonitor.V1_4;


namespace TorteRo.DeviceMonitor
{
    /// <summary>
    /// DeviceMonitor Service Behavior Core
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/",
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class DeviceMonitorServiceProviderBehaviorCore : DeviceMonitorServiceCoreBehavior
    {
        /// <summary>
        /// Form without a device object or open and close callbacks, as used by
        /// DeviceMonitorService. Only the description, the two versions and the timeout check
        /// period reach the base.
        /// </summary>
        public DeviceMonitorServiceProviderBehaviorCore(
            String physicalDeviceDescription,
            UposVersion deviceControlVersion,
            UposVersion wsPosVersion,
            Int32 providerSessionTimeoutCheckPeriod)
            : base(
            physicalDeviceDescription,
            deviceControlVersion,
            wsPosVersion,
            providerSessionTimeoutCheckPeriod)
        {}

        /// <summary>
        /// Form that also passes a device object and the open and close notification delegates
        /// straight to the base.
        /// </summary>
        public DeviceMonitorServiceProviderBehaviorCore(
            String physicalDeviceDescription,
            UposVersion deviceControlVersion,
            UposVersion wsPosVersion,
            IDeviceBase posDevice,
            OpenNotifyDelegate openFunction,
            CloseNotifyDelegate closeFunction,
            Int32 providerSessionTimeoutCheckPeriod)
            : base(
            physicalDeviceDescription,
            deviceControlVersion,
            wsPosVersion,
            posDevice,
            openFunction,
            closeFunction,
            providerSessionTimeoutCheckPeriod)
        {
        }
    }
}
