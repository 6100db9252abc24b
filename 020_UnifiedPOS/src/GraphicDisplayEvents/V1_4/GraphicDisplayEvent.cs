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
        E_CLOSED,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_CLAIMED,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_NOTCLAIMED,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_NOSERVICE,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_DISABLED,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_ILLEGAL,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_NOHARDWARE,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_OFFLINE,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_NOEXIST,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_EXISTS,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_FAILURE,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_TIMEOUT,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_BUSY,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_EXTENDED,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_DEPRECATED,
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplayEvents/")]
    public enum ErrorLocus
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EL_OUTPUT,
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplayEvents/")]
    public enum ErrorResponse
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ER_CLEAR,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ER_RETRY,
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
