namespace TorteRo.LineDisplay
{
	using System;
	using System.Reflection;
	using System.ServiceModel;
	using Microsoft.PointOfService;
	using UposException = UnifiedPOS.LineDisplay.V1_4.UposException;
	using ErrorCode = UnifiedPOS.LineDisplay.V1_4.ErrorCode;
	using Common;

	using LineDisplayDevice = UnifiedPOS.LineDisplay.V1_4.LineDisplay;

	/// <summary>
	/// LineDisplay Service Provider Behavior base class. This is intended to provide a common base class between WCF and REST.
	/// </summary>
	public partial class LineDisplayServiceProviderBehaviorCore : ServiceProviderBehavior, LineDisplayDevice
	{
		/// <summary>
		/// LineDisplay.MarqueeFormat
        /// MarqueeFormat property (setter)
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <param name="MarqueeFormat">0: Walk 1: Place</param>
		public virtual void SetMarqueeFormat(string ConsumerID, UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeFormat MarqueeFormat)
		{
			try
			{
				// Every call first resolves the session by ConsumerID. Any failure there happens
				// before the worker thread is involved, and it falls into the same two catch
				// blocks as device errors.
				ISessionContext context = GetSessionContext(ConsumerID);
				// The device property is set only inside the worker-thread delegate, never on the
				// calling WCF thread. Every method in this class follows this rule.
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// Convert maps the contract enum to the Microsoft.PointOfService enum. Its
					// result is cast to the library type before it is assigned, so both enum
					// families must stay covered by Convert.
					ConcretizationDevice(context.Device).MarqueeFormat = (Microsoft.PointOfService.DisplayMarqueeFormat)Convert[MarqueeFormat];
				});
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				// The exception is logged before it is translated, so the log keeps the original
				// PosControlException and its message even though the client only receives a
				// fault.
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				// The library error code is mapped through the same Convert table into the
				// contract ErrorCode. ErrorCodeExtended is passed through unchanged, because it is
				// a device-specific integer with no contract enum.
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				// A typed FaultException carries the UposException detail to WCF clients. The
				// message text is the library's own message.
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				// Any other exception is logged and then rethrown with "throw;", which keeps the
				// original stack trace. Such errors are not wrapped in a UposException fault.
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// LineDisplay.MarqueeRepeatWait
		 /// MarqueeRepeatWait property (getter)
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <returns>return int value</returns>
		public virtual int GetMarqueeRepeatWait(string ConsumerID)
		{
			// The value is returned through a local written by the lambda. returnValue is set only
			// after ExecuteOnWorkerThread returns, so the getter reports whatever the delegate
			// stored by then.
			int returnValue;
			try
			{
				// 0 is the value returned if the delegate never assigns result.
				int result = 0;
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					result = ConcretizationDevice(context.Device).MarqueeRepeatWait;
				});
				returnValue = result;
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
			return returnValue;
		}

		/// <summary>
		/// LineDisplay.MarqueeRepeatWait
		 /// MarqueeRepeatWait property (setter)
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <param name="MarqueeRepeatWait">int</param>
		public virtual void SetMarqueeRepeatWait(string ConsumerID, int MarqueeRepeatWait)
		{
			try
			{
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					ConcretizationDevice(context.Device).MarqueeRepeatWait = MarqueeRepeatWait;
				});
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// LineDisplay.MarqueeType
		 /// MarqueeType property (getter)
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <returns>return V1_4.DisplayMarqueeType value</returns>
		public virtual UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType GetMarqueeType(string ConsumerID)
		{
			UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType returnValue;
			try
			{
				// Init is only the starting value. It is returned as is only if the delegate does
				// not overwrite it.
				UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType result = UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType.Init;
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The reverse mapping happens here: the library MarqueeType goes through
					// Convert and is cast to the contract enum, still on the worker thread.
					result = (UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType)Convert[ConcretizationDevice(context.Device).MarqueeType];
				});
				returnValue = result;
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
			return returnValue;
		}

		/// <summary>
		/// LineDisplay.MarqueeType
		 /// MarqueeType property (setter)
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <param name="MarqueeType">V1_4.DisplayMarqueeType</param>
		public virtual void SetMarqueeType(string ConsumerID, UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType MarqueeType)
		{
			try
			{
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The contract MarqueeType is mapped to the library enum before it is
					// assigned. An unmapped value fails inside the delegate.
					ConcretizationDevice(context.Device).MarqueeType = (Microsoft.PointOfService.DisplayMarqueeType)Convert[MarqueeType];
				});
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// LineDisplay.MarqueeUnitWait
		 /// MarqueeUnitWait property (getter)
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <returns>return int value</returns>
		public virtual int GetMarqueeUnitWait(string ConsumerID)
		{
			int returnValue;
			try
			{
				int result = 0;
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// MarqueeUnitWait is read on the worker thread, like
					// MarqueeRepeatWait.
					result = ConcretizationDevice(context.Device).MarqueeUnitWait;
				});
				returnValue = result;
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
			return returnValue;
		}

		/// <summary>
		/// LineDisplay.MarqueeUnitWait
		 /// MarqueeUnitWait property (setter)
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <param name="MarqueeUnitWait">int</param>
		public virtual void SetMarqueeUnitWait(string ConsumerID, int MarqueeUnitWait)
		{
			try
			{
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					ConcretizationDevice(context.Device).MarqueeUnitWait = MarqueeUnitWait;
				});
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// LineDisplay.MaximumX
		/// Common
        /// Return the maximum number of characters that this device can display per
        /// row.
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <returns>return int value</returns>
		public virtual int GetMaximumX(string ConsumerID)
		{
			int returnValue;
			try
			{
				int result = 0;
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The value is the row width in characters, returned as the device reports it
					// without any bounds check.
					result = ConcretizationDevice(context.Device).MaximumX;
				});
				returnValue = result;
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
			return returnValue;
		}

		/// <summary>
		/// LineDisplay.MaximumY
		/// Common
        /// Return the maximum number of rows that this device can display.
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <returns>return int value</returns>
		public virtual int GetMaximumY(string ConsumerID)
		{
			int returnValue;
			try
			{
				int result = 0;
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					result = ConcretizationDevice(context.Device).MaximumY;
				});
				returnValue = result;
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
			return returnValue;
		}

		/// <summary>
		/// LineDisplay.Rows
		/// Common
        /// Return the number of rows available for display on this device.
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <returns>return int value</returns>
		public virtual int GetRows(string ConsumerID)
		{
			int returnValue;
			try
			{
				int result = 0;
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					result = ConcretizationDevice(context.Device).Rows;
				});
				returnValue = result;
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
			return returnValue;
		}

		/// <summary>
		/// LineDisplay.ScreenMode
		 /// ScreenMode property (getter)
        /// Return the current screen mode number.
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <returns>return int value</returns>
		public virtual int GetScreenMode(string ConsumerID)
		{
			int returnValue;
			try
			{
				int result = 0;
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The current mode number is read as the device reports it.
					result = ConcretizationDevice(context.Device).ScreenMode;
				});
				returnValue = result;
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
			return returnValue;
		}

		/// <summary>
		/// LineDisplay.ScreenMode
		 /// ScreenMode property (setter)
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <param name="ScreenMode">int</param>
		public virtual void SetScreenMode(string ConsumerID, int ScreenMode)
		{
			try
			{
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					
						// The mode number is passed straight to the device without checking it
						// against ScreenModeList. The device decides whether it is valid, and a
						// rejection comes back as a PosControlException fault.
						ConcretizationDevice(context.Device).ScreenMode = ScreenMode;
				});
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// LineDisplay.ScreenModeList
		/// ScreenModeList property (getter)
        /// This property contains a list of valid screen modes for devices that support
        /// multiple screen sizes.
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <returns>return V1_4.DisplayScreenModeList value</returns>
		public virtual UnifiedPOS.LineDisplay.V1_4.DisplayScreenModeList GetScreenModeList(string ConsumerID)
		{
            UnifiedPOS.LineDisplay.V1_4.DisplayScreenModeList returnValue;
			try
            {
                // The list is created before the worker call so the lambda can fill it. The same
                // instance is returned even if the device reports no modes.
                UnifiedPOS.LineDisplay.V1_4.DisplayScreenModeList result = new UnifiedPOS.LineDisplay.V1_4.DisplayScreenModeList();
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The device's ScreenModeList is copied into contract objects on the worker
					// thread, so no library object leaves that thread. An empty array gives an
					// empty list. A null array would make the foreach throw
					// NullReferenceException, which is not a PosControlException, so it reaches
					// the general catch, is logged and rethrown rather than turned into a
					// UposException fault.
					DisplayScreenMode[] screenModes = ConcretizationDevice(context.Device).ScreenModeList;
                            foreach (var item in screenModes)
                            {
                                // Only Columns and Rows are copied for each mode, and the order of
                                // the device's array is kept. For example, modes of 20x2 and 40x4
                                // become two entries in that same order.
                                UnifiedPOS.LineDisplay.V1_4.DisplayScreenMode screenMode = new UnifiedPOS.LineDisplay.V1_4.DisplayScreenMode();
                                screenMode.Columns = item.Columns;
                                screenMode.Rows = item.Rows;
                                result.Add(screenMode);
                            }
				});
				returnValue = result;
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
			return returnValue;
		}

		/// <summary>
		/// LineDisplay.CapPowerReporting
		/// Capabilities -> Device specific settings
		/// CapPowerReporting property (getter)
        /// This property indicates what types of power reporting the Device supports.
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <returns>return V1_4.PowerReporting value</returns>
		public virtual UnifiedPOS.LineDisplay.V1_4.PowerReporting GetCapPowerReporting(string ConsumerID)
		{
			UnifiedPOS.LineDisplay.V1_4.PowerReporting returnValue;
			try
			{
				// Advanced is only the starting value. The device's CapPowerReporting replaces it
				// whenever the delegate runs.
				UnifiedPOS.LineDisplay.V1_4.PowerReporting result = UnifiedPOS.LineDisplay.V1_4.PowerReporting.Advanced;
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// Library PowerReporting values are mapped to the contract enum through
					// Convert.
					result = (UnifiedPOS.LineDisplay.V1_4.PowerReporting)Convert[ConcretizationDevice(context.Device).CapPowerReporting];
				});

				returnValue = result;
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
			return returnValue;
		}

		/// <summary>
		/// LineDisplay.CapStatisticsReporting
		/// Capabilities -> Device specific settings
		/// CapStatisticsReporting property (getter)
        /// This property indicates whether the device can update a permanent
        /// attribute used for statistical reporting.
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <returns>return bool value</returns>
		public virtual bool GetCapStatisticsReporting(string ConsumerID)
		{
			bool returnValue;
			try
			{
				// false is returned only if the delegate does not assign a value.
				bool result = false;
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The capability is read from the device on each call and is never cached
					// here.
					result = ConcretizationDevice(context.Device).CapStatisticsReporting;
				});
				returnValue = result;
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
			return returnValue;
		}

		/// <summary>
		/// LineDisplay.CapUpdateStatistics
		/// Capabilities -> Device specific settings
		/// CapUpdateStatistics property (getter)
        /// This property indicates whether the device can update a permanent
        /// attribute from the IPOSStatisticsProvider interface.
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <returns>return bool value</returns>
		public virtual bool GetCapUpdateStatistics(string ConsumerID)
		{
			bool returnValue;
			try
			{
				bool result = false;
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					result = ConcretizationDevice(context.Device).CapUpdateStatistics;
				});
				returnValue = result;
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
			return returnValue;
		}

		/// <summary>
		/// LineDisplay.CheckHealthText
		/// Common
        /// This property contains a string summary of the results of the last
        /// CheckHealth method call.
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <returns>return string value</returns>
		public virtual string GetCheckHealthText(string ConsumerID)
		{
			string returnValue;
			try
			{
				// null is the starting value. A null or empty CheckHealthText from the device is
				// passed to the client unchanged.
				string result = null;
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
							result = ConcretizationDevice(context.Device).CheckHealthText;
				});
				returnValue = result;
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
			return returnValue;
		}

		/// <summary>
		/// LineDisplay.Claimed
		 /// Common
        /// This property indicates exclusive or non-exclusive access to a device.
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <returns>return bool value</returns>
		public virtual bool GetClaimed(string ConsumerID)
		{
			bool returnValue;
			try
			{
				// Claimed reflects the claim state of the device held by this session's context.
				bool result = false;
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					result = ConcretizationDevice(context.Device).Claimed;
				});
				returnValue = result;
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
			return returnValue;
		}

		/// <summary>
		/// LineDisplay.DeviceEnabled
	 	/// Common
		/// DeviceEnabled property (getter)
        /// This property indicates whether a device is enabled or disabled.
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <returns>return bool value</returns>
		public virtual bool GetDeviceEnabled(string ConsumerID)
		{
			bool returnValue;
			try
			{
				bool result = false;
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
						result = ConcretizationDevice(context.Device).DeviceEnabled;
				});
				returnValue = result;
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
			return returnValue;
		}

		/// <summary>
		/// LineDisplay.DeviceEnabled
	 	/// Common
		/// DeviceEnabled property (setter)
        /// This property indicates whether a device is enabled or disabled.
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <param name="DeviceEnabled">bool</param>
		public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
		{
			try
			{
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
						// Enabling or disabling runs on the same worker thread as every other
						// device access for the session, so it is ordered with the other calls
						// made through that thread.
						ConcretizationDevice(context.Device).DeviceEnabled = DeviceEnabled;
				});
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// LineDisplay.FreezeEvents
	 	/// FreezeEvents property (getter)
        /// This property determines whether events are held or delivered.
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <returns>return bool value</returns>
		public virtual bool GetFreezeEvents(string ConsumerID)
		{
			bool returnValue;
			try
			{
				bool result = false;
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					result = ConcretizationDevice(context.Device).FreezeEvents;
				});
				returnValue = result;
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
			return returnValue;
		}

		/// <summary>
		/// LineDisplay.FreezeEvents
	 	/// FreezeEvents property (setter)
        /// This property determines whether events are held or delivered.
		/// </summary>
		/// <param name="ConsumerID">Identifies the consumer session</param>
		/// <param name="FreezeEvents">bool</param>
		public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
		{
			try
			{
				ISessionContext context = GetSessionContext(ConsumerID);
				context.DeviceThread.ExecuteOnWorkerThread(() =>
				{
						// The freeze state is applied to the session's device. Events that the
						// device raises are affected from this point on.
						ConcretizationDevice(context.Device).FreezeEvents = FreezeEvents;
				});
			}
			catch (Microsoft.PointOfService.PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

				UposException fault = new UposException();
				fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(fault, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
        }
    }
}
