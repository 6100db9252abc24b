/*
 * Declares the WCF service contract through which a client drives an RFID scanner device over
 * SOAP. Every operation is request-reply, is picked out by its own action string, and may answer
 * with a UposException fault instead of a result. All operations except GenerateConsumerID,
 * GetEncryptedClaimedConsumerID and GetWSPOSVersion take a ConsumerID string first, so the service
 * can tell callers apart and keep per-caller state between otherwise independent calls. No
 * callback contract is declared, so this interface opens no duplex channel back to the client;
 * PollForUPOSEvent is the operation here whose return type is the scanner event type.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.RFIDScanner.V1_4
{
    /// <summary>
    /// The Namespace set here becomes the XML namespace of every message and of the published
    /// metadata, so clients built against it break if it changes. The interface name and each
    /// parameter name also end up as element names in the request wrappers, so renaming a parameter
    /// changes the wire format even though all C# code still compiles.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/")]
    public interface RFIDScanner
    {
        /// <summary>
        /// This attribute pair shows the pattern every operation repeats. The dispatcher matches
        /// the incoming SOAP action header against Action to choose this method, and ReplyAction is
        /// the same string with Response appended, so GetDataCount answers as GetDataCountResponse.
        /// No two operations may share an Action; WCF rejects such a contract when the service or
        /// client builds its description.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// The fault contract repeated on each operation lets the service return a typed
        /// UposException as fault detail, which a WCF client receives as a FaultException carrying
        /// that UposException. An exception thrown without this declaration reaches the client only
        /// as a generic fault unless the service is configured to expose exception details.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// Setters return void but are not one-way, so the caller still waits for the empty
        /// response message and can receive a UposException fault. WCF refuses fault contracts on
        /// one-way operations, so making any setter one-way would also mean removing its fault
        /// declaration.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// GetAutoDisable and SetAutoDisable form a get/set pair like the DataEventEnabled pair
        /// above. Each half is its own round trip, and nothing in the contract makes a set followed
        /// by a get atomic.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        bool GetAutoDisable(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);

        /// <summary>
        /// The write and tag operations further down all return void, so any link between an output
        /// and the int returned here is kept by the service, not carried in their replies.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetOutputID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetOutputIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        int GetOutputID(string ConsumerID);

        /// <summary>
        /// This capability comes back as an int, the same type used by GetProtocolMask,
        /// SetProtocolMask and GetCurrentTagProtocol, so the caller can compare these values
        /// without conversion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapMultipleProtocols", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapMultipleProtocolsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        int GetCapMultipleProtocols(string ConsumerID);

        /// <summary>
        /// Reports a boolean capability that matches the DisableTag operation further down; the
        /// caller can read it before sending DisableTag rather than learning of a missing
        /// capability from a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapDisableTag", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapDisableTagResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        bool GetCapDisableTag(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetProtocolMask", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetProtocolMaskResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        int GetProtocolMask(string ConsumerID);

        /// <summary>
        /// Any int passes through the contract unchecked; whatever range the service accepts is
        /// enforced in its implementation, and a rejection comes back as the declared UposException
        /// fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetProtocolMask", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetProtocolMaskResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void SetProtocolMask(string ConsumerID, int ProtocolMask);

        /// <summary>
        /// The tag ID travels as raw bytes. DataContractSerializer writes a byte array as base64
        /// text, so a 12-byte ID crosses the wire as 16 characters, and the client gets back an
        /// equal 12-byte array.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCurrentTagID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCurrentTagIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        byte[] GetCurrentTagID(string ConsumerID);

        /// <summary>
        /// Reading a tag's ID, user data and protocol takes three separate round trips against
        /// whatever the service holds as current for this consumer. Nothing in the contract binds
        /// them together, so other calls made by the same consumer in between can change what the
        /// later calls return.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCurrentTagUserData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCurrentTagUserDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        byte[] GetCurrentTagUserData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCurrentTagProtocol", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCurrentTagProtocolResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        int GetCurrentTagProtocol(string ConsumerID);

        /// <summary>
        /// Returns a plain int; the contract hands out tags through the current-tag getters one at
        /// a time rather than as a list, so this count is what a caller uses to know how many
        /// positions exist.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetTagCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetTagCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        int GetTagCount(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapContinuousRead", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapContinuousReadResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        bool GetCapContinuousRead(string ConsumerID);

        /// <summary>
        /// No matching setter is declared in this contract, so clients can read this mode but
        /// cannot assign it directly through this interface.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetContinuousReadMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetContinuousReadModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        bool GetContinuousReadMode(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapReadTimer", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapReadTimerResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        bool GetCapReadTimer(string ConsumerID);

        /// <summary>
        /// GetReadTimerInterval and SetReadTimerInterval pass a bare int; the contract fixes no
        /// unit or range, so both sides must agree on them outside this declaration.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetReadTimerInterval", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetReadTimerIntervalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        int GetReadTimerInterval(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetReadTimerInterval", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetReadTimerIntervalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void SetReadTimerInterval(string ConsumerID, int ReadTimerInterval);

        /// <summary>
        /// Returns a WriteTagSections value rather than a bool, so unlike the other capability
        /// getters this one can report more than yes or no, depending on how that type is defined.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapWriteTag", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapWriteTagResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        WriteTagSections GetCapWriteTag(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapLockTag", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapLockTagResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        bool GetCapLockTag(string ConsumerID);

        /// <summary>
        /// Power reporting capability, current power notification setting and power state each use
        /// their own type. PowerNotification appears both as the getter result and the setter
        /// argument, so a value read here can be written back unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// CheckHealth further down returns void, so whatever text a health check produces has to
        /// be fetched with this separate getter after that call completes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Claimed status is read here, while Claim and Release further down change it; all three
        /// take the ConsumerID, so the service can compare the asking consumer with the one holding
        /// the claim.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// DeviceEnabled is settable, unlike several read-only values in this contract; the setter
        /// is request-reply, so a refusal by the service arrives as a fault rather than being lost.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// FreezeEvents is a get/set pair like DeviceEnabled, exchanged as a plain bool in both
        /// directions.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns a ControlState value, a type distinct from the PowerState returned just above,
        /// so device state and power state are reported independently.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// These two capability getters correspond to CompareFirmwareVersion and UpdateFirmware
        /// further down and let a caller check support before asking for either operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// GetDeviceControlVersion, GetDeviceServiceVersion and GetWSPOSVersion all return the same
        /// UposVersion type, so their results can be compared directly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// The description and name getters all return plain strings with no structure imposed by
        /// the contract; a null or empty string is a valid reply as far as serialization goes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Takes a PropertyNameList and returns nothing, so the caller gets no list of accepted
        /// names back; a rejected list can only surface as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);

        /// <summary>
        /// One of three operations with no ConsumerID parameter, so any caller can invoke it
        /// without first holding an identifier.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// The endpoint address is passed as a plain string rather than a WCF address type, so the
        /// contract itself does not check its form; the service receives exactly the text the
        /// client sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice and CloseDevice take only the ConsumerID, as do OpenSession's counterpart
        /// CloseSession, so each close call identifies what to close by consumer alone and carries
        /// no handle of its own.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// ClearInput, ClearOutput and ClearInputProperties carry no arguments beyond the
        /// ConsumerID, so each applies to whatever that consumer currently has on the service side.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/ClearOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/ClearOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void ClearOutput(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/ClearInputProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/ClearInputPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void ClearInputProperties(string ConsumerID);

        /// <summary>
        /// Tag-changing operations take the target tag ID, a timeout and a password as byte arrays
        /// and ints. A null array serializes as a nil element rather than an empty one, so the
        /// service can tell null from zero-length input.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/DisableTag", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/DisableTagResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void DisableTag(string ConsumerID, byte[] TagID, int Timeout, byte[] Password);

        /// <summary>
        /// ReadTags takes the same parameters as StartReadTags plus a Timeout. FilterID and
        /// FilterMask are separate byte arrays, and Start and Length are plain ints the contract
        /// does not check against each other.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/ReadTags", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/ReadTagsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void ReadTags(string ConsumerID, RFIDReadOptions Cmd, byte[] FilterID, byte[] FilterMask, int Start, int Length, int Timeout, byte[] Password);

        /// <summary>
        /// Writes user data starting at the given Start offset; only the user data array and the
        /// offset cross the wire, so the caller must compute the offset on its side.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/WriteTagData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/WriteTagDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void WriteTagData(string ConsumerID, byte[] TagID, byte[] UserData, int Start, int Timeout, byte[] Password);

        /// <summary>
        /// Takes both a source and a destination tag ID, so the tag being addressed and the ID
        /// written to it are sent separately in the same request.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/WriteTagID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/WriteTagIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void WriteTagID(string ConsumerID, byte[] SourceTagID, byte[] DestinationTagID, int Timeout, byte[] Password);

        /// <summary>
        /// Same parameter shape as DisableTag: tag ID, timeout, password. Both return void, so
        /// success is signalled only by the absence of a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/LockTag", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/LockTagResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void LockTag(string ConsumerID, byte[] TagID, int Timeout, byte[] Password);

        /// <summary>
        /// FirstTag, NextTag and PreviousTag take only the ConsumerID and return nothing, so any
        /// position they change lives in per-consumer state on the service and is observed only
        /// through the current-tag getters above.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/FirstTag", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/FirstTagResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void FirstTag(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/NextTag", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/NextTagResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void NextTag(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/PreviousTag", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/PreviousTagResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void PreviousTag(string ConsumerID);

        /// <summary>
        /// Identical to ReadTags except that it has no Timeout parameter, so the request returns
        /// without the caller passing any time limit; StopReadTags below takes only a password
        /// besides the ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/StartReadTags", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/StartReadTagsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void StartReadTags(string ConsumerID, RFIDReadOptions Cmd, byte[] FilterID, byte[] FilterMask, int Start, int Length, byte[] Password);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/StopReadTags", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/StopReadTagsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void StopReadTags(string ConsumerID, byte[] Password);

        /// <summary>
        /// The health check level is passed as a HealthCheckLevel value; the call returns void, so
        /// its result text is read back through GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Claim takes a Timeout int as its only argument besides the ConsumerID; failure to obtain
        /// the claim within it can come back only as the declared fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// The Obj parameter is typed object, so DataContractSerializer must know the runtime type
        /// of whatever is passed, through known-type registration, or serializing the message
        /// fails. The result comes back as a DirectIOData value rather than through the parameters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// ResetStatistics, RetrieveStatistics and UpdateStatistics all take a StatisticList, but
        /// only RetrieveStatistics returns a value, a string; the other two report problems only by
        /// fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Only a file name string crosses the wire here and in UpdateFirmware, never the file
        /// contents, so the name has to mean something to the service receiving it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes no ConsumerID, so a client can ask for this version before generating an
        /// identifier or opening a session.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Returns an RFIDScannerEvent to the caller; since the contract declares no callback, the
        /// client obtains events by calling this operation for its ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        RFIDScannerEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// Shows the naming rule producing a doubled suffix: the request action ends in
        /// SetEventResponse and the reply action in SetEventResponseResponse. The argument is an
        /// RFIDScannerEventResponse, the counterpart of the event type returned by
        /// PollForUPOSEvent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, RFIDScannerEventResponse Response);

        /// <summary>
        /// Needs no ConsumerID and returns a string, so a client can call it before it has an
        /// identifier to put in front of the other operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// GetProviderSessionTimeout returns an int and KeepAlive takes only the ConsumerID and
        /// returns void; the contract fixes no unit for the timeout, and a KeepAlive that fails
        /// surfaces as a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
