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
        Older,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Same,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Newer,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Different,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown,
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public enum ControlState
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Closed,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Idle,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Busy,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error,
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public enum ErrorCode
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Closed,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Claimed,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotClaimed,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoService,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Illegal,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoHardware,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Offline,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoExist,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exists,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Timeout,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Busy,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Extended,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deprecated,
    }
}
