/*
 * Declares the data-contract types for the speech synthesis service: base payloads, statistics,
 * lists of languages, voices and output IDs, constant tables, and a request and response type for
 * each event kind. SpeechSynthesisEvent and SpeechSynthesisEventResponse each group one member for
 * every event kind, so any event or reply can travel in one wrapper type. DataContractSerializer
 * writes only the DataMember members, under the namespace set on each type, so these names and
 * item names make up the wire format. None of the types has any behavior of its own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace UnifiedPOS.SpeechSynthesis.V1_4
{
	#region BASE CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
	public partial class DirectIOData
	{
		[DataMember]
		public int Data { get; set; }
		/// <summary>
		/// Typed as object, so a value serializes only if its runtime type is a primitive or a
		/// registered known type; otherwise DataContractSerializer throws.
		/// </summary>
		[DataMember]
		public object Obj { get; set; }
	}

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
	public partial class UposException
	{
		[DataMember]
		public ErrorCode	    ErrorCode { get; set; }
		[DataMember]
		public int ErrorCodeExtended { get; set; }
	}

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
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
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
	public partial class Statistic
	{
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public string Value { get; set; }
	}

	[CollectionDataContract(ItemName = "Statistic", Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
	public partial class StatisticList : List<Statistic>
	{
	}

	public partial class StatisticCategories
	{
		/// <summary>
		/// Compile-time constants are copied into calling assemblies, so a changed value reaches
		/// those callers only after they are rebuilt.
		/// </summary>
		public const string All = "";
		public const string Manufacturer = "M_";
		public const string Upos = "U_";
	}
	#endregion GET STATISTICS CLASSES

	#region GET PROPERTIES CLASSES
	[CollectionDataContract(ItemName = "Language", Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
	public partial class LanguageList : List<string>
	{
	}

	[CollectionDataContract(ItemName = "OutputID", Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
	public partial class OutputIDList : List<int>
	{
	}

	[CollectionDataContract(ItemName = "Voice", Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
	public partial class VoiceList : List<string>
	{
	}
	#endregion GET PROPERTIES CLASSES

	#region VALUES AND CLASSES
	public partial class ExtendedError
	{
		/// <summary>
		/// Inlined at compile time like the other constants; 281 is declared before 280, so the
		/// order of declaration does not follow the numbers.
		/// </summary>
		public const Int32 EFIRMWARE_BAD_FILE = 281;

		public const Int32 ESTATS_ERROR = 280;

		public const Int32 ESTATS_DEPENDENCY = 282;
	}

	public partial class StatisticProperties
	{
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
		/// A const negative value that is inlined into callers, so changing it requires rebuilding
		/// every assembly that uses it.
		/// </summary>
		public const int FOREVER = -1;
	}
	#endregion VALUES AND CLASSES

	#region GENERIC EVENT CLASS
	/// <summary>
	/// Nothing here requires that exactly one member be set; members left unset serialize as nil
	/// and come back as null, so a reader has to check each one. It is not partial, so it cannot be
	/// extended elsewhere.
	/// </summary>
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
	public class SpeechSynthesisEvent
	{
		[DataMember]
		public DirectIOEvent DirectIOEvent { get; set; }
		[DataMember]
		public ErrorEvent ErrorEvent { get; set; }
		[DataMember]
		public OutputCompleteEvent OutputCompleteEvent { get; set; }
		[DataMember]
		public StatusUpdateEvent StatusUpdateEvent { get; set; }
	}

	/// <summary>
	/// Members without an Order value are serialized in alphabetical order, so their order of
	/// declaration here has no effect on the XML; only renaming them changes it.
	/// </summary>
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
	public class SpeechSynthesisEventResponse
	{
		[DataMember]
		public DirectIOEventResponse DirectIOEventResponse { get; set; }
		[DataMember]
		public ErrorEventResponse ErrorEventResponse { get; set; }
		[DataMember]
		public OutputCompleteEventResponse OutputCompleteEventResponse { get; set; }
		[DataMember]
		public StatusUpdateEventResponse StatusUpdateEventResponse { get; set; }

	}
	#endregion GENERIC EVENT CLASS

	#region DIRECT IO EVENT CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
	public partial class DirectIOEvent
	{
		/// <summary>
		/// Source, EventID and TimeStamp are repeated in each event type because they share no base
		/// class, so a change to one must be copied to all of them.
		/// </summary>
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

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
	public partial class DirectIOEventResponse
	{
		[DataMember]
		public int EventID { get; set; }
		[DataMember]
		public DirectIOData DirectIOData { get; set; }
	}
	#endregion DIRECT IO EVENT CLASSES

	#region ERROR EVENT CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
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

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
	public partial class ErrorEventResponse
	{
		[DataMember]
		public int EventID { get; set; }
		[DataMember]
		public ErrorResponse ErrorResponse { get; set; }
	}
	#endregion ERROR EVENT CLASSES

	#region OUTPUT COMPLETE EVENT CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
	public partial class OutputCompleteEvent
	{
		[DataMember]
		public string Source { get; set; }
		[DataMember]
		public int EventID { get; set; }
		[DataMember]
		public DateTime TimeStamp { get; set; }
		[DataMember]
		public int OutputID { get; set; }
	}

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
	public partial class OutputCompleteEventResponse
	{
		/// <summary>
		/// Carries only EventID, unlike the DirectIO and error responses, which also return data.
		/// </summary>
		[DataMember]
		public int EventID { get; set; }
	}
	#endregion OUTPUT COMPLETE EVENT CLASSES

	#region STATUS UPDATE EVENT CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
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

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
	public partial class StatusUpdateEventResponse
	{
		[DataMember]
		public int EventID { get; set; }
	}
	#endregion STATUS UPDATE EVENT CLASSES
}
