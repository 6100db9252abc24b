namespace UnifiedPOS.BumpBar.V1_2 {
    
    
    /// <summary>
    /// Values used to identify a supported firmware file.  This corresponds to the CompareFirmwareResult Enumeration in UnifiedPOS.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/BumpBar/")]
    public enum CompareFirmwareResult {
        
        /// <summary>
        /// Each member goes over the wire by its name, since EnumMember sets no Value. Renaming a
        /// member breaks existing clients even if its number stays the same. Sending a number that
        /// matches no member makes serialization throw.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Different = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Newer = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Older = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Same = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 4,
    }
    
    /// <summary>
    /// Values that represent the state of a device.  This corresponds to the ControlState Enumeration in UnifiedPOS.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/BumpBar/")]
    public enum ControlState {
        
        /// <summary>
        /// Busy is 0, so a ControlState field that was never assigned reads as Busy rather than
        /// Closed.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Busy = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Closed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Idle = 3,
    }
    
    /// <summary>
    /// Values that represent Unified POS defined errors.  This corresponds to the ErrorCode Enumeration in UnifiedPOS.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/BumpBar/")]
    public enum ErrorCode {
        
        /// <summary>
        /// Members are numbered in alphabetical order, so an int cast gives only this contract's
        /// own index. For example, Failure is 7 here. Inserting a new name in order would shift
        /// every later number.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Busy = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Claimed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Closed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deprecated = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exists = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Extended = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Illegal = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoExist = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoHardware = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoService = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotClaimed = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Offline = 13,
        
        /// <summary>
        /// Success is 14, not 0, so default(ErrorCode) is Busy. A result field must be set
        /// explicitly to report success.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Timeout = 15,
    }
    
    /// <summary>
    /// Values that represent where an error occured.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/BumpBar/")]
    public enum ErrorLocus {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Input = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InputData = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Output = 2,
    }
    
    /// <summary>
    /// Values that represent options for handling an extended error.  This corresponds to the ErrorResponse Enumeration in UnifiedPOS.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/BumpBar/")]
    public enum ErrorResponse {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Clear = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContinueInput = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Retry = 2,
    }
    
    /// <summary>
    /// Values that represent how extensive device health checks should be.  This corresponds to the HealthCheckLevel Enumeration in UnifiedPOS.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/BumpBar/")]
    public enum HealthCheckLevel {
        
        /// <summary>
        /// External is 0, so an unset level asks for an external check.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        External = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Interactive = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Internal = 2,
    }
    
    /// <summary>
    /// Values that represent the Notification State for PowerStatusUpdateEvents.  This corresponds to the PowerNotification Enumeration in UnifiedPOS.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/BumpBar/")]
    public enum PowerNotification {
        
        /// <summary>
        /// Disabled is 0, so power notification stays off unless it is set.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Enabled = 1,
    }
    
    /// <summary>
    /// Values that represent the level of power information available from a device.  This corresponds to the PowerReporting Enumeration in UnifiedPOS.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/BumpBar/")]
    public enum PowerReporting {
        
        /// <summary>
        /// Advanced is 0, so an unset PowerReporting claims the fullest reporting level rather than
        /// None.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Advanced = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standard = 2,
    }
    
    /// <summary>
    /// Values that represent the power state of a device.  This corresponds to the PowerState Enumeration in UnifiedPOS.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/BumpBar/")]
    public enum PowerState {
        
        /// <summary>
        /// Off is 0, so an unset PowerState reads as Off rather than Unknown.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Off = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Offline = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OffOffline = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Online = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 4,
    }
}

namespace UnifiedPOS.BumpBarEvents.V1_2 {
    
    
    /// <summary>
    /// Values that represent where an error occured.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/BumpBarEvents/")]
    public enum ErrorLocus {
        
        /// <summary>
        /// This mirrors the BumpBar ErrorLocus member for member but uses a different XML
        /// namespace. The serializer therefore treats the two as unrelated types, and values must
        /// be mapped by name or cast between them.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Input = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InputData = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Output = 2,
    }
    
    /// <summary>
    /// Values that represent options for handling an extended error.  This corresponds to the ErrorResponse Enumeration in UnifiedPOS.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/BumpBarEvents/")]
    public enum ErrorResponse {
        
        /// <summary>
        /// This mirrors the BumpBar ErrorResponse with matching names and numbers. The different
        /// XML namespace keeps the two as separate contract types, so values must be converted
        /// between them.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Clear = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContinueInput = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Retry = 2,
    }
}
