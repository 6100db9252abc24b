/*
 * Declares the data-contract types for the sound recorder service: base payloads, statistics,
 * property lists, constant tables, and a request and response type for each event kind.
 * SoundRecorderEvent and SoundRecorderEventResponse hold one member for each kind of event and
 * reply, so one wrapper type can carry any of them. Only members marked DataMember are serialized,
 * under the namespace set on each type, so renaming a member or a collection item name changes the
 * XML that peers exchange. None of these types has any behavior of its own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace UnifiedPOS.SoundRecorder.V1_4
{
	#region BASE CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class DirectIOData
	{
		[DataMember]
		public int Data { get; set; }
		/// <summary>
		/// Typed as object, so DataContractSerializer accepts only primitives or registered known
		/// types here; any other runtime type makes serialization throw.
		/// </summary>
		[DataMember]
		public object Obj { get; set; }
	}

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class UposException
	{
		[DataMember]
		public ErrorCode	    ErrorCode { get; set; }
		[DataMember]
		public int ErrorCodeExtended { get; set; }
	}

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class UposVersion
	{
		[DataMember]
		public int Major { get; set; }
		[DataMember]
		public int Minor { get; set; }
		[DataMember]
		public int Build { get; set; }
	}
	#endregion BASE CLASSES

	#region GET STATISTICS CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class Statistic
	{
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public string Value { get; set; }
	}

	[CollectionDataContract(ItemName = "Statistic", Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class StatisticList : List<Statistic>
	{
	}

	public partial class StatisticCategories
	{
		/// <summary>
		/// These are compile-time constants and are inlined into calling assemblies, so a changed
		/// value takes effect there only after those callers are recompiled.
		/// </summary>
		public const string All = "";
		public const string Manufacturer = "M_";
		public const string Upos = "U_";
	}
	#endregion GET STATISTICS CLASSES

	#region GET PROPERTIES CLASSES
	[CollectionDataContract(ItemName = "Channel", Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class ChannelList : List<string>
	{
	}

	[CollectionDataContract(ItemName = "SamplingRate", Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class SamplingRateList : List<string>
	{
	}

	[CollectionDataContract(ItemName = "SoundType", Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class SoundTypeList : List<string>
	{
	}
	#endregion GET PROPERTIES CLASSES

	#region VALUES AND CLASSES
	public partial class ExtendedError
	{
		/// <summary>
		/// The numbers are not in declaration order (201, then 281, 280, 282). Because they are
		/// const they are inlined into callers, so renumbering one needs every user to be rebuilt.
		/// </summary>
		public const Int32 ESREC_NOROOM = 201;

		public const Int32 EFIRMWARE_BAD_FILE = 281;

		public const Int32 ESTATS_ERROR = 280;

		public const Int32 ESTATS_DEPENDENCY = 282;
	}

	public partial class StatisticProperties
	{
		/// <summary>
		/// Each constant's value is the same text as its name, so renaming a constant without
		/// changing its string leaves the value that is sent unchanged.
		/// </summary>
		public const string CommunicationErrorCount = "CommunicationErrorCount";
		public const string DeviceCategory = "DeviceCategory";
		public const string FirmwareRevision = "FirmwareRevision";
		public const string HoursPoweredCount = "HoursPoweredCount";
		public const string InstallationDate = "InstallationDate";
		public const string Interface = "Interface";
		public const string ManufactureDate = "ManufactureDate";
		public const string ManufacturerName = "ManufacturerName";
		public const string MechanicalRevision = "MechanicalRevision";
		public const string ModelName = "ModelName";
		public const string SerialNumber = "SerialNumber";
		public const string UnifiedPOSVersion = "UnifiedPOSVersion";
	}

	public partial class Wait
	{
		/// <summary>
		/// Inlined into callers like the other constants here; its value is negative, so any code
		/// that checks a wait value for being non-negative must treat it on its own.
		/// </summary>
		public const int FOREVER = -1;
	}
	#endregion VALUES AND CLASSES

	#region GENERIC EVENT CLASS
	/// <summary>
	/// Holds one member for each event kind, and nothing here makes sure exactly one is set.
	/// Members left unset are written as nil and read back as null, so a reader has to test each
	/// one. The class is not partial, so no other declaration can add members to it.
	/// </summary>
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public class SoundRecorderEvent
	{
		[DataMember]
		public DataEvent DataEvent { get; set; }
		[DataMember]
		public DirectIOEvent DirectIOEvent { get; set; }
		[DataMember]
		public ErrorEvent ErrorEvent { get; set; }
		[DataMember]
		public StatusUpdateEvent StatusUpdateEvent { get; set; }
		[DataMember]
		public DataContainedEvent DataContainedEvent { get; set; }
	}

	/// <summary>
	/// The members are declared in a different order than in SoundRecorderEvent. Members without an
	/// Order value are serialized alphabetically, so reordering these declarations does not change
	/// the XML, but renaming one does.
	/// </summary>
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public class SoundRecorderEventResponse
	{
		[DataMember]
		public DataEventResponse DataEventResponse { get; set; }
		[DataMember]
		public DataContainedEventResponse DataContainedEventResponse { get; set; }
		[DataMember]
		public DirectIOEventResponse DirectIOEventResponse { get; set; }
		[DataMember]
		public ErrorEventResponse ErrorEventResponse { get; set; }
		[DataMember]
		public StatusUpdateEventResponse StatusUpdateEventResponse { get; set; }

	}
	#endregion GENERIC EVENT CLASS

	#region DATA EVENT CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class DataEvent
	{
		/// <summary>
		/// The event types share no base class, so Source, EventID and TimeStamp are declared again
		/// in each one. A change to one of these fields has to be made in every event type to keep
		/// them consistent.
		/// </summary>
		[DataMember]
		public string Source { get; set; }
		[DataMember]
		public int EventID { get; set; }
		[DataMember]
		public DateTime TimeStamp { get; set; }
		[DataMember]
		public int Status { get; set; }
	}

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class DataEventResponse
	{
		[DataMember]
		public int EventID { get; set; }
	}
	#endregion DATA EVENT CLASSES

	#region DIRECT IO EVENT CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class DirectIOEvent
	{
		[DataMember]
		public string Source { get; set; }
		[DataMember]
		public int EventID { get; set; }
		[DataMember]
		public DateTime TimeStamp { get; set; }
		[DataMember]
		public int EventNumber { get; set; }
		[DataMember]
		public int Data { get; set; }
		[DataMember]
		public object Obj { get; set; }
	}

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class DirectIOEventResponse
	{
		[DataMember]
		public int EventID { get; set; }
		/// <summary>
		/// Reuses the DirectIOData contract declared above, so a change there also changes the
		/// shape of this response.
		/// </summary>
		[DataMember]
		public DirectIOData DirectIOData { get; set; }
	}
	#endregion DIRECT IO EVENT CLASSES

	#region ERROR EVENT CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class ErrorEvent
	{
		[DataMember]
		public string Source { get; set; }
		[DataMember]
		public int EventID { get; set; }
		[DataMember]
		public DateTime TimeStamp { get; set; }
		[DataMember]
		public ErrorCode ErrorCode { get; set; }
		[DataMember]
		public int ErrorCodeExtended { get; set; }
		[DataMember]
		public ErrorLocus ErrorLocus { get; set; }
		[DataMember]
		public ErrorResponse ErrorResponse { get; set; }
	}

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class ErrorEventResponse
	{
		[DataMember]
		public int EventID { get; set; }
		[DataMember]
		public ErrorResponse ErrorResponse { get; set; }
	}
	#endregion ERROR EVENT CLASSES

	#region STATUS UPDATE EVENT CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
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

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class StatusUpdateEventResponse
	{
		[DataMember]
		public int EventID { get; set; }
	}
	#endregion STATUS UPDATE EVENT CLASSES

	#region ADDITIONAL CLASSES
	[CollectionDataContract(ItemName = "PropertyName", Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class PropertyNameList : List<string>
	{
	}

	[CollectionDataContract(ItemName = "Parameter", Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class ParameterList : Dictionary<string, object>
	{
	}

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class DataContainedEvent
	{
		[DataMember]
		public string Source { get; set; }
		[DataMember]
		public int EventID { get; set; }
		[DataMember]
		public DateTime TimeStamp { get; set; }
		[DataMember]
		public int Status { get; set; }
		/// <summary>
		/// ParameterList is a dictionary contract: each entry is written as a Parameter element
		/// holding Key and Value children. Because the values are typed as object, each value's
		/// runtime type must be a primitive or a known type. A dictionary cannot hold two entries
		/// with the same key.
		/// </summary>
		[DataMember]
		public ParameterList Parameters { get; set; }
	}

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class DataContainedEventData
	{
		/// <summary>
		/// Has the same three members as DataContainedEventResponse, but its contract name is
		/// different, so neither can be read where the other one is expected.
		/// </summary>
		[DataMember]
		public int EventID { get; set; }
		[DataMember]
		public bool SetDataEventEnabled { get; set; }
		[DataMember]
		public bool CallClearInputProperties { get; set; }
	}

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
	public partial class DataContainedEventResponse
	{
		[DataMember]
		public int EventID { get; set; }
		[DataMember]
		public bool SetDataEventEnabled { get; set; }
		[DataMember]
		public bool CallClearInputProperties { get; set; }
	}
	#endregion ADDITIONAL CLASSES
}
