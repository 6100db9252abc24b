/*
 * Declares the WCF service contract for controlling a remote tone indicator: property getters and
 * setters, capability queries, device lifecycle, sounding, statistics, firmware and event polling.
 * Every operation is a request-reply SOAP call identified by its own Action string, and each
 * declares UposException as its only typed fault, so an error the service reports reaches the
 * client as a FaultException of UposException carrying ErrorCode and ErrorCodeExtended. Apart from
 * GenerateConsumerID, GetEncryptedClaimedConsumerID and GetWSPOSVersion, every call takes
 * ConsumerID first, and it is the only value identifying the caller in those messages. Events are
 * not pushed here: a client pulls them with PollForUPOSEvent and answers them with
 * SetEventResponse.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.ToneIndicator.V1_4
{
    /// <summary>
    /// No SessionMode or CallbackContract is set, and no operation is marked initiating or
    /// terminating, so WCF imposes no call order such as OpenSession before OpenDevice; any order
    /// the service requires can only be reported back through the UposException fault.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/")]
    public interface ToneIndicator
    {
        /// <summary>
        /// Get and Set operations are separate round trips, so nothing in the contract makes a Set
        /// and a following Get atomic.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        bool GetAsyncMode(string ConsumerID);

        /// <summary>
        /// SetAsyncMode has an empty reply, so a rejected AsyncMode value can only come back as a
        /// UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void SetAsyncMode(string ConsumerID, bool AsyncMode);

        /// <summary>
        /// GetCapMelody returns an int where GetCapPitch and GetCapVolume return bool, and the
        /// contract states no range for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapMelody", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapMelodyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        int GetCapMelody(string ConsumerID);

        /// <summary>
        /// Capability getters have no matching setters, so these values are read-only for the
        /// client.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapPitch", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapPitchResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        bool GetCapPitch(string ConsumerID);

        /// <summary>
        /// Whether volume can be changed is reported here, but the contract does not stop
        /// SetTone1Volume, SetTone2Volume or SetMelodyVolume from being called when it returns
        /// false.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapVolume", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapVolumeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        bool GetCapVolume(string ConsumerID);

        /// <summary>
        /// InterToneWait is a bare int with no unit or bound in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetInterToneWait", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetInterToneWaitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        int GetInterToneWait(string ConsumerID);

        /// <summary>
        /// The new value is only sent; a client that needs the value the service kept must call
        /// GetInterToneWait afterwards.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetInterToneWait", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetInterToneWaitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void SetInterToneWait(string ConsumerID, int InterToneWait);

        /// <summary>
        /// MelodyType is an int, not an enum, so the serializer accepts any value and only the
        /// service can reject it, through UposException.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetMelodyType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetMelodyTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        int GetMelodyType(string ConsumerID);

        /// <summary>
        /// Like the other setters, SetMelodyType returns nothing, so the accepted value is visible
        /// only through GetMelodyType.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetMelodyType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetMelodyTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void SetMelodyType(string ConsumerID, int MelodyType);

        /// <summary>
        /// MelodyVolume is a setting separate from Tone1Volume and Tone2Volume, and each has its
        /// own Get/Set pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetMelodyVolume", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetMelodyVolumeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        int GetMelodyVolume(string ConsumerID);

        /// <summary>
        /// The volume int has no range in the contract; an out-of-range value can only be refused
        /// with a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetMelodyVolume", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetMelodyVolumeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void SetMelodyVolume(string ConsumerID, int MelodyVolume);

        /// <summary>
        /// OutputID has no setter in this contract, so it is read-only for clients.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetOutputID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetOutputIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        int GetOutputID(string ConsumerID);

        /// <summary>
        /// Tone 1 and tone 2 each have Duration, Pitch and Volume, six Get/Set pairs in all, every
        /// one a plain int; setting every value for both tones takes six Set calls.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetTone1Duration", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetTone1DurationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        int GetTone1Duration(string ConsumerID);

        /// <summary>
        /// Duration arrives as an int with no unit stated in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetTone1Duration", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetTone1DurationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void SetTone1Duration(string ConsumerID, int Tone1Duration);

        /// <summary>
        /// Pitch is an int, not an enum, and its range is not part of the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetTone1Pitch", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetTone1PitchResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        int GetTone1Pitch(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetTone1Pitch", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetTone1PitchResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void SetTone1Pitch(string ConsumerID, int Tone1Pitch);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetTone1Volume", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetTone1VolumeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        int GetTone1Volume(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetTone1Volume", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetTone1VolumeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void SetTone1Volume(string ConsumerID, int Tone1Volume);

        /// <summary>
        /// The tone 2 operations repeat the tone 1 set one for one; no operation sets both tones at
        /// once.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetTone2Duration", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetTone2DurationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        int GetTone2Duration(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetTone2Duration", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetTone2DurationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void SetTone2Duration(string ConsumerID, int Tone2Duration);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetTone2Pitch", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetTone2PitchResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        int GetTone2Pitch(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetTone2Pitch", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetTone2PitchResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void SetTone2Pitch(string ConsumerID, int Tone2Pitch);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetTone2Volume", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetTone2VolumeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        int GetTone2Volume(string ConsumerID);

        /// <summary>
        /// As with every setter here, a successful call returns an empty reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetTone2Volume", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetTone2VolumeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void SetTone2Volume(string ConsumerID, int Tone2Volume);

        /// <summary>
        /// PowerReporting serializes by name, so a member name missing from the client's enum makes
        /// the reply fail to deserialize.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// GetCapStatisticsReporting and GetCapUpdateStatistics are separate flags, and the
        /// contract lets RetrieveStatistics, ResetStatistics and UpdateStatistics be called
        /// whatever they return.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// CheckHealth returns nothing, so a client that wants the text for its own check calls
        /// CheckHealth first and this operation afterwards.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// The reply is a bare bool and does not say which consumer holds the claim.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// A failed enable or disable can only be reported as a UposException fault, because the
        /// reply carries no value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// FreezeEvents is a bool pair, and as with the other setters the new value is not echoed
        /// back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// The enum argument serializes by name, so an int cast to PowerNotification that matches
        /// neither Disabled nor Enabled cannot be serialized.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// PowerState is read-only here, because the contract has no SetPowerState.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns ControlState, whose default value 0 is Closed.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// These two flags are queried separately, and the contract does not stop
        /// CompareFirmwareVersion or UpdateFirmware from being called when they are false.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// The description and name getters return plain strings whose format the contract does not
        /// define.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Versions come back as UposVersion triples, which are compared field by field starting
        /// with Major.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// The service description and version are separate calls from the control ones, and each
        /// costs its own round trip.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// Uses the same UposVersion type as GetDeviceControlVersion, so the two replies can be
        /// compared directly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Takes no ConsumerID, so the request carries no caller identity, and the contract does
        /// not describe how the returned string is encrypted.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// EndpointAddress is sent as a plain string; replies to this operation and every other one
        /// still return on the same request-reply channel.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice, CloseDevice and CloseSession carry only ConsumerID, so that string is the
        /// only request data they act on.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// CloseDevice is separate from Release, so releasing a claim and closing the device are
        /// two calls.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// CloseSession is not marked terminating, so the client's WCF channel stays open after it
        /// and has to be closed separately.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// NumberOfCycles and InterSoundWait are passed on each call, unlike InterToneWait, which
        /// is a stored setting with its own Get/Set pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/Sound", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SoundResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void Sound(string ConsumerID, int NumberOfCycles, int InterSoundWait);

        /// <summary>
        /// SoundImmediate takes no cycle or wait arguments, only ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SoundImmediate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SoundImmediateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void SoundImmediate(string ConsumerID);

        /// <summary>
        /// ClearOutput has an empty reply, so it reports nothing about what was cleared.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/ClearOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/ClearOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void ClearOutput(string ConsumerID);

        /// <summary>
        /// Level is a HealthCheckLevel enum; the outcome is not returned here but is read with
        /// GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is an int with no unit in the contract; because the call is request-reply, the
        /// client's own WCF send and receive timeouts also limit how long it waits.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Data and Obj are passed by value, so results come back only in the returned
        /// DirectIOData, not in the arguments, and Obj needs a runtime type the serializer knows.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Release mirrors Claim and takes only ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// StatisticList is sent by value, so any change the service makes to StatisticsBuffer
        /// never reaches the caller's list.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// The result arrives only as the returned string, and the caller's StatisticsBuffer is
        /// unchanged after the call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Each Statistic carries Name and Value as strings, so numbers sent with UpdateStatistics
        /// must be formatted as text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Only the file name string crosses the wire; no file contents are part of the message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Like CompareFirmwareVersion, it sends only a file name, and its empty reply gives no
        /// progress or result.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Needs no ConsumerID, so a client can call it before GenerateConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// The client pulls events with this call; the returned ToneIndicatorEvent may have any of
        /// its event slots set, so each one is checked for null.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        ToneIndicatorEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// Answers polled events by sending a ToneIndicatorEventResponse, and nothing in the
        /// contract links it to a particular poll.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, ToneIndicatorEventResponse Response);

        /// <summary>
        /// Takes no arguments, so a client that has no ConsumerID yet can call it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns a bare int, and the contract states no unit for the timeout.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// KeepAlive has an empty reply and no argument besides ConsumerID, so a fault is its only
        /// sign of failure.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
