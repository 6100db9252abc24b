using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace UnifiedPOS.HardTotals.V1_4
{
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public enum CompareFirmwareResult
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_OLDER,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_SAME,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_NEWER,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_DIFFERENT,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_UNKNOWN,
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public enum ControlState
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_CLOSED,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_IDLE,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_BUSY,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_ERROR,
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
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
}
