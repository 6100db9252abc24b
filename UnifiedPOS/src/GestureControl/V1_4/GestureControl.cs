/*
 * Declares the WCF service contract a client uses to drive a gesture-control device over SOAP.
 * Each member is one request/reply operation, and its Action and ReplyAction strings fix the
 * message names on the wire. Device properties appear as Get/Set operation pairs rather than C#
 * properties, because OperationContractAttribute applies only to methods. Every operation except
 * GenerateConsumerID, GetEncryptedClaimedConsumerID and GetWSPOSVersion takes a ConsumerID string
 * as its first argument. Every operation also declares UposException as a typed fault, so errors
 * reach the client as a FaultException carrying that detail rather than as an untyped fault.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.GestureControl.V1_4
{
    /// <summary>
    /// The Namespace sets the XML namespace of the messages and the generated WSDL. No Name is
    /// given, so WCF uses the interface name GestureControl as the contract name. Renaming the
    /// interface or changing the namespace changes the wire contract and breaks any peer built
    /// against the current one.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public interface GestureControl
    {
        /// <summary>
        /// Each Action is the contract namespace followed by the operation name, and each
        /// ReplyAction is that Action with Response appended. WCF dispatches an incoming request by
        /// matching its Action, so both strings must stay identical to the peer's copy.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// This is the read half of a Get/Set pair. The setter below takes the same bool as its
        /// second argument, after ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// It returns void, but the operation is not marked IsOneWay, so the caller still blocks
        /// until the reply arrives. Success is signalled only by the absence of a UposException
        /// fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// It returns an int, the same type StopControl takes as its OutputID argument further
        /// down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetOutputID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetOutputIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        int GetOutputID(string ConsumerID);

        /// <summary>
        /// It returns a PowerReporting value, a type distinct from the PowerNotification used by
        /// the PowerNotify pair and the PowerState returned by GetPowerState.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// This is one of two bool capability reads about statistics. The statistics operations
        /// near the end (ResetStatistics, RetrieveStatistics, UpdateStatistics) each take a
        /// StatisticList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// This bool sits beside UpdateStatistics in the same way CapUpdateFirmware sits beside
        /// UpdateFirmware. The contract itself does not stop a caller from invoking the operation
        /// when the capability reads false.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// It returns a free-form string. CheckHealth further down returns void, and the contract
        /// places no format on this text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// There is no SetClaimed operation in the contract. Claim and Release are the operations
        /// named for changing this flag.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// This is the read half of the DeviceEnabled pair. It takes only ConsumerID, so the answer
        /// concerns whatever device that consumer's session refers to.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// The new value travels as a plain bool after ConsumerID. Any rule about which state
        /// allows enabling is enforced by the service and reported through the UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// This reads the FreezeEvents flag as a bool. It is separate from DataEventEnabled, which
        /// has its own pair above.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// This writes FreezeEvents. Like every setter here it returns void, so a rejected value
        /// surfaces only as a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// SetPowerNotify below takes the same PowerNotification type this returns, so a value read
        /// here can be written back unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// PowerNotify is the second argument, after ConsumerID, as in every other setter of the
        /// contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// GetPowerState has no setter; the contract treats power state as read-only.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// It returns a ControlState, which is separate from GetClaimed, GetDeviceEnabled and
        /// GetPowerState. Each of those is read through its own operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// This bool capability corresponds to CompareFirmwareVersion further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// This bool capability corresponds to UpdateFirmware further down. Both firmware
        /// operations take the firmware as a file name string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// The contract has two descriptions and two versions, one for the device control and one
        /// for the device service. The descriptions return strings, and the versions return the
        /// structured UposVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// It returns UposVersion rather than a string, as do GetDeviceServiceVersion and
        /// GetWSPOSVersion, so a client can compare version parts without parsing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// This returns the service-side description string, the counterpart of
        /// GetDeviceControlDescription.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// This returns the service-side version as UposVersion. It takes a ConsumerID, unlike
        /// GetWSPOSVersion, which takes none.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// This returns a string describing the physical device, alongside GetPhysicalDeviceName.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// This returns a string naming the physical device. The contract gives no length or format
        /// rule.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Every other Cap getter returns a bool or a dedicated type, but this one returns a
        /// string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapAssociatedHardTotalsDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapAssociatedHardTotalsDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        string GetCapAssociatedHardTotalsDevice(string ConsumerID);

        /// <summary>
        /// CapMotion and CapMotionCreation are separate bools, so a device can report that it
        /// supports motions while not supporting motion creation (CreateMotion), or the reverse.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapMotion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapMotionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        bool GetCapMotion(string ConsumerID);

        /// <summary>
        /// This bool capability corresponds to CreateMotion; CapMotion above corresponds to
        /// StartMotion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapMotionCreation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapMotionCreationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        bool GetCapMotionCreation(string ConsumerID);

        /// <summary>
        /// This is the pose counterpart of CapMotion and corresponds to StartPose.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapPose", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapPoseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        bool GetCapPose(string ConsumerID);

        /// <summary>
        /// This is the pose counterpart of CapMotionCreation and corresponds to CreatePose and the
        /// PoseCreationMode pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapPoseCreation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapPoseCreationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        bool GetCapPoseCreation(string ConsumerID);

        /// <summary>
        /// It returns a CapStorage, a different type from the Storage value read and written by
        /// GetStorage and SetStorage.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapStorage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetCapStorageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        CapStorage GetCapStorage(string ConsumerID);

        /// <summary>
        /// AutoMode is read and written as a plain string, not as an entry type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetAutoMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetAutoModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        string GetAutoMode(string ConsumerID);

        /// <summary>
        /// The contract does not bind this string to the entries of GetAutoModeList. A value
        /// outside that list can only be rejected by the service, through a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetAutoMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetAutoModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void SetAutoMode(string ConsumerID, string AutoMode);

        /// <summary>
        /// This returns the collection type AutoModeList, the available choices for SetAutoMode.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetAutoModeList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetAutoModeListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        AutoModeList GetAutoModeList(string ConsumerID);

        /// <summary>
        /// This returns a JointList. GetPosition further down identifies a joint by a JointID
        /// string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetJointList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetJointListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        JointList GetJointList(string ConsumerID);

        /// <summary>
        /// This returns a MotionList, the collection counterpart of the FileName strings passed to
        /// CreateMotion and StartMotion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetMotionList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetMotionListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        MotionList GetMotionList(string ConsumerID);

        /// <summary>
        /// This reads the PoseCreationMode flag as a bool. It is listed beside CapPoseCreation,
        /// which reports whether pose creation is supported at all.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetPoseCreationMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetPoseCreationModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        bool GetPoseCreationMode(string ConsumerID);

        /// <summary>
        /// This writes PoseCreationMode. Like the other setters it returns void, so a refusal
        /// arrives only as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetPoseCreationMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetPoseCreationModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void SetPoseCreationMode(string ConsumerID, bool PoseCreationMode);

        /// <summary>
        /// PoseList serves both as this return type and as the input to CreateMotion, so a list
        /// read here can be passed straight into CreateMotion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetPoseList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetPoseListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        PoseList GetPoseList(string ConsumerID);

        /// <summary>
        /// This returns a Storage value; SetStorage below takes the same type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetStorage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetStorageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        Storage GetStorage(string ConsumerID);

        /// <summary>
        /// Storage is the second argument, after ConsumerID, and the operation returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetStorage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetStorageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void SetStorage(string ConsumerID, Storage Storage);

        /// <summary>
        /// It takes no ConsumerID, so any client can call it whether or not it holds an ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// This is the only operation with an EndpointAddress argument. The value is a plain
        /// string, and the contract puts no format on it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// It takes only the ConsumerID; the device is not named in the call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// This is the counterpart of OpenDevice. It returns void, with failures reported as a
        /// UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// This is the counterpart of OpenSession. Unlike OpenSession, it takes no EndpointAddress.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// ClearInput and ClearOutput are separate operations, each taking only the ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        /// <summary>
        /// This is the output-side counterpart of ClearInput.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/ClearOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/ClearOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void ClearOutput(string ConsumerID);

        /// <summary>
        /// The level arrives as a HealthCheckLevel value. The operation returns void, and
        /// GetCheckHealthText above is the string getter beside it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is an int. The contract states no unit or range for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command and Data are ints, and Obj is typed object. DataContractSerializer can carry
        /// primitive runtime values in Obj, but any other runtime type must be a known type or
        /// serialization fails. The reply comes back as one DirectIOData value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// This is the counterpart of Claim and takes only the ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// This takes a StatisticList and returns void. The list is sent from the client to the
        /// service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// This takes a StatisticList like ResetStatistics and UpdateStatistics but returns a
        /// string rather than a list.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// This is the third statistics operation. It sends a StatisticList and returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// It takes the firmware as a string file name, not as a byte payload, and returns a
        /// CompareFirmwareResult.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// This takes the same kind of FirmwareFileName string as CompareFirmwareVersion and
        /// returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// It takes no ConsumerID, so a client can read this version before it holds any ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// It takes a FileName string and a PoseList, so motion creation builds from a list of
        /// poses. The resulting name is what StartMotion takes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/CreateMotion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/CreateMotionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void CreateMotion(string ConsumerID, string FileName, PoseList PoseList);

        /// <summary>
        /// It takes a FileName string and an int Time. The contract gives no unit for Time.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/CreatePose", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/CreatePoseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void CreatePose(string ConsumerID, string FileName, int Time);

        /// <summary>
        /// It takes a single JointID string and returns one int. Positions for several joints are
        /// written at once through SetPosition's PositionList but are read one joint per call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetPosition", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetPositionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        int GetPosition(string ConsumerID, string JointID);

        /// <summary>
        /// The bool Absolute sits beside the PositionList and Time, so one call carries both the
        /// target values and a flag for how to interpret them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetPosition", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetPositionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void SetPosition(string ConsumerID, PositionList PositionList, int Time, bool Absolute);

        /// <summary>
        /// It takes a SpeedList and an int Time, matching the shape of SetPosition except for the
        /// Absolute flag.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetSpeed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetSpeedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void SetSpeed(string ConsumerID, SpeedList SpeedList, int Time);

        /// <summary>
        /// It starts by FileName, the same kind of string given to CreateMotion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/StartMotion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/StartMotionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void StartMotion(string ConsumerID, string FileName);

        /// <summary>
        /// This is the pose counterpart of StartMotion and takes the same kind of FileName string
        /// as CreatePose.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/StartPose", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/StartPoseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void StartPose(string ConsumerID, string FileName);

        /// <summary>
        /// It takes an int OutputID, the type GetOutputID returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/StopControl", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/StopControlResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void StopControl(string ConsumerID, int OutputID);

        /// <summary>
        /// The contract has no callback, so a client learns of events by calling this operation.
        /// Each call returns one GestureControlEvent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        GestureControlEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The client's answer to a polled event goes back through this call as a
        /// GestureControlEventResponse.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, GestureControlEventResponse Response);

        /// <summary>
        /// This is one of the three operations without a ConsumerID parameter, so a client can call
        /// it before it holds any ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// This returns the session timeout as an int. The contract gives no unit for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// It takes only the ConsumerID and returns void, so its only visible outcome is success or
        /// a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
