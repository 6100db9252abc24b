// Stand-in for POS for .NET (Microsoft.PointOfService): the shared enums, with the library's
// UnifiedPOS numbers. Where parts spell a member two ways, both names carry the same value.
namespace Microsoft.PointOfService
{
    public enum ErrorCode
    {
        Success = 0,
        Closed = 101,
        Claimed = 102,
        NotClaimed = 103,
        NoService = 104,
        Disabled = 105,
        Illegal = 106,
        NoHardware = 107,
        Offline = 108,
        NoExist = 109,
        Exists = 110,
        Existing = 110,
        Failure = 111,
        Timeout = 112,
        Busy = 113,
        Extended = 114,
        Deprecated = 115,
    }

    public enum ErrorLocus
    {
        Output = 1,
        Input = 2,
        InputData = 3,
    }

    public enum ErrorResponse
    {
        Retry = 11,
        Clear = 12,
        ContinueInput = 13,
    }

    public enum PowerReporting
    {
        None = 0,
        Standard = 1,
        Simple = 1,
        Advanced = 2,
    }

    public enum PowerNotification
    {
        Disabled = 0,
        Enabled = 1,
    }

    public enum PowerState
    {
        Unknown = 2000,
        Online = 2001,
        Off = 2002,
        Offline = 2003,
        OffOffline = 2004,
    }

    public enum ControlState
    {
        Closed = 1,
        Idle = 2,
        Busy = 3,
        Error = 4,
    }

    public enum HealthCheckLevel
    {
        Internal = 1,
        External = 2,
        Interactive = 3,
    }

    public enum CompareFirmwareResult
    {
        Older = 1,
        Earlier = 1,
        Same = 2,
        Equal = 2,
        Newer = 3,
        Later = 3,
        Different = 4,
        Unknown = 5,
    }

    public enum StatisticCategories
    {
        All = 0,
        Upos = 1,
        UnifiedPos = 1,
        Unified = 1,
        User = 1,
        Manufacturer = 2,
    }
}
