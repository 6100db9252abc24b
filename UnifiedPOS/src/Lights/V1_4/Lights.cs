/*
 * Defines the WCF service contract through which a client drives a Lights device: capability and
 * state reads, session and device open and close, claim and release, switching single lights,
 * several lights or patterns, health checks, statistics, firmware, direct I/O and polled events.
 * Each operation is a request-reply exchange with a fixed SOAP action, a reply action formed by
 * appending Response, and a declared UposException fault. All but three operations take ConsumerID
 * as their first argument; GenerateConsumerID, GetEncryptedClaimedConsumerID and GetWSPOSVersion
 * take no arguments. The interface fixes no order of calls, so any sequencing is left to the
 * implementing service.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.Lights.V1_4
{
    /// <summary>
    /// The ServiceContract namespace qualifies the contract's messages and metadata, so changing it
    /// changes the wire contract, and client and service must use the same value.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/Lights/")]
    public interface Lights
    {
        /// <summary>
        /// Every FaultContract here names UposException with the same fault action and name. A
        /// service that throws FaultException&lt;UposException&gt; from any operation therefore
        /// reaches the client as a typed fault it can catch. The explicit Action and ReplyAction
        /// fix the SOAP headers regardless of the method name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapAlarm", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapAlarmResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        int GetCapAlarm(string ConsumerID);

        /// <summary>
        /// Method and parameter names still matter on the wire. The request wrapper element takes
        /// the operation name, and its children take the parameter names. Renaming GetCapBlink or
        /// ConsumerID therefore breaks compatibility even though the Action strings stay the same.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapBlink", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapBlinkResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        bool GetCapBlink(string ConsumerID);

        /// <summary>
        /// GetCapColor, GetCapAlarm and GetCapPattern return a plain int rather than a typed value,
        /// so any integer passes through unchanged, and the contract attaches no range or meaning
        /// to it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapColor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapColorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        int GetCapColor(string ConsumerID);

        /// <summary>
        /// GetMaxLights returns a bare int, and nothing in the contract links it to the LightNumber
        /// values that SwitchOn and SwitchOff accept, so any range check is left to the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetMaxLights", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetMaxLightsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        int GetMaxLights(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapPattern", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapPatternResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        int GetCapPattern(string ConsumerID);

        /// <summary>
        /// GetCapPowerReporting, the PowerNotify pair and GetPowerState exchange typed values
        /// rather than ints, so client and service must agree on those types' data contracts as
        /// well as on the operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// GetCapStatisticsReporting and GetCapUpdateStatistics are plain bool reads. At the
        /// contract level they do not gate ResetStatistics, RetrieveStatistics or UpdateStatistics,
        /// which can be called regardless of what these return.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// A string return may be null, which the serializer sends as a nil element, so callers can
        /// receive either null or empty text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Read-only operations such as GetClaimed still use the full request-reply exchange and
        /// can return the UposException fault, so a client must handle faults on getters as well as
        /// on actions.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Operation contracts can only be methods, so each writable value is split into a Get and
        /// a Set operation. SetDeviceEnabled returns void, but IsOneWay is not set, so it is still
        /// request-reply: the caller waits for an empty reply or a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// SetFreezeEvents follows the same pattern. The bool goes out in a FreezeEvents element,
        /// and the empty SetFreezeEventsResponse reply or a fault ends the call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// GetCapCompareFirmwareVersion and GetCapUpdateFirmware are separate reads. The contract
        /// lets CompareFirmwareVersion and UpdateFirmware be called whether or not these return
        /// true.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// GetDeviceControlVersion, GetDeviceServiceVersion and GetWSPOSVersion all return
        /// UposVersion, so a change to that type affects all three replies.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// GetEncryptedClaimedConsumerID takes no ConsumerID, so the service answers it without the
        /// caller identifying itself through a parameter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// OpenSession sends EndpointAddress as a plain string next to ConsumerID; the contract
        /// imposes no format on it and performs no validation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice, CloseDevice and CloseSession take only ConsumerID. The interface does not
        /// enforce that OpenSession precedes OpenDevice, or that CloseDevice precedes CloseSession.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// SwitchOff addresses one light by an int LightNumber. By contrast, SwitchOn carries its
        /// blink, colour and alarm settings as separate ints in the same request.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/SwitchOff", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/SwitchOffResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void SwitchOff(string ConsumerID, int LightNumber);

        /// <summary>
        /// All six SwitchOn arguments travel in one message, with BlinkOnCycle, BlinkOffCycle,
        /// Color and Alarm as bare ints. The contract constrains no units, ranges or combinations;
        /// for example, 0 for both cycle values is accepted on the wire, and any meaning is left to
        /// the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/SwitchOn", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/SwitchOnResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void SwitchOn(string ConsumerID, int LightNumber, int BlinkOnCycle, int BlinkOffCycle, int Color, int Alarm);

        /// <summary>
        /// SwitchOffPattern takes only ConsumerID; unlike SwitchOnPattern, it names no pattern.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/SwitchOffPattern", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/SwitchOffPatternResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void SwitchOffPattern(string ConsumerID);

        /// <summary>
        /// SwitchOnMultiple differs from SwitchOn in taking LightNumbers as a string instead of an
        /// int. The contract defines no delimiter or format, so client and service must agree on
        /// how several numbers are written into it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/SwitchOnMultiple", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/SwitchOnMultipleResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void SwitchOnMultiple(string ConsumerID, string LightNumbers, int BlinkOnCycle, int BlinkOffCycle, int Color, int Alarm);

        /// <summary>
        /// SwitchOnPattern sends Pattern and Alarm as ints. GetCapPattern also returns an int, and
        /// the contract does not tie the two together.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/SwitchOnPattern", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/SwitchOnPatternResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void SwitchOnPattern(string ConsumerID, int Pattern, int Alarm);

        /// <summary>
        /// CheckHealth returns void, so any report of the check has to come through another
        /// operation such as GetCheckHealthText; the contract itself does not link the two.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// The contract fixes no unit or special values for Claim's Timeout. Because the call is
        /// request-reply, the client blocks until the service replies or the binding's send timeout
        /// expires.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// DirectIO passes Command and Data as ints and Obj as object, and returns a DirectIOData.
        /// Whatever runtime type is placed in Obj must be known to the data contract serializer, or
        /// serializing the message fails.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// ResetStatistics, RetrieveStatistics and UpdateStatistics each take a StatisticList. A
        /// null list is sent as a nil element and an empty list as an empty element.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// RetrieveStatistics returns a single string rather than a StatisticList, so the
        /// statistics come back in whatever text form the service produces.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// CompareFirmwareVersion and UpdateFirmware identify firmware only by a FirmwareFileName
        /// string; the contract neither checks the path nor carries the file contents.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// GetWSPOSVersion takes no arguments, so at the contract level it needs no ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// On this contract, events are pulled by call. PollForUPOSEvent returns a LightsEvent for
        /// the given ConsumerID, and SetEventResponse sends a LightsEventResponse back in its own
        /// exchange, so an event and its answer take two round trips.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        LightsEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The reply-action rule is applied mechanically here: appending Response to the
        /// SetEventResponse action gives a reply action ending in SetEventResponseResponse.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, LightsEventResponse Response);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// GetProviderSessionTimeout returns a bare int with no unit in the contract, and KeepAlive
        /// returns void; how the two relate is decided by the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Lights/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Lights/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
