namespace UnifiedPOS.SpeechSynthesis.V1_4 {
    /// <remarks/>
    [System.ServiceModel.ServiceContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
    public interface SpeechSynthesis {

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapCompareFirmwareVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapPowerReportingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapStatisticsReportingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapUpdateFirmwareResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapUpdateStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCheckHealthTextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetClaimedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetDeviceEnabledResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetDeviceEnabledResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetFreezeEventsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetFreezeEventsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetOutputID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetOutputIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        int GetOutputID(string ConsumerID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetPowerNotifyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetPowerNotifyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetPowerStateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetStateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetDeviceControlDescriptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetDeviceControlVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetDeviceServiceDescriptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetDeviceServiceVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetPhysicalDeviceDescriptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetPhysicalDeviceNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapLanguage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapLanguageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        bool GetCapLanguage(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapPitch", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapPitchResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        bool GetCapPitch(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapSpeed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapSpeedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        bool GetCapSpeed(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapVoice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapVoiceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        bool GetCapVoice(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapVolume", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetCapVolumeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        bool GetCapVolume(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetLanguage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetLanguageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        string GetLanguage(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetLanguage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetLanguageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void SetLanguage(string ConsumerID, string Language);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetLanguageList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetLanguageListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        LanguageList GetLanguageList(string ConsumerID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetOutputIDList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetOutputIDListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        OutputIDList GetOutputIDList(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetPitch", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetPitchResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        int GetPitch(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetPitch", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetPitchResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void SetPitch(string ConsumerID, int Pitch);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetSpeed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetSpeedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        int GetSpeed(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetSpeed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetSpeedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void SetSpeed(string ConsumerID, int Speed);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetVoice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetVoiceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        string GetVoice(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetVoice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetVoiceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void SetVoice(string ConsumerID, string Voice);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetVoiceList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetVoiceListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        VoiceList GetVoiceList(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetVolume", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetVolumeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        int GetVolume(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetVolume", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetVolumeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void SetVolume(string ConsumerID, int Volume);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/ClaimResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/ReleaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void Release(string ConsumerID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/CheckHealthResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/ClearOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/ClearOutputResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void ClearOutput(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/DirectIOResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/CompareFirmwareVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/ResetStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/RetrieveStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UpdateFirmwareResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UpdateStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/Speak", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SpeakResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void Speak(string ConsumerID, string Text);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SpeakImmediate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SpeakImmediateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void SpeakImmediate(string ConsumerID, string Text);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/StopCurrentSpeaking", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/StopCurrentSpeakingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void StopCurrentSpeaking(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/StopSpeaking", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/StopSpeakingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void StopSpeaking(string ConsumerID, int OutputID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetWSPOSVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        // BEGIN Common Methods

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GenerateConsumerIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/OpenSessionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/CloseSessionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetProviderSessionTimeoutResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/KeepAliveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/OpenDeviceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/CloseDeviceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/PollForUPOSEventResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        SpeechSynthesisEvent PollForUPOSEvent(string ConsumerID);

        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/SetEventResponseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, SpeechSynthesisEventResponse EventResponse);
        
        // END Common Methods
        
        /// <remarks/>
        [System.ServiceModel.OperationContract(Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/GetEncryptedClaimedConsumerIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();
    }
}
