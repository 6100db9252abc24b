namespace UnifiedPOS.VideoCapture.V1_4 {
    using System.ServiceModel;


    /// <summary>
    /// 
    ///        This is the specification for the VideoCapture Device Service.
    ///      
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/")]
    public interface VideoCapture
    {
        
        /// <summary>
        /// Method  : GetCapCompareFirmwareVersion
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapCompareFirmwareVersion &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapCompareFirmwareVersion property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapCompareFirmwareVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapCompareFirmwareVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// Method  : GetCapPowerReporting
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: PowerReporting
        /// Usage: GetCapPowerReporting &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapPowerReporting property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapPowerReporting", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapPowerReportingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Method  : GetCapStatisticsReporting
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapStatisticsReporting &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapStatisticsReporting property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapStatisticsReporting", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapStatisticsReportingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// Method  : GetCapUpdateFirmware
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapUpdateFirmware &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapUpdateFirmware property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapUpdateFirmware", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapUpdateFirmwareResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// Method  : GetCapUpdateStatistics
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapUpdateStatistics &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapUpdateStatistics property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapUpdateStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapUpdateStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Method  : GetCheckHealthText
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: String
        /// Usage: GetCheckHealthText &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CheckHealthText property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCheckHealthText", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCheckHealthTextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Method  : GetClaimed
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetClaimed &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          Claimed property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetClaimed", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetClaimedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// Method  : SetDataEventEnabled
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: DataEventEnabled
        ///           Type: Boolean
        ///           Description:  Set DataEventEnabled property value.
        /// Return: void
        /// Usage: SetDataEventEnabled &lt; ConsumerID &gt; &lt; DataEventEnabled &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          DataEventEnabled property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetDataEventEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetDataEventEnabledResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetDataCount", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetDataCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        int GetDataCount(string ConsumerID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetDataEventEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetDataEventEnabledResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetAutoDisable", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetAutoDisableResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetAutoDisable(string ConsumerID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetAutoDisable", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetAutoDisableResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/ClearInputProperties", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/ClearInputPropertiesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void ClearInputProperties(string ConsumerID);

        /// <summary>
        /// Method  : GetDeviceEnabled
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetDeviceEnabled &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          DeviceEnabled property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetDeviceEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetDeviceEnabledResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Method  : SetDeviceEnabled
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: DeviceEnabled
        ///           Type: Boolean
        ///           Description:  Set DeviceEnabled property value.
        /// Return: void
        /// Usage: SetDeviceEnabled &lt; ConsumerID &gt; &lt; DeviceEnabled &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          DeviceEnabled property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetDeviceEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetDeviceEnabledResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// Method  : GetFreezeEvents
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetFreezeEvents &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          FreezeEvents property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetFreezeEvents", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetFreezeEventsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// Method  : SetFreezeEvents
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: FreezeEvents
        ///           Type: Boolean
        ///           Description:  Set FreezeEvents property value.
        /// Return: void
        /// Usage: SetFreezeEvents &lt; ConsumerID &gt; &lt; FreezeEvents &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          FreezeEvents property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetFreezeEvents", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetFreezeEventsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// Method  : GetPowerNotify
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: PowerNotification
        /// Usage: GetPowerNotify &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          PowerNotify property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPowerNotify", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPowerNotifyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// Method  : SetPowerNotify
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: PowerNotify
        ///           Type: PowerNotification
        ///           Description:  Set PowerNotify property value.
        /// Return: void
        /// Usage: SetPowerNotify &lt; ConsumerID &gt; &lt; PowerNotify &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          PowerNotify property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetPowerNotify", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetPowerNotifyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetPowerNotify(string ConsumerID, UnifiedPOS.VideoCapture.V1_4.PowerNotification PowerNotify);

        /// <summary>
        /// Method  : GetPowerState
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: PowerState
        /// Usage: GetPowerState &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          PowerState property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPowerState", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPowerStateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Method  : GetState
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: ControlState
        /// Usage: GetState &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          State property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetState", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetStateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// Method  : GetDeviceControlDescription
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: String
        /// Usage: GetDeviceControlDescription &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          DeviceControlDescription property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetDeviceControlDescription", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetDeviceControlDescriptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Method  : GetDeviceControlVersion
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: UposVersion
        /// Usage: GetDeviceControlVersion &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          DeviceControlVersion property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetDeviceControlVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetDeviceControlVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        UnifiedPOS.VideoCapture.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// Method  : GetDeviceServiceDescription
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: String
        /// Usage: GetDeviceServiceDescription &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          DeviceServiceDescription property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetDeviceServiceDescription", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetDeviceServiceDescriptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// Method  : GetDeviceServiceVersion
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: UposVersion
        /// Usage: GetDeviceServiceVersion &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          DeviceServiceVersion property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetDeviceServiceVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetDeviceServiceVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        UnifiedPOS.VideoCapture.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// Method  : GetPhysicalDeviceDescription
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: String
        /// Usage: GetPhysicalDeviceDescription &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          PhysicalDeviceDescription property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhysicalDeviceDescription", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhysicalDeviceDescriptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// Method  : GetPhysicalDeviceName
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: String
        /// Usage: GetPhysicalDeviceName &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          PhysicalDeviceName property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhysicalDeviceName", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhysicalDeviceNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Method  : GetCapAssociatedHardTotalsDevice
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: String
        /// Usage: GetCapAssociatedHardTotalsDevice &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapAssociatedHardTotalsDevice property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapAssociatedHardTotalsDevice", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapAssociatedHardTotalsDeviceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        string GetCapAssociatedHardTotalsDevice(string ConsumerID);

        /// <summary>
        /// Method  : GetCapAutoExposure
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapAutoExposure &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapAutoExposure property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapAutoExposure", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapAutoExposureResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapAutoExposure(string ConsumerID);

        /// <summary>
        /// Method  : GetCapAutoFocus
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapAutoFocus &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapAutoFocus property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapAutoFocus", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapAutoFocusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapAutoFocus(string ConsumerID);

        /// <summary>
        /// Method  : GetCapAutoGain
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapAutoGain &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapAutoGain property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapAutoGain", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapAutoGainResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapAutoGain(string ConsumerID);

        /// <summary>
        /// Method  : GetCapAutoWhiteBalance
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapAutoWhiteBalance &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapAutoWhiteBalance property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapAutoWhiteBalance", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapAutoWhiteBalanceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapAutoWhiteBalance(string ConsumerID);

        /// <summary>
        /// Method  : GetCapBrightness
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapBrightness &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapBrightness property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapBrightness", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapBrightnessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapBrightness(string ConsumerID);

        /// <summary>
        /// Method  : GetCapContrast
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapContrast &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapContrast property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapContrast", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapContrastResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapContrast(string ConsumerID);

        /// <summary>
        /// Method  : GetCapExposure
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapExposure &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapExposure property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapExposure", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapExposureResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapExposure(string ConsumerID);

        /// <summary>
        /// Method  : GetCapGain
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapGain &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapGain property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapGain", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapGainResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapGain(string ConsumerID);

        /// <summary>
        /// Method  : GetCapHorizontalFlip
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapHorizontalFlip &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapHorizontalFlip property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapHorizontalFlip", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapHorizontalFlipResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapHorizontalFlip(string ConsumerID);

        /// <summary>
        /// Method  : GetCapHue
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapHue &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapHue property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapHue", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapHueResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapHue(string ConsumerID);

        /// <summary>
        /// Method  : GetCapPhoto
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapPhoto &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapPhoto property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapPhoto", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapPhotoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapPhoto(string ConsumerID);

        /// <summary>
        /// Method  : GetCapPhotoColorSpace
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapPhotoColorSpace &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapPhotoColorSpace property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapPhotoColorSpace", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapPhotoColorSpaceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapPhotoColorSpace(string ConsumerID);

        /// <summary>
        /// Method  : GetCapPhotoFrameRate
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapPhotoFrameRate &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapPhotoFrameRate property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapPhotoFrameRate", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapPhotoFrameRateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapPhotoFrameRate(string ConsumerID);

        /// <summary>
        /// Method  : GetCapPhotoResolution
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapPhotoResolution &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapPhotoResolution property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapPhotoResolution", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapPhotoResolutionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapPhotoResolution(string ConsumerID);

        /// <summary>
        /// Method  : GetCapPhotoType
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapPhotoType &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapPhotoType property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapPhotoType", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapPhotoTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapPhotoType(string ConsumerID);

        /// <summary>
        /// Method  : GetCapSaturation
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapSaturation &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapSaturation property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapSaturation", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapSaturationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapSaturation(string ConsumerID);

        /// <summary>
        /// Method  : GetCapStorage
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: CapStorage
        /// Usage: GetCapStorage &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapStorage property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapStorage", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapStorageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        CapStorage GetCapStorage(string ConsumerID);

        /// <summary>
        /// Method  : GetCapVerticalFlip
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapVerticalFlip &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapVerticalFlip property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapVerticalFlip", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapVerticalFlipResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapVerticalFlip(string ConsumerID);

        /// <summary>
        /// Method  : GetCapVideo
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapVideo &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapVideo property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapVideo", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapVideoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapVideo(string ConsumerID);

        /// <summary>
        /// Method  : GetCapVideoColorSpace
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapVideoColorSpace &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapVideoColorSpace property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapVideoColorSpace", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapVideoColorSpaceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapVideoColorSpace(string ConsumerID);

        /// <summary>
        /// Method  : GetCapVideoFrameRate
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapVideoFrameRate &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapVideoFrameRate property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapVideoFrameRate", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapVideoFrameRateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapVideoFrameRate(string ConsumerID);

        /// <summary>
        /// Method  : GetCapVideoResolution
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapVideoResolution &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapVideoResolution property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapVideoResolution", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapVideoResolutionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapVideoResolution(string ConsumerID);

        /// <summary>
        /// Method  : GetCapVideoType
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetCapVideoType &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          CapVideoType property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapVideoType", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetCapVideoTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetCapVideoType(string ConsumerID);

        /// <summary>
        /// Method  : GetAutoExposure
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetAutoExposure &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          AutoExposure property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetAutoExposure", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetAutoExposureResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetAutoExposure(string ConsumerID);

        /// <summary>
        /// Method  : SetAutoExposure
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: AutoExposure
        ///           Type: Boolean
        ///           Description:  Set AutoExposure property value.
        /// Return: void
        /// Usage: SetAutoExposure &lt; ConsumerID &gt; &lt; AutoExposure &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          AutoExposure property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetAutoExposure", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetAutoExposureResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetAutoExposure(string ConsumerID, bool AutoExposure);

        /// <summary>
        /// Method  : GetAutoFocus
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetAutoFocus &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          AutoFocus property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetAutoFocus", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetAutoFocusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetAutoFocus(string ConsumerID);

        /// <summary>
        /// Method  : SetAutoFocus
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: AutoFocus
        ///           Type: Boolean
        ///           Description:  Set AutoFocus property value.
        /// Return: void
        /// Usage: SetAutoFocus &lt; ConsumerID &gt; &lt; AutoFocus &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          AutoFocus property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetAutoFocus", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetAutoFocusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetAutoFocus(string ConsumerID, bool AutoFocus);

        /// <summary>
        /// Method  : GetAutoGain
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetAutoGain &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          AutoGain property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetAutoGain", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetAutoGainResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetAutoGain(string ConsumerID);

        /// <summary>
        /// Method  : SetAutoGain
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: AutoGain
        ///           Type: Boolean
        ///           Description:  Set AutoGain property value.
        /// Return: void
        /// Usage: SetAutoGain &lt; ConsumerID &gt; &lt; AutoGain &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          AutoGain property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetAutoGain", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetAutoGainResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetAutoGain(string ConsumerID, bool AutoGain);

        /// <summary>
        /// Method  : GetAutoWhiteBalance
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetAutoWhiteBalance &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          AutoWhiteBalance property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetAutoWhiteBalance", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetAutoWhiteBalanceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetAutoWhiteBalance(string ConsumerID);

        /// <summary>
        /// Method  : SetAutoWhiteBalance
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: AutoWhiteBalance
        ///           Type: Boolean
        ///           Description:  Set AutoWhiteBalance property value.
        /// Return: void
        /// Usage: SetAutoWhiteBalance &lt; ConsumerID &gt; &lt; AutoWhiteBalance &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          AutoWhiteBalance property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetAutoWhiteBalance", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetAutoWhiteBalanceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetAutoWhiteBalance(string ConsumerID, bool AutoWhiteBalance);

        /// <summary>
        /// Method  : GetBrightness
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Int
        /// Usage: GetBrightness &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          Brightness property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetBrightness", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetBrightnessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        int GetBrightness(string ConsumerID);

        /// <summary>
        /// Method  : SetBrightness
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: Brightness
        ///           Type: Int
        ///           Description:  Set Brightness property value.
        /// Return: void
        /// Usage: SetBrightness &lt; ConsumerID &gt; &lt; Brightness &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          Brightness property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetBrightness", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetBrightnessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetBrightness(string ConsumerID, int Brightness);

        /// <summary>
        /// Method  : GetContrast
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Int
        /// Usage: GetContrast &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          Contrast property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetContrast", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetContrastResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        int GetContrast(string ConsumerID);

        /// <summary>
        /// Method  : SetContrast
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: Contrast
        ///           Type: Int
        ///           Description:  Set Contrast property value.
        /// Return: void
        /// Usage: SetContrast &lt; ConsumerID &gt; &lt; Contrast &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          Contrast property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetContrast", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetContrastResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetContrast(string ConsumerID, int Contrast);

        /// <summary>
        /// Method  : GetExposure
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Int
        /// Usage: GetExposure &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          Exposure property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetExposure", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetExposureResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        int GetExposure(string ConsumerID);

        /// <summary>
        /// Method  : SetExposure
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: Exposure
        ///           Type: Int
        ///           Description:  Set Exposure property value.
        /// Return: void
        /// Usage: SetExposure &lt; ConsumerID &gt; &lt; Exposure &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          Exposure property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetExposure", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetExposureResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetExposure(string ConsumerID, int Exposure);

        /// <summary>
        /// Method  : GetGain
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Int
        /// Usage: GetGain &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          Gain property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetGain", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetGainResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        int GetGain(string ConsumerID);

        /// <summary>
        /// Method  : SetGain
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: Gain
        ///           Type: Int
        ///           Description:  Set Gain property value.
        /// Return: void
        /// Usage: SetGain &lt; ConsumerID &gt; &lt; Gain &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          Gain property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetGain", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetGainResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetGain(string ConsumerID, int Gain);

        /// <summary>
        /// Method  : GetHorizontalFlip
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetHorizontalFlip &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          HorizontalFlip property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetHorizontalFlip", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetHorizontalFlipResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetHorizontalFlip(string ConsumerID);

        /// <summary>
        /// Method  : SetHorizontalFlip
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: HorizontalFlip
        ///           Type: Boolean
        ///           Description:  Set HorizontalFlip property value.
        /// Return: void
        /// Usage: SetHorizontalFlip &lt; ConsumerID &gt; &lt; HorizontalFlip &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          HorizontalFlip property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetHorizontalFlip", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetHorizontalFlipResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetHorizontalFlip(string ConsumerID, bool HorizontalFlip);

        /// <summary>
        /// Method  : GetHue
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Int
        /// Usage: GetHue &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          Hue property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetHue", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetHueResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        int GetHue(string ConsumerID);

        /// <summary>
        /// Method  : SetHue
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: Hue
        ///           Type: Int
        ///           Description:  Set Hue property value.
        /// Return: void
        /// Usage: SetHue &lt; ConsumerID &gt; &lt; Hue &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          Hue property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetHue", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetHueResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetHue(string ConsumerID, int Hue);

        /// <summary>
        /// Method  : GetPhotoColorSpace
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: String
        /// Usage: GetPhotoColorSpace &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          PhotoColorSpace property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoColorSpace", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoColorSpaceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        string GetPhotoColorSpace(string ConsumerID);

        /// <summary>
        /// Method  : SetPhotoColorSpace
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: PhotoColorSpace
        ///           Type: String
        ///           Description:  Set PhotoColorSpace property value.
        /// Return: void
        /// Usage: SetPhotoColorSpace &lt; ConsumerID &gt; &lt; PhotoColorSpace &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          PhotoColorSpace property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetPhotoColorSpace", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetPhotoColorSpaceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetPhotoColorSpace(string ConsumerID, string PhotoColorSpace);

        /// <summary>
        /// Method  : GetPhotoColorSpaceList
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: PhotoColorSpaceList
        /// Usage: GetPhotoColorSpaceList &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          PhotoColorSpaceList property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoColorSpaceList", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoColorSpaceListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        PhotoColorSpaceList GetPhotoColorSpaceList(string ConsumerID);

        /// <summary>
        /// Method  : GetPhotoFrameRate
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Int
        /// Usage: GetPhotoFrameRate &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          PhotoFrameRate property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoFrameRate", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoFrameRateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        int GetPhotoFrameRate(string ConsumerID);

        /// <summary>
        /// Method  : SetPhotoFrameRate
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: PhotoFrameRate
        ///           Type: Int
        ///           Description:  Set PhotoFrameRate property value.
        /// Return: void
        /// Usage: SetPhotoFrameRate &lt; ConsumerID &gt; &lt; PhotoFrameRate &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          PhotoFrameRate property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetPhotoFrameRate", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetPhotoFrameRateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetPhotoFrameRate(string ConsumerID, int PhotoFrameRate);

        /// <summary>
        /// Method  : GetPhotoMaxFrameRate
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Int
        /// Usage: GetPhotoMaxFrameRate &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          PhotoMaxFrameRate property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoMaxFrameRate", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoMaxFrameRateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        int GetPhotoMaxFrameRate(string ConsumerID);

        /// <summary>
        /// Method  : GetPhotoResolution
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: String
        /// Usage: GetPhotoResolution &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          PhotoResolution property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoResolution", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoResolutionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        string GetPhotoResolution(string ConsumerID);

        /// <summary>
        /// Method  : SetPhotoResolution
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: PhotoResolution
        ///           Type: String
        ///           Description:  Set PhotoResolution property value.
        /// Return: void
        /// Usage: SetPhotoResolution &lt; ConsumerID &gt; &lt; PhotoResolution &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          PhotoResolution property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetPhotoResolution", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetPhotoResolutionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetPhotoResolution(string ConsumerID, string PhotoResolution);

        /// <summary>
        /// Method  : GetPhotoResolutionList
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: PhotoResolutionList
        /// Usage: GetPhotoResolutionList &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          PhotoResolutionList property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoResolutionList", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoResolutionListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        PhotoResolutionList GetPhotoResolutionList(string ConsumerID);

        /// <summary>
        /// Method  : GetPhotoType
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: String
        /// Usage: GetPhotoType &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          PhotoType property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoType", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        string GetPhotoType(string ConsumerID);

        /// <summary>
        /// Method  : SetPhotoType
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: PhotoType
        ///           Type: String
        ///           Description:  Set PhotoType property value.
        /// Return: void
        /// Usage: SetPhotoType &lt; ConsumerID &gt; &lt; PhotoType &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          PhotoType property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetPhotoType", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetPhotoTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetPhotoType(string ConsumerID, string PhotoType);

        /// <summary>
        /// Method  : GetPhotoTypeList
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: PhotoTypeList
        /// Usage: GetPhotoTypeList &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          PhotoTypeList property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoTypeList", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetPhotoTypeListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        PhotoTypeList GetPhotoTypeList(string ConsumerID);

        /// <summary>
        /// Method  : GetRemainingRecordingTimeInSec
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Int
        /// Usage: GetRemainingRecordingTimeInSec &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          RemainingRecordingTimeInSec property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetRemainingRecordingTimeInSec", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetRemainingRecordingTimeInSecResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        int GetRemainingRecordingTimeInSec(string ConsumerID);

        /// <summary>
        /// Method  : GetSaturation
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Int
        /// Usage: GetSaturation &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          Saturation property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetSaturation", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetSaturationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        int GetSaturation(string ConsumerID);

        /// <summary>
        /// Method  : SetSaturation
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: Saturation
        ///           Type: Int
        ///           Description:  Set Saturation property value.
        /// Return: void
        /// Usage: SetSaturation &lt; ConsumerID &gt; &lt; Saturation &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          Saturation property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetSaturation", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetSaturationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetSaturation(string ConsumerID, int Saturation);

        /// <summary>
        /// Method  : GetStorage
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Storage
        /// Usage: GetStorage &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          Storage property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetStorage", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetStorageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        Storage GetStorage(string ConsumerID);

        /// <summary>
        /// Method  : SetStorage
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: Storage
        ///           Type: Storage
        ///           Description:  Set Storage property value.
        /// Return: void
        /// Usage: SetStorage &lt; ConsumerID &gt; &lt; Storage &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          Storage property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetStorage", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetStorageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetStorage(string ConsumerID, Storage Storage);

        /// <summary>
        /// Method  : GetVerticalFlip
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Boolean
        /// Usage: GetVerticalFlip &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          VerticalFlip property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVerticalFlip", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVerticalFlipResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        bool GetVerticalFlip(string ConsumerID);

        /// <summary>
        /// Method  : SetVerticalFlip
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: VerticalFlip
        ///           Type: Boolean
        ///           Description:  Set VerticalFlip property value.
        /// Return: void
        /// Usage: SetVerticalFlip &lt; ConsumerID &gt; &lt; VerticalFlip &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          VerticalFlip property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetVerticalFlip", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetVerticalFlipResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetVerticalFlip(string ConsumerID, bool VerticalFlip);

        /// <summary>
        /// Method  : GetVideoCaptureMode
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: VideoCaptureMode
        /// Usage: GetVideoCaptureMode &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          VideoCaptureMode property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoCaptureMode", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoCaptureModeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        VideoCaptureMode GetVideoCaptureMode(string ConsumerID);

        /// <summary>
        /// Method  : SetVideoCaptureMode
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: VideoCaptureMode
        ///           Type: VideoCaptureMode
        ///           Description:  Set VideoCaptureMode property value.
        /// Return: void
        /// Usage: SetVideoCaptureMode &lt; ConsumerID &gt; &lt; VideoCaptureMode &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          VideoCaptureMode property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetVideoCaptureMode", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetVideoCaptureModeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetVideoCaptureMode(string ConsumerID, UnifiedPOS.VideoCapture.V1_4.VideoCaptureMode VideoCaptureMode);

        /// <summary>
        /// Method  : GetVideoColorSpace
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: String
        /// Usage: GetVideoColorSpace &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          VideoColorSpace property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoColorSpace", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoColorSpaceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        string GetVideoColorSpace(string ConsumerID);

        /// <summary>
        /// Method  : SetVideoColorSpace
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: VideoColorSpace
        ///           Type: String
        ///           Description:  Set VideoColorSpace property value.
        /// Return: void
        /// Usage: SetVideoColorSpace &lt; ConsumerID &gt; &lt; VideoColorSpace &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          VideoColorSpace property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetVideoColorSpace", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetVideoColorSpaceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetVideoColorSpace(string ConsumerID, string VideoColorSpace);

        /// <summary>
        /// Method  : GetVideoColorSpaceList
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: VideoColorSpaceList
        /// Usage: GetVideoColorSpaceList &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          VideoColorSpaceList property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoColorSpaceList", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoColorSpaceListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        VideoColorSpaceList GetVideoColorSpaceList(string ConsumerID);

        /// <summary>
        /// Method  : GetVideoFrameRate
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Int
        /// Usage: GetVideoFrameRate &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          VideoFrameRate property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoFrameRate", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoFrameRateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        int GetVideoFrameRate(string ConsumerID);

        /// <summary>
        /// Method  : SetVideoFrameRate
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: VideoFrameRate
        ///           Type: Int
        ///           Description:  Set VideoFrameRate property value.
        /// Return: void
        /// Usage: SetVideoFrameRate &lt; ConsumerID &gt; &lt; VideoFrameRate &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          VideoFrameRate property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetVideoFrameRate", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetVideoFrameRateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetVideoFrameRate(string ConsumerID, int VideoFrameRate);

        /// <summary>
        /// Method  : GetVideoMaxFrameRate
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Int
        /// Usage: GetVideoMaxFrameRate &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          VideoMaxFrameRate property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoMaxFrameRate", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoMaxFrameRateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        int GetVideoMaxFrameRate(string ConsumerID);

        /// <summary>
        /// Method  : GetVideoResolution
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: String
        /// Usage: GetVideoResolution &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          VideoResolution property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoResolution", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoResolutionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        string GetVideoResolution(string ConsumerID);

        /// <summary>
        /// Method  : SetVideoResolution
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: VideoResolution
        ///           Type: String
        ///           Description:  Set VideoResolution property value.
        /// Return: void
        /// Usage: SetVideoResolution &lt; ConsumerID &gt; &lt; VideoResolution &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          VideoResolution property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetVideoResolution", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetVideoResolutionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetVideoResolution(string ConsumerID, string VideoResolution);

        /// <summary>
        /// Method  : GetVideoResolutionList
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: VideoResolutionList
        /// Usage: GetVideoResolutionList &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          VideoResolutionList property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoResolutionList", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoResolutionListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        VideoResolutionList GetVideoResolutionList(string ConsumerID);

        /// <summary>
        /// Method  : GetVideoType
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: String
        /// Usage: GetVideoType &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          VideoType property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoType", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        string GetVideoType(string ConsumerID);

        /// <summary>
        /// Method  : SetVideoType
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: VideoType
        ///           Type: String
        ///           Description:  Set VideoType property value.
        /// Return: void
        /// Usage: SetVideoType &lt; ConsumerID &gt; &lt; VideoType &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to set a Device Control’s
        ///          VideoType property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetVideoType", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetVideoTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetVideoType(string ConsumerID, string VideoType);

        /// <summary>
        /// Method  : GetVideoTypeList
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: VideoTypeList
        /// Usage: GetVideoTypeList &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          VideoTypeList property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoTypeList", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetVideoTypeListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        VideoTypeList GetVideoTypeList(string ConsumerID);

        /// <summary>
        /// Method  : Claim
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: Timeout
        ///           Type: Int
        ///           Description:  The timeout, in milliseconds..
        /// Return: void
        /// Usage: Claim &lt; ConsumerID &gt; &lt; Timeout &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve a Device Control’s
        ///          Claim method.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/Claim", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/ClaimResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Method  : Release
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: void
        /// Usage: Release &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve a Device Control’s
        ///          Release method.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/Release", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/ReleaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// Method  : CheckHealth
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: Level
        ///           Type: HealthCheckLevel
        ///           Description:  Level for executing internal validation.
        /// Return: void
        /// Usage: CheckHealth &lt; ConsumerID &gt; &lt; Level &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve a Device Control’s
        ///          CheckHealth method.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/CheckHealth", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/CheckHealthResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void CheckHealth(string ConsumerID, UnifiedPOS.VideoCapture.V1_4.HealthCheckLevel Level);

        /// <summary>
        /// Method  : ClearInput
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: void
        /// Usage: ClearInput &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve a Device Control’s
        ///          ClearInput method.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/ClearInput", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/ClearInputResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void ClearInput(string ConsumerID);

        /// <summary>
        /// Method  : DirectIO
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: Command
        ///           Type: Int
        ///           Description:  Direct IO command number.
        /// Parameter: Data
        ///           Type: Int
        ///           Description:  Input buffer.
        /// Parameter: Obj
        ///           Type: WSDL String Type
        ///           Description:  Object used for direct IO.
        /// Return: DirectIOData
        /// Usage: DirectIO &lt; ConsumerID &gt; &lt; Command &gt; &lt; Data &gt; &lt; Obj &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve a Device Control’s
        ///          DirectIO method.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/DirectIO", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/DirectIOResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        UnifiedPOS.VideoCapture.V1_4.DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Method  : CompareFirmwareVersion
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: FirmwareFileName
        ///           Type: String
        ///           Description:  The firmware file name..
        /// Return: CompareFirmwareResult
        /// Usage: CompareFirmwareVersion &lt; ConsumerID &gt; &lt; FirmwareFileName &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve a Device Control’s
        ///          CompareFirmwareVersion method.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/CompareFirmwareVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/CompareFirmwareVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        UnifiedPOS.VideoCapture.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Method  : ResetStatistics
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: StatisticsBuffer
        ///           Type: StatisticList
        ///           Description:  Device statistics e.g. &quot;Status1&quot;, &quot;Status2&quot;, &quot;PowerOnCount&quot;.
        /// Return: void
        /// Usage: ResetStatistics &lt; ConsumerID &gt; &lt; StatisticsBuffer &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve a Device Control’s
        ///          ResetStatistics method.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/ResetStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/ResetStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void ResetStatistics(string ConsumerID, UnifiedPOS.VideoCapture.V1_4.StatisticList StatisticsBuffer);

        /// <summary>
        /// Method  : RetrieveStatistics
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: StatisticsBuffer
        ///           Type: StatisticList
        ///           Description:  Device statistics e.g. &quot;Status1&quot;, &quot;Status2&quot;, &quot;PowerOnCount&quot;.
        /// Return: String
        /// Usage: RetrieveStatistics &lt; ConsumerID &gt; &lt; StatisticsBuffer &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve a Device Control’s
        ///          RetrieveStatistics method.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/RetrieveStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/RetrieveStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        string RetrieveStatistics(string ConsumerID, UnifiedPOS.VideoCapture.V1_4.StatisticList StatisticsBuffer);

        /// <summary>
        /// Method  : UpdateFirmware
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: FirmwareFileName
        ///           Type: String
        ///           Description:  The firmware file name..
        /// Return: void
        /// Usage: UpdateFirmware &lt; ConsumerID &gt; &lt; FirmwareFileName &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve a Device Control’s
        ///          UpdateFirmware method.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UpdateFirmware", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UpdateFirmwareResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Method  : UpdateStatistics
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: StatisticsBuffer
        ///           Type: StatisticList
        ///           Description:  Device statistics e.g. &quot;Status1&quot;, &quot;Status2&quot;, &quot;PowerOnCount&quot;..
        /// Return: void
        /// Usage: UpdateStatistics &lt; ConsumerID &gt; &lt; StatisticsBuffer &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve a Device Control’s
        ///          UpdateStatistics method.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UpdateStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UpdateStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void UpdateStatistics(string ConsumerID, UnifiedPOS.VideoCapture.V1_4.StatisticList StatisticsBuffer);

        /// <summary>
        /// Method  : StartVideo
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: FileName
        ///           Type: String
        ///           Description:  The name of the file to be created for the video..
        /// Parameter: OverWrite
        ///           Type: Boolean
        ///           Description:   Flag OverWrite; if True, it overwrites a file when there exists a same. if False, it generates an error..
        /// Parameter: RecordingTime
        ///           Type: Int
        ///           Description:  Specifies the maximum video recording time in seconds..
        /// Return: void
        /// Usage: StartVideo &lt; ConsumerID &gt; &lt; FileName &gt; &lt; OverWrite &gt; &lt; RecordingTime &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve a Device Control’s
        ///          StartVideo method.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/StartVideo", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/StartVideoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void StartVideo(string ConsumerID, string FileName, bool OverWrite, int RecordingTime);

        /// <summary>
        /// Method  : StopVideo
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: void
        /// Usage: StopVideo &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve a Device Control’s
        ///          StopVideo method.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/StopVideo", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/StopVideoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void StopVideo(string ConsumerID);

        /// <summary>
        /// Method  : TakePhoto
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: FileName
        ///           Type: String
        ///           Description:  The name of the file to be created for the photo file..
        /// Parameter: OverWrite
        ///           Type: Boolean
        ///           Description:   Flag OverWrite; if True, it overwrites a file when there exists a same. if False, it generates an error..
        /// Parameter: Timeout
        ///           Type: Int
        ///           Description:  Optional timeout, in milliseconds..
        /// Return: void
        /// Usage: TakePhoto &lt; ConsumerID &gt; &lt; FileName &gt; &lt; OverWrite &gt; &lt; Timeout &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve a Device Control’s
        ///          TakePhoto method.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/TakePhoto", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/TakePhotoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void TakePhoto(string ConsumerID, string FileName, bool OverWrite, int Timeout);

        /// <summary>
        /// Method  : GetWSPOSVersion
        /// Parameter: none
        /// Return: UposVersion
        /// Usage: GetWSPOSVersion
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to retrieve the Device Control’s
        ///          WSPOSVersion property.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetWSPOSVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetWSPOSVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        UnifiedPOS.VideoCapture.V1_4.UposVersion GetWSPOSVersion();

        /// <summary>
        /// Method  : GenerateConsumerID
        /// Parameter: none
        /// Return: String
        /// Usage: GenerateConsumerID
        /// Details: The method is used to generate a service consumer ID, which enable a client
        ///          application to identify itself when using device control services..
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GenerateConsumerID", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GenerateConsumerIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Method  : OpenSession
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: EndpointAddress
        ///           Type: String
        ///           Description:  The address of the service consumer callback..
        /// Return: void
        /// Usage: OpenSession &lt; ConsumerID &gt; &lt; EndpointAddress &gt;
        /// Details: The method is used to open a session between a POS Application and
        ///          the UnifiedPOS Service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/OpenSession", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/OpenSessionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// Method  : CloseSession
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: void
        /// Usage: CloseSession &lt; ConsumerID &gt;
        /// Details: The method is used to close a session between a POS Application and
        ///          the UnifiedPOS Service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/CloseSession", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/CloseSessionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Method  : GetProviderSessionTimeout
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: Int
        /// Usage: GetProviderSessionTimeout &lt; ConsumerID &gt;
        /// Details: The method is used to get a service provider session timeout.
        ///          The unit of return value is second.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetProviderSessionTimeout", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetProviderSessionTimeoutResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Method  : KeepAlive
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: void
        /// Usage: KeepAlive &lt; ConsumerID &gt;
        /// Details: The method is used to extend the lifetime of the session by resetting a timer
        ///          on the UnifiedPOS service. It is often invoked while the POS Application
        ///          waits for an event from the service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/KeepAlive", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/KeepAliveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void KeepAlive(string ConsumerID);

        /// <summary>
        /// Method  : OpenDevice
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: void
        /// Usage: OpenDevice &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to Open/Enable the highest level
        ///          Device Control..
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/OpenDevice", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/OpenDeviceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// Method  : CloseDevice
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: void
        /// Usage: CloseDevice &lt; ConsumerID &gt;
        /// Details: The method is part of the VideoCapture Device Service of WS-POS,
        ///          which enables a Service Consumer to Close/Disable the highest level
        ///          Device Control..
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/CloseDevice", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/CloseDeviceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// Method  : PollForUPOSEvent
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Return: VideoCaptureEvent
        /// Usage: PollForUPOSEvent &lt; ConsumerID &gt;
        /// Details: The method is used to poll service for UnifiedPOS Event.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/PollForUPOSEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/PollForUPOSEventResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        VideoCaptureEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// Method  : SetEventResponse
        /// Parameter: ConsumerID
        ///           Type: String
        ///           Description:  ConsumerID assigned by CIO
        /// Parameter: EventResponse
        ///           Type: VideoCaptureEventResponse
        ///           Description:  Sets UnifiedPOS Event response.
        /// Return: void
        /// Usage: SetEventResponse &lt; ConsumerID &gt; &lt; EventResponse &gt;
        /// Details: The method is used to set response to Service Provider after receiving UnifiedPOS Event callback.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetEventResponse", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/SetEventResponseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        void SetEventResponse(string ConsumerID, UnifiedPOS.VideoCapture.V1_4.VideoCaptureEventResponse EventResponse);

        /// <summary>
        /// Method  : GetEncryptedClaimedConsumerID
        /// Parameter: none
        /// Return: String
        /// Usage: GetEncryptedClaimedConsumerID
        /// Details: The method is used to get encrypted string with consumer ID for DualMode reclaim.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetEncryptedClaimedConsumerID", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/GetEncryptedClaimedConsumerIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnifiedPOS.VideoCapture.V1_4.UposException), Action="http://www.nrf-arts.org/UnifiedPOS/VideoCapture/UposException", Name="UposException")]
        string GetEncryptedClaimedConsumerID();
    }
}
#pragma warning restore 1591
