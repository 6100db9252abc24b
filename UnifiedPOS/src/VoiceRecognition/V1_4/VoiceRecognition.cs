/*
 * Declares the WCF service contract through which a consumer drives a voice-recognition device. It
 * covers property getters and setters, session and device open and close, claim and release,
 * hearing control, health checks, statistics, firmware and direct I/O. Events come by polling:
 * PollForUPOSEvent returns a VoiceRecognitionEvent wrapper, and SetEventResponse takes the
 * matching VoiceRecognitionEventResponse. Every operation declares an explicit Action, its
 * ReplyAction is that name plus Response, and every operation may fault with UposException. All
 * operations except GetEncryptedClaimedConsumerID, GetWSPOSVersion and GenerateConsumerID take a
 * ConsumerID string first.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.VoiceRecognition.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/")]
    public interface VoiceRecognition
    {
        /// <summary>
        /// A failure reaches a WCF client as FaultException&lt;UposException&gt; instead of a
        /// return value. The same holds for every operation in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// A service contract cannot expose properties, so DataEventEnabled becomes this getter
        /// plus the SetDataEventEnabled operation. The two are dispatched by their own Action
        /// strings, not by the method names.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// The setter returns nothing, so a rejected value shows up only as the UposException
        /// fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// This is a get/set pair like DataEventEnabled, carrying a bare bool in each direction.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        bool GetAutoDisable(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/SetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/SetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);

        /// <summary>
        /// Capability values such as this one have a getter only, so the contract gives a consumer
        /// no way to change them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetCapLanguage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetCapLanguageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        bool GetCapLanguage(string ConsumerID);

        /// <summary>
        /// The pattern data comes back as a single string, and this contract sets no format or
        /// separator for its contents.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetHearingDataPattern", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetHearingDataPatternResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        string GetHearingDataPattern(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetHearingDataWord", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetHearingDataWordResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        string GetHearingDataWord(string ConsumerID);

        /// <summary>
        /// Even this word list is returned as one string rather than a collection type, unlike the
        /// PropertyNameList and StatisticList used elsewhere.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetHearingDataWordList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetHearingDataWordListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        string GetHearingDataWordList(string ConsumerID);

        /// <summary>
        /// The result uses HearingResult, which has separate Yes and No values, while
        /// GetHearingStatus below uses HearingStatus, whose single YesNo value has the same number
        /// as Yes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetHearingResult", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetHearingResultResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        HearingResult GetHearingResult(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetHearingStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetHearingStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        HearingStatus GetHearingStatus(string ConsumerID);

        /// <summary>
        /// The language list is one string, the same type that the StartHearing operations accept
        /// for their Language parameter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetLanguageList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetLanguageListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        string GetLanguageList(string ConsumerID);

        /// <summary>
        /// The reply is a three-valued PowerReporting enum rather than a bool, and the wire carries
        /// None, Standard or Advanced by name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// This capability has a getter only. Together with GetCapUpdateStatistics below, it sits
        /// beside the three statistics operations further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// CheckHealth returns nothing, so this getter is the only operation in the contract that
        /// hands back health text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// The contract has no SetClaimed; the Claim and Release operations further down are the
        /// ones named for changing the claimed state.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// This getter pairs with SetDeviceEnabled below; each carries a bare bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// FreezeEvents is another get/set pair. The contract itself sets no link between it and
        /// PollForUPOSEvent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// The value is typed PowerNotification rather than bool, so it crosses the wire as
        /// Disabled or Enabled by name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// The setter takes the same enum as the getter returns, so the two directions stay
        /// symmetric.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// The reply is one of five PowerState names, Unknown through OffOffline.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// The reply is a ControlState enum: Closed, Idle, Busy or Error.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// This capability and GetCapUpdateFirmware below are getter-only, and they sit beside
        /// CompareFirmwareVersion and UpdateFirmware.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// The version comes back as a UposVersion triple rather than a string;
        /// GetDeviceServiceVersion and GetWSPOSVersion return the same shape.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// The description is returned as free text; the contract sets no format for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// This getter and GetPhysicalDeviceName below both return plain strings.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// This is a setter with no matching getter in the contract. It takes a PropertyNameList,
        /// which is serialized as a sequence of PropertyName elements.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);

        /// <summary>
        /// It takes no ConsumerID, unlike the other getters, so its reply cannot depend on a caller
        /// identifier passed in the request.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// It is the only operation that takes an endpoint address. The address travels as a plain
        /// string, beside the ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// This operation, CloseDevice and CloseSession each take only the ConsumerID, and none of
        /// them returns a value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// It returns nothing, and failures surface only as the UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        /// <summary>
        /// Its name matches the CallClearInputProperties flag in DataContainedEventResponse.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/ClearInputProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/ClearInputPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void ClearInputProperties(string ConsumerID);

        /// <summary>
        /// The four StartHearing variants differ only in their extra strings. Free and YesNo take
        /// just Language, Word adds WordList, and Sentence adds both WordList and PatternList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/StartHearingFree", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/StartHearingFreeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void StartHearingFree(string ConsumerID, string Language);

        /// <summary>
        /// Both lists arrive as single strings, the same type that GetHearingDataWordList and
        /// GetHearingDataPattern return.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/StartHearingSentence", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/StartHearingSentenceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void StartHearingSentence(string ConsumerID, string Language, string WordList, string PatternList);

        /// <summary>
        /// This variant takes the same WordList string as StartHearingSentence but no PatternList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/StartHearingWord", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/StartHearingWordResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void StartHearingWord(string ConsumerID, string Language, string WordList);

        /// <summary>
        /// This variant takes no list at all; HearingStatus has a YesNo value under the same name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/StartHearingYesNo", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/StartHearingYesNoResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void StartHearingYesNo(string ConsumerID, string Language);

        /// <summary>
        /// It takes only the ConsumerID and carries no indication of which StartHearing variant it
        /// ends.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/StopHearing", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/StopHearingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void StopHearing(string ConsumerID);

        /// <summary>
        /// The level is one of Internal, External or Interactive. The reply is void, and any text
        /// is read back through GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a bare int; this contract states no unit and no special values for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command and Data are integers, and Obj is typed object, so the known-type rule from
        /// DirectIOData.Obj applies to the request too. The reply is a DirectIOData holding another
        /// Data and Obj pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// The buffer is a StatisticList, which is serialized as a sequence of Statistic name/value
        /// string pairs.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Unlike ResetStatistics and UpdateStatistics, this operation returns a string, even
        /// though it takes the same StatisticList argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// It takes the same StatisticList shape as ResetStatistics and also returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// The firmware is named by a string, and the reply is one of Older, Same, Newer, Different
        /// or Unknown.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// It takes the same file-name string as CompareFirmwareVersion but returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// It takes no ConsumerID and returns a UposVersion triple, so a caller can read it before
        /// holding any identifier.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// The reply is the VoiceRecognitionEvent wrapper. Which of its five properties is set
        /// tells the caller the event kind.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        VoiceRecognitionEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The Response wrapper has the same five slots as the polled event, and each response kind
        /// carries an EventID field.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, VoiceRecognitionEventResponse Response);

        /// <summary>
        /// It takes no arguments and returns a string of the same type that the other operations
        /// accept as ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// The timeout is a bare int, and the contract states no unit for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// It takes only the ConsumerID and returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/VoiceRecognition/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
