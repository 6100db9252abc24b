/*
 * Declares the data-contract types for the sound player service: a direct-I/O payload, an error
 * code with its extended code, a three-part version, name/value statistics, and lists of strings
 * or integers. DataContractSerializer writes only the members marked DataMember, under the
 * namespace set on each type, so these classes fix the shape of the messages and carry no
 * behavior.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace UnifiedPOS.SoundPlayer.V1_4
{
	#region BASE CLASSES
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/")]
	public partial class DirectIOData
	{
		[DataMember]
		public int Data { get; set; }
		/// <summary>
		/// Declared as object, so DataContractSerializer can write it only when the runtime type is
		/// a primitive or a registered known type; any other value makes serialization throw.
		/// </summary>
		[DataMember]
		public object Obj { get; set; }
	}

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/")]
	public partial class UposException
	{
		[DataMember]
		public ErrorCode	    ErrorCode { get; set; }
		[DataMember]
		public int ErrorCodeExtended { get; set; }
	}

	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/")]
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
	[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/")]
	public partial class Statistic
	{
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public string Value { get; set; }
	}

	[CollectionDataContract(ItemName = "Statistic", Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/")]
	public partial class StatisticList : List<Statistic>
	{
	}

	public partial class StatisticCategories
	{
		/// <summary>
		/// Compile-time constants are copied into the assemblies that use them, so a changed value
		/// reaches callers only after they are rebuilt.
		/// </summary>
		public const string All = "";
		public const string Manufacturer = "M_";
		public const string Upos = "U_";
	}
	#endregion GET STATISTICS CLASSES

	#region GET PROPERTIES CLASSES
	[CollectionDataContract(ItemName = "CapSoundType", Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/")]
	public partial class CapSoundTypeList : List<string>
	{
	}

	[CollectionDataContract(ItemName = "DeviceSound", Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/")]
	public partial class DeviceSoundList : List<string>
	{
	}

	[CollectionDataContract(ItemName = "OutputID", Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundPlayer/")]
	public partial class OutputIDList : List<int>
	{
	}
	#endregion GET PROPERTIES CLASSES
}
