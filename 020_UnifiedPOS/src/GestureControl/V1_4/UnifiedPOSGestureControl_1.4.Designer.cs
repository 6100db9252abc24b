namespace UnifiedPOS.GestureControl.V1_4 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.9.12.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HealthCheckLevel", Namespace="http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public enum HealthCheckLevel {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CH_INTERNAL = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CH_EXTERNAL = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CH_INTERACTIVE = 2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.9.12.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PowerNotification", Namespace="http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public enum PowerNotification {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PN_DISABLED = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PN_ENABLED = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.9.12.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PowerReporting", Namespace="http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public enum PowerReporting {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PR_NONE = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PR_STANDARD = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PR_ADVANCED = 2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.9.12.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PowerState", Namespace="http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public enum PowerState {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_UNKNOWN = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_ONLINE = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_OFF = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_OFFLINE = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_OFF_OFFLINE = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.9.12.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Storage", Namespace="http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public enum Storage {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GCTL_ST_HOST = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GCTL_ST_HARDTOTALS = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GCTL_ST_HOST_HARDTOTALS = 2,
    }
}
