/*
 * Defines the data-contract enums that a point-of-sale cash drawer and check scanner service
 * exchange with clients when their calls and results are serialized. Each enum is marked for the
 * data contract serializer with the XML namespace of its device, and only members carrying
 * EnumMember are serialized. Because EnumMember is given no Value here, the member name, not its
 * integer, is written to the wire. Renaming a member therefore breaks existing peers, while the
 * explicit integers only matter to code that casts.
 */
namespace UnifiedPOS.CashDrawer.V1_4 {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Closed is 0, so an uninitialized ControlState field reads as Closed rather than Idle.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public enum ControlState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Closed = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Idle = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Busy = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 3,
    }
    
    /// <summary>
    /// Shares the names Closed and Busy with ControlState, but these are separate types with
    /// different integers (Busy is 2 there and 12 here), so convert between them by name, never by
    /// cast.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public enum ErrorCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Closed = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Claimed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotClaimed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoService = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Illegal = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoHardware = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Offline = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoExist = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exists = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Timeout = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Busy = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Extended = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deprecated = 14,
    }
    
    /// <summary>
    /// Unknown sits at 0, so a default PowerState makes no claim about the device's power.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public enum PowerState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Online = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Off = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Offline = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OffOffline = 4,
    }
    
    /// <summary>
    /// None is 0, so a default PowerReporting value means no power reporting.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public enum PowerReporting : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standard = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Advanced = 2,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public enum PowerNotification : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Enabled = 1,
    }
    
    /// <summary>
    /// Unknown is 4, not 0, so default(CompareFirmwareResult) is Older; set the result explicitly
    /// rather than relying on the default.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public enum CompareFirmwareResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Older = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Same = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Newer = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Different = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 4,
    }
    
    /// <summary>
    /// Internal is 0 and is the value a default HealthCheckLevel takes.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public enum HealthCheckLevel : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Internal = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        External = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Interactive = 2,
    }
}


namespace UnifiedPOS.CheckScanner.V1_4 {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Uses the check scanner's own contract namespace, so these types serialize under a different
    /// XML namespace from the cash drawer enums above.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CheckScanner/")]
    public enum CheckImageClear : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FileId = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FileIndex = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageTagData = 3,
    }
    
    /// <summary>
    /// The shared member names do not carry the same integers as in CheckImageClear: FileId is 0
    /// here but 1 there, and ImageTagData is 2 here but 3 there, so an int cast from one enum to
    /// the other selects the wrong member.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CheckScanner/")]
    public enum CheckImageLocate : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FileId = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FileIndex = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageTagData = 2,
    }
}
