using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace UnifiedPOS.GraphicDisplay.V1_4
{
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum HealthCheckLevel
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CH_INTERNAL,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CH_EXTERNAL,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CH_INTERACTIVE,
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum LoadStatus
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_LSTATUS_START,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_LSTATUS_FINISH,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_LSTATUS_CANCEL,
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum PowerNotification
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PN_DISABLED,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PN_ENABLED,
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum PowerReporting
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PR_NONE,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PR_STANDARD,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PR_ADVANCED,
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum PowerState
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_UNKNOWN,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_ONLINE,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_OFF,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_OFFLINE,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_OFF_OFFLINE,
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum Storage
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_ST_HOST,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_ST_HARDTOTALS,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GDSP_ST_HOST_HARDTOTALS,
    }
}
