/*
 * Declares a WCF service contract for an individual recognition device, along with three enums for
 * its power settings. Every operation is a request-reply call with a fixed SOAP action and reply
 * action. Each one declares UposException as a typed fault, so a service error reaches a client as
 * a fault carrying that detail rather than as a plain failure. A client first gets an identifier
 * from GenerateConsumerID and passes it as ConsumerID to the per-consumer operations. Device
 * events are not pushed: the client fetches them with PollForUPOSEvent and answers through
 * SetEventResponse. No IsInitiating or IsTerminating is set, so WCF itself enforces no call order
 * between sessions, devices and claims.
 */
namespace UnifiedPOS.IndividualRecognition.V1_4
{
    /// <summary>
    /// Defines an indiviual recognition system for distinguishing human individuals.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/")]
    public interface IndividualRecognition
    {
        
        /// <summary>
        /// Almost every operation takes ConsumerID as its first argument, so the service can tell
        /// callers apart. The exceptions are GetWSPOSVersion, GenerateConsumerID and
        /// GetEncryptedClaimedConsumerID, which take no ConsumerID.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetAutoDisable", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetAutoDisableResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        bool GetAutoDisable(string ConsumerID);
        
        /// <summary>
        /// No IsOneWay is set, so this void setter still waits for a reply message, and a
        /// UposException fault comes back to the caller as an exception. OperationContract sets no
        /// Name, so the message wrapper takes its name from the method. The parameter names
        /// ConsumerID and AutoDisable become element names, so renaming either changes the wire
        /// format even though the Action string stays the same.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetAutoDisable", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetAutoDisableResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);
        
        /// <summary>
        /// The Action and ReplyAction strings are joined at compile time, so the split does not
        /// matter. The joined text must still match what the remote service sends and expects, or
        /// the call will not be dispatched.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetCapCompareFirmwareVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetCapCompareFirmwareVersionRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);
        
        /// <summary>
        /// The result is the PowerReporting enum below. The data contract serializer writes enum
        /// members by name. A value outside None, Standard and Advanced, for example one cast from
        /// 3, cannot be serialized, so the call fails rather than carrying the number.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetCapPowerReporting", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetCapPowerReportingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);
        
        /// <summary>
        /// The joined ReplyAction must read exactly "GetCapStatisticsReportingResponse" after the
        /// namespace. Only the line break falls inside the literal.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetCapStatisticsReporting", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetCapStatisticsReportingRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);
        
        /// <summary>
        /// Only a bool comes back, and the contract does not link it to UpdateFirmware. A client
        /// that wants to check this capability before updating must make both calls itself.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetCapUpdateFirmware", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetCapUpdateFirmwareResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);
        
        /// <summary>
        /// This also reports a bool only. The contract does not stop UpdateStatistics or
        /// ResetStatistics from being called whatever it returns, and any refusal arrives as a
        /// UposException fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetCapUpdateStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetCapUpdateStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);
        
        /// <summary>
        /// CheckHealth is void, so this string-returning operation is where health text comes back
        /// through the contract. Whether it reflects the latest CheckHealth call is up to the
        /// service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetCheckHealthText", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetCheckHealthTextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        string GetCheckHealthText(string ConsumerID);
        
        /// <summary>
        /// The claimed flag is requested with the caller's ConsumerID and no other argument, so
        /// which claim it reports is decided by the service from that identifier.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetClaimed", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetClaimedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        bool GetClaimed(string ConsumerID);
        
        /// <summary>
        /// The count arrives as a plain int. The contract states no range, so any bound such as
        /// non-negative comes from the service, not from this declaration.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetDataCount", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetDataCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        int GetDataCount(string ConsumerID);
        
        /// <summary>
        /// Get and set pairs in this interface share a property name, here DataEventEnabled, but
        /// they are separate operations with separate actions. Nothing in the contract ties a value
        /// written by SetDataEventEnabled to what this returns.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetDataEventEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetDataEventEnabledResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        bool GetDataEventEnabled(string ConsumerID);
        
        /// <summary>
        /// The new value travels as the bool element DataEventEnabled. The reply carries no value,
        /// so a caller that needs the resulting state must call GetDataEventEnabled afterwards.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetDataEventEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetDataEventEnabledResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);
        
        /// <summary>
        /// This reports the enabled flag as requested with this ConsumerID. It is separate from
        /// OpenDevice and Claim, and the contract states no dependency between them.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetDeviceEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetDeviceEnabledResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        bool GetDeviceEnabled(string ConsumerID);
        
        /// <summary>
        /// Setting DeviceEnabled is a request-reply call, so the method returns only after the
        /// service answers. A refusal arrives as a UposException fault rather than as a false
        /// result.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetDeviceEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetDeviceEnabledResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);
        
        /// <summary>
        /// This is read as a single bool per ConsumerID. The contract does not show how it
        /// interacts with PollForUPOSEvent, which is still the only operation that hands events to
        /// the client.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetFreezeEvents", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetFreezeEventsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        bool GetFreezeEvents(string ConsumerID);
        
        /// <summary>
        /// The reply is empty, so changing FreezeEvents returns no queued events by itself. They
        /// still have to be fetched by polling.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetFreezeEvents", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetFreezeEventsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);
        
        /// <summary>
        /// This returns the PowerNotification enum below. On the wire it is the member name,
        /// Disabled or Enabled, rather than 0 or 1.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetPowerNotify", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetPowerNotifyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);
        
        /// <summary>
        /// The argument must be a named PowerNotification member. A value such as
        /// (PowerNotification)2 cannot be serialized, so the client call fails before any message
        /// is sent and the service never sees it.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetPowerNotify", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetPowerNotifyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);
        
        /// <summary>
        /// PowerState comes back as a member name. Unknown is a named member with value 0, so it
        /// can arrive as an ordinary result and is not a sign of a missing element.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetPowerState", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetPowerStateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        PowerState GetPowerState(string ConsumerID);
        
        /// <summary>
        /// This returns ControlState, a type that no other operation in this contract takes or
        /// returns.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetState", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetStateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        ControlState GetState(string ConsumerID);
        
        /// <summary>
        /// The string split is cosmetic. The concatenated ReplyAction ends in
        /// "GetDeviceControlDescriptionResponse".
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetDeviceControlDescription", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetDeviceControlDescriptionRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        string GetDeviceControlDescription(string ConsumerID);
        
        /// <summary>
        /// The trailing empty literal adds nothing to the joined ReplyAction, which ends in
        /// "GetDeviceControlVersionResponse".
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetDeviceControlVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetDeviceControlVersionResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);
        
        /// <summary>
        /// As elsewhere, the ReplyAction is two literals that the compiler joins into one constant.
        /// Here the joined text ends in GetDeviceServiceDescriptionResponse, following the usual
        /// pattern of the Action name plus Response.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetDeviceServiceDescription", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetDeviceServiceDescription" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        string GetDeviceServiceDescription(string ConsumerID);
        
        /// <summary>
        /// The joined ReplyAction ends in GetDeviceServiceVersionResponse. UposVersion is also the
        /// result of GetDeviceControlVersion and GetWSPOSVersion, so one type carries all three
        /// versions.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetDeviceServiceVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetDeviceServiceVersionRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);
        
        /// <summary>
        /// The split falls inside the word Description, and the joined ReplyAction ends in
        /// GetPhysicalDeviceDescriptionResponse. The result is a plain string, as for the other
        /// description and name operations.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetPhysicalDeviceDescription", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetPhysicalDeviceDescripti" +
            "onResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);
        
        /// <summary>
        /// The joined ReplyAction ends in GetPhysicalDeviceNameResponse, and the name comes back as
        /// an unconstrained string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetPhysicalDeviceName", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetPhysicalDeviceNameRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        string GetPhysicalDeviceName(string ConsumerID);
        
        /// <summary>
        /// This returns CapIndividualList with no argument beyond ConsumerID, so the service
        /// decides its content without any input from the caller.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetCapIndividualList", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetCapIndividualListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        CapIndividualList GetCapIndividualList(string ConsumerID);
        
        /// <summary>
        /// The result type is IndividualIDs. The filter set through SetIndividualRecognitionFilter
        /// is a separate operation, and the contract does not show whether it narrows what this
        /// returns.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetIndividualIDs", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetIndividualIDsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        IndividualIDs GetIndividualIDs(string ConsumerID);
        
        /// <summary>
        /// The filter is read back as a string with no format given by the contract. The joined
        /// ReplyAction ends in GetIndividualRecognitionFilterResponse.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetIndividualRecognitionFilter", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetIndividualRecognitio" +
            "nFilterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        string GetIndividualRecognitionFilter(string ConsumerID);
        
        /// <summary>
        /// The filter goes out as a plain string whose format the contract does not check. A
        /// malformed value can be rejected only by the service, as a UposException fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetIndividualRecognitionFilter", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetIndividualRecognition" +
            "FilterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void SetIndividualRecognitionFilter(string ConsumerID, string IndividualRecognitionFilter);
        
        /// <summary>
        /// Recognition information comes back as a plain string, separate from the IndividualIDs
        /// result, and the contract gives it no structure.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetIndividualRecognitionInformation", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetIndividualRecognit" +
            "ionInformationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        string GetIndividualRecognitionInformation(string ConsumerID);
        
        /// <summary>
        /// Timeout is passed through as an int, and its unit and range are set by the remote
        /// service, not by this contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/Claim", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/ClaimResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void Claim(string ConsumerID, int Timeout);
        
        /// <summary>
        /// Release carries only ConsumerID and returns nothing. GetClaimed is the contract's way to
        /// read the claimed flag afterwards.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/Release", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/ReleaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void Release(string ConsumerID);
        
        /// <summary>
        /// Level is sent as a HealthCheckLevel value inside the message. The call returns nothing,
        /// so any health text must be read with GetCheckHealthText.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/CheckHealth", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/CheckHealthResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);
        
        /// <summary>
        /// ClearInput is separate from ClearInputProperties and has its own action. At the contract
        /// level, calling one does not imply the other.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/ClearInput", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/ClearInputResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void ClearInput(string ConsumerID);
        
        /// <summary>
        /// The joined ReplyAction ends in ClearInputPropertiesResponse, with the split falling just
        /// before the letter e of Response.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/ClearInputProperties", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/ClearInputPropertiesR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void ClearInputProperties(string ConsumerID);
        
        /// <summary>
        /// Obj is typed object, so whatever is sent must be serializable by the data contract
        /// serializer with types it knows. Otherwise the call fails during serialization rather
        /// than on the device.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/DirectIO", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/DirectIOResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);
        
        /// <summary>
        /// FirmwareFileName is sent as a plain string. The result uses CompareFirmwareResult, whose
        /// members run from CFV_FIRMWARE_OLDER to CFV_FIRMWARE_UNKNOWN.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/CompareFirmwareVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/CompareFirmwareVersionRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);
        
        /// <summary>
        /// The same StatisticList type is used to reset, retrieve and update statistics.
        /// RetrieveStatistics alone returns its result as a string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/ResetStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/ResetStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);
        
        /// <summary>
        /// StatisticsBuffer is not a ref or out parameter, so WCF sends a serialized copy and
        /// nothing written into it flows back. Retrieved statistics reach the caller only through
        /// the returned string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/RetrieveStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/RetrieveStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);
        
        /// <summary>
        /// FirmwareFileName is sent as a string, as in CompareFirmwareVersion. The call returns
        /// nothing, so a normal return only means the service answered without a fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UpdateFirmware", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UpdateFirmwareResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);
        
        /// <summary>
        /// StatisticsBuffer is passed by value, so the service works on a serialized copy and no
        /// changes return to the caller. A failure shows up only as a UposException fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UpdateStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UpdateStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);
        
        /// <summary>
        /// This takes no ConsumerID, so it can be called before a consumer identifier exists.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetWSPOSVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetWSPOSVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        UposVersion GetWSPOSVersion();
        
        /// <summary>
        /// This returns the identifier that the other operations expect as ConsumerID. It takes no
        /// arguments, so it is the natural first call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GenerateConsumerID", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GenerateConsumerIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        string GenerateConsumerID();
        
        /// <summary>
        /// EndpointAddress is passed as a plain string, and this contract does not check its
        /// format.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/OpenSession", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/OpenSessionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);
        
        /// <summary>
        /// CloseSession carries only ConsumerID, unlike OpenSession, which also takes
        /// EndpointAddress. The service must therefore find the session from the identifier alone.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/CloseSession", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/CloseSessionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void CloseSession(string ConsumerID);
        
        /// <summary>
        /// The session timeout comes back as an int. KeepAlive takes only ConsumerID and returns
        /// nothing, so any keep-alive timing is left to the caller.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetProviderSessionTimeout", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetProviderSessionTimeoutRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        int GetProviderSessionTimeout(string ConsumerID);
        
        /// <summary>
        /// KeepAlive signals success only by completing without a fault. It returns no remaining
        /// time, so GetProviderSessionTimeout is how the contract exposes the timeout value.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/KeepAlive", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/KeepAliveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void KeepAlive(string ConsumerID);
        
        /// <summary>
        /// OpenDevice takes no device name or other argument beyond ConsumerID, so which device is
        /// opened is decided by the service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/OpenDevice", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/OpenDeviceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void OpenDevice(string ConsumerID);
        
        /// <summary>
        /// CloseDevice mirrors OpenDevice. Both are separate from OpenSession and CloseSession, and
        /// the contract puts no order on them.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/CloseDevice", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/CloseDeviceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void CloseDevice(string ConsumerID);
        
        /// <summary>
        /// Events are fetched by polling with ConsumerID rather than pushed. SetEventResponse sends
        /// the matching IndividualRecognitionEventResponse back.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/PollForUPOSEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/PollForUPOSEventResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        IndividualRecognitionEvent PollForUPOSEvent(string ConsumerID);
        
        /// <summary>
        /// Nothing in the signature names the event being answered. Matching this response to an
        /// event returned by PollForUPOSEvent is left to the contents of EventResponse or to the
        /// service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetEventResponse", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetEventResponseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void SetEventResponse(string ConsumerID, IndividualRecognitionEventResponse EventResponse);
        
        /// <summary>
        /// This takes no ConsumerID, so the result does not depend on which consumer calls it.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetEncryptedClaimedConsumerID", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/GetEncryptedClaimedConsumerI" +
            "DResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        string GetEncryptedClaimedConsumerID();
        
        /// <summary>
        /// PropertyNameList is sent with ConsumerID, so the setting applies per consumer as far as
        /// the contract shows.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetEventRequestProperties", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/SetEventRequestPropertiesRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/UposException", Name="UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);
    }

    /// <summary>
    /// PowerNotification is serialized by member name. PN_DISABLED is 0 and PN_ENABLED is 1, so a
    /// default-initialized value reads as PN_DISABLED.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/")]
    public enum PowerNotification : int
    {
        /// <summary>
        /// Disabled is the zero value, so default(PowerNotification) and a new field of this type
        /// both read as Disabled. EnumMember with no Value writes the member name, so renaming
        /// Disabled changes what goes on the wire.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Disabled = 0,
    
        /// <summary>
        /// Enabled is written by name. The number 1 is not sent, so changing it would alter casts
        /// in code but not the message.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Enabled = 1,
    }

    /// <summary>
    /// PR_NONE is 0, so a PowerReporting value that has not been set reads as no reporting. Member
    /// names, not numbers, go on the wire.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/")]
    public enum PowerReporting : int
    {
        /// <summary>
        /// None is the zero value, so an uninitialized PowerReporting reads as None and is
        /// serialized as that name.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        None = 0,
    
        /// <summary>
        /// Standard and Advanced hold 1 and 2. A comparison such as value &gt; Standard depends on
        /// that order only inside code, because the wire carries names.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Standard = 1,
    
        /// <summary>
        /// At 2, Advanced is the highest PowerReporting value. Casting 3 to this enum gives an
        /// unnamed value that the data contract serializer cannot write.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Advanced = 2,
    }

    /// <summary>
    /// PS_UNKNOWN is 0, so an unset PowerState reads as unknown. The other states run from 1 to 4,
    /// and PS_OFF_OFFLINE is a distinct member rather than a combination of PS_OFF and PS_OFFLINE.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace="http://www.nrf-arts.org/UnifiedPOS/IndividualRecognition/")]
    public enum PowerState : int
    {
        /// <summary>
        /// Unknown is 0, so default(PowerState) is Unknown, and a PowerState field that was never
        /// assigned reads as Unknown.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Unknown = 0,
    
        /// <summary>
        /// Online is written on the wire as its name, not as 1, so renaming it changes the message
        /// while renumbering it does not.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Online = 1,
    
        /// <summary>
        /// Off and Offline are separate members. A caller checking for any powered-off state has to
        /// test Off, Offline and OffOffline one by one.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Off = 2,
    
        /// <summary>
        /// Offline shares bits with Off, so a mask test misleads. For example, (PowerState.Off
        /// &amp; PowerState.Offline) is 2 &amp; 3, which is 2 and nonzero, so a check like (state
        /// &amp; PowerState.Offline) != 0 is also true when state is Off.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Offline = 3,
    
        /// <summary>
        /// PowerState is not a flags enum, so 2 | 3 does not equal PS_OFF_OFFLINE (4). Each state
        /// must be compared as a whole value.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        OffOffline = 4,
    }
}
