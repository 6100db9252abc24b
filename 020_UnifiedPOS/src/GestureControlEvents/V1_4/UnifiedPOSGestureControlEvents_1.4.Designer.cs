namespace UnifiedPOS.GestureControlEvents.V1_4 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.9.12.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorCode", Namespace="http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/")]
    public enum ErrorCode {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_CLOSED = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_CLAIMED = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_NOTCLAIMED = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_NOSERVICE = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_DISABLED = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_ILLEGAL = 5,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_NOHARDWARE = 6,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_OFFLINE = 7,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_NOEXIST = 8,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_EXISTS = 9,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_FAILURE = 10,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_TIMEOUT = 11,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_BUSY = 12,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_EXTENDED = 13,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_DEPRECATED = 14,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.9.12.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorLocus", Namespace="http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/")]
    public enum ErrorLocus {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EL_OUTPUT = 0,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.9.12.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorResponse", Namespace="http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/")]
    public enum ErrorResponse {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ER_CLEAR = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ER_RETRY = 1,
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
