/*
 * Declares the WCF service contract for a power device driven over SOAP: each method becomes one
 * request-reply operation whose action is the contract namespace plus the method name, with the
 * reply action adding Response. All but three operations carry a ConsumerID string naming the
 * caller; GetEncryptedClaimedConsumerID, GetWSPOSVersion and GenerateConsumerID take none. Device
 * values appear as Get operations, some paired with a Set, beside capability queries named GetCap
 * and action operations such as OpenDevice, Claim and ShutdownPOS. No callback contract is
 * declared, so within this contract events reach a consumer as return values of PollForUPOSEvent,
 * and SetEventResponse sends a POSPowerEventResponse back.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.POSPower.V1_4
{
    /// <summary>
    /// No Name is given, so the contract name defaults to the interface name, POSPower, while
    /// Namespace sets the XML namespace of its messages and metadata. Each Action below spells the
    /// namespace out in full rather than deriving it, so editing this attribute changes the message
    /// namespace but leaves every action string as it was. The contract sets no SessionMode and
    /// marks no operation as initiating or terminating, so any rule about call order lives in the
    /// implementing service, not here.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPower/")]
    public interface POSPower
    {
        /// <summary>
        /// Every operation follows the pattern shown here. Action is the namespace followed by the
        /// method name, GetCapFanAlarm. ReplyAction is that string with Response appended,
        /// GetCapFanAlarmResponse. WCF dispatches an incoming message by matching its action header
        /// against these strings, so no two operations may share an Action, and a message whose
        /// action matches none is not dispatched. A new operation needs its own pair of strings
        /// built the same way.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapFanAlarm", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapFanAlarmResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapFanAlarm(string ConsumerID);

        /// <summary>
        /// The FaultContract line, identical on every operation, lets the service return a
        /// UposException as typed fault detail, which a WCF client receives as FaultException of
        /// UposException. The fault action is one string for the whole contract, so the fault alone
        /// does not show which operation raised it; the caller knows only from the call it made.
        /// Other exceptions thrown by an implementation reach the client as untyped faults that do
        /// not carry UposException detail.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapHeatAlarm", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapHeatAlarmResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapHeatAlarm(string ConsumerID);

        /// <summary>
        /// The bool result travels in a reply element that WCF names after the operation with
        /// Result appended, here GetCapQuickChargeResult, and the argument in a request element
        /// named ConsumerID. Renaming the method or the parameter therefore changes the message
        /// body even though the Action string stays fixed, and clients built from the old contract
        /// stop matching.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapQuickCharge", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapQuickChargeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapQuickCharge(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapShutdownPOS", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapShutdownPOSResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapShutdownPOS(string ConsumerID);

        /// <summary>
        /// Unlike the neighbouring capability queries this one returns int rather than bool.
        /// Changing it to bool for consistency would alter the reply schema for every existing
        /// client.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapUPSChargeState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapUPSChargeStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        int GetCapUPSChargeState(string ConsumerID);

        /// <summary>
        /// Read side of a value that SetEnforcedShutdownDelayTime writes. The two are separate
        /// operations with separate messages, so a value read here can change before a following
        /// Set.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetEnforcedShutdownDelayTime", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetEnforcedShutdownDelayTimeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        int GetEnforcedShutdownDelayTime(string ConsumerID);

        /// <summary>
        /// Void Set operations are still request-reply, since IsOneWay is not set: the caller waits
        /// for the empty SetEnforcedShutdownDelayTimeResponse message and sees any UposException
        /// fault raised while applying the value. Nothing in the contract bounds the int, so any
        /// range check lies with the service, and a rejected value can reach the caller only as a
        /// fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetEnforcedShutdownDelayTime", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetEnforcedShutdownDelayTimeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void SetEnforcedShutdownDelayTime(string ConsumerID,int EnforcedShutdownDelayTime);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetPowerFailDelayTime", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetPowerFailDelayTimeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        int GetPowerFailDelayTime(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetQuickChargeMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetQuickChargeModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetQuickChargeMode(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetQuickChargeTime", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetQuickChargeTimeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        int GetQuickChargeTime(string ConsumerID);

        /// <summary>
        /// Returns int, matching the int type of GetCapUPSChargeState rather than a bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetUPSChargeState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetUPSChargeStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        int GetUPSChargeState(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetBatteryCapacityRemaining", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetBatteryCapacityRemainingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        int GetBatteryCapacityRemaining(string ConsumerID);

        /// <summary>
        /// The critically-low threshold has this Get, a Set and a capability query,
        /// GetCapVariableBatteryCriticallyLowThreshold. The contract does not tie the Set to that
        /// query; whether a Set is accepted is decided by the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetBatteryCriticallyLowThreshold", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetBatteryCriticallyLowThresholdResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        int GetBatteryCriticallyLowThreshold(string ConsumerID);

        /// <summary>
        /// Returns nothing, so a refusal the caller can see arrives only as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetBatteryCriticallyLowThreshold", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetBatteryCriticallyLowThresholdResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void SetBatteryCriticallyLowThreshold(string ConsumerID,int BatteryCriticallyLowThreshold);

        /// <summary>
        /// Same Get, Set and capability layout as the critically-low threshold, for the low
        /// threshold.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetBatteryLowThreshold", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetBatteryLowThresholdResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        int GetBatteryLowThreshold(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetBatteryLowThreshold", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetBatteryLowThresholdResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void SetBatteryLowThreshold(string ConsumerID,int BatteryLowThreshold);

        /// <summary>
        /// Capability query beside GetBatteryCapacityRemaining. The contract leaves
        /// GetBatteryCapacityRemaining callable whatever this returns, so a client that checks
        /// first must do so itself.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapBatteryCapacityRemaining", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapBatteryCapacityRemainingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapBatteryCapacityRemaining(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapRestartPOS", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapRestartPOSResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapRestartPOS(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapStandbyPOS", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapStandbyPOSResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapStandbyPOS(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapSuspendPOS", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapSuspendPOSResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapSuspendPOS(string ConsumerID);

        /// <summary>
        /// Queried separately from SetBatteryCriticallyLowThreshold, so a client learns whether a
        /// Set is expected to succeed only with an extra round trip.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapVariableBatteryCriticallyLowThreshold", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapVariableBatteryCriticallyLowThresholdResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapVariableBatteryCriticallyLowThreshold(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapVariableBatteryLowThreshold", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapVariableBatteryLowThresholdResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapVariableBatteryLowThreshold(string ConsumerID);

        /// <summary>
        /// Returns a PowerSource instead of a primitive, so that type's data contract forms part of
        /// this operation's reply schema, and changes to it change this message too.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetPowerSource", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetPowerSourceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        PowerSource GetPowerSource(string ConsumerID);

        /// <summary>
        /// Begins a second family of battery operations whose names end InSeconds, parallel to the
        /// capacity and threshold operations above, with its own capability queries such as
        /// GetCapBatteryCapacityRemainingInSeconds. The contract keeps the two families as separate
        /// operations and converts nothing between them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetBatteryCapacityRemainingInSeconds", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetBatteryCapacityRemainingInSecondsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        int GetBatteryCapacityRemainingInSeconds(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetBatteryCriticallyLowThresholdInSeconds", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetBatteryCriticallyLowThresholdInSecondsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        int GetBatteryCriticallyLowThresholdInSeconds(string ConsumerID);

        /// <summary>
        /// Like the other Set operations, the int is passed through unchecked by the contract and
        /// the reply carries no value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetBatteryCriticallyLowThresholdInSeconds", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetBatteryCriticallyLowThresholdInSecondsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void SetBatteryCriticallyLowThresholdInSeconds(string ConsumerID,int BatteryCriticallyLowThresholdInSeconds);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetBatteryLowThresholdInSeconds", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetBatteryLowThresholdInSecondsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        int GetBatteryLowThresholdInSeconds(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetBatteryLowThresholdInSeconds", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetBatteryLowThresholdInSecondsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void SetBatteryLowThresholdInSeconds(string ConsumerID,int BatteryLowThresholdInSeconds);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapBatteryCapacityRemainingInSeconds", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapBatteryCapacityRemainingInSecondsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapBatteryCapacityRemainingInSeconds(string ConsumerID);

        /// <summary>
        /// GetCapChargeTime and GetChargeTime are independent operations; a client reading
        /// GetChargeTime without checking this first still gets an int or a fault, never an absent
        /// value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapChargeTime", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapChargeTimeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapChargeTime(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapVariableBatteryCriticallyLowThresholdInSeconds", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapVariableBatteryCriticallyLowThresholdInSecondsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapVariableBatteryCriticallyLowThresholdInSeconds(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapVariableBatteryLowThresholdInSeconds", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapVariableBatteryLowThresholdInSecondsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapVariableBatteryLowThresholdInSeconds(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetChargeTime", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetChargeTimeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        int GetChargeTime(string ConsumerID);

        /// <summary>
        /// Returns PowerReporting, a type rather than the bool most GetCap operations use, so its
        /// serialized form is part of this reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// GetCapStatisticsReporting and GetCapUpdateStatistics are plain bool queries beside
        /// RetrieveStatistics, ResetStatistics and UpdateStatistics, each of which takes a
        /// StatisticList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Reads a string as its own operation; CheckHealth, which takes a HealthCheckLevel,
        /// returns void, so a caller wanting text after CheckHealth needs this second round trip.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Read side for Claim and Release; there is no SetClaimed, so claiming changes only
        /// through those two operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// The bool arrives in a request element named DeviceEnabled; renaming the parameter
        /// changes that element.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID,bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID,bool FreezeEvents);

        /// <summary>
        /// PowerNotification is both returned here and accepted by SetPowerNotify, so both
        /// operations share that type's schema.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID,PowerNotification PowerNotify);

        /// <summary>
        /// PowerState and ControlState are distinct return types from two separate operations,
        /// GetPowerState and GetState.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// Capability queries for CompareFirmwareVersion and UpdateFirmware, which take a firmware
        /// file name as a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// UposVersion is returned by GetDeviceControlVersion, GetDeviceServiceVersion and
        /// GetWSPOSVersion alike, so its schema appears in three replies.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Takes no ConsumerID, so the request carries no caller identity; any string it returns
        /// comes from state the service already holds.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// OpenSession takes, besides ConsumerID, an EndpointAddress passed as a plain string; the
        /// contract does not parse or check it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice, CloseDevice and CloseSession each take only ConsumerID and return nothing,
        /// so their outcome is visible only as success or a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// ShutdownPOS and RestartPOS take only ConsumerID, while StandbyPOS and SuspendPOS also
        /// take a SystemStateChangeReason; all four return void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/ShutdownPOS", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/ShutdownPOSResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void ShutdownPOS(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/RestartPOS", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/RestartPOSResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void RestartPOS(string ConsumerID);

        /// <summary>
        /// Reason is serialized as a SystemStateChangeReason in the request, so the service sees
        /// exactly the value the caller chose.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/StandbyPOS", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/StandbyPOSResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void StandbyPOS(string ConsumerID, SystemStateChangeReason Reason);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SuspendPOS", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SuspendPOSResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void SuspendPOS(string ConsumerID, SystemStateChangeReason Reason);

        /// <summary>
        /// The level arrives as a HealthCheckLevel; any text produced is read afterwards through
        /// GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is passed as an int whose unit and range the contract does not state. If the
        /// service holds the call while claiming, the caller stays blocked too, so the binding's
        /// send timeout must exceed that wait or the client gives up first.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command and Data are ints, and Obj is declared as object, so whatever is passed must be
        /// a type the serializer can resolve, such as a primitive or a registered known type, or
        /// the call fails while serializing. Results come back in the DirectIOData return value
        /// rather than through ref parameters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// ResetStatistics, RetrieveStatistics and UpdateStatistics all take a StatisticList; only
        /// RetrieveStatistics returns anything, a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Returns a CompareFirmwareResult for the named file; the file name is sent as a string
        /// and nothing in the contract checks that it exists.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes no ConsumerID, so a client can call it before it has any identity with the
        /// service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Returns one POSPowerEvent per call. Being request-reply, each poll blocks the caller
        /// until the service replies or the binding's timeout expires; what a reply holds when no
        /// event is pending is up to the implementation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        POSPowerEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// Because the method name already ends in Response, the reply action follows the usual
        /// rule and ends in SetEventResponseResponse. Renaming this method without editing both
        /// strings leaves the old action in place.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, POSPowerEventResponse Response);

        /// <summary>
        /// Takes no ConsumerID, so it can be called before a caller holds one; its string result
        /// has the same type as the ConsumerID that every consumer-scoped operation expects.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns an int whose unit the contract does not state; a caller using it to time
        /// KeepAlive calls must treat it as the service defines it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Request-reply with an empty reply: a call that completes shows only that the service
        /// accepted this ConsumerID at that moment, and a failure surfaces as a UposException fault
        /// or a channel exception.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPower/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPower/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
