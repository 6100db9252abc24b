/*
 * Defines the WCF service contract for a biometrics device. Settings appear either as Get/Set
 * operation pairs or as Get-only operations, and actions appear as ordinary operations. All but
 * three operations are keyed by the caller's ConsumerID string: GenerateConsumerID,
 * GetEncryptedClaimedConsumerID and GetWSPOSVersion take none. Every operation declares
 * UposException as a fault contract, so failures can reach clients as typed SOAP faults. Events
 * are fetched through PollForUPOSEvent, and SetEventResponse sends a BiometricsEventResponse back.
 * The interface itself holds no state and enforces no call order.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.Biometrics.V1_4
{
    /// <summary>
    /// The Namespace value becomes the XML namespace of this contract's messages and metadata.
    /// Peers must use the same value, so changing it breaks interoperability with existing clients.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/")]
    public interface Biometrics
    {
        /// <summary>
        /// Returns a count as a plain int. Its fault contract lets a service throw
        /// FaultException&lt;UposException&gt;, which clients then receive as that typed fault
        /// rather than as a generic one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// Get and Set are separate operations because a WCF service contract carries methods, not
        /// properties. This operation and SetDataEventEnabled together model one boolean setting.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// The new value travels as a second parameter after ConsumerID. The void return is still
        /// request-reply because IsOneWay is not set, so the caller blocks until the service
        /// replies or faults.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// This is the same Get/Set pattern, applied to the AutoDisable flag, which SetAutoDisable
        /// writes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        bool GetAutoDisable(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);

        /// <summary>
        /// Algorithm is exchanged as a raw int. GetAlgorithmList returns an AlgorithmList, but the
        /// contract does not tie this int to any entry in that list, so any check of the value is
        /// outside this interface.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetAlgorithm", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetAlgorithmResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        int GetAlgorithm(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetAlgorithm", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetAlgorithmResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void SetAlgorithm(string ConsumerID, int Algorithm);

        /// <summary>
        /// This is a read-only operation: the contract has no operation that writes an
        /// AlgorithmList back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetAlgorithmList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetAlgorithmListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        AlgorithmList GetAlgorithmList(string ConsumerID);

        /// <summary>
        /// Like every GetCap operation in this contract, it has no Set counterpart, so a client can
        /// read the value but not change it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapPrematchData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapPrematchDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        bool GetCapPrematchData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapRawSensorData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapRawSensorDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        bool GetCapRawSensorData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapRealTimeData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapRealTimeDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        bool GetCapRealTimeData(string ConsumerID);

        /// <summary>
        /// GetCapSensorColor returns an int, while GetSensorColor and SetSensorColor use the
        /// SensorColor type. The same split holds for orientation and sensor type, so an int from a
        /// GetCap operation cannot be passed directly to the matching Set operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapSensorColor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapSensorColorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        int GetCapSensorColor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapSensorOrientation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapSensorOrientationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        int GetCapSensorOrientation(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapSensorType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapSensorTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        int GetCapSensorType(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapTemplateAdaptation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapTemplateAdaptationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        bool GetCapTemplateAdaptation(string ConsumerID);

        /// <summary>
        /// The raw sensor data returns as byte[], which DataContractSerializer writes as base64
        /// under the default text encoding. Every 3 bytes become 4 characters, so a 300,000-byte
        /// buffer travels as 400,000 characters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetRawSensorData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetRawSensorDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        byte[] GetRawSensorData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetRealTimeDataEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetRealTimeDataEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        bool GetRealTimeDataEnabled(string ConsumerID);

        /// <summary>
        /// This writes the flag that GetRealTimeDataEnabled reads, and it carries no other
        /// argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetRealTimeDataEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetRealTimeDataEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void SetRealTimeDataEnabled(string ConsumerID, bool RealTimeDataEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetSensorColor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetSensorColorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        SensorColor GetSensorColor(string ConsumerID);

        /// <summary>
        /// SetSensorColor, SetSensorOrientation and SetSensorType each take the same type that
        /// their Get operation returns. A value read from one can therefore be passed back
        /// unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetSensorColor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetSensorColorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void SetSensorColor(string ConsumerID, SensorColor SensorColor);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetSensorOrientation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetSensorOrientationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        SensorOrientation GetSensorOrientation(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetSensorOrientation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetSensorOrientationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void SetSensorOrientation(string ConsumerID, SensorOrientation SensorOrientation);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetSensorType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetSensorTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        SensorType GetSensorType(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetSensorType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetSensorTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void SetSensorType(string ConsumerID, SensorType SensorType);

        /// <summary>
        /// Power settings use three distinct types. This operation returns PowerReporting, the
        /// PowerNotify pair uses PowerNotification, and GetPowerState returns PowerState, so the
        /// three are not interchangeable in client code.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// The statistics capability flags are read-only. The statistics actions themselves are
        /// ResetStatistics, RetrieveStatistics and UpdateStatistics.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// This returns free text as a string. CheckHealth returns void, so beyond a fault it gives
        /// the caller nothing back directly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// There is no SetClaimed. The only operations named for claiming are Claim and Release.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// The contract states no precondition for this call, such as a prior OpenDevice or Claim.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// This writes the flag that GetFreezeEvents reads, and it takes only that bool after
        /// ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// This takes the same PowerNotification type that GetPowerNotify returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// This returns a ControlState, which is a type separate from the PowerState returned by
        /// GetPowerState.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// The firmware capability flags are read-only. The actions they relate to are
        /// CompareFirmwareVersion and UpdateFirmware, which take a file name string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// The description and name operations return plain strings. The two version operations,
        /// GetDeviceControlVersion and GetDeviceServiceVersion, return UposVersion, as
        /// GetWSPOSVersion does.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// GetBIR returns a single BiometricsInformationRecord. Operations that work on several
        /// records take a BiometricsInformationRecordList instead.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetBIR", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetBIRResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        BiometricsInformationRecord GetBIR(string ConsumerID);

        /// <summary>
        /// GetSensorBPP, GetSensorHeight and GetSensorWidth each return an int and have no Set
        /// counterpart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetSensorBPP", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetSensorBPPResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        int GetSensorBPP(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetSensorHeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetSensorHeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        int GetSensorHeight(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetSensorWidth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetSensorWidthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        int GetSensorWidth(string ConsumerID);

        /// <summary>
        /// Unlike the other Set operations, which each take a single value, this one takes a
        /// PropertyNameList, and it returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);

        /// <summary>
        /// This takes no ConsumerID, so a caller can invoke it without one; it returns a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// This is the only operation that takes an EndpointAddress string besides ConsumerID. The
        /// contract does not say what the service does with that address.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice, CloseDevice and CloseSession each take only ConsumerID and return void. The
        /// contract imposes no order among them or relative to OpenSession.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// ClearInput and ClearInputProperties have identical signatures. WCF tells them apart only
        /// by their Action strings, so those strings must stay distinct.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/ClearInputProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/ClearInputPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void ClearInputProperties(string ConsumerID);

        /// <summary>
        /// This takes a reference BIR and a Payload byte array. Payload is base64-encoded on the
        /// wire like any other byte[], and the call returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/BeginEnrollCapture", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/BeginEnrollCaptureResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void BeginEnrollCapture(string ConsumerID, BiometricsInformationRecord ReferenceBIR, byte[] Payload);

        /// <summary>
        /// BeginVerifyCapture and EndCapture take only ConsumerID and return void, unlike
        /// BeginEnrollCapture, which also takes a BIR and a payload.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/BeginVerifyCapture", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/BeginVerifyCaptureResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void BeginVerifyCapture(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/EndCapture", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/EndCaptureResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void EndCapture(string ConsumerID);

        /// <summary>
        /// Identify takes the MaxFARRequested and MaxFRRRequested limits, FARPrecedence, a
        /// reference population as a BiometricsInformationRecordList and an int Timeout. It takes
        /// no sample BIR and returns an IdentifyList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/Identify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/IdentifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        IdentifyList Identify(string ConsumerID, int MaxFARRequested, int MaxFRRRequested, bool FARPrecedence, BiometricsInformationRecordList ReferenceBIRPopulation, int Timeout);

        /// <summary>
        /// IdentifyMatch differs from Identify in three ways: it takes a SampleBIR, it has no
        /// Timeout, and it returns IdentifyMatchList instead of IdentifyList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/IdentifyMatch", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/IdentifyMatchResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        IdentifyMatchList IdentifyMatch(string ConsumerID, int MaxFARRequested, int MaxFRRRequested, bool FARPrecedence, BiometricsInformationRecord SampleBIR, BiometricsInformationRecordList ReferenceBIRPopulation);

        /// <summary>
        /// This takes two records, SampleBIR and PrematchDataBIR, and returns a single
        /// BiometricsInformationRecord.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/ProcessPrematchData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/ProcessPrematchDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        BiometricsInformationRecord ProcessPrematchData(string ConsumerID, BiometricsInformationRecord SampleBIR, BiometricsInformationRecord PrematchDataBIR);

        /// <summary>
        /// Verify works against a single ReferenceBIR and adds an AdaptBIR flag. Like Identify, it
        /// takes a Timeout and no sample BIR.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/Verify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/VerifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        BiometricsVerifyResult Verify(string ConsumerID, int MaxFARRequested, int MaxFRRRequested, bool FARPrecedence, BiometricsInformationRecord ReferenceBIR, bool AdaptBIR, int Timeout);

        /// <summary>
        /// VerifyMatch takes both SampleBIR and ReferenceBIR and has no Timeout. Verify and
        /// VerifyMatch both return BiometricsVerifyResult, so one code path can handle either
        /// result.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/VerifyMatch", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/VerifyMatchResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        BiometricsVerifyResult VerifyMatch(string ConsumerID, int MaxFARRequested, int MaxFRRRequested, bool FARPrecedence, BiometricsInformationRecord SampleBIR, BiometricsInformationRecord ReferenceBIR, bool AdaptBIR);

        /// <summary>
        /// The level is passed as a HealthCheckLevel, and the operation returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Claim's int Timeout is only a value sent to the service. If the reply takes longer than
        /// the client binding's send timeout, WCF throws TimeoutException on the client whatever
        /// this value is.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// DirectIO takes Command, Data and Obj and returns DirectIOData. Obj is typed object, so
        /// its runtime type must be one that the serializer knows.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Release takes only ConsumerID and returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// ResetStatistics, RetrieveStatistics and UpdateStatistics all take a StatisticList, and
        /// RetrieveStatistics alone returns data, as a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// This returns a CompareFirmwareResult for the named file. The file name is a plain
        /// string, and the contract does not say on which machine it is resolved.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// UpdateFirmware takes the same file name string as CompareFirmwareVersion and returns
        /// void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// This takes no ConsumerID and returns UposVersion, the same type as the device control
        /// and service version operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// This returns one BiometricsEvent per call. The ServiceContract declares no
        /// CallbackContract, so the client pulls events through this operation instead of having
        /// them pushed.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        BiometricsEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// SetEventResponse sends a BiometricsEventResponse for the caller's ConsumerID and returns
        /// void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, BiometricsEventResponse Response);

        /// <summary>
        /// GenerateConsumerID takes no arguments and returns a string, the same type that every
        /// other operation accepts as ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// This returns the timeout as an int, and the contract does not state its unit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// KeepAlive returns void and carries no data back. The caller learns only whether the
        /// request-reply call completed or faulted.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Biometrics/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
