namespace UnifiedPOS.CashDrawer.V1_4 {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Enum contracts serialize by member name under this namespace, so renaming a member or
    /// changing the namespace breaks the wire format for clients; the int values only matter in
    /// process.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public enum ControlState : int {
        
        /// <summary>
        /// DataContract enums send only members marked EnumMember, so each state needs the
        /// attribute; a value without a matching member fails to serialize.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_CLOSED = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_IDLE = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_BUSY = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_ERROR = 3,
    }
    
    /// <summary>
    /// Codes run from 0 to 14 with no gaps; a new code needs its own EnumMember and a distinct
    /// name, because peers match by name, not by number.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public enum ErrorCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_CLOSED = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_CLAIMED = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_NOTCLAIMED = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_NOSERVICE = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_DISABLED = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_ILLEGAL = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_NOHARDWARE = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_OFFLINE = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_NOEXIST = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_EXISTS = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_FAILURE = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_TIMEOUT = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_BUSY = 12,
        
        /// <summary>
        /// E_EXTENDED signals that the cause is carried elsewhere than this code; callers should
        /// not treat it as a final reason on its own.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_EXTENDED = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E_DEPRECATED = 14,
    }
    
    /// <summary>
    /// PS_OFF_OFFLINE sits alongside PS_OFF and PS_OFFLINE as a separate member, so code that
    /// checks for one of them must handle it explicitly.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public enum PowerState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_UNKNOWN = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_ONLINE = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_OFF = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_OFFLINE = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_OFF_OFFLINE = 4,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public enum PowerReporting : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PR_NONE = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PR_STANDARD = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PR_ADVANCED = 2,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public enum PowerNotification : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PN_DISABLED = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PN_ENABLED = 1,
    }
    
    /// <summary>
    /// Reordering these members keeps the wire names but changes the ints, which breaks any caller
    /// that compares or stores the numeric result.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public enum CompareFirmwareResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_OLDER = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_SAME = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_NEWER = 2,
        
        /// <summary>
        /// CFV_FIRMWARE_DIFFERENT is distinct from NEWER and OLDER; a caller cannot assume every
        /// mismatch has a direction.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_DIFFERENT = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_UNKNOWN = 4,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public enum HealthCheckLevel : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CH_INTERNAL = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CH_EXTERNAL = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CH_INTERACTIVE = 2,
    }
}


namespace UnifiedPOS.CheckScanner.V1_4 {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// This enum and the one after share member meanings but not ints: BY_FILEID is 1 here and 0 in
    /// CheckImageLocate, so never cast one enum to the other.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CheckScanner/")]
    public enum CheckImageClear : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CHK_CLR_ALL = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CHK_CLR_BY_FILEID = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CHK_CLR_BY_FILEINDEX = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CHK_CLR_BY_IMAGETAGDATA = 3,
    }
    
    /// <summary>
    /// Locating has no "all" option, which shifts every value down by one compared with
    /// CheckImageClear.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/CheckScanner/")]
    public enum CheckImageLocate : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CHK_LOCATE_BY_FILEID = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CHK_LOCATE_BY_FILEINDEX = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CHK_LOCATE_BY_IMAGETAGDATA = 2,
    }
}
