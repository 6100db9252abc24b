namespace UnifiedPOS.GraphicDisplay.V1_4 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompareFirmwareResult", Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum CompareFirmwareResult {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_OLDER = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_SAME = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_NEWER = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_DIFFERENT = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_UNKNOWN = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ControlState", Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum ControlState {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_CLOSED = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_IDLE = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_BUSY = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_ERROR = 3,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorCode", Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorLocus", Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum ErrorLocus {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EL_OUTPUT = 0,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorResponse", Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum ErrorResponse {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ER_CLEAR = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ER_RETRY = 1,
    }
}
