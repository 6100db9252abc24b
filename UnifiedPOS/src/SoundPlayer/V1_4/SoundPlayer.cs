/*
 * Declares the WCF service contract for a SoundPlayer device. Each method is a request-reply
 * operation with a fixed Action URI, and each one can return a UposException as a typed SOAP
 * fault. All operations except GenerateConsumerID, GetEncryptedClaimedConsumerID and
 * GetWSPOSVersion take a ConsumerID string first, which identifies the caller on each call. Device
 * properties appear as Get/Set operation pairs, and actions such as PlaySound, Claim and
 * CheckHealth are single operations. Events reach the client as the SoundPlayerEvent that
 * PollForUPOSEvent returns, and the client answers them through SetEventResponse with a
 * SoundPlayerEventResponse.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.SoundPlayer.V1_4
{
    /// <summary>
    /// Every Action and ReplyAction below is this namespace followed by the operation name, with
    /// Response added for the reply. Client and service must use identical strings for a message to
    /// be dispatched to the right method, so renaming an operation without its Action breaks
    /// interoperability.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/")]
    public interface SoundPlayer
    {
        /// <summary>
        /// Returns an int, the same type as OutputCompleteEvent.OutputID and the OutputID parameter
        /// of StopSound.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetOutputID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetOutputIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        int GetOutputID(string ConsumerID);

        /// <summary>
        /// The GetCap operations take only a ConsumerID, and none has a Set counterpart here, so a
        /// client can read these capabilities but never change them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Reports a statistics capability as a bool. The statistics operations further down all
        /// take a StatisticList argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// Returns a bool, like GetCapStatisticsReporting. UpdateStatistics further down is the
        /// operation that takes a StatisticList to update.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// CheckHealth returns void, so any text from a health check cannot come back from that
        /// call and has to be read through this separate operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        String GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Read-only here, because claiming and releasing go through the Claim and Release
        /// operations rather than a Set operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// Forms a property pair with SetDeviceEnabled below.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// A void operation is still request-reply unless marked one-way, so the caller waits for
        /// the reply and receives a UposException fault if the service rejects the value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// Forms a property pair with SetFreezeEvents below, in the same way as DeviceEnabled.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// Uses the PowerNotification enum rather than a bool, so the value travels as the member
        /// name Disabled or Enabled.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// Read-only, and the result is a PowerState enum rather than a raw int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Read-only. ControlState has four members, with Closed as its zero value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// Pairs with CompareFirmwareVersion further down, which returns a CompareFirmwareResult
        /// for a firmware file name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// Pairs with UpdateFirmware further down, which takes the same kind of file name string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// The description and version getters that follow are all read-only, and each takes only a
        /// ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        String GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Returns a UposVersion, the same type that GetDeviceServiceVersion and GetWSPOSVersion
        /// return.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// Same shape as GetDeviceControlDescription, returning a String.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        String GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// Same return type as GetDeviceControlVersion, so a client can compare the two values
        /// directly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// Returns a String, paired with GetPhysicalDeviceName below.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        String GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// Returns a String naming the physical device, alongside the description above.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        String GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Returns a String, unlike most GetCap operations, which return a bool or an enum.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapAssociatedHardTotalsDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapAssociatedHardTotalsDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        String GetCapAssociatedHardTotalsDevice(string ConsumerID);

        /// <summary>
        /// Returns a Boolean capability flag with no setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapMultiPlay", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapMultiPlayResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        Boolean GetCapMultiPlay(string ConsumerID);

        /// <summary>
        /// Returns a CapSoundTypeList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapSoundTypeList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapSoundTypeListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        CapSoundTypeList GetCapSoundTypeList(string ConsumerID);

        /// <summary>
        /// Returns a CapStorage value, while the selected value travels as the separate Storage
        /// enum through GetStorage and SetStorage.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapStorage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapStorageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        CapStorage GetCapStorage(string ConsumerID);

        /// <summary>
        /// Returns a Boolean. GetVolume and SetVolume further down are the operations that read and
        /// write the volume itself.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapVolume", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetCapVolumeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        Boolean GetCapVolume(string ConsumerID);

        /// <summary>
        /// Read-only list returned as a DeviceSoundList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetDeviceSoundList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetDeviceSoundListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        DeviceSoundList GetDeviceSoundList(string ConsumerID);

        /// <summary>
        /// Read-only list returned as an OutputIDList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetOutputIDList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetOutputIDListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        OutputIDList GetOutputIDList(string ConsumerID);

        /// <summary>
        /// Forms a property pair with SetStorage below, both using the Storage enum.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetStorage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetStorageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        Storage GetStorage(string ConsumerID);

        /// <summary>
        /// The Storage argument is serialized by member name, so a value outside the enum's three
        /// members cannot be sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/SetStorage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/SetStorageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void SetStorage(string ConsumerID, Storage Storage);

        /// <summary>
        /// Forms a property pair with SetVolume below.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetVolume", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetVolumeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        Int32 GetVolume(string ConsumerID);

        /// <summary>
        /// Volume travels as a plain Int32, and nothing in the contract limits its range, so range
        /// checking can only happen in the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/SetVolume", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/SetVolumeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void SetVolume(string ConsumerID, Int32 Volume);

        /// <summary>
        /// Takes no ConsumerID, so a client can call it without supplying one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        String GetEncryptedClaimedConsumerID();

        /// <summary>
        /// This is the only operation that carries an EndpointAddress string alongside the
        /// ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// Takes only a ConsumerID, and CloseDevice below is its counterpart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// Counterpart of OpenDevice. CloseSession further down is the counterpart of OpenSession.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// Counterpart of OpenSession, and it also takes only a ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Void operation, so any failure reaches the caller only as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/ClearOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/ClearOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void ClearOutput(string ConsumerID);

        /// <summary>
        /// Level is a HealthCheckLevel, and the operation returns nothing, with any result text
        /// read back through GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a plain Int32, and the contract attaches no unit or range to it. Release
        /// further down is the counterpart of this operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void Claim(string ConsumerID, Int32 Timeout);

        /// <summary>
        /// Obj is declared as Object, so the serializer can send only concrete types registered as
        /// known types. The reply is a DirectIOData, the same type that DirectIOEventResponse
        /// carries.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, Int32 Command, Int32 Data, Object Obj);

        /// <summary>
        /// Counterpart of Claim. GetClaimed reports the claim state afterwards.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// Takes a StatisticList and returns nothing, so the result of the reset cannot be read
        /// from this call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Takes the same StatisticList type as ResetStatistics and UpdateStatistics, but returns
        /// its result as a String.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        String RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Takes a StatisticList and returns nothing. Its availability can be read first through
        /// GetCapUpdateStatistics.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Takes a firmware file name string and returns one of the five CompareFirmwareResult
        /// members.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes the same file name string as CompareFirmwareVersion and returns nothing, so
        /// failures arrive only as UposException faults.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes no ConsumerID, so a client can read this version before it has one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Returns nothing, while StopSound needs an Int32 OutputID. GetOutputID, GetOutputIDList
        /// and OutputCompleteEvent.OutputID are where this contract hands such numbers back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/PlaySound", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/PlaySoundResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void PlaySound(string ConsumerID, string FileName, Boolean Loop);

        /// <summary>
        /// OutputID is an Int32 and is not tied in the contract to any earlier PlaySound call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/StopSound", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/StopSoundResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void StopSound(string ConsumerID, Int32 OutputID);

        /// <summary>
        /// Returns a SoundPlayerEvent whose non-null property shows which of the four event kinds
        /// arrived.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        SoundPlayerEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The reply wrapper has one slot per event kind, named after the event with Response
        /// added. The ReplyAction here ends in ResponseResponse because the operation name already
        /// ends in Response.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, SoundPlayerEventResponse Response);

        /// <summary>
        /// Takes no arguments and returns a string, the same type as the ConsumerID parameter of
        /// the other operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns a plain int, and the contract gives it no unit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Carries only the ConsumerID and returns nothing, so a successful reply is its only
        /// result.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
