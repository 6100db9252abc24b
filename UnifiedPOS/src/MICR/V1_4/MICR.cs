/*
 * Declares the WCF service contract through which a client drives a MICR device service. Each
 * operation is a request-reply SOAP call, dispatched by an explicit Action URI under the MICR
 * namespace, and each may answer with a typed UposException fault instead of a result. Device
 * properties appear as separate Get and Set operations, because a service contract carries methods
 * only. Nearly every operation takes a ConsumerID string first, so the service receives the
 * caller's identifier on every call; GenerateConsumerID, GetEncryptedClaimedConsumerID and
 * GetWSPOSVersion are the three that take none. Event data comes back as the return value of
 * PollForUPOSEvent, and SetEventResponse sends a MICREventResponse the other way.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.MICR.V1_4
{
    /// <summary>
    /// The Namespace here qualifies the port type and the message body elements in the generated
    /// WSDL. Operation and parameter names such as ConsumerID and Timeout become XML element names,
    /// so renaming a method or a parameter changes what goes on the wire even though the Action
    /// strings stay fixed. Any service class and any client proxy must match this contract exactly.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public interface MICR
    {
        /// <summary>
        /// Every Action follows one pattern: the contract namespace plus the operation name, with
        /// "Response" appended for ReplyAction. The FaultContract lets the service send
        /// UposException as a declared fault, which a WCF client receives as
        /// FaultException&lt;UposException&gt;. Without that attribute, an exception thrown by the
        /// service would reach the client only as an untyped fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// The getter and the setter are separate round trips. A client that reads this flag and
        /// then writes it back makes two calls, not one atomic step.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// The operation returns void but is not marked one-way. The client therefore still waits
        /// for a reply message, and a UposException fault raised by the set arrives on this same
        /// call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// This is read separately from SetAutoDisable, which sends the new value as a plain bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        bool GetAutoDisable(string ConsumerID);

        /// <summary>
        /// Like the other setters, this one is a full request-reply call, so a rejected value
        /// surfaces as a fault rather than being silently dropped.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/SetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/SetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);

        /// <summary>
        /// The account number is carried as a string, so any leading zeros or separators the
        /// service includes reach the caller unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetAccountNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetAccountNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        string GetAccountNumber(string ConsumerID);

        /// <summary>
        /// The amount arrives as a string, not as a numeric type, so the contract performs no
        /// parsing or rounding. Any arithmetic needs the caller to convert it first.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetAmount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetAmountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        string GetAmount(string ConsumerID);

        /// <summary>
        /// The bank number is returned as text, in the same way as the other field getters in this
        /// group.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetBankNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetBankNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        string GetBankNumber(string ConsumerID);

        /// <summary>
        /// This capability flag is a plain bool with no setter in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCapValidationDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCapValidationDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        bool GetCapValidationDevice(string ConsumerID);

        /// <summary>
        /// The result is the CheckType type rather than a raw int, so the serializer maps it by
        /// that type's own data contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCheckType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCheckTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        CheckType GetCheckType(string ConsumerID);

        /// <summary>
        /// The result is typed as CheckCountryCode, which keeps the value within that type's
        /// members on the wire.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCountryCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCountryCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        CheckCountryCode GetCountryCode(string ConsumerID);

        /// <summary>
        /// This is one of several string-returning getters in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetEPC", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetEPCResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        string GetEPC(string ConsumerID);

        /// <summary>
        /// The raw data travels as a single string, with no byte-array form offered in this
        /// contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetRawData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetRawDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        string GetRawData(string ConsumerID);

        /// <summary>
        /// The serial number is text, so its format is whatever the service supplies.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetSerialNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetSerialNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        string GetSerialNumber(string ConsumerID);

        /// <summary>
        /// The transit number is returned as a string, in the same way as the account and bank
        /// numbers.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetTransitNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetTransitNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        string GetTransitNumber(string ConsumerID);

        /// <summary>
        /// Unlike the bool capability flags around it, this capability returns the PowerReporting
        /// type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// This capability flag is read-only in the contract, with no matching Set operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// This capability has no setter here and pairs with the UpdateStatistics operation further
        /// down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// This is the only health operation in the contract that returns text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// The claimed state is readable only. Changing it goes through the Claim and Release
        /// operations, since the contract has no SetClaimed.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// GetDeviceEnabled and SetDeviceEnabled are separate calls, so another consumer's calls
        /// can be served between them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// The flag is sent as a bool argument named DeviceEnabled, and that name is part of the
        /// request message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// This reads the flag that SetFreezeEvents writes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// The flag is passed by value, and the contract returns nothing to confirm the stored
        /// value. A caller who needs the result has to call GetFreezeEvents afterwards.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// The result is typed as PowerNotification, the same type that SetPowerNotify accepts, so
        /// a value read here can be sent back unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// This setter takes the PowerNotification type rather than a bool, unlike most setters in
        /// this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// This getter has no setter, so the power state is read-only in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// The state comes back as ControlState, and the contract has no operation that sets it
        /// directly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// This reports whether CompareFirmwareVersion is supported. Both travel as ordinary
        /// request-reply calls.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// This reports whether UpdateFirmware is supported, as a bool with no setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// The control description is returned as free text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// This returns a UposVersion object rather than a string, so callers compare version
        /// fields instead of parsing text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// The service description is free text, a counterpart to GetDeviceControlDescription.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// The service version has the same UposVersion type as the control version, so the two can
        /// be compared directly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// The physical description is free text with no fixed format in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// The physical device name is a string, separate from the description above.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// This operation sends a whole PropertyNameList in one call and returns nothing, so the
        /// contract gives no per-name result.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);

        /// <summary>
        /// This operation takes no ConsumerID, so a caller can invoke it without supplying its own
        /// identifier.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// EndpointAddress here is a plain string, not the WCF EndpointAddress type. The service
        /// receives exactly the text the caller gives, with no URI validation in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice carries only the ConsumerID. The contract passes no device name or other
        /// selection argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// This is the counterpart of OpenDevice and has the same single-argument shape.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// CloseSession takes only the ConsumerID, unlike OpenSession, which also takes an endpoint
        /// string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// ClearInput and ClearInputProperties are separate operations, so clearing one does not
        /// imply clearing the other in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        /// <summary>
        /// This void call returns no indication of what was cleared. Failures come back only as a
        /// UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/ClearInputProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/ClearInputPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void ClearInputProperties(string ConsumerID);

        /// <summary>
        /// The Timeout is a bare int whose unit is not stated in this contract. Caller and service
        /// must agree on it outside the types shown here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/BeginInsertion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/BeginInsertionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void BeginInsertion(string ConsumerID, int Timeout);

        /// <summary>
        /// This has the same shape as BeginInsertion: a ConsumerID plus an int Timeout.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/BeginRemoval", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/BeginRemovalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void BeginRemoval(string ConsumerID, int Timeout);

        /// <summary>
        /// This has no timeout argument, unlike BeginInsertion, and it returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/EndInsertion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/EndInsertionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void EndInsertion(string ConsumerID);

        /// <summary>
        /// This ends the removal sequence started by BeginRemoval and returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/EndRemoval", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/EndRemovalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void EndRemoval(string ConsumerID);

        /// <summary>
        /// The HealthCheckLevel selects the kind of check. The operation itself is void, so any
        /// resulting text has to be read through GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is again a bare int, and the contract itself attaches no special meaning to any
        /// value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Obj is declared as object, so the DataContractSerializer can send only runtime types it
        /// knows. Passing an unregistered type fails during serialization. Command and Data are
        /// passed by value, so results come back only inside the returned DirectIOData.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Release mirrors Claim but takes no timeout.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// This reset, RetrieveStatistics and UpdateStatistics all take a StatisticList. This one
        /// returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Of the three statistics operations, only this one returns data, and it returns that data
        /// as a single string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// This is void, like ResetStatistics. Whether the service supports it is reported
        /// separately by GetCapUpdateStatistics.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Only a file name string crosses the wire, never the firmware bytes. The result is the
        /// CompareFirmwareResult type declared in this contract's namespace.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// As with CompareFirmwareVersion, only the name is sent. The call returns void, so failure
        /// is signalled only by a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// This takes no ConsumerID, so it can be called before the caller has any identifier.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Each call returns at most one MICREvent object, and a caller collects events by calling
        /// this repeatedly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        MICREvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// This is the reverse direction of PollForUPOSEvent: it sends a MICREventResponse and
        /// receives no data back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, MICREventResponse Response);

        /// <summary>
        /// This takes no arguments and returns a string, the same type that every ConsumerID
        /// parameter in this contract expects.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// The timeout is a bare int whose unit the contract does not state.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// KeepAlive carries only the ConsumerID and returns void. As a request-reply call, it
        /// still reports a UposException fault to the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MICR/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MICR/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
