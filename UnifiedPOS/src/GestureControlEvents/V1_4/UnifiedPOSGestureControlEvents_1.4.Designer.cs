namespace UnifiedPOS.GestureControlEvents.V1_4 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.9.12.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorCode", Namespace="http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/")]
    public enum ErrorCode {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Closed = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Claimed = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotClaimed = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoService = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Illegal = 5,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoHardware = 6,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Offline = 7,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoExist = 8,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exists = 9,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure = 10,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Timeout = 11,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Busy = 12,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Extended = 13,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deprecated = 14,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.9.12.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorLocus", Namespace="http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/")]
    public enum ErrorLocus {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Output = 0,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.9.12.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorResponse", Namespace="http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/")]
    public enum ErrorResponse {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClearInput = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Retry = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.9.12.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/")]
    public interface GestureControlEvent {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/DirectIOEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, System.DateTime TimeStamp, int EventNumber, int Data, object Obj);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/ErrorEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/ErrorEventResponse")]
        UnifiedPOS.GestureControlEvents.V1_4.ErrorResponse ErrorEvent(string ConsumerID, string Source, int EventID, System.DateTime TimeStamp, UnifiedPOS.GestureControlEvents.V1_4.ErrorCode ErrorCode, int ErrorCodeExtended, UnifiedPOS.GestureControlEvents.V1_4.ErrorLocus ErrorLocus, UnifiedPOS.GestureControlEvents.V1_4.ErrorResponse ErrorResponse);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/OutputCompleteEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/OutputCompleteEventResponse")]
        void OutputCompleteEvent(string ConsumerID, string Source, int EventID, System.DateTime TimeStamp, int OutputID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/StatusUpdateEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, System.DateTime TimeStamp, int Status);
    }
}
