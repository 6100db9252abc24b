using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace UnifiedPOS.POSKeyboard.V1_2
{
    #region Data Contracts
    #region Enumerations
    #region DeviceServices Enumerations
    #region PowerNotification Enumeration
    /// <summary>Specifies the types of power state changes that will be sent to the application. </summary>
    /// <remarks>
    /// <para>Specifies the types of power state changes that will be sent to the application. Power state changes are expressed in StatusUpdateEvent event.</para>
    /// </remarks>
    [DataContract(Namespace="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public enum PowerNotification
    {
        /// <summary>
        /// With [EnumMember] and no Value, DataContractSerializer writes the member name on the
        /// wire, not the number, so renaming Disabled or Enabled breaks every client and service
        /// that shares this contract. Disabled is 0, which makes it the value of
        /// default(PowerNotification) and of any field left unset.
        /// </summary>
        [EnumMember]Disabled = 0,
        /// <summary>
        /// A value with no [EnumMember] cannot be serialized, so any member added here needs the
        /// attribute too.
        /// </summary>
        [EnumMember]Enabled = 1,
    }
    #endregion PowerNotification Enumeration

    #region PowerReporting Enumeration
    /// <summary>Specifies the power reporting capabilities of the device. </summary>
    /// <remarks>
    /// <para>Specifies the power reporting capabilities of the device. Power reporting capabilities are expressed in CapPowerReporting capability.</para>
    /// </remarks>
    [DataContract(Namespace="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public enum PowerReporting
    {
        /// <summary>
        /// The members are listed alphabetically, so Advanced takes 0. That means
        /// default(PowerReporting), or an unset field, reads as Advanced rather than None. Code
        /// that treats a zeroed value as "no reporting" gets the wrong answer.
        /// </summary>
        [EnumMember]Advanced = 0,
        /// <summary>
        /// Only the name crosses the wire. Reordering these members changes their numbers inside
        /// this assembly, but not what the other side receives. Code that casts these values to or
        /// from int does depend on the order.
        /// </summary>
        [EnumMember]None = 1,
        /// <summary>
        /// A name the receiver does not know fails deserialization. Adding a member therefore needs
        /// both ends updated.
        /// </summary>
        [EnumMember]Standard = 2,
    }
    #endregion PowerReporting Enumeration

    #region PowerState Enumeration
    /// <summary>Reports the power state of the device for the service. </summary>
    /// <remarks>
    /// <para>Reports the power state of the device for the service. Power states can be determined by getting the PowerState property.</para>
    /// </remarks>
    [DataContract(Namespace="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public enum PowerState
    {
        /// <summary>
        /// Off is 0, so an uninitialized PowerState reads as Off, not Unknown. Code that checks for
        /// Unknown to find a state that was never set will miss those values.
        /// </summary>
        [EnumMember]Off = 0,
        /// <summary>
        /// The numbers follow alphabetical order, not any ordering of power levels. Comparisons
        /// such as state &gt; Offline say nothing about the device.
        /// </summary>
        [EnumMember]Offline = 1,
        /// <summary>
        /// OffOffline is a separate combined state, not a flag combination. The type has no
        /// [Flags], and 2 is not Off | Offline.
        /// </summary>
        [EnumMember]OffOffline = 2,
        /// <summary>
        /// GetPowerState returns this enum by name. Renaming Online changes the reply message.
        /// </summary>
        [EnumMember]Online = 3,
        /// <summary>
        /// Unknown is the last value, at 4. An int cast from outside 0 to 4 still makes a
        /// valid-looking enum in memory, but it fails when serialized.
        /// </summary>
        [EnumMember]Unknown = 4,
    }
    #endregion PowerState Enumeration
    #endregion DeviceServices Enumerations
    #endregion Enumerations
    #endregion Data Contracts

    #region Service Contracts
    /// <summary>The web service provides programmatic access to the POSKeyboard service base functionality. </summary>
    /// <remarks>
    /// <para> This web service contains the common methods to all device services. They provide the common operations to open, claim, enable a device service instance. </para>
    /// </remarks>
    [ServiceContract(Namespace="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public interface POSKeyboard
    {
        #region POSKeyboardService 1.2 Properties

        #region AutoDisable Property
        /// <summary>The GetAutoDisable method returns the current state of the AutoDisable property.</summary>
		/// <remarks>The AutoDisable property specifies whether the device should be automatically disabled (DeviceEnabled = <i>false</i>) when data is received from a device, generating a DataEvent event. </remarks>
		/// <returns>Returns true if the property is TRUE, otherwise false.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetAutoDisable", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetAutoDisableResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		bool GetAutoDisable(string ConsumerID);

		/// <summary>The SetAutoDisable method sets the state of the AutoDisable property.</summary>
		/// <param name="ConsumerID">string ConsumerID</param>
		/// <param name="AutoDisable">The AutoDisable property specifies whether the device should be automatically disabled (DeviceEnabled = <i>false</i>) when data is received from a device, generating a DataEvent event. </param>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetAutoDisable", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetAutoDisableResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void SetAutoDisable(string ConsumerID,bool AutoDisable);
        #endregion AutoDisable Property
        #region CapCompareFirmwareVersion Property
        /// <summary>The GetCapCompareFirmwareVersion method returns the current state of the CapCompareFirmwareVersion property.</summary>
		/// <remarks>Indicates whether or not the device supports CompareFirmwareVersion method. TRUE if the device supports CompareFirmwareVersion method; otherwise, FALSE.</remarks>
		/// <returns>Returns true if the property is TRUE, otherwise false.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapCompareFirmwareVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapCompareFirmwareVersionResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		bool GetCapCompareFirmwareVersion(string ConsumerID);
        #endregion CapCompareFirmwareVersion Property
        #region CapPowerReporting Property
        /// <summary>The GetCapPowerReporting method returns the current state of the CapPowerReporting property.</summary>
		/// <remarks>Indicates whether or not the device supports the reporting of power conditions. Table 5.6 shows the values defined for the CapPowerReporting property.</remarks>
		/// <para>Specifies the power reporting capabilities of the device.  Power reporting capabilities are expressed in CapPowerReporting capability.</para>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapPowerReporting", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapPowerReportingResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		PowerReporting GetCapPowerReporting(string ConsumerID);
        #endregion CapPowerReporting Property
        #region CapStatisticsReporting Property
        /// <summary>The GetCapStatisticsReporting method returns the current state of the CapStatisticsReporting property.</summary>
		/// <remarks>Indicates whether or not the device supports Statistics keys and whether it is updated as each Statistic is reported. TRUE if Statistics keys are supported and updated as each Statistic is reported; otherwise, FALSE.</remarks>
		/// <returns>Returns true if the property is TRUE, otherwise false.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapStatisticsReporting", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapStatisticsReportingResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		bool GetCapStatisticsReporting(string ConsumerID);
        #endregion CapStatisticsReporting Property
        #region CapUpdateFirmware Property
        /// <summary>The GetCapUpdateFirmware method returns the current state of the CapUpdateFirmware property.</summary>
		/// <remarks>Indicates whether or not the device supports the UpdateFirmware method. TRUE if the device supports the UpdateFirmware method; otherwise, FALSE.</remarks>
		/// <returns>Returns true if the property is TRUE, otherwise false.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapUpdateFirmware", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapUpdateFirmwareResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		bool GetCapUpdateFirmware(string ConsumerID);
        #endregion CapUpdateFirmware Property
        #region CapUpdateStatistics Property
        /// <summary>The GetCapUpdateStatistics method returns the current state of the CapUpdateStatistics property.</summary>
		/// <remarks>Indicates whether or not the device supports the UpdateStatistics method. TRUE if the device supports the UpdateStatistics method; otherwise, FALSE.</remarks>
		/// <returns>Returns true if the property is TRUE, otherwise false.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapUpdateStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapUpdateStatisticsResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		bool GetCapUpdateStatistics(string ConsumerID);
        #endregion CapUpdateStatistics Property
        #region CheckHealthText Property
        /// <summary>The GetCheckHealthText method returns the current state of the CheckHealthText property.</summary>
		/// <remarks>Indicates the status of the last CheckHealth method call. This property is set to the empty string if no CheckHealth method has been performed since the device was opened.</remarks>
		/// <returns>Returns the value of the property as a string.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCheckHealthText", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCheckHealthTextResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		string GetCheckHealthText(string ConsumerID);
        #endregion CheckHealthText Property
        #region Claimed Property
        /// <summary>The GetClaimed method returns the current state of the Claimed property.</summary>
		/// <remarks>Indicates whether or not the device has been claimed. It is TRUE if the device is claimed from the Claim method and FALSE if the device is not claimed or has association by AutoRelease mechanism</remarks>
		/// <returns>Returns true if the property is TRUE, otherwise false.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetClaimed", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetClaimedResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		bool GetClaimed(string ConsumerID);
        #endregion Claimed Property
        #region DataCount Property
        /// <summary>The GetDataCount method returns the current state of the DataCount property.</summary>
		/// <remarks>The DataCount property indicates the number of data bytes in the input queue that are available to be read.</remarks>
		/// <returns>Returns the value of the property as a int.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDataCount", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDataCountResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		Int32 GetDataCount(string ConsumerID);
        #endregion DataCount Property
        #region DataEventEnabled Property
        /// <summary>The GetDataEventEnabled method returns the current state of the DataEventEnabled property.</summary>
		/// <remarks>Specifies whether or not DataEvents are to be delivered. When a device is enabled, this property is automatically set to TRUE so that DataEvents can be received. When input data has been received, however, set this property to FALSE to disable the delivery of further events. Normally, the application sets this property to TRUE after emptying the data in the input queue. The AutoDisable property can also be used to automatically reset this property after a DataEvent.</remarks>
		/// <returns>Returns true if the property is TRUE, otherwise false.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDataEventEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDataEventEnabledResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		bool GetDataEventEnabled(string ConsumerID);

		/// <summary>The SetDataEventEnabled method sets the state of the DataEventEnabled property.</summary>
		/// <param name="ConsumerID">string ConsumerID</param>
		/// <param name="DataEventEnabled">Specifies whether or not DataEvents are to be delivered. When a device is enabled, this property is automatically set to TRUE so that DataEvents can be received. When input data has been received, however, set this property to FALSE to disable the delivery of further events. Normally, the application sets this property to TRUE after emptying the data in the input queue. The AutoDisable property can also be used to automatically reset this property after a DataEvent.</param>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetDataEventEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetDataEventEnabledResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void SetDataEventEnabled(string ConsumerID,bool DataEventEnabled);
        #endregion DataEventEnabled Property
        #region DeviceEnabled Property
        /// <summary>The GetDeviceEnabled method returns the current state of the DeviceEnabled property.</summary>
		/// <remarks>When device is enabled (DeviceEnabled = <i>true</i>) the device gets ready to receive key events. The following are examples of what should happen when a device is enabled: <BR />- Events from the hardware are allowed.<BR />- Doesn't disturb BUSY state for the device<BR />- Any resources required for input are acquired or activated. Acquiring a resource means to prepare for input. For a keyboard on a computer UnifiedPOS device service could start monitoring interrupts for hardware messages from Keyboard hardware device. <BR />If the application attempts to disable a device while the device is in the busy state (such as waiting for a response), a Busy exception is thrown. When a device is disabled (DeviceEnabled= <i>false</i>), further device events are disallowed.</remarks>
		/// <returns>Returns true if the property is TRUE, otherwise false.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceEnabledResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		bool GetDeviceEnabled(string ConsumerID);

		/// <summary>The SetDeviceEnabled method sets the state of the DeviceEnabled property.</summary>
		/// <param name="ConsumerID">string ConsumerID</param>
		/// <param name="DeviceEnabled">When device is enabled (DeviceEnabled = <i>true</i>) the device gets ready to receive key events.  The following are examples of what should happen when a device is enabled: <BR />- Events from the hardware are allowed.<BR />- Doesn't disturb BUSY state for the device<BR />- Any resources required for input are acquired or activated. Acquiring a resource means to prepare for input. For a keyboard on a computer UnifiedPOS device service could start monitoring interrupts for hardware messages from Keyboard hardware device. <BR />If the application attempts to disable a device while the device is in the busy state (such as waiting for a response), a Busy exception is thrown. When a device is disabled (DeviceEnabled= <i>false</i>), further device events are disallowed.</param>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetDeviceEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetDeviceEnabledResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void SetDeviceEnabled(string ConsumerID,bool DeviceEnabled);
        #endregion DeviceEnabled Property
        #region FreezeEvents Property
        /// <summary>The GetFreezeEvents method returns the current state of the FreezeEvents property.</summary>
		/// <remarks>Specifies whether or not events are to be frozen. Setting this property to TRUE freezes delivery of events until it is reset to FALSE. No events disabled by this mechanism are subsequently delivered, even after it has been reset to FALSE.</remarks>
		/// <returns>Returns true if the property is TRUE, otherwise false.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetFreezeEvents", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetFreezeEventsResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		bool GetFreezeEvents(string ConsumerID);

		/// <summary>The SetFreezeEvents method sets the state of the FreezeEvents property.</summary>
		/// <param name="ConsumerID">string ConsumerID</param>
		/// <param name="FreezeEvents">Specifies whether or not events are to be frozen. Setting this property to TRUE freezes delivery of events until it is reset to FALSE. No events disabled by this mechanism are subsequently delivered, even after it has been reset to FALSE.</param>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetFreezeEvents", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetFreezeEventsResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void SetFreezeEvents(string ConsumerID,bool FreezeEvents);
        #endregion FreezeEvents Property
        #region PowerNotify Property
        /// <summary>The GetPowerNotify method returns the current state of the PowerNotify property.</summary>
		/// <remarks>Controls whether or not the application wishes to receive StatusUpdateEvent event. Table 5.7 shows the values defined for the PowerNotify property. When the power state changes and this property is <i>ENABLED</i>, the service will fire a StatusUpdateEvent event to the application. When the power state changes and this property is <i>DISABLED</i>, the service shall not fire a StatusUpdateEvent event to the application. This property is set to <i>DISABLED</i> when the device is first opened</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPowerNotify", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPowerNotifyResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		PowerNotification GetPowerNotify(string ConsumerID);

		/// <summary>The SetPowerNotify method sets the state of the PowerNotify property.</summary>
		/// <param name="ConsumerID">string ConsumerID</param>
		/// <param name="PowerNotify">Controls whether or not the application wishes to receive StatusUpdateEvent event. When the power state changes and this property is <i>ENABLED</i>, the service will fire a StatusUpdateEvent event to the application. When the power state changes and this property is <i>DISABLED</i>, the service shall not fire a StatusUpdateEvent event to the application. This property is set to <i>DISABLED</i> when the device is first opened</param>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetPowerNotify", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetPowerNotifyResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void SetPowerNotify(string ConsumerID,PowerNotification PowerNotify);
        #endregion PowerNotify Property
        #region PowerState Property
        /// <summary>The GetPowerState method returns the current state of the PowerState property.</summary>
		/// <remarks>Reports the power state of the device for the service. Table 5.8 shows the values defined for the PowerState property. This property is set to <i>Online</i> if power state is activated or to <i>Off</i> if power state is not activated when the device service is instantiated and the physical device is in a NoExist condition. The corresponding StatusUpdateEvent event will also be fired.</remarks>
		/// <returns>Returns the value of the property as a PowerState.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPowerState", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPowerStateResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		PowerState GetPowerState(string ConsumerID);
        #endregion PowerState Property
        #region State Property
        /// <summary>The GetState method returns the current state of the State property.</summary>
		/// <remarks>The State property is the current state of the device and is one of the values in the table. The table in the Common Device Service section describes the meanings of these values. The control automatically updates this property as actions are performed. If an exception is thrown by a method, the service then sets its State property to the appropriate error state</remarks>
		/// <returns>Returns the value of the property as a ControlState.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetState", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetStateResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		ControlState GetState(string ConsumerID);
        #endregion State Property
        #region DeviceControlDescription Property
        /// <summary>The GetDeviceControlDescription method returns the current state of the DeviceControlDescription property.</summary>
		/// <remarks>Provides a description of this version of the service. The string is terminated by a null character (0x00).</remarks>
		/// <returns>Returns the value of the property as a string.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceControlDescription", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceControlDescriptionResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		string GetDeviceControlDescription(string ConsumerID);
        #endregion DeviceControlDescription Property
        #region DeviceControlVersion Property
        /// <summary>The GetDeviceControlVersion method returns the current state of the DeviceControlVersion property.</summary>
		/// <remarks>Indicates the service version number containing the release number and the build number. This may differ from the value of Service Object DeviceControlVersion properties because those are related to the Unified POS Standard that is supported by the service. This property shall reflect the version number of the service that is being used. 
		/// Bits 31-16 Release Number Most significant word 
		/// Bits 15-0 Build Number Least significant word 
		/// Example: for 1.10 Release Build 3421, iValue = [0x000A][0C5D] Major Release Minor Release. 
		/// For 1.10 (1000 in decimal = 03e8 in hexadecimal), the DeviceControlVersion property value is calculated as follows: 
		/// 0x03e80000 + build number = DeviceControlVersion Property value 
		/// In this documentation the minor release always contains 4 digits.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceControlVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceControlVersionResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		UposVersion GetDeviceControlVersion(string ConsumerID);
        #endregion DeviceControlVersion Property
        #region DeviceServiceDescription Property
        /// <summary>The GetDeviceServiceDescription method returns the current state of the DeviceServiceDescription property.</summary>
		/// <remarks>Provides a description of the device service software. The string is terminated by a null character (0x00).</remarks>
		/// <returns>Returns the value of the property as a string.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceServiceDescription", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceServiceDescriptionResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		string GetDeviceServiceDescription(string ConsumerID);
        #endregion DeviceServiceDescription Property
        #region DeviceServiceVersion Property
        /// <summary>The GetDeviceServiceVersion method returns the current state of the DeviceServiceVersion property.</summary>
		/// <remarks>Indicates the service version number containing the release number and the build number. This may differ from the value of Service Object DeviceServiceVersion properties because those are related to the Unified POS Standard that is supported by the service. This property shall reflect the version number of the service that is being used. 
		/// Bits 31-16 Release Number Most significant word 
		/// Bits 15-0 Build Number Least significant word 
		/// Example: for 1.10 Release Build 3421, iValue = [0x000A][0C5D] Major Release Minor Release. 
		/// For 1.10 (1000 in decimal = 03e8 in hexadecimal), the InstalledVersion property value is calculated as follows: 
		/// 0x03e80000 + build number = InstalledVersion Property value 
		/// In this documentation the minor release always contains 4 digits.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceServiceVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceServiceVersionResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		UposVersion GetDeviceServiceVersion(string ConsumerID);
        #endregion DeviceServiceVersion Property
        #region PhysicalDeviceDescription Property
        /// <summary>The GetPhysicalDeviceDescription method returns the current state of the PhysicalDeviceDescription property.</summary>
		/// <remarks>Provides a description of the hardware device. The string is terminated by a null character (0x00).</remarks>
		/// <returns>Returns the value of the property as a string.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPhysicalDeviceDescription", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPhysicalDeviceDescriptionResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		string GetPhysicalDeviceDescription(string ConsumerID);
        #endregion PhysicalDeviceDescription Property
        #region PhysicalDeviceName Property
        /// <summary>The GetPhysicalDeviceName method returns the current state of the PhysicalDeviceName property.</summary>
		/// <remarks>Identifies the hardware device serving the logical device object.</remarks>
		/// <returns>Returns the value of the property as a string.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPhysicalDeviceName", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPhysicalDeviceNameResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		string GetPhysicalDeviceName(string ConsumerID);
        #endregion PhysicalDeviceName Property
        #region CapKeyUp Property
        /// <summary>The GetCapKeyUp method returns the current state of the CapKeyUp property.</summary>
		/// <remarks>Specifies whether or not Key Up events are triggered by the device service. When this capability is present, the devices supports firing key up event.</remarks>
		/// <returns>Returns true if the property is TRUE, otherwise false.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapKeyUp", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapKeyUpResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		bool GetCapKeyUp(string ConsumerID);
        #endregion CapKeyUp Property
        #region EventTypes Property
        /// <summary>The GetEventTypes method returns the current state of the EventTypes property.</summary>
		/// <remarks>The EventTypes property specifies which events generated by the device which the service should enqueue for the application. The default value for this property is the value of CAP_EVENT_DATA  and  CAP_EVENT_KEYUP if KeyUp events are supported by the device.</remarks>
		/// <returns>Returns the value of the property as a KeyboardEventType.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetEventTypes", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetEventTypesResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		KeyboardEventType GetEventTypes(string ConsumerID);

		/// <summary>The SetEventTypes method sets the state of the EventTypes property.</summary>
		/// <param name="ConsumerID">string ConsumerID</param>
		/// <param name="EventTypes">The EventTypes property specifies which events generated by the device which the service should enqueue for the application. The default value for this property is the value of CAP_EVENT_DATA  and  CAP_EVENT_KEYUP if KeyUp events are supported by the device.</param>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetEventTypes", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetEventTypesResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void SetEventTypes(string ConsumerID,KeyboardEventType EventTypes);
        #endregion EventTypes Property
        #region POSKeyData Property
        /// <summary>The GetPOSKeyData method returns the current state of the POSKeyData property.</summary>
		/// <remarks>Contains the POS key number of the last key that was pressed. </remarks>
		/// <returns>Returns the value of the property as a int.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPOSKeyData", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPOSKeyDataResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		Int32 GetPOSKeyData(string ConsumerID);
        #endregion POSKeyData Property
        #region POSKeyEventType Property
        /// <summary>The GetPOSKeyEventType method returns the current state of the POSKeyEventType property.</summary>
		/// <remarks>Contains the state of the device key that generated POSKeyData method or UposEvent. When key is pressed POSKeyEventType returns <i>press</i>, when key is released POSKeyEventType returns <i>release</i>.</remarks>
		/// <returns>Returns the value of the property as a KeyEvent.</returns>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPOSKeyEventType", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPOSKeyEventTypeResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		KeyEvent GetPOSKeyEventType(string ConsumerID);
        #endregion POSKeyEventType Property
        #endregion POSKeyboardService 1.2 Properties

        #region POSKeyboardService 1.2 Methods
        #region Claim Method
        /// <summary>The Claim method obtains exclusive-use of the device.</summary>
		/// <remarks>The Claim method requests exclusive-use of the device. Claim competes with all other valid client processes for device resources. When Claim is successful, the application may expect subsequent method calls to succeed as well. Claiming a POSinput service device guarantees that there is no competition for the POSinput service hardware device in the local environment. Claim guarantees that there is no competition for the logical POSinput service resources. Claiming a device requires that the service instance check for cross process competition. The service instance must insure that the POSinput service hardware device is not currently claimed by another process. Claiming a device does not guarantee that it can be enabled.</remarks>
        /// <para>Because some POS POSinput hardware may be shared among several application instances, Claim is the mechanism by which a POSinput application specifies that it needs exclusive use of a device.</para>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/Claim", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/ClaimResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void Claim(string ConsumerID, Int32 Timeout);
        #endregion Claim Method

        #region Release Method
        /// <summary>The Release method releases exclusive-use of the device.</summary>
		/// <remarks>Release releases a device for use by other application instances. The Release method ends exclusive-use of a device.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/Release", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/ReleaseResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void Release(string ConsumerID);
        #endregion Release Method

        #region CheckHealth Method
        /// <summary>The CheckHealth method checks the health of the POSKeyboard Service.</summary>
		/// <remarks>The CheckHealth method causes the service instance to test the communications link between its hardware device and the device verifying that the device is connected and is powered on.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CheckHealth", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CheckHealthResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void CheckHealth(string ConsumerID, UnifiedPOS.POSKeyboard.V1_2.HealthCheckLevel Level);
        #endregion CheckHealth Method

        #region ClearInput Method
        /// <summary>The ClearInput method clears the current input event queue.</summary>
		/// <remarks>The ClearInput method clears input data which has not been processed by the application and also clears pending events which have not yet been delivered. Any data which is subsequently input and any pending events are processed normally.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/ClearInput", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/ClearInputResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void ClearInput(string ConsumerID);
        #endregion ClearInput Method

        #region DirectIO Method
        /// <summary>The DirectIO method provides access to the service's functionality which is not generic in nature to this class.</summary>
		/// <remarks>The DirectIO method provides direct communications with a device. This method is intended to be used for specialized features and OPOS version upgrades only.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/DirectIO", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/DirectIOResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		DirectIOData DirectIO(string ConsumerID, Int32 Command, Int32 Data, object Obj );
        #endregion DirectIO Method

        #region CompareFirmwareVersion Method
        /// <summary>The CompareFirmwareVersion method compares firmware version of a firmware file with the firmware in the device.</summary>
		/// <remarks>The CompareFirmwareVersion method compares the firmware version of a specified firmware file via the FirmwareFileName parameter with the firmware version of the device and returns the result via the Result parameter.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CompareFirmwareVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CompareFirmwareVersionResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);
        #endregion CompareFirmwareVersion Method

        #region ResetStatistics Method
        /// <summary>The ResetStatistics method resets the statistics for a particular device to zero or to a manufacturer's specific base value.</summary>
		/// <remarks>The ResetStatistics method resets the statistics for a particular device to zero or to a manufacturer's specific base value. Each statistic is represented as an association consisting of the statistic name and a number.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/ResetStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/ResetStatisticsResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);
        #endregion ResetStatistics Method

        #region RetrieveStatistics Method
        /// <summary>The RetrieveStatistics method retrieves the statistics for a particular device.</summary>
		/// <remarks>The RetrieveStatistics method retrieves the statistics for a particular device. Each statistic is represented as an association consisting of the statistic name and a number.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/RetrieveStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/RetrieveStatisticsResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);
        #endregion RetrieveStatistics Method

        #region UpdateFirmware Method
        /// <summary>The UpdateFirmware method updates the firmware in the device recording.</summary>
		/// <remarks>The UpdateFirmware method updates the devices' firmware with the version provided in the file specified by the FirmwareFileName parameter.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UpdateFirmware", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UpdateFirmwareResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void UpdateFirmware(string ConsumerID, string FirmwareFileName);
        #endregion UpdateFirmware Method

        #region UpdateStatistics Method
        /// <summary>The UpdateStatistics method updates the Statistics for a particular device.</summary>
		/// <remarks>The UpdateStatistics method updates a group of statistics for a particular device. Each statistic is represented as an association consisting of the statistic name and a number.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UpdateStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UpdateStatisticsResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);
        #endregion UpdateStatistics Method

        #region GetWSPOSVersion Method
        /// <summary>The GetWSPOSVersion method returns the Web Service Device Contract version number.</summary>
		/// <remarks>The GetWSPOSVersion method returns the Web Service Device Contract version number containing the release number and the build number.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetWSPOSVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetWSPOSVersionResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		UposVersion GetWSPOSVersion();
        #endregion GetWSPOSVersion Method

        #region GenerateConsumerID Method
        /// <summary>The GenerateConsumerID method returns the Web Service generated unique consumer ID.</summary>
		/// <remarks>The GenerateConsumerID does not return until a consumer ID has been generated. This consumer ID will be used for all of the State, Property, Method, and Events invocations from the specific consumer. GenerateConsumerID will return an exception if no consumer ID is available. </remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GenerateConsumerID", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GenerateConsumerIDResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		string GenerateConsumerID();
        #endregion GenerateConsumerID Method

        #region OpenSession Method
        /// <summary>The OpenSession method gives a consumer an ability to establish a session with the service.</summary>
		/// <remarks>OpenSession establishes a unique session identifier for the requesting application and links it with an endpoint that the service will use for event notifications. OpenSession does not return until a session has been established. This identifier will be used for all of the State, Property, Method, and Events invocations from the specific consumer. OpenSession will return an exception if no session is available. Support for multiple sessions is optional, therefore the operation may not succeed. </remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/OpenSession", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/OpenSessionResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void OpenSession(string ConsumerID, string EndpointAddress);
        #endregion OpenSession Method

        #region CloseSession Method
        /// <summary>The CloseSession method gives a consumer an ability to terminate a session with the service.</summary>
		/// <remarks>CloseSession terminates a current session identifier from the requesting application. CloseSession does not return until a session has been terminated. CloseSession will return an exception if no session is currently setup. Support for multiple sessions is optional, therefore the operation may not succeed. </remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CloseSession", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CloseSessionResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void CloseSession(string ConsumerID);
        #endregion CloseSession Method

        #region GetProviderSessionTimeout Method
        /// <summary>The GetProviderSessionTimeout method gives a consumer an ability to determine the predetermined time out value of a session with the service.</summary>
		/// <remarks>GetProviderSessionTimeout returns the predetermined time out value of a specified session identifier in seconds from the requesting application. GetProviderSessionTimeout will return an exception if no valid session is currently setup.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetProviderSessionTimeout", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetProviderSessionTimeoutResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		Int32 GetProviderSessionTimeout(string ConsumerID);
        #endregion GetProviderSessionTimeout Method

        #region KeepAlive Method
        /// <summary>The KeepAlive method gives a consumer an ability to send a notification to the service that consumer is still alive.</summary>
		/// <remarks>KeepAlive informs the POSKeyboard service that the consumer is still alive within the time out period. KeepAlive will return an exception if no valid session is currently setup or the timeout period has expired.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/KeepAlive", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/KeepAliveResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void KeepAlive(string ConsumerID);
        #endregion KeepAlive Method

        #region OpenDevice Method
        /// <summary>The OpenDevice method establishes a link between the device and the service.</summary>
		/// <remarks>In order to open a device, the OpenDevice method must be called first. Before calling OpenDevice, the application should create an instance of the device service. Once an instance is established, an URI that references this instance can be obtained from the hosting environment. The URI is used for OpenDevice</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/OpenDevice", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/OpenDeviceResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void OpenDevice(string ConsumerID);
        #endregion OpenDevice Method

        #region CloseDevice Method
        /// <summary>The CloseDevice method breaks the link between the device and the service.</summary>
		/// <remarks>CloseDevice is called when the application is finished using the device. When CloseDevice is called, the device service disables the device (DeviceEnabled = <i>false</i>), flushes all output data held by the device, and releases the device.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CloseDevice", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CloseDeviceResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void CloseDevice(string ConsumerID);
        #endregion CloseDevice Method

        #region PollForUPOSEvent Method
        /// <summary>
		/// The PollForUPOSEvent method returns an event back to the service consumer from the service.
		/// </summary>/param name="ConsumerID">The ConsumerID value used by the service to identify the consumer invoking the method in the service instance.</param>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/PollForUPOSEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/PollForUPOSEventResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		POSKeyboardEvent PollForUPOSEvent(string ConsumerID);
        #endregion PollForUPOSEvent Method

        #region SetEventResponse Method
        /// <summary>The SetEventResponse method returns a response to a POSKeyboardEvent event type sent from the service to the application.</summary>
		/// <remarks>This method is used to pass a response returned from the POSKeyboardEvents service consumer to the service.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetEventResponse", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetEventResponseResponse")]
		[FaultContract(typeof(UnifiedPOS.UposException),Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException",Name="UposException")]
		void SetEventResponse(string ConsumerID, POSKeyboardEventResponse EventResponse);
        #endregion SetEventResponse Method
        #endregion POSKeyboardService 1.2 Methods
    }
    #endregion  Service Contracts
}
