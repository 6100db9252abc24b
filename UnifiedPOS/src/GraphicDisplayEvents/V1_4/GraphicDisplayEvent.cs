using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace UnifiedPOS.GraphicDisplayEvents.V1_4
{
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplayEvents/")]
    public enum ErrorCode
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Closed,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Claimed,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotClaimed,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoService,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Illegal,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoHardware,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Offline,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoExist,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exists,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Timeout,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Busy,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Extended,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deprecated,
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplayEvents/")]
    public enum ErrorLocus
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Output,
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplayEvents/")]
    public enum ErrorResponse
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Clear,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Retry,
    }

    /// <remarks/>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplayEvents/")]
    public interface GraphicDisplayEvent
    {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplayEvents/DirectIOEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplayEvents/DirectIOEventRespo" +
            "nse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, System.DateTime TimeStamp, int EventNumber, int Data, object Obj);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplayEvents/ErrorEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplayEvents/ErrorEventResponse")]
        ErrorResponse ErrorEvent(string ConsumerID, string Source, int EventID, System.DateTime TimeStamp, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode ErrorCode, int ErrorCodeExtended, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorLocus ErrorLocus, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorResponse ErrorResponse);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplayEvents/OutputCompleteEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplayEvents/OutputCompleteEventResp" +
            "onse")]
        void OutputCompleteEvent(string ConsumerID, string Source, int EventID, System.DateTime TimeStamp, int OutputID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplayEvents/StatusUpdateEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplayEvents/StatusUpdateEventResp" +
            "onse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, System.DateTime TimeStamp, int Status);
    }
}
