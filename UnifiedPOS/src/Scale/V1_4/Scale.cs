/*
 * Declares the scale device as a WCF request-reply service contract: a client proxy or a hosting
 * service binds to this interface, and each call becomes one SOAP request answered by one reply
 * message or by a UposException fault. Device properties appear as separate Get and Set
 * operations, because a service contract exposes only operations, so each property read or write
 * is its own round trip. All operations except three take a ConsumerID string first. The contract
 * holds no state and enforces no call order, so any sequencing rule and any per-consumer state
 * belong to the implementing service.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.Scale.V1_4
{
    /// <summary>
    /// The Namespace sets the XML namespace of the contract's messages and metadata. No Name is
    /// given, so the contract name defaults to the interface name Scale; renaming the interface or
    /// changing this namespace changes the published contract and breaks clients generated from it.
    /// Each Action below is this same namespace followed by the operation name, and each
    /// ReplyAction adds Response to that, so a new operation should follow the same pattern to
    /// match the rest.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/Scale/")]
    public interface Scale
    {
        /// <summary>
        /// The dispatcher matches the incoming message's action header against the Action string to
        /// pick this method, and ReplyAction labels the answer, so editing either string detaches
        /// existing clients from this operation. The FaultContract declares UposException as fault
        /// detail, which lets the service send it as a typed fault and lets a generated client
        /// deserialize it as that type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapFreezeValue", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapFreezeValueResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetCapFreezeValue(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapReadLiveWeightWithTare", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapReadLiveWeightWithTareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetCapReadLiveWeightWithTare(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapSetUnitPriceWithWeightUnit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapSetUnitPriceWithWeightUnitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetCapSetUnitPriceWithWeightUnit(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapSpecialTare", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapSpecialTareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetCapSpecialTare(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapTarePriority", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapTarePriorityResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetCapTarePriority(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetMinimumWeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetMinimumWeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        decimal GetMinimumWeight(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/DoPriceCalculating", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/DoPriceCalculatingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        PriceCalculatingData DoPriceCalculating(string ConsumerID, int Timeout);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/FreezeValue", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/FreezeValueResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void FreezeValue(string ConsumerID, int Item, bool Freeze);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/ReadLiveWeightWithTare", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/ReadLiveWeightWithTareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        WeightWithTareData ReadLiveWeightWithTare(string ConsumerID, int Timeout);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetPriceCalculationMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetPriceCalculationModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetPriceCalculationMode(string ConsumerID, int Mode);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetSpecialTare", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetSpecialTareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetSpecialTare(string ConsumerID, int Mode, int Data);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetTarePriority", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetTarePriorityResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetTarePriority(string ConsumerID, int Priority);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetUnitPriceWithWeightUnit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetUnitPriceWithWeightUnitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetUnitPriceWithWeightUnit(string ConsumerID, decimal UnitPrice, int WeightUnit, int WeightNumerator, int weightDenominator);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetAutoDisable(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapDisplay", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapDisplayResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetCapDisplay(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapDisplayText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapDisplayTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetCapDisplayText(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapPriceCalculating", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapPriceCalculatingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetCapPriceCalculating(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapTareWeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapTareWeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetCapTareWeight(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapZeroScale", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapZeroScaleResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetCapZeroScale(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetAsyncMode(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetAsyncMode(string ConsumerID, bool AsyncMode);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetMaxDisplayTextChars", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetMaxDisplayTextCharsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        int GetMaxDisplayTextChars(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetMaximumWeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetMaximumWeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        decimal GetMaximumWeight(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetSalesPrice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetSalesPriceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        decimal GetSalesPrice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetTareWeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetTareWeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        decimal GetTareWeight(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetTareWeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetTareWeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetTareWeight(string ConsumerID, decimal TareWeight);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetUnitPrice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetUnitPriceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        decimal GetUnitPrice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetUnitPrice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetUnitPriceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetUnitPrice(string ConsumerID, decimal UnitPrice);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetWeightUnit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetWeightUnitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        WeightUnit GetWeightUnit(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapStatusUpdate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapStatusUpdateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetCapStatusUpdate(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetScaleLiveWeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetScaleLiveWeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        decimal GetScaleLiveWeight(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetStatusNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetStatusNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        StatusNotify GetStatusNotify(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetStatusNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetStatusNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetStatusNotify(string ConsumerID, StatusNotify StatusNotify);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetZeroValid", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetZeroValidResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        bool GetZeroValid(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetZeroValid", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetZeroValidResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetZeroValid(string ConsumerID, bool ZeroValid);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/DisplayText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/DisplayTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void DisplayText(string ConsumerID, string Data);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/ReadWeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/ReadWeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        decimal ReadWeight(string ConsumerID, int Timeout);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/ZeroScale", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/ZeroScaleResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void ZeroScale(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        ScaleEvent PollForUPOSEvent(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, ScaleEventResponse Response);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        string GenerateConsumerID();

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scale/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scale/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
