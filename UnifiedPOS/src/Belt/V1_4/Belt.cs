/*
 * Declares the WCF service contract through which a remote client drives a belt device: it reads
 * and writes settings, queries capability flags and sensor state, moves and stops the belt, and
 * runs the open, claim, enable, statistics, firmware, health and event operations. Each member
 * maps to one SOAP operation. Its request Action is the contract namespace plus the operation
 * name, and its reply Action adds "Response" to that. Every operation declares the same
 * UposException fault, so errors reach the client as typed faults. All but three operations take a
 * ConsumerID string first, and the contract enforces no order of calls; any ordering rule belongs
 * to the implementing class.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.Belt.V1_4
{
    /// <summary>
    /// The Namespace here sets the XML namespace of the contract's messages and metadata. The
    /// Action URIs below repeat it as a prefix, but each is a separate literal, so changing one
    /// does not update the others. Peers match on the exact strings, so an edit that still compiles
    /// can break interop. The contract name defaults to the interface name, Belt.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/Belt/")]
    public interface Belt
    {
        /// <summary>
        /// Device properties appear as separate Get and Set operations because a service contract
        /// can expose only operations. Reads return the value as the operation result, and writes
        /// are void. IsOneWay is left at its default of false, so even void operations wait for a
        /// reply message, and that reply is how the declared UposException fault can reach the
        /// caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetAutoStopBackward", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetAutoStopBackwardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetAutoStopBackward(string ConsumerID);

        /// <summary>
        /// Setters take ConsumerID followed by the new value. The value's parameter name, here
        /// AutoStopBackward, is also part of the message shape, so it has to stay stable.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetAutoStopBackward", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetAutoStopBackwardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void SetAutoStopBackward(string ConsumerID, bool AutoStopBackward);

        /// <summary>
        /// Delay times and item counts travel as plain int. The contract sets no range, so checking
        /// negative or out-of-range values, if any, is up to the implementing service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetAutoStopBackwardDelayTime", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetAutoStopBackwardDelayTimeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        int GetAutoStopBackwardDelayTime(string ConsumerID);

        /// <summary>
        /// The delay setter pairs with the getter above. Both use int, so a value that is read back
        /// and written again round-trips unchanged through this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetAutoStopBackwardDelayTime", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetAutoStopBackwardDelayTimeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void SetAutoStopBackwardDelayTime(string ConsumerID, int AutoStopBackwardDelayTime);

        /// <summary>
        /// Unlike the delay time, the item count has only a Get operation here. The operations that
        /// change counts are AdjustItemCount and ResetItemCount further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetAutoStopBackwardItemCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetAutoStopBackwardItemCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        int GetAutoStopBackwardItemCount(string ConsumerID);

        /// <summary>
        /// The forward group mirrors the backward group exactly: a bool flag with Get and Set, an
        /// int delay with Get and Set, and a read-only int item count. A change made to one
        /// direction usually needs the same change in the other.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetAutoStopForward", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetAutoStopForwardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetAutoStopForward(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetAutoStopForward", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetAutoStopForwardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void SetAutoStopForward(string ConsumerID, bool AutoStopForward);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetAutoStopForwardDelayTime", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetAutoStopForwardDelayTimeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        int GetAutoStopForwardDelayTime(string ConsumerID);

        /// <summary>
        /// The parameter name AutoStopForwardDelayTime becomes the element carrying the value,
        /// following the same naming pattern as the backward setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetAutoStopForwardDelayTime", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetAutoStopForwardDelayTimeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void SetAutoStopForwardDelayTime(string ConsumerID, int AutoStopForwardDelayTime);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetAutoStopForwardItemCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetAutoStopForwardItemCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        int GetAutoStopForwardItemCount(string ConsumerID);

        /// <summary>
        /// The Cap operations from here to GetCapSpeedStepsForward are read-only, and none has a
        /// Set counterpart in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapAutoStopBackward", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapAutoStopBackwardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetCapAutoStopBackward(string ConsumerID);

        /// <summary>
        /// This capability returns bool, while GetAutoStopBackwardItemCount returns int. The names
        /// look alike but the types differ, so callers must not use one in place of the other.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapAutoStopBackwardItemCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapAutoStopBackwardItemCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetCapAutoStopBackwardItemCount(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapAutoStopForward", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapAutoStopForwardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetCapAutoStopForward(string ConsumerID);

        /// <summary>
        /// This is the forward counterpart of the bool item-count capability above, with the same
        /// bool versus int difference from GetAutoStopForwardItemCount.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapAutoStopForwardItemCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapAutoStopForwardItemCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetCapAutoStopForwardItemCount(string ConsumerID);

        /// <summary>
        /// The light-barrier capability flags pair by name with the GetLightBarrier...Interrupted
        /// state reads further down. Both kinds are bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapLightBarrierBackward", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapLightBarrierBackwardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetCapLightBarrierBackward(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapLightBarrierForward", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapLightBarrierForwardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetCapLightBarrierForward(string ConsumerID);

        /// <summary>
        /// There is a backward-movement capability flag here but no forward one. MoveForward and
        /// MoveBackward below are both declared regardless.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapMoveBackward", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapMoveBackwardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetCapMoveBackward(string ConsumerID);

        /// <summary>
        /// The security-flap capability flags pair by name with the GetSecurityFlap...Opened state
        /// reads further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapSecurityFlapBackward", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapSecurityFlapBackwardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetCapSecurityFlapBackward(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapSecurityFlapForward", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapSecurityFlapForwardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetCapSecurityFlapForward(string ConsumerID);

        /// <summary>
        /// The speed-step capabilities return int, not bool, unlike the other belt Cap queries in
        /// this group. Callers must read them as numbers.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapSpeedStepsBackward", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapSpeedStepsBackwardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        int GetCapSpeedStepsBackward(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapSpeedStepsForward", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapSpeedStepsForwardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        int GetCapSpeedStepsForward(string ConsumerID);

        /// <summary>
        /// The interrupted and opened reads return live bool state and have no setters, so a client
        /// can observe them but not change them through this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetLightBarrierBackwardInterrupted", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetLightBarrierBackwardInterruptedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetLightBarrierBackwardInterrupted(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetLightBarrierForwardInterrupted", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetLightBarrierForwardInterruptedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetLightBarrierForwardInterrupted(string ConsumerID);

        /// <summary>
        /// Motion status comes back as a BeltMotionStatus value rather than a bool. It is the only
        /// belt-specific read here with its own result type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetMotionStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetMotionStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        BeltMotionStatus GetMotionStatus(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetSecurityFlapBackwardOpened", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetSecurityFlapBackwardOpenedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetSecurityFlapBackwardOpened(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetSecurityFlapForwardOpened", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetSecurityFlapForwardOpenedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetSecurityFlapForwardOpened(string ConsumerID);

        /// <summary>
        /// From here the operations do not carry the Belt prefix: power, statistics, health, claim,
        /// enable, event freezing, firmware and version queries. They use types such as
        /// PowerReporting, PowerNotification, PowerState, ControlState and UposVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// The two statistics capability flags are bool. The operations they relate to by name,
        /// ResetStatistics, RetrieveStatistics and UpdateStatistics, are declared further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// CheckHealth below returns no value. This string getter is the only operation in the
        /// contract whose result is health-related text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Claimed has only a getter. The contract exposes Claim and Release as separate operations
        /// instead of a setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// SetDeviceEnabled is request-reply like every other void operation here, so the caller
        /// learns of a failure through the UposException fault rather than through a return value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// FreezeEvents has a Get and a Set over bool, in the same pattern as the device-enabled
        /// pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// The setter takes the same PowerNotification type that the getter above returns, so a
        /// value that is read can be written back as it is.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// Power state and control state are read-only here and each has its own result type,
        /// PowerState and ControlState.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// The firmware capability flags pair by name with CompareFirmwareVersion and
        /// UpdateFirmware near the end of the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// Descriptions come back as string and versions as UposVersion. The control and service
        /// pairs follow the same pattern, and the physical device has a description and a name,
        /// both as strings.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// This is one of three operations that take no ConsumerID, so the request carries no
        /// caller identity. The result is an opaque string to this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// This parameter shares its name with the System.ServiceModel type, but it is declared as
        /// a plain string. The contract neither parses nor validates it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice, CloseDevice, OpenSession and CloseSession are four independent operations.
        /// Nothing in the contract ties a close to an earlier open.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// CloseSession takes only the ConsumerID, unlike OpenSession, which also takes the
        /// endpoint string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// The direction parameter here is BeltAICDirection, while ResetItemCount takes
        /// BeltRICDirection. They are distinct types, so a value of one cannot be passed to the
        /// other without an explicit conversion. The contract places no bound on Count.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/AdjustItemCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/AdjustItemCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void AdjustItemCount(string ConsumerID, BeltAICDirection Direction, int Count);

        /// <summary>
        /// Speed is a plain int in both move operations. The contract does not bound it, so any
        /// range check belongs to the implementing service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/MoveBackward", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/MoveBackwardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void MoveBackward(string ConsumerID, int Speed);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/MoveForward", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/MoveForwardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void MoveForward(string ConsumerID, int Speed);

        /// <summary>
        /// ResetBelt and StopBelt carry only the ConsumerID. Their effect is visible to the client
        /// only through later reads such as GetMotionStatus, or through a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/ResetBelt", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/ResetBeltResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void ResetBelt(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/ResetItemCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/ResetItemCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void ResetItemCount(string ConsumerID, BeltRICDirection Direction);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/StopBelt", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/StopBeltResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void StopBelt(string ConsumerID);

        /// <summary>
        /// CheckHealth takes a HealthCheckLevel and returns nothing. Any text it produces is read
        /// through GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a plain int, and how it is interpreted is left to the implementing service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command and Data go in as ints, and the results come back in a single DirectIOData value
        /// rather than through ref or out parameters. Obj is typed object, so its runtime type must
        /// be one the serializer can write. An unknown type makes the call fail during
        /// serialization, not at compile time.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// All three statistics operations take a StatisticList. Only RetrieveStatistics returns a
        /// value, as a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// The firmware operations send only a file name string. The file contents are not part of
        /// the message, so any file it names is opened, if at all, by the service and not sent by
        /// the client.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// GetWSPOSVersion takes no ConsumerID and returns a UposVersion, the same type that the
        /// control and service version getters use.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Events are pulled by polling this operation. The ServiceContract declares no callback
        /// contract, so the service has no channel for pushing BeltEvent values to the client.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        BeltEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The reply Action ends in "ResponseResponse" because the suffix rule is applied literally
        /// to an operation whose name already ends in Response. Keep it exactly as written, since
        /// peers match on it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, BeltEventResponse Response);

        /// <summary>
        /// GenerateConsumerID takes no arguments and returns a string. Like GetWSPOSVersion and
        /// GetEncryptedClaimedConsumerID, it is one of the three operations without a ConsumerID
        /// parameter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// The session timeout comes back as a plain int, and the contract states no unit for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// KeepAlive carries only the ConsumerID and returns nothing. Because it is request-reply,
        /// its completion still confirms that the service handled it, or else surfaces a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Belt/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Belt/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
