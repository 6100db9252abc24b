namespace UnifiedPOS.GraphicDisplay.V1_4 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CapStorage", Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum CapStorage {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_CST_HOST_ONLY = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_CST_HARDTOTALS_ONLY = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_CST_ALL = 2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompareFirmwareResult", Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum CompareFirmwareResult {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Older = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Same = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Newer = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Different = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ControlState", Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum ControlState {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Closed = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Idle = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Busy = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 3,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DisplayMode", Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum DisplayMode {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_DMODE_HIDDEN = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_DMODE_IMAGE_FIT = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_DMODE_IMAGE_FILL = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_DMODE_IMAGE_CENTER = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_DMODE_VIDEO_NORMAL = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_DMODE_VIDEO_FULL = 5,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_DMODE_WEB = 6,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorCode", Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorLocus", Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum ErrorLocus {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Output = 0,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorResponse", Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum ErrorResponse {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Clear = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Retry = 1,
    }
}
