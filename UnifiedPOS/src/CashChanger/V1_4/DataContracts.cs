/*
 * Defines the data contracts that the WCF DataContractSerializer uses to exchange cash changer
 * version, error, statistic, event and cash count data as XML in one shared namespace. Only
 * members marked DataMember or EnumMember are written or read, and the collection contracts fix
 * the element name used for each list item. Events travel wrapped in CashChangerEvent, and replies
 * travel in CashChangerEventResponse. Each event and response type carries an integer EventID.
 * Nothing here links a response to its event, so any pairing must be made by callers comparing
 * those IDs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace UnifiedPOS.CashChanger.V1_4
{
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class UposVersion
    {
        /// <summary>
        /// The three integers are serialized independently, and nothing here checks their range or
        /// ordering, so comparing versions is left to callers.
        /// </summary>
        [DataMember]
        public int Major { get; set; }
        [DataMember]
        public int Minor { get; set; }
        [DataMember]
        public int Build { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class UposException
    {
        /// <summary>
        /// When ErrorCode is Extended, the ErrorCodeExtended integer is the only place a more
        /// specific code can travel, because the enum itself has no further members.
        /// </summary>
        [DataMember]
        public ErrorCode ErrorCode { get; set; }
        [DataMember]
        public int ErrorCodeExtended { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        /// <summary>
        /// Because Obj is typed as object, the serializer can only handle a value whose runtime
        /// type it knows. Any other type fails during serialization rather than being dropped.
        /// </summary>
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class Statistic
    {
        /// <summary>
        /// Both name and value are plain strings, so numeric statistics must be formatted and
        /// parsed by the caller.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
    }

    [CollectionDataContract(ItemName = "Statistic", Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class StatisticList : List<Statistic>
    {
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class CashChangerEvent
    {
        /// <summary>
        /// All three event slots are independent and nullable. The contract does not enforce that
        /// exactly one is set, so readers should check each for null.
        /// </summary>
        [DataMember]
        public DataEvent DataEvent { get; set; }
        [DataMember]
        public DirectIOEvent DirectIOEvent { get; set; }
        [DataMember]
        public StatusUpdateEvent StatusUpdateEvent { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class CashChangerEventResponse
    {
        /// <summary>
        /// This mirrors CashChangerEvent slot for slot. A reply is expected to fill the slot that
        /// matches the event received, though nothing here enforces that.
        /// </summary>
        [DataMember]
        public DataEventResponse DataEventResponse { get; set; }
        [DataMember]
        public DirectIOEventResponse DirectIOEventResponse { get; set; }
        [DataMember]
        public StatusUpdateEventResponse StatusUpdateEventResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class DataEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// Status is a raw int rather than an enum, so any value round-trips unchecked, including
        /// ones no enum in this namespace defines.
        /// </summary>
        [DataMember]
        public int Status { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class DataEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class DirectIOEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// EventNumber and Data are opaque integers passed through unchanged, and their meaning is
        /// agreed between the two ends outside these contracts.
        /// </summary>
        [DataMember]
        public int EventNumber { get; set; }
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class DirectIOEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
        /// <summary>
        /// Through this member a DirectIO reply can return a data value and an object. That object
        /// is subject to the same known-type limits as DirectIOData.Obj.
        /// </summary>
        [DataMember]
        public DirectIOData DirectIOData { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class StatusUpdateEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        [DataMember]
        public int Status { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class StatusUpdateEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
    }

    /// <summary>
    /// Enums marked DataContract are written by member name, and the DataContractSerializer refuses
    /// to serialize any value that has no EnumMember. A value cast from an int outside 0 to 14
    /// therefore fails to serialize instead of being sent as a number.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public enum ErrorCode
    {
        [EnumMember]
        Closed = 0,
        [EnumMember]
        Claimed = 1,
        [EnumMember]
        NotClaimed = 2,
        [EnumMember]
        NoService = 3,
        [EnumMember]
        Disabled = 4,
        [EnumMember]
        Illegal = 5,
        [EnumMember]
        NoHardware = 6,
        [EnumMember]
        Offline = 7,
        [EnumMember]
        NoExist = 8,
        [EnumMember]
        Exists = 9,
        [EnumMember]
        Failure = 10,
        [EnumMember]
        Timeout = 11,
        [EnumMember]
        Busy = 12,
        [EnumMember]
        Extended = 13,
        [EnumMember]
        Deprecated = 14,
    }

    /// <summary>
    /// Renaming any member of this or the following enums changes the XML text on the wire, even
    /// though the numeric value stays the same.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public enum PowerReporting
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Standard = 1,
        [EnumMember]
        Advanced = 2,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public enum PowerNotification
    {
        [EnumMember]
        Disabled = 0,
        [EnumMember]
        Enabled = 1,
    }

    /// <summary>
    /// OffOffline is a separate member with the value 4, not a flag combination of Off (2) and
    /// Offline (3), which would be 5 if the values were combined with a bitwise OR.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public enum PowerState
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Online = 1,
        [EnumMember]
        Off = 2,
        [EnumMember]
        Offline = 3,
        [EnumMember]
        OffOffline = 4,
    }

    /// <summary>
    /// The explicit numbers matter only for casts to and from int. Serialized data carries the
    /// names.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public enum ControlState
    {
        [EnumMember]
        Closed = 0,
        [EnumMember]
        Idle = 1,
        [EnumMember]
        Busy = 2,
        [EnumMember]
        Error = 3,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public enum HealthCheckLevel
    {
        [EnumMember]
        Internal = 0,
        [EnumMember]
        External = 1,
        [EnumMember]
        Interactive = 2,
    }

    /// <summary>
    /// Unknown is 4, not 0, so a default-initialized CompareFirmwareResult field reads as Older
    /// rather than Unknown.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public enum CompareFirmwareResult
    {
        [EnumMember]
        Older = 0,
        [EnumMember]
        Same = 1,
        [EnumMember]
        Newer = 2,
        [EnumMember]
        Different = 3,
        [EnumMember]
        Unknown = 4,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class CashUnits
    {
        /// <summary>
        /// Bills and Coins are separate lists of integer values. For example, a BillList holding
        /// 1000 and 5000 serializes as two Bill elements, and a null list is written as a nil
        /// element rather than an empty one.
        /// </summary>
        [DataMember]
        public BillList Bills { get; set; }
        [DataMember]
        public CoinList Coins { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class CashCount
    {
        /// <summary>
        /// The contract does not tie NominalValue to the Bills or Coins lists of CashUnits, so
        /// consistency between the two is up to the producer.
        /// </summary>
        [DataMember]
        public CashCountType Type { get; set; }
        [DataMember]
        public int NominalValue { get; set; }
        [DataMember]
        public int Count { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class CashCounts
    {
        [DataMember]
        public CashCountList Counts { get; set; }
        /// <summary>
        /// Discrepancy is sent alongside the counts as a separate flag, and nothing here derives it
        /// from Counts.
        /// </summary>
        [DataMember]
        public bool Discrepancy { get; set; }
    }

    [CollectionDataContract(ItemName = "Bill", Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class BillList : List<int>
    {
    }

    [CollectionDataContract(ItemName = "Coin", Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class CoinList : List<int>
    {
    }

    [CollectionDataContract(ItemName = "CurrencyCode", Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class CurrencyCodeList : List<string>
    {
    }

    [CollectionDataContract(ItemName = "CashCount", Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public partial class CashCountList : List<CashCount>
    {
    }

    /// <summary>
    /// Like the other enums here, the zero member Ok is what an unset field holds, so a missing
    /// status is indistinguishable from Ok once deserialized.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public enum CashChangerStatus
    {
        [EnumMember]
        Ok = 0,
        [EnumMember]
        Empty = 1,
        [EnumMember]
        NearEmpty = 2,
        [EnumMember]
        Jam = 3,
    }

    /// <summary>
    /// Type is the only thing that separates a bill entry from a coin entry with the same
    /// NominalValue inside one CashCountList.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public enum CashCountType
    {
        [EnumMember]
        Bill = 0,
        [EnumMember]
        Coin = 1,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public enum CashChangerFullStatus
    {
        [EnumMember]
        Ok = 0,
        [EnumMember]
        Full = 1,
        [EnumMember]
        NearFull = 2,
    }

    /// <summary>
    /// Only these three actions can be serialized. Any other integer cast to this type throws at
    /// serialization time.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public enum CashDepositAction
    {
        [EnumMember]
        Change = 0,
        [EnumMember]
        NoChange = 1,
        [EnumMember]
        Repay = 2,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public enum CashDepositPause
    {
        [EnumMember]
        Pause = 0,
        [EnumMember]
        Restart = 1,
    }

    /// <summary>
    /// None is 2 rather than 0, so a default-initialized CashDepositStatus field reads as Start.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public enum CashDepositStatus
    {
        [EnumMember]
        Start = 0,
        [EnumMember]
        End = 1,
        [EnumMember]
        None = 2,
        [EnumMember]
        Count = 3,
        [EnumMember]
        Jam = 4,
    }
}
