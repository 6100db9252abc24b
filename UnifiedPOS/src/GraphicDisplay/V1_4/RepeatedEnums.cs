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
        Internal,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        External,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Interactive,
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
        Disabled,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Enabled,
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum PowerReporting
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standard,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Advanced,
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
    public enum PowerState
    {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Online,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Off,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Offline,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OffOffline,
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
