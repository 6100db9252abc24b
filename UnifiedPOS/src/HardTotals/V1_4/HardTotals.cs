/*
 * Declares the request-reply service contract for a totals device: each method is a two-way
 * message routed by its Action string, and each one may return a typed UposException fault. Device
 * properties appear as Get and Set operation pairs because a service contract can hold only
 * methods. Every operation except GenerateConsumerID, GetEncryptedClaimedConsumerID and
 * GetWSPOSVersion takes a ConsumerID string as its first argument. No callback contract is
 * declared, so data reaches the client only in replies to calls the client makes, such as
 * PollForUPOSEvent. An interface cannot enforce call order, so any required sequence of open,
 * claim, enable, close and release calls must be enforced by the implementation.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.HardTotals.V1_4
{
    /// <summary>
    /// The interface name and this namespace together form the contract name that clients and
    /// services bind to, so renaming either changes the published metadata and breaks peers built
    /// against the old name. No CallbackContract is set, so the service has no channel for calling
    /// the client.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public interface HardTotals
    {
        /// <summary>
        /// Incoming messages are routed to an operation by its Action string, not by the C# method
        /// name, so each Action must stay unique within the contract and match exactly on both
        /// ends. Each ReplyAction is its Action with a Response suffix, and all operations share
        /// one fault Action.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// A UposException fault reaches the client as a typed fault only when the service throws
        /// FaultException&lt;UposException&gt;. Any other exception arrives as an untyped fault,
        /// and without the UposException detail unless the service is set to include exception
        /// details.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// Parameter names are written as element names in the request body. Renaming ConsumerID
        /// here, or in any other operation, changes the message on the wire even though C# callers
        /// still compile.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Strings can come back null if the service returns null; the contract places no rule on
        /// content or length.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Each getter is request-reply, so it reports the value the service holds when the call
        /// arrives; a value read earlier by the client is not refreshed automatically.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Even with a void result this call is two-way: the client waits for either an empty reply
        /// or a UposException fault. A rejected enable therefore surfaces as an exception here and
        /// is not lost.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// The value travels as a named bool element, FreezeEvents. Keep the parameter name in step
        /// with the operation so older peers still find it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns a ControlState, which serializes by member name. A service value outside Closed,
        /// Idle, Busy and Error, for example (ControlState)7, fails to serialize on the service
        /// side, and the client sees a fault instead of a number.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Versions come back as a UposVersion object rather than a string, so the client reads the
        /// version from that object.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapErrorDetection", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapErrorDetectionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        bool GetCapErrorDetection(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapSingleFile", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapSingleFileResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        bool GetCapSingleFile(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapTransactions", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetCapTransactionsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        bool GetCapTransactions(string ConsumerID);

        /// <summary>
        /// Sizes and counts cross as 32-bit signed ints, so no reply here can exceed 2,147,483,647.
        /// The contract does not state units for any of them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetFreeData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetFreeDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        int GetFreeData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetNumberOfFiles", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetNumberOfFilesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        int GetNumberOfFiles(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetTotalsSize", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetTotalsSizeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        int GetTotalsSize(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetTransactionInProgress", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetTransactionInProgressResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        bool GetTransactionInProgress(string ConsumerID);

        /// <summary>
        /// This is one of the three operations without a ConsumerID parameter. It returns a plain
        /// string, and the contract says nothing about the encoding of that string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// EndpointAddress is a plain string, so nothing in the contract checks it as a URI. Format
        /// errors surface only when the implementation rejects the value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice, CloseDevice, OpenSession and CloseSession are separate operations with no
        /// shared token, so any pairing between them is tracked on the service, keyed by
        /// ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is an int with no stated unit or range. However long the service waits, the
        /// client channel's own send timeout still limits how long the client waits for the reply,
        /// so a long claim wait can time out on the client first.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Obj is typed as object, so the serializer writes the runtime type into the message.
        /// Primitive types cross without extra setup, but any other runtime type must be registered
        /// as a known type, or the call fails with a serialization error before it reaches the
        /// service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// The same StatisticList parameter type is used to reset, retrieve and update statistics.
        /// Only RetrieveStatistics returns data, and it returns it as a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// The reply is a CompareFirmwareResult sent by member name. A value outside its five
        /// members cannot be serialized, so the client receives a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// BeginTrans, CommitTrans and Rollback take only ConsumerID and return nothing. No
        /// transaction handle crosses the wire, so any open transaction is tied to that ID on the
        /// service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/BeginTrans", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/BeginTransResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void BeginTrans(string ConsumerID);

        /// <summary>
        /// HTotalsFile and Timeout are both plain ints. Passing them in the wrong order still
        /// compiles and still sends, so check argument order at call sites.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/ClaimFile", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/ClaimFileResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void ClaimFile(string ConsumerID, int HTotalsFile, int Timeout);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/CommitTrans", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/CommitTransResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void CommitTrans(string ConsumerID);

        /// <summary>
        /// Create returns an int, and the file operations below take an int HTotalsFile. The
        /// contract does not link these values, so any mapping between them is kept by the
        /// implementation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/Create", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/CreateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        int Create(string ConsumerID, string FileName, int Size, bool ErrorDetection);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/Delete", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/DeleteResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void Delete(string ConsumerID, string FileName);

        /// <summary>
        /// Find returns a structured FindResult, while FindByIndex returns only a string. Callers
        /// that need more than the name must use Find.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/Find", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/FindResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        FindResult Find(string ConsumerID, string FileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/FindByIndex", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/FindByIndexResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        string FindByIndex(string ConsumerID, int Index);

        /// <summary>
        /// The returned byte[] is encoded as base64 text in the reply, so it grows by about a
        /// third. For example, 3000 bytes become 4000 characters before the envelope is added.
        /// Large reads can exceed the binding's maximum received message size.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/Read", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/ReadResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        byte[] Read(string ConsumerID, int HTotalsFile, int Offset, int Count);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/RecalculateValidationData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/RecalculateValidationDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void RecalculateValidationData(string ConsumerID, int HTotalsFile);

        /// <summary>
        /// ReleaseFile, Rename, SetAll, ValidateData and RecalculateValidationData each take the
        /// int file value as given. The contract performs no range check, so a negative or unknown
        /// value is rejected only by the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/ReleaseFile", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/ReleaseFileResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void ReleaseFile(string ConsumerID, int HTotalsFile);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/Rename", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/RenameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void Rename(string ConsumerID, int HTotalsFile, string FileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/Rollback", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/RollbackResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void Rollback(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/SetAll", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/SetAllResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void SetAll(string ConsumerID, int HTotalsFile, int Value);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/ValidateData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/ValidateDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void ValidateData(string ConsumerID, int HTotalsFile);

        /// <summary>
        /// Data, Offset and Count are sent independently, and the whole Data array crosses even if
        /// Count is smaller. Nothing in the contract relates Count to Data.Length: a 10-byte array
        /// with Count 20 is sent as is, and any check is left to the implementation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/Write", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/WriteResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void Write(string ConsumerID, int HTotalsFile, byte[] Data, int Offset, int Count);

        /// <summary>
        /// This operation needs no ConsumerID, so a client can call it before it has an ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// The contract has no callback, so this reply is the only way the client receives
        /// HardTotalsEvent data. A client that never polls receives no events.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        HardTotalsEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The response type is separate from HardTotalsEvent, and the contract does not link a
        /// response to a particular polled event. Any such matching happens on the service, keyed
        /// by ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, HardTotalsEventResponse Response);

        /// <summary>
        /// This call takes no arguments and returns a string. That lets it run before the caller
        /// holds any ConsumerID to pass to the other operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// The int reply has no unit in the contract. Interpret it only against the
        /// implementation's documentation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// KeepAlive sends only ConsumerID and returns nothing. Its effect is whatever the service
        /// does on receipt, and the empty reply confirms that the message arrived.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
