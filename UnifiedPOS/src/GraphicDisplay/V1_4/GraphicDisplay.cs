/*
 * Declares the WCF service contract through which a remote client drives a graphic display device.
 * Each method maps to one SOAP operation with a fixed request Action and reply Action, and each
 * may return a typed UposException fault. All but three operations take a ConsumerID string as
 * their first argument. GenerateConsumerID, GetWSPOSVersion and GetEncryptedClaimedConsumerID take
 * no arguments at all. Device state such as the enabled flags, brightness, volume, storage and the
 * image and video types is exposed as separate Get and Set operations. No callback contract is
 * declared, so events come back to the client through PollForUPOSEvent and are answered with
 * SetEventResponse.
 */
using System;
using System.ServiceModel;
namespace UnifiedPOS.GraphicDisplay.V1_4 {
    /// <summary>
    /// Only Namespace is set, so WCF takes the contract name from the interface name; renaming the
    /// interface or changing the namespace changes the qualified contract name that existing
    /// clients bind to. No CallbackContract is given, so the service has no channel for calling
    /// into the client.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public interface GraphicDisplay {
        
        /// <summary>
        /// Every Action here is the SOAP action header the dispatcher matches incoming requests
        /// against, so it must stay byte-for-byte what clients send. The FaultContract lets the
        /// service throw FaultException of UposException and have the client receive the typed
        /// detail instead of a generic fault. Parameter names such as ConsumerID become element
        /// names in the wrapped message, so renaming one breaks existing clients.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapCompareFirmwareVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapCompareFirmwareVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);
        
        /// <summary>
        /// Unlike the neighbouring capability queries, this one returns a PowerReporting value
        /// rather than a bool. It has no matching Set operation, so from the client's side it is
        /// read-only.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapPowerReporting", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapPowerReportingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.PowerReporting GetCapPowerReporting(string ConsumerID);
        
        /// <summary>
        /// Read-only flag. Together with GetCapUpdateStatistics it is one of the two statistics
        /// capability queries; the operations that actually move statistics (RetrieveStatistics,
        /// ResetStatistics, UpdateStatistics) appear near the end and each takes a StatisticList.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapStatisticsReporting", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapStatisticsReportingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);
        
        /// <summary>
        /// Pairs by name with UpdateFirmware, as GetCapCompareFirmwareVersion pairs with
        /// CompareFirmwareVersion. Both of those operations take only a FirmwareFileName string, so
        /// a client can query these flags before sending a name.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapUpdateFirmware", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapUpdateFirmwareResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);
        
        /// <summary>
        /// Read-only flag, paired by name with UpdateStatistics, which takes a StatisticList and
        /// returns nothing.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapUpdateStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapUpdateStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);
        
        /// <summary>
        /// Returns a string, whereas CheckHealth returns void. Any text tied to a health check
        /// therefore needs this separate request-and-reply after CheckHealth has been called.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCheckHealthText", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCheckHealthTextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        string GetCheckHealthText(string ConsumerID);
        
        /// <summary>
        /// Read-only bool. The contract has no SetClaimed; the only operations whose names touch
        /// this state are Claim, which also carries an int Timeout, and Release.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetClaimed", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetClaimedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// Returns a plain int count. It is read-only: ClearInput is the nearest operation by name,
        /// and it returns nothing.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDataCount", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDataCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        int GetDataCount(string ConsumerID);
        
        /// <summary>
        /// The Get and Set operations for a property are separate round trips. Nothing in the
        /// contract makes a Set and a later Get atomic, so another consumer's write can land in
        /// between.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDataEventEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDataEventEnabledResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        bool GetDataEventEnabled(string ConsumerID);
        
        /// <summary>
        /// The setter is void but not one-way, because IsOneWay is left at its default of false.
        /// The caller therefore blocks until the reply arrives, and a UposException fault surfaces
        /// at the caller.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetDataEventEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetDataEventEnabledResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);
        
        /// <summary>
        /// Read side of the DeviceEnabled pair; the value is a bool scoped by the ConsumerID passed
        /// in.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDeviceEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDeviceEnabledResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        bool GetDeviceEnabled(string ConsumerID);
        
        /// <summary>
        /// Write side of the DeviceEnabled pair. Like every setter here, it returns no value, so a
        /// client that needs the resulting state must call GetDeviceEnabled.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetDeviceEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetDeviceEnabledResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);
        
        /// <summary>
        /// Read side of the FreezeEvents pair. It is separate from GetDataEventEnabled, even though
        /// both concern events.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetFreezeEvents", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetFreezeEventsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        bool GetFreezeEvents(string ConsumerID);
        
        /// <summary>
        /// Write side of the FreezeEvents pair. Events themselves are fetched only by polling
        /// PollForUPOSEvent, so this flag and that poll act on the same per-consumer channel from
        /// the client's side.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetFreezeEvents", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetFreezeEventsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);
        
        /// <summary>
        /// Returns an int with no setter in the contract. A client reads it after output
        /// operations; it cannot assign it.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetOutputID", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetOutputIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        int GetOutputID(string ConsumerID);
        
        /// <summary>
        /// Read side of a pair typed with PowerNotification rather than bool, so a client must
        /// handle whatever members that type defines, not just true and false.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetPowerNotify", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetPowerNotifyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.PowerNotification GetPowerNotify(string ConsumerID);
        
        /// <summary>
        /// Takes the same PowerNotification type that GetPowerNotify returns, so a value read can
        /// be written back unchanged.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetPowerNotify", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetPowerNotifyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void SetPowerNotify(string ConsumerID, UnifiedPOS.GraphicDisplay.V1_4.PowerNotification PowerNotify);
        
        /// <summary>
        /// Read-only PowerState value. There is no SetPowerState, so the power state cannot be
        /// written through this contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetPowerState", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetPowerStateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.PowerState GetPowerState(string ConsumerID);
        
        /// <summary>
        /// Returns a ControlState value; like GetPowerState it has no setter and reflects state
        /// that other operations change.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetState", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetStateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.ControlState GetState(string ConsumerID);
        
        /// <summary>
        /// Description and version getters come in pairs for the control and the service. The
        /// descriptions are strings and the versions are UposVersion values, all read-only.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDeviceControlDescription", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDeviceControlDescriptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        string GetDeviceControlDescription(string ConsumerID);
        
        /// <summary>
        /// Returns a structured UposVersion rather than a string, the same type that
        /// GetDeviceServiceVersion and GetWSPOSVersion return.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDeviceControlVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDeviceControlVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID);
        
        /// <summary>
        /// String description of the service side, read-only, mirroring
        /// GetDeviceControlDescription.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDeviceServiceDescription", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDeviceServiceDescriptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        string GetDeviceServiceDescription(string ConsumerID);
        
        /// <summary>
        /// UposVersion for the service side. It still takes a ConsumerID, unlike GetWSPOSVersion,
        /// which returns the same type with no arguments.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDeviceServiceVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDeviceServiceVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID);
        
        /// <summary>
        /// Read-only string describing the physical device, paired with GetPhysicalDeviceName.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetPhysicalDeviceDescription", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetPhysicalDeviceDescriptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);
        
        /// <summary>
        /// Read-only string name; like every other string returned here, it crosses the wire as-is,
        /// with no format imposed by the contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetPhysicalDeviceName", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetPhysicalDeviceNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        string GetPhysicalDeviceName(string ConsumerID);
        
        /// <summary>
        /// Although named as a capability, this query returns a string rather than the bool that
        /// the other GetCap operations return, so callers must not treat it as a flag.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapAssociatedHardTotalsDevice", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapAssociatedHardTotalsDeviceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        string GetCapAssociatedHardTotalsDevice(string ConsumerID);

        /// <summary>
        /// Read-only flag that sits next to the GetBrightness and SetBrightness pair further down;
        /// the contract itself does not tie the two together.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapBrightness", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapBrightnessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        bool GetCapBrightness(string ConsumerID);
        
        /// <summary>
        /// Read-only flag placed alongside ImageType, ImageTypeList and LoadImage by name.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapImageType", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapImageTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        bool GetCapImageType(string ConsumerID);
        
        /// <summary>
        /// Returns a CapStorage value rather than a bool; GetStorage and SetStorage use a separate
        /// Storage type.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapStorage", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapStorageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.CapStorage GetCapStorage(string ConsumerID);
        
        /// <summary>
        /// Flags for URL navigation; GoURLBack and GoURLForward are the operations they name.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapURLBack", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapURLBackResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        bool GetCapURLBack(string ConsumerID);
        
        /// <summary>
        /// Forward counterpart of GetCapURLBack, read-only.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapURLForward", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapURLForwardResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        bool GetCapURLForward(string ConsumerID);
        
        /// <summary>
        /// Read-only flag placed alongside VideoType, VideoTypeList, PlayVideo and StopVideo by
        /// name.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapVideoType", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapVideoTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        bool GetCapVideoType(string ConsumerID);
        
        /// <summary>
        /// Read-only flag placed alongside the GetVolume and SetVolume pair.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapVolume", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetCapVolumeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        bool GetCapVolume(string ConsumerID);

        /// <summary>
        /// Returns an int. The contract places no bounds on it; any range is decided by the service
        /// implementation.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetBrightness", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetBrightnessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        int GetBrightness(string ConsumerID);
        
        /// <summary>
        /// Accepts any int on the wire. A value the service rejects comes back as a UposException
        /// fault, not a return code, because the method is void.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetBrightness", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetBrightnessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void SetBrightness(string ConsumerID, int Brightness);
        
        /// <summary>
        /// Read side of the DisplayMode pair, typed with the DisplayMode type rather than an int.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDisplayMode", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetDisplayModeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.DisplayMode GetDisplayMode(string ConsumerID);
        
        /// <summary>
        /// Takes the same DisplayMode type that GetDisplayMode returns, so a read value can be
        /// written back unchanged.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetDisplayMode", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetDisplayModeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void SetDisplayMode(string ConsumerID, UnifiedPOS.GraphicDisplay.V1_4.DisplayMode DisplayMode);
        
        /// <summary>
        /// ImageType is a free string on the wire. GetImageTypeList returns the structured
        /// ImageTypeList, which a client can use to choose a value to pass to SetImageType.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetImageType", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetImageTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        string GetImageType(string ConsumerID);
        
        /// <summary>
        /// The contract does not check the string against GetImageTypeList; any such check happens
        /// in the implementation and fails as a fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetImageType", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetImageTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void SetImageType(string ConsumerID, string ImageType);
        
        /// <summary>
        /// Returns an ImageTypeList object instead of a delimited string, so the client gets the
        /// entries already structured.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetImageTypeList", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetImageTypeListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.ImageTypeList GetImageTypeList(string ConsumerID);
        
        /// <summary>
        /// Read-only LoadStatus value. The operations that start loads (LoadImage, LoadURL,
        /// UpdateURLPage) all return void, so a client needs this getter, or the event poll, to
        /// learn how a load went.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetLoadStatus", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetLoadStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.LoadStatus GetLoadStatus(string ConsumerID);
        
        /// <summary>
        /// Read side of the Storage pair. This type differs from the CapStorage returned by
        /// GetCapStorage.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetStorage", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetStorageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.Storage GetStorage(string ConsumerID);
        
        /// <summary>
        /// Write side of the Storage pair, taking a Storage value that a later LoadImage or LoadURL
        /// call is not told about explicitly.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetStorage", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetStorageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void SetStorage(string ConsumerID, UnifiedPOS.GraphicDisplay.V1_4.Storage Storage);
        
        /// <summary>
        /// Read-only string. The contract has no SetURL; the URL changes only through LoadURL,
        /// GoURLBack, GoURLForward and similar operations.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetURL", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetURLResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        string GetURL(string ConsumerID);
        
        /// <summary>
        /// Read side of the VideoType string pair, mirroring ImageType.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetVideoType", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetVideoTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        string GetVideoType(string ConsumerID);
        
        /// <summary>
        /// Free string like SetImageType; the allowed values come from GetVideoTypeList, not from
        /// the contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetVideoType", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetVideoTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void SetVideoType(string ConsumerID, string VideoType);
        
        /// <summary>
        /// Returns a structured VideoTypeList, the counterpart of GetImageTypeList.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetVideoTypeList", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetVideoTypeListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.VideoTypeList GetVideoTypeList(string ConsumerID);
        
        /// <summary>
        /// Returns an int volume with no bounds declared in the contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetVolume", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetVolumeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        int GetVolume(string ConsumerID);
        
        /// <summary>
        /// Any int is accepted on the wire; rejection, if any, arrives as a UposException fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetVolume", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetVolumeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void SetVolume(string ConsumerID, int Volume);
        
        /// <summary>
        /// Timeout is a plain int; the contract fixes neither its unit nor a special value, so
        /// those rules live in the implementation. The reply is only sent when the service
        /// finishes, so a long Timeout can outlast the client binding's send timeout.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/Claim", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/ClaimResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void Claim(string ConsumerID, int Timeout);
        
        /// <summary>
        /// Takes only the ConsumerID, so the claim being released is identified by that string
        /// alone.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/Release", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/ReleaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// Level is a HealthCheckLevel value. The method returns nothing; any text produced is read
        /// separately through GetCheckHealthText.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/CheckHealth", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/CheckHealthResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void CheckHealth(string ConsumerID, UnifiedPOS.GraphicDisplay.V1_4.HealthCheckLevel Level);
        
        /// <summary>
        /// Void and argument-free apart from the ConsumerID. GetDataCount is the read-only count
        /// nearest to it by name.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/ClearInput", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/ClearInputResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void ClearInput(string ConsumerID);
        
        /// <summary>
        /// Output counterpart of ClearInput, also void.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/ClearOutput", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/ClearOutputResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void ClearOutput(string ConsumerID);
        
        /// <summary>
        /// Command and Data are plain ints, and Obj is typed as object. With WCF's default
        /// serializer, any concrete type sent in Obj must be known to the serializer, for example
        /// as a known type, or the call fails during serialization. The reply is a DirectIOData
        /// object rather than out or ref parameters.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/DirectIO", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/DirectIOResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Sends only a file name string, not the file's bytes, so the name must resolve on the
        /// service side. The outcome comes back as a CompareFirmwareResult value.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/CompareFirmwareVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/CompareFirmwareVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);
        
        /// <summary>
        /// Takes a StatisticList naming what to reset and returns nothing, so success is signalled
        /// only by the absence of a fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/ResetStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/ResetStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void ResetStatistics(string ConsumerID, UnifiedPOS.GraphicDisplay.V1_4.StatisticList StatisticsBuffer);
        
        /// <summary>
        /// Takes the same StatisticList type as ResetStatistics but returns the statistics as a
        /// single string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/RetrieveStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/RetrieveStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        string RetrieveStatistics(string ConsumerID, UnifiedPOS.GraphicDisplay.V1_4.StatisticList StatisticsBuffer);
        
        /// <summary>
        /// Like CompareFirmwareVersion, this sends only a file name, so the firmware file must be
        /// reachable from the service. The void reply arrives when the service returns, which is
        /// not necessarily when any device-side update completes.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UpdateFirmware", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UpdateFirmwareResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);
        
        /// <summary>
        /// Takes a StatisticList and returns nothing; it is the write counterpart of
        /// RetrieveStatistics.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UpdateStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UpdateStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void UpdateStatistics(string ConsumerID, UnifiedPOS.GraphicDisplay.V1_4.StatisticList StatisticsBuffer);
        
        /// <summary>
        /// Void operation with no arguments beyond the ConsumerID; load progress is read through
        /// GetLoadStatus.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/CancelURLLoading", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/CancelURLLoadingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void CancelURLLoading(string ConsumerID);
        
        /// <summary>
        /// Navigation operations carry no target; the service keeps the history, and GetCapURLBack
        /// reports whether this one is supported.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GoURLBack", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GoURLBackResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void GoURLBack(string ConsumerID);
        
        /// <summary>
        /// Forward counterpart of GoURLBack, reported by GetCapURLForward.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GoURLForward", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GoURLForwardResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void GoURLForward(string ConsumerID);
        
        /// <summary>
        /// FileName is only a string, so no image data travels in the request and the name must
        /// mean something to the service. ImageType and Storage are set through their own setters,
        /// not passed here.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/LoadImage", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/LoadImageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void LoadImage(string ConsumerID, string FileName);
        
        /// <summary>
        /// The URL string is the only input; GetURL later returns the current one, and
        /// CancelURLLoading and GetLoadStatus manage the load.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/LoadURL", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/LoadURLResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void LoadURL(string ConsumerID, string URL);
        
        /// <summary>
        /// FileName is sent by name as in LoadImage. Loop is a bool chosen per call rather than a
        /// property, so each PlayVideo call states it again.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/PlayVideo", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/PlayVideoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void PlayVideo(string ConsumerID, string FileName, bool Loop);
        
        /// <summary>
        /// Takes no arguments beyond the ConsumerID, so it does not name which playback to stop.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/StopVideo", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/StopVideoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void StopVideo(string ConsumerID);
        
        /// <summary>
        /// Void with no URL argument; it acts on whatever page the service currently holds from
        /// LoadURL.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UpdateURLPage", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UpdateURLPageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void UpdateURLPage(string ConsumerID);
        
        /// <summary>
        /// One of the three operations with no ConsumerID, so it can be called before a client has
        /// an ID. It returns the same UposVersion type as the version getters.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetWSPOSVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetWSPOSVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.UposVersion GetWSPOSVersion();
        
        /// <summary>
        /// Takes no arguments and returns a string, so a client with no ID yet can still call it;
        /// all but three of the other operations require a ConsumerID string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GenerateConsumerID", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GenerateConsumerIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        string GenerateConsumerID();
        
        /// <summary>
        /// EndpointAddress is passed as a plain string, not as a WCF EndpointAddress object, so the
        /// contract does not validate its format.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/OpenSession", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/OpenSessionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);
        
        /// <summary>
        /// Takes only the ConsumerID; it is the counterpart of OpenSession.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/CloseSession", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/CloseSessionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void CloseSession(string ConsumerID);
        
        /// <summary>
        /// Returns an int timeout for the consumer's session. The contract does not fix its unit;
        /// KeepAlive is the operation placed next to it.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetProviderSessionTimeout", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetProviderSessionTimeoutResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        int GetProviderSessionTimeout(string ConsumerID);
        
        /// <summary>
        /// Void and argument-free apart from the ConsumerID. Its only effect visible in the
        /// contract is a successful reply or a fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/KeepAlive", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/KeepAliveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void KeepAlive(string ConsumerID);
        
        /// <summary>
        /// Opening and closing the device are separate from opening and closing the session. Each
        /// takes only the ConsumerID.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/OpenDevice", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/OpenDeviceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void OpenDevice(string ConsumerID);
        
        /// <summary>
        /// Counterpart of OpenDevice, also taking only the ConsumerID.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/CloseDevice", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/CloseDeviceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void CloseDevice(string ConsumerID);
        
        /// <summary>
        /// Because the contract has no callback, this request-and-reply call is how a client
        /// receives a GraphicDisplayEvent. Each call returns at most one event object, so a client
        /// must call it repeatedly.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/PollForUPOSEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/PollForUPOSEventResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        UnifiedPOS.GraphicDisplay.V1_4.GraphicDisplayEvent PollForUPOSEvent(string ConsumerID);
        
        /// <summary>
        /// Sends a GraphicDisplayEventResponse back to the service. It is a separate call, so the
        /// contract does not link it to a specific event returned earlier by PollForUPOSEvent.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetEventResponse", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/SetEventResponseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        void SetEventResponse(string ConsumerID, UnifiedPOS.GraphicDisplay.V1_4.GraphicDisplayEventResponse EventResponse);
        
        /// <summary>
        /// Takes no arguments and returns a string. It is one of the three operations callable
        /// without a ConsumerID, so anyone reaching the endpoint can call it.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetEncryptedClaimedConsumerID", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/GetEncryptedClaimedConsumerIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.GraphicDisplay.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/UposException", Name="UposException")]
        string GetEncryptedClaimedConsumerID();
    }
}
