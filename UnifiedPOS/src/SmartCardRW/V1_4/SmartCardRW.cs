/*
 * Declares the WCF service contract through which a client drives a smart card reader/writer
 * service remotely. Every operation is a request/reply SOAP exchange whose Action and ReplyAction
 * strings are fixed here. Every operation also lists UposException as a typed fault, so a
 * service-side error reaches the client as a FaultException<UposException> carrying that detail
 * instead of an untyped fault. All but three operations take a ConsumerID string as their first
 * parameter, so the caller passes it on each call; GenerateConsumerID,
 * GetEncryptedClaimedConsumerID and GetWSPOSVersion take no arguments. Device properties appear as
 * separate Get and Set operations, so reading and then writing one costs two round trips.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.SmartCardRW.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public interface SmartCardRW
    {
        /// <summary>
        /// Every Action below follows one pattern: the namespace plus the operation name, with
        /// ReplyAction adding "Response". WCF dispatches incoming messages by Action, so a mismatch
        /// with the client leaves a request unmatched and it comes back as an action-not-supported
        /// fault. Parameter names such as ConsumerID become XML element names in the request body,
        /// so renaming one changes the wire format even though C# callers still compile.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapCardErrorDetection", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapCardErrorDetectionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        bool GetCapCardErrorDetection(string ConsumerID);

        /// <summary>
        /// The capability comes back as a bare int rather than an enum, so this contract puts no
        /// range on it. Any meaning of the value is shared with GetInterfaceMode and
        /// SetInterfaceMode only by convention.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapInterfaceMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapInterfaceModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        int GetCapInterfaceMode(string ConsumerID);

        /// <summary>
        /// Returned as an int like the other capability values, so the serializer accepts any
        /// number and nothing here limits what IsoEmvMode values a client may later send.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapIsoEmvMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapIsoEmvModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        int GetCapIsoEmvMode(string ConsumerID);

        /// <summary>
        /// An int capability with no setter, so a client can only read it. Its value is unrelated
        /// by type to the reading from GetSCPresentSensor.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapSCPresentSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapSCPresentSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        int GetCapSCPresentSensor(string ConsumerID);

        /// <summary>
        /// This contract does not tie this count to the value accepted by SetSCSlot. Nothing at
        /// this layer rejects an SCSlot outside it, for example 3 when this returns 2.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapSCSlots", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapSCSlotsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        int GetCapSCSlots(string ConsumerID);

        /// <summary>
        /// An int capability that pairs by name with GetTransmissionProtocol and
        /// SetTransmissionProtocol, which also use int, so no type check links them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapTransmissionProtocol", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapTransmissionProtocolResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        int GetCapTransmissionProtocol(string ConsumerID);

        /// <summary>
        /// Read-only through this contract: there is no SetDataCount operation, so a client can
        /// observe the count but not change it here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// One half of a property exposed as two operations. The value read here reflects whatever
        /// the last successful SetDataEventEnabled stored only if the service keeps it that way.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// No operation sets IsOneWay, so even this void setter waits for its reply message. A
        /// rejected value therefore surfaces at the call site as a UposException fault rather than
        /// being lost.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// Getter for the mode written by SetInterfaceMode. Both use int, so no enum constrains the
        /// values exchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetInterfaceMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetInterfaceModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        int GetInterfaceMode(string ConsumerID);

        /// <summary>
        /// Any int is accepted by the serializer. Whether the value matches GetCapInterfaceMode is
        /// left to the service, since the contract has no way to express that rule.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetInterfaceMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetInterfaceModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void SetInterfaceMode(string ConsumerID, int InterfaceMode);

        /// <summary>
        /// Getter half of the IsoEmvMode pair, returned as a plain int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetIsoEmvMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetIsoEmvModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        int GetIsoEmvMode(string ConsumerID);

        /// <summary>
        /// Sends an int without range information. A value outside what the device supports can
        /// only be refused by a UposException fault in the reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetIsoEmvMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetIsoEmvModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void SetIsoEmvMode(string ConsumerID, int IsoEmvMode);

        /// <summary>
        /// Read-only int with no setter. It has the same type as the OutputID parameter of the
        /// events contract's OutputCompleteEvent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetOutputID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetOutputIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        int GetOutputID(string ConsumerID);

        /// <summary>
        /// Read-only int reading, with no setter, so the client cannot change it through this
        /// contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetSCPresentSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetSCPresentSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        int GetSCPresentSensor(string ConsumerID);

        /// <summary>
        /// Getter for the slot index written by SetSCSlot. No type limits it to the count from
        /// GetCapSCSlots.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetSCSlot", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetSCSlotResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        int GetSCSlot(string ConsumerID);

        /// <summary>
        /// Sends the slot as a plain int. Negative or out-of-range numbers pass serialization and
        /// are rejected, if at all, only by a fault in the reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetSCSlot", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetSCSlotResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void SetSCSlot(string ConsumerID, int SCSlot);

        /// <summary>
        /// Read-only bool: no setter exists in this contract, so a client cannot change it
        /// directly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetTransactionInProgress", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetTransactionInProgressResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        bool GetTransactionInProgress(string ConsumerID);

        /// <summary>
        /// Getter half of the TransmissionProtocol pair, returned as an int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetTransmissionProtocol", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetTransmissionProtocolResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        int GetTransmissionProtocol(string ConsumerID);

        /// <summary>
        /// Sends an int with no link to GetCapTransmissionProtocol in the contract, so only a fault
        /// in the reply can report an unsupported choice.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetTransmissionProtocol", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetTransmissionProtocolResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void SetTransmissionProtocol(string ConsumerID, int TransmissionProtocol);

        /// <summary>
        /// Unlike the int capabilities above, this one is typed as PowerReporting, so the values it
        /// can carry are fixed by that type rather than left open.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Plain bool capability with no setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// Plain bool capability with no setter, separate from GetCapStatisticsReporting, so each
        /// must be queried on its own round trip.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// CheckHealth returns void, so any text it produces is fetched by this separate call,
        /// which costs a second round trip after the check.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// No SetClaimed exists. The claim is changed only through the Claim and Release operations
        /// declared further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// Getter half of the DeviceEnabled pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Blocks until the reply arrives, like every other operation, so a failure to enable comes
        /// back as a UposException at the call site.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// Getter half of the FreezeEvents pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// Sends a single bool. The reply carries no value, so a client that needs the resulting
        /// state must call GetFreezeEvents afterwards.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// Getter half of the PowerNotify pair, typed as PowerNotification in both directions.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// Uses the same PowerNotification type that GetPowerNotify returns, so a value read there
        /// can be sent back here unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// Read-only and typed as PowerState, with no setter in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Read-only and typed as ControlState. No operation here sets it directly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// Bool capability with no setter, one of two firmware-related capability queries.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// Bool capability with no setter, queried separately from GetCapCompareFirmwareVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// Read-only string with no setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Returns the structured UposVersion type rather than a string, unlike the description
        /// getters around it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// Read-only string, the service-side counterpart of GetDeviceControlDescription in shape.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// Returns UposVersion, the same type as GetDeviceControlVersion, so the two results can be
        /// compared field by field on the client.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// Read-only string with no setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// Read-only string with no setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Takes no ConsumerID, so it can be called without one. Its result is an opaque string to
        /// this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// EndpointAddress is a plain string here, not a typed WCF address, so the contract does
        /// not check its form. A malformed value can only be refused by a fault in the reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// Takes only ConsumerID. Any options for opening the device are not carried in this
        /// message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID and returns nothing but its reply or a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// Counterpart by name to OpenSession, but it carries no EndpointAddress, only ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Void request/reply operation with ConsumerID as its only argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        /// <summary>
        /// Separate from ClearInput, so clearing both needs two calls.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/ClearInputProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/ClearInputPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void ClearInputProperties(string ConsumerID);

        /// <summary>
        /// Level is typed as HealthCheckLevel, so the serializer limits it to that type's values.
        /// The result text is read afterwards through GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a plain int. Its unit and any special values are not defined by this
        /// contract, and the client's own WCF send timeout also bounds how long the call can wait.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Obj is typed object, so the serializer must recognise the concrete runtime type sent in
        /// it on both ends; an unknown type makes the call fail during serialization, before the
        /// service sees it. The reply comes back in a DirectIOData.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Counterpart to Claim. It takes only ConsumerID and reports failure through the
        /// UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// StatisticsBuffer is a StatisticList in the request, and nothing comes back but the reply
        /// or a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Takes the same StatisticList type as ResetStatistics and UpdateStatistics, but returns
        /// its result as a single string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Same parameter shape as ResetStatistics. The two differ only in Action on the wire, so
        /// the Action strings alone keep them apart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Sends only a file name, not the file's bytes, so the named file has to be reachable
        /// wherever the service resolves that name. The answer is typed as CompareFirmwareResult.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Like CompareFirmwareVersion, it passes only a name string, and the reply carries no
        /// value beyond success or a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Timeout is an int with no unit or special values defined in this contract. The operation
        /// is paired by name with EndInsertion, which takes no timeout.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/BeginInsertion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/BeginInsertionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void BeginInsertion(string ConsumerID, int Timeout);

        /// <summary>
        /// Same shape as BeginInsertion: an int Timeout whose meaning is set outside this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/BeginRemoval", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/BeginRemovalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void BeginRemoval(string ConsumerID, int Timeout);

        /// <summary>
        /// Void operation with ConsumerID as its only argument, separate from ClearInput.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/ClearOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/ClearOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void ClearOutput(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID. The timeout was supplied earlier to BeginInsertion and is not
        /// repeated here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/EndInsertion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/EndInsertionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void EndInsertion(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID, mirroring EndInsertion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/EndRemoval", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/EndRemovalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void EndRemoval(string ConsumerID);

        /// <summary>
        /// The parameter named Action is an int in the message body and is unrelated to the SOAP
        /// Action string in the attribute above. The result is a SmartCardData.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/ReadData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/ReadDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        SmartCardData ReadData(string ConsumerID, int Action);

        /// <summary>
        /// Count and Data travel as separate fields, and nothing in the contract checks Count
        /// against Data's length, so a mismatch reaches the service as sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/WriteData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/WriteDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void WriteData(string ConsumerID, int Action, int Count, string Data);

        /// <summary>
        /// Takes no arguments, so it can be called before any ConsumerID exists. It returns the
        /// same UposVersion type as the version getters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// The contract declares no CallbackContract, so the service cannot push events. A client
        /// receives them only in the replies to repeated calls of this operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        SmartCardRWEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The ReplyAction ends in "ResponseResponse" because the operation name already ends in
        /// Response and the pattern appends it again. Client and service must both keep that exact
        /// string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, SmartCardRWEventResponse Response);

        /// <summary>
        /// Takes no arguments and returns a string. It is one of three operations callable without
        /// a ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns a plain int. Its unit is not stated in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Void request/reply operation with only ConsumerID, so a client sees success or a fault
        /// and nothing else.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
