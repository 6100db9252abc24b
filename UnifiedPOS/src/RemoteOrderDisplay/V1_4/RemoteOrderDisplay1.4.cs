namespace UnifiedPOS.RemoteOrderDisplay.V1_4
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The border types that can be applied to Order Display form regions.
    ///Applicable Releases:  1.4
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="BorderType", Namespace="http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public enum BorderType
    {
        /// <summary>
        /// With a bare EnumMember, the member name itself is the wire string, so renaming a member
        /// changes the serialized value even if its number stays the same.
        /// </summary>
        [EnumMemberAttribute()]
        Single = 0,
        
        [EnumMemberAttribute()]
        Double = 1,
        
        [EnumMemberAttribute()]
        Solid = 2,
    }
    
    /// <summary>
    /// The possible clock functions.
    ///Applicable Releases:  1.4
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ClockFunction", Namespace="http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public enum ClockFunction
    {
        [EnumMemberAttribute()]
        Start = 0,
        
        [EnumMemberAttribute()]
        Pause = 1,
        
        [EnumMemberAttribute()]
        Resume = 2,
        
        [EnumMemberAttribute()]
        Stop = 3,
        
        /// <summary>
        /// MOVE is 4, after STOP; numbers are sequential from 0, so inserting a member mid-list
        /// shifts every later number seen by code that casts to int.
        /// </summary>
        [EnumMemberAttribute()]
        Move = 4,
    }
    
    /// <summary>
    /// The possible clock modes.
    ///Applicable Releases:  1.4
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ClockMode", Namespace="http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public enum ClockMode
    {
        [EnumMemberAttribute()]
        Short = 0,
        
        [EnumMemberAttribute()]
        Normal = 1,
        
        [EnumMemberAttribute()]
        TwelveHourLong = 2,
        
        [EnumMemberAttribute()]
        TwentyFourHourLong = 3,
    }
    
    /// <summary>
    /// The possible results of firmware comparison.
    ///Applicable Releases:  1.4
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="CompareFirmwareResult", Namespace="http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public enum CompareFirmwareResult
    {
        /// <summary>
        /// Ordered OLDER, SAME, NEWER at 0 to 2, so numeric comparisons over those three hold;
        /// DIFFERENT and UNKNOWN sit above them and are not part of that order.
        /// </summary>
        [EnumMemberAttribute()]
        Older = 0,
        
        [EnumMemberAttribute()]
        Same = 1,
        
        [EnumMemberAttribute()]
        Newer = 2,
        
        [EnumMemberAttribute()]
        Different = 3,
        
        [EnumMemberAttribute()]
        Unknown = 4,
    }
    
    /// <summary>
    /// These are the possible ControlState values for this Control
    ///Applicable Releases:  1.4
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ControlState", Namespace="http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public enum ControlState
    {
        /// <summary>
        /// CLOSED is 0, so a default-initialized ControlState field reads as closed.
        /// </summary>
        [EnumMemberAttribute()]
        Closed = 0,
        
        [EnumMemberAttribute()]
        Idle = 1,
        
        [EnumMemberAttribute()]
        Busy = 2,
        
        [EnumMemberAttribute()]
        Error = 3,
    }
    
    /// <summary>
    /// These are the possible ErrorCode values in the exception class for this Control
    ///Applicable Releases:  1.2,1.3,1.4
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorCode", Namespace="http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public enum ErrorCode
    {
        /// <summary>
        /// Zero is E_CLOSED rather than a success code; an unset ErrorCode is indistinguishable
        /// from a real closed error.
        /// </summary>
        [EnumMemberAttribute()]
        Closed = 0,
        
        [EnumMemberAttribute()]
        Claimed = 1,
        
        [EnumMemberAttribute()]
        NotClaimed = 2,
        
        [EnumMemberAttribute()]
        NoService = 3,
        
        [EnumMemberAttribute()]
        Disabled = 4,
        
        [EnumMemberAttribute()]
        Illegal = 5,
        
        [EnumMemberAttribute()]
        NoHardware = 6,
        
        [EnumMemberAttribute()]
        Offline = 7,
        
        [EnumMemberAttribute()]
        NoExist = 8,
        
        [EnumMemberAttribute()]
        Exists = 9,
        
        [EnumMemberAttribute()]
        Failure = 10,
        
        [EnumMemberAttribute()]
        Timeout = 11,
        
        [EnumMemberAttribute()]
        Busy = 12,
        
        [EnumMemberAttribute()]
        Extended = 13,
        
        /// <summary>
        /// New codes go after DEPRECATED (14) to keep existing numbers stable.
        /// </summary>
        [EnumMemberAttribute()]
        Deprecated = 14,
    }
    
    /// <summary>
    /// These are the possible ErrorLocus values in the exception class for this Control
    ///Applicable Releases:  1.2,1.3,1.4
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorLocus", Namespace="http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public enum ErrorLocus
    {
        /// <summary>
        /// Error locus, response, and code are declared as separate contracts so each serializes
        /// independently under this namespace.
        /// </summary>
        [EnumMemberAttribute()]
        Input = 0,
        
        [EnumMemberAttribute()]
        InputData = 1,
        
        [EnumMemberAttribute()]
        Output = 2,
    }
    
    /// <summary>
    /// These are the possible ErrorResponse values in the exception class for this Control
    ///Applicable Releases:  1.2,1.3,1.4
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorResponse", Namespace="http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public enum ErrorResponse
    {
        [EnumMemberAttribute()]
        Clear = 0,
        
        [EnumMemberAttribute()]
        ContinueInput = 1,
        
        [EnumMemberAttribute()]
        Retry = 2,
    }
    
    /// <summary>
    /// These are the possible values for the parameter Level in the property method CheckHealth
    ///Applicable Releases:  1.4
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="HealthCheckLevel", Namespace="http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public enum HealthCheckLevel
    {
        /// <summary>
        /// Levels are numbered 0 to 2 in order; any range check on this parameter must accept
        /// exactly these.
        /// </summary>
        [EnumMemberAttribute()]
        Internal = 0,
        
        [EnumMemberAttribute()]
        External = 1,
        
        [EnumMemberAttribute()]
        Interactive = 2,
    }
    
    /// <summary>
    /// Possible values for state of power notification.
    ///Applicable Releases:  1.4
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="PowerNotification", Namespace="http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public enum PowerNotification
    {
        /// <summary>
        /// Default (0) is disabled, so notification stays off unless set explicitly.
        /// </summary>
        [EnumMemberAttribute()]
        Disabled = 0,
        
        [EnumMemberAttribute()]
        Enabled = 1,
    }
    
    /// <summary>
    /// This value defines the supported power notification level.
    ///Applicable Releases:  1.4
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="PowerReporting", Namespace="http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public enum PowerReporting
    {
        /// <summary>
        /// NONE is 0, so an unset reporting level means no power reporting.
        /// </summary>
        [EnumMemberAttribute()]
        None = 0,
        
        [EnumMemberAttribute()]
        Standard = 1,
        
        [EnumMemberAttribute()]
        Advanced = 2,
    }
    
    /// <summary>
    /// These are the possible PowerState values for this Control
    ///Applicable Releases:  1.4
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="PowerState", Namespace="http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public enum PowerState
    {
        /// <summary>
        /// UNKNOWN is 0, so a fresh or unset PowerState reports unknown rather than online.
        /// </summary>
        [EnumMemberAttribute()]
        Unknown = 0,
        
        [EnumMemberAttribute()]
        Online = 1,
        
        [EnumMemberAttribute()]
        Off = 2,
        
        [EnumMemberAttribute()]
        Offline = 3,
        
        /// <summary>
        /// OFF_OFFLINE is its own value (4), not a combination of OFF (2) and OFFLINE (3).
        /// </summary>
        [EnumMemberAttribute()]
        OffOffline = 4,
    }
}
