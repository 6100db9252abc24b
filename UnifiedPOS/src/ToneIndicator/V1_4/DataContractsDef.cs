/*
 * Declares data-contract types for the tone indicator service: the response to a direct-I/O event,
 * and the error, output-complete and status-update events together with their responses. Each type
 * is a plain property bag that DataContractSerializer writes under the tone indicator namespace,
 * and only the members marked DataMember are sent.
 */
using System;
using System.Runtime.Serialization;

namespace UnifiedPOS.ToneIndicator.V1_4
{
	#region DIRECT IO EVENT CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/")]
	public partial class DirectIOEventResponse
	{
		[DataMember]
		public int EventID { get; set; }
		/// <summary>
		/// The shape of this response follows the DirectIOData contract, so a change to that type
		/// also changes the XML produced here.
		/// </summary>
		[DataMember]
		public DirectIOData DirectIOData { get; set; }
	}
	#endregion DIRECT IO EVENT CLASSES

	#region ERROR EVENT CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/")]
	public partial class ErrorEvent
	{
		/// <summary>
		/// Source, EventID and TimeStamp are declared again in each event type because there is no
		/// shared base class, so a change to one must be repeated in the others. Members without an
		/// Order value are written in alphabetical order, not declaration order.
		/// </summary>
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

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/")]
	public partial class ErrorEventResponse
	{
		[DataMember]
		public int EventID { get; set; }
		[DataMember]
		public ErrorResponse ErrorResponse { get; set; }
	}
	#endregion ERROR EVENT CLASSES

	#region OUTPUT COMPLETE EVENT CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/")]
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

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/")]
	public partial class OutputCompleteEventResponse
	{
		[DataMember]
		public int EventID { get; set; }
	}
	#endregion OUTPUT COMPLETE EVENT CLASSES

	#region STATUS UPDATE EVENT CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/")]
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

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ToneIndicator/")]
	public partial class StatusUpdateEventResponse
	{
		[DataMember]
		public int EventID { get; set; }
	}
	#endregion STATUS UPDATE EVENT CLASSES
}
