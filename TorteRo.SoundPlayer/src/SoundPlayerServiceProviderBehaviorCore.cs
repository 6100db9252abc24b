/*
 * Serves a POS for .NET ToneIndicator through the UnifiedPOS SoundPlayer contract, with one
 * session context per consumer ID. Most operations look up the session context, run their device
 * access in a delegate passed to that session's DeviceThread, and turn a PosControlException into
 * a FaultException<UposException> whose code goes through the Convert table. OpenSession picks one
 * of two event modes. With an endpoint address, device events are pushed to the consumer over a
 * WCF channel and retried on network timeouts. Without one, each event is parked for
 * PollForUPOSEvent, and the event handler waits for SetEventResponse or a timeout.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.ServiceModel;
using Microsoft.PointOfService;
using UnifiedPOS.SoundPlayer.V1_4;
using TorteRo.Common;
using OpenPOS.Extension;
using ErrorCode = UnifiedPOS.SoundPlayer.V1_4.ErrorCode;
using SoundPlayerEvent = UnifiedPOS.SoundPlayerEvents.V1_4.SoundPlayerEvent;

namespace TorteRo.SoundPlayer
{
	/// <summary>
	/// Adds to ServiceProviderBehavior the SoundPlayer operations, the two enum translation tables,
	/// and overrides for event delivery, session validation and session closing. Most public
	/// members are virtual, so a derived service can replace single operations. It can also change
	/// ConcretizationDevice, which every device access goes through.
	/// </summary>
	public class SoundPlayerServiceProviderBehaviorCore : TorteRo.Common.ServiceProviderBehavior, UnifiedPOS.SoundPlayer.V1_4.SoundPlayer, IDisposable
	{
		/// <summary>
		/// Fixed at construction and returned by GetDeviceControlDescription after a session check.
		/// It is never read from the device, unlike the text returned by
		/// GetDeviceServiceDescription.
		/// </summary>
		private string _deviceControlDescription;
		/// <summary>
		/// Returned as it is by GetDeviceControlVersion. The opened device's own version is
		/// reported separately by GetDeviceServiceVersion.
		/// </summary>
		private UnifiedPOS.SoundPlayer.V1_4.UposVersion _deviceControlVersion;
		/// <summary>
		/// Returned by GetWSPOSVersion, the only operation in this class that takes no consumer ID
		/// and checks no session.
		/// </summary>
		private UnifiedPOS.SoundPlayer.V1_4.UposVersion _wsposVersion;

		/// <summary>
		/// Private and never called, so outside code can only build an instance through the
		/// four-argument constructor, and the three fields always come from its arguments.
		/// </summary>
		private SoundPlayerServiceProviderBehaviorCore()
		{
		}

		/// <summary>
		/// providerSessionTimeoutCheckPeriod goes only to the base constructor. The other three
		/// arguments are stored unchanged with no null check, so a null description is later
		/// returned as null.
		/// </summary>
		public SoundPlayerServiceProviderBehaviorCore(string deviceControlDescription,
			UnifiedPOS.SoundPlayer.V1_4.UposVersion deviceControlVersion, UnifiedPOS.SoundPlayer.V1_4.UposVersion wsposVersion,
			int providerSessionTimeoutCheckPeriod)
			: base(providerSessionTimeoutCheckPeriod)
		{
			_deviceControlDescription = deviceControlDescription;
			_deviceControlVersion = deviceControlVersion;
			_wsposVersion = wsposVersion;
		}

		/// <summary>
		/// Reads OutputId from the session's ToneIndicator. The shape here repeats in most
		/// operations below. The session is resolved from ConsumerID, the device is read or written
		/// inside a delegate run through sessionContext.DeviceThread, and the captured local is
		/// returned. If the delegate never assigns it, the initial 0 is what the caller gets.
		/// </summary>
		virtual public int GetOutputID(String ConsumerID)
		{
			try
			{
				int result = 0;
				ISessionContext sessionContext = null;
				// The lookup sits inside the try, so whatever GetSessionContext throws for this
				// ConsumerID goes through the same catch clauses as device errors.
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						// ConcretizationDevice raises a Closed fault when sessionContext.Device is
						// null, which is the state DisposeDevice leaves behind after CloseDevice.
						result = ConcretizationDevice(sessionContext.Device).OutputId;
					}
					)
				);

				// result is read only after ExecuteOnWorkerThread has returned. Its value is
				// whatever the delegate stored, or the default set above.
				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				// The POS for .NET ErrorCode is looked up in Convert, and ErrorCodeExtended and
				// the message are kept unchanged in the fault. Any code that can reach here needs
				// a Convert entry, because the Dictionary indexer throws KeyNotFoundException for
				// a missing key. For example, ErrorCode.Claimed becomes the contract's
				// ErrorCode.Claimed.
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				// throw; rethrows with the original stack trace. A FaultException<UposException>
				// raised by ConcretizationDevice is not a PosControlException, so it lands here
				// and reaches the caller unchanged after logging.
				throw;
			}
		}

		virtual public UnifiedPOS.SoundPlayer.V1_4.PowerReporting GetCapPowerReporting(String ConsumerID)
		{
			try
			{
				UnifiedPOS.SoundPlayer.V1_4.PowerReporting result = 0;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						// The device reports a POS for .NET PowerReporting, a different enum type
						// from the contract's. Convert returns the counterpart boxed as Enum, and
						// the cast unboxes it. For example,
						// Microsoft.PointOfService.PowerReporting.Standard comes back as the
						// contract's PowerReporting.Standard.
						result = (UnifiedPOS.SoundPlayer.V1_4.PowerReporting)Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		/// <summary>
		/// Plain bool passthrough of the device capability. false is returned only when the
		/// delegate does not assign a value.
		/// </summary>
		virtual public bool GetCapStatisticsReporting(String ConsumerID)
		{
			try
			{
				bool result = false;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						// The same capability decides whether RetrieveStatistics and
						// ResetStatistics can do anything useful on this device. This method only
						// reports it and enforces nothing.
						result = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		/// <summary>
		/// Reports whether UpdateStatistics is supported. As with the other capability getters, the
		/// value is read fresh from the device on every call rather than cached in the session.
		/// </summary>
		virtual public bool GetCapUpdateStatistics(String ConsumerID)
		{
			try
			{
				bool result = false;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						result = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		/// <summary>
		/// Returns the text the device keeps from its last CheckHealth call, so it is normally read
		/// after CheckHealth below. null stays the result if the delegate never assigns one.
		/// </summary>
		virtual public String GetCheckHealthText(String ConsumerID)
		{
			try
			{
				String result = null;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						result = ConcretizationDevice(sessionContext.Device).CheckHealthText;
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		/// <summary>
		/// Reports the Claimed flag of this session's device. GetEncryptedClaimedConsumerID reads
		/// the same property across all sessions to find which consumer holds the claim.
		/// </summary>
		virtual public bool GetClaimed(String ConsumerID)
		{
			try
			{
				bool result = false;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						result = ConcretizationDevice(sessionContext.Device).Claimed;
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		/// <summary>
		/// Reads DeviceEnabled from the device itself. Nothing in the session context mirrors it,
		/// so the device is the only source of truth.
		/// </summary>
		virtual public bool GetDeviceEnabled(String ConsumerID)
		{
			try
			{
				bool result = false;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						result = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public void SetDeviceEnabled(String ConsumerID, bool DeviceEnabled)
		{
			try
			{
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						// The bool parameter is captured by the delegate, so the value written is
						// the one the caller passed, even though the write happens through
						// DeviceThread.
						ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
					}
					)
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		/// <summary>
		/// Returns the device's current FreezeEvents. Release and DisposeDevice also set this flag
		/// while they run. Release puts the saved value back afterwards, so a client-set true
		/// survives a Release.
		/// </summary>
		virtual public bool GetFreezeEvents(String ConsumerID)
		{
			try
			{
				bool result = false;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						result = ConcretizationDevice(sessionContext.Device).FreezeEvents;
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public void SetFreezeEvents(String ConsumerID, bool FreezeEvents)
		{
			try
			{
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						// While this is true the device holds events back instead of raising them,
						// so none of the SessionContext_Service handlers below run. In polling
						// mode PollForUPOSEvent then only times out.
						ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
					}
					)
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public UnifiedPOS.SoundPlayer.V1_4.PowerNotification GetPowerNotify(String ConsumerID)
		{
			try
			{
				UnifiedPOS.SoundPlayer.V1_4.PowerNotification result = 0;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						// Same two-enum lookup as GetCapPowerReporting. Disabled and Enabled are
						// the only PowerNotification values with entries in Convert.
						result = (UnifiedPOS.SoundPlayer.V1_4.PowerNotification)Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public void SetPowerNotify(String ConsumerID, UnifiedPOS.SoundPlayer.V1_4.PowerNotification PowerNotify)
		{
			try
			{
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						// Here Convert is used in the other direction: the contract's
						// PowerNotification is the key and the POS for .NET value comes back. One
						// table holds both directions because a boxed enum equals only a value of
						// its own enum type, so the two Enabled values are separate keys.
						ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
					}
					)
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public UnifiedPOS.SoundPlayer.V1_4.PowerState GetPowerState(String ConsumerID)
		{
			try
			{
				UnifiedPOS.SoundPlayer.V1_4.PowerState result = 0;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						// Off, Offline, OffOffline, Online and Unknown each have a Convert entry
						// in both directions, so every one of these five state names maps to the
						// state of the same name.
						result = (UnifiedPOS.SoundPlayer.V1_4.PowerState)Convert[ConcretizationDevice(sessionContext.Device).PowerState];
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public UnifiedPOS.SoundPlayer.V1_4.ControlState GetState(String ConsumerID)
		{
			try
			{
				UnifiedPOS.SoundPlayer.V1_4.ControlState result = 0;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						// Maps the device's ControlState (Busy, Closed, Error, Idle) to the
						// contract enum. DisposeDevice tests the same State property to decide
						// whether Close is still needed.
						result = (UnifiedPOS.SoundPlayer.V1_4.ControlState)Convert[ConcretizationDevice(sessionContext.Device).State];
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		/// <summary>
		/// Read from the device like the other capabilities. CompareFirmwareVersion below still
		/// calls the device when this is false and leaves any rejection to it.
		/// </summary>
		virtual public bool GetCapCompareFirmwareVersion(String ConsumerID)
		{
			try
			{
				bool result = false;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						result = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		/// <summary>
		/// Reports firmware update support. UpdateFirmware below does not consult it before handing
		/// the temporary file to the device.
		/// </summary>
		virtual public bool GetCapUpdateFirmware(String ConsumerID)
		{
			try
			{
				bool result = false;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						result = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		/// <summary>
		/// GetSessionContext is called only to reject a ConsumerID with no session, and its result
		/// is discarded. There is no try here, so such a failure reaches the caller without being
		/// logged by this method.
		/// </summary>
		virtual public String GetDeviceControlDescription(String ConsumerID)
		{
			GetSessionContext(ConsumerID);
			return _deviceControlDescription;
		}

		/// <summary>
		/// Same session check as GetDeviceControlDescription. The version comes from the
		/// constructor, so it is available even before OpenDevice.
		/// </summary>
		virtual public UnifiedPOS.SoundPlayer.V1_4.UposVersion GetDeviceControlVersion(String ConsumerID)
		{
			GetSessionContext(ConsumerID);
			return _deviceControlVersion;
		}

		/// <summary>
		/// Unlike the control description, this text is read from the opened device's
		/// ServiceObjectDescription, so it needs OpenDevice first and yields a Closed fault without
		/// a device.
		/// </summary>
		virtual public String GetDeviceServiceDescription(String ConsumerID)
		{
			try
			{
				String result = null;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						result = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public UnifiedPOS.SoundPlayer.V1_4.UposVersion GetDeviceServiceVersion(String ConsumerID)
		{
			try
			{
				UnifiedPOS.SoundPlayer.V1_4.UposVersion result;
				// Starts at 0.0.0, so the conversion below has a Version to read even if the
				// delegate does not replace it.
				System.Version version = new System.Version(0, 0, 0);
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						version = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
					}
					)
				);
				result = new UnifiedPOS.SoundPlayer.V1_4.UposVersion
					{
						Build = version.Build,
						Major = version.Major,
						Minor = version.Minor,
					};

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		/// <summary>
		/// Passes the device's DeviceDescription through unchanged. It is read from the opened
		/// device, not from the service configuration.
		/// </summary>
		virtual public String GetPhysicalDeviceDescription(String ConsumerID)
		{
			try
			{
				String result = null;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						result = ConcretizationDevice(sessionContext.Device).DeviceDescription;
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		/// <summary>
		/// Returns the device's DeviceName. OpenSession may also hold a configured DeviceName for
		/// the session, which OpenDevice uses to construct the ToneIndicator.
		/// </summary>
		virtual public String GetPhysicalDeviceName(String ConsumerID)
		{
			try
			{
				String result = null;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						result = ConcretizationDevice(sessionContext.Device).DeviceName;
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}
		/// <summary>
		/// The sound-player extras such as this property are not part of ToneIndicator. They are
		/// reached only when the concrete device also implements ISoundPlayer116, which is tested
		/// inside the delegate on every call.
		/// </summary>
		public String GetCapAssociatedHardTotalsDevice(String ConsumerID)
		{
			try
			{
				String result = null;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						ToneIndicator toneIndicator = ConcretizationDevice(sessionContext.Device);
						// Without ISoundPlayer116 a PosControlException with ErrorCode.Illegal is
						// raised inside the delegate. Once it reaches the catch below, it is
						// mapped through Convert and the client sees an Illegal fault whose
						// message is Property not supported.
						if (toneIndicator is ISoundPlayer116)
							result = ((ISoundPlayer116)toneIndicator).CapAssociatedHardTotalsDevice;
						else
							throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}
		/// <summary>
		/// Same ISoundPlayer116 gate as GetCapAssociatedHardTotalsDevice. The flag is returned as
		/// is, with false as the default.
		/// </summary>
		public Boolean GetCapMultiPlay(String ConsumerID)
		{
			try
			{
				Boolean result = false;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						ToneIndicator toneIndicator = ConcretizationDevice(sessionContext.Device);
						if (toneIndicator is ISoundPlayer116)
							result = ((ISoundPlayer116)toneIndicator).CapMultiPlay;
						else
							throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}
		public UnifiedPOS.SoundPlayer.V1_4.CapSoundTypeList GetCapSoundTypeList(String ConsumerID)
		{
			try
			{
				UnifiedPOS.SoundPlayer.V1_4.CapSoundTypeList result = new UnifiedPOS.SoundPlayer.V1_4.CapSoundTypeList();
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						ToneIndicator toneIndicator = ConcretizationDevice(sessionContext.Device);
						// The device's entries are added to a freshly built contract list. An
						// empty device list therefore yields an empty list, not null, and the new
						// list is returned even if the delegate never runs.
						if (toneIndicator is ISoundPlayer116)
							result.AddRange(((ISoundPlayer116)toneIndicator).CapSoundTypeList);
						else
							throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		public UnifiedPOS.SoundPlayer.V1_4.CapStorage GetCapStorage(String ConsumerID)
		{
			try
			{
				UnifiedPOS.SoundPlayer.V1_4.CapStorage result = 0;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						ToneIndicator toneIndicator = ConcretizationDevice(sessionContext.Device);
						// CapStorage is turned into the contract enum by a cast, not by a Convert
						// lookup, so no table entry is involved.
						if (toneIndicator is ISoundPlayer116)
							result =  (UnifiedPOS.SoundPlayer.V1_4.CapStorage)((ISoundPlayer116)toneIndicator).CapStorage;
						else
							throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}
		/// <summary>
		/// Gated by ISoundPlayer116 like the other extras. GetVolume and SetVolume below do not
		/// consult this flag themselves.
		/// </summary>
		public Boolean GetCapVolume(String ConsumerID)
		{
			try
			{
				Boolean result = false;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						ToneIndicator toneIndicator = ConcretizationDevice(sessionContext.Device);
						if (toneIndicator is ISoundPlayer116)
							result = ((ISoundPlayer116)toneIndicator).CapVolume;
						else
							throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}
		/// <summary>
		/// Gated by ISoundPlayer116. Like GetCapSoundTypeList, the device's sounds are added to a
		/// new list, so the result is never null.
		/// </summary>
		public UnifiedPOS.SoundPlayer.V1_4.DeviceSoundList GetDeviceSoundList(String ConsumerID)
		{
			try
			{
				UnifiedPOS.SoundPlayer.V1_4.DeviceSoundList result = new UnifiedPOS.SoundPlayer.V1_4.DeviceSoundList();
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						ToneIndicator toneIndicator = ConcretizationDevice(sessionContext.Device);
						if (toneIndicator is ISoundPlayer116)
							result.AddRange(((ISoundPlayer116)toneIndicator).DeviceSoundList);
						else
							throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		/// <summary>
		/// Returns every output ID the device reports through ISoundPlayer116, while GetOutputID
		/// above returns only the single OutputId property from ToneIndicator.
		/// </summary>
		public UnifiedPOS.SoundPlayer.V1_4.OutputIDList GetOutputIDList(String ConsumerID)
		{
			try
			{
				UnifiedPOS.SoundPlayer.V1_4.OutputIDList result = new UnifiedPOS.SoundPlayer.V1_4.OutputIDList();
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						ToneIndicator toneIndicator = ConcretizationDevice(sessionContext.Device);
						if (toneIndicator is ISoundPlayer116)
							result.AddRange(((ISoundPlayer116)toneIndicator).OutputIdList);
						else
							throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		public UnifiedPOS.SoundPlayer.V1_4.Storage GetStorage(String ConsumerID)
		{
			try
			{
				UnifiedPOS.SoundPlayer.V1_4.Storage result = 0;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						ToneIndicator toneIndicator = ConcretizationDevice(sessionContext.Device);
						// Read through ISoundPlayer116 and cast to the contract's Storage. As with
						// CapStorage, Convert is not used.
						if (toneIndicator is ISoundPlayer116)
							result = (UnifiedPOS.SoundPlayer.V1_4.Storage)((ISoundPlayer116)toneIndicator).Storage;
						else
							throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}
		public void SetStorage(String ConsumerID, UnifiedPOS.SoundPlayer.V1_4.Storage Storage)
		{
			try
			{
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						ToneIndicator toneIndicator = ConcretizationDevice(sessionContext.Device);
						// The contract value is assigned without a cast or a Convert lookup,
						// unlike the read in GetStorage.
						if (toneIndicator is ISoundPlayer116)
							((ISoundPlayer116)toneIndicator).Storage = Storage;
						else
							throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					)
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}
		/// <summary>
		/// Volume is read from the ISoundPlayer116 side. A device without that interface raises
		/// Illegal as with the other extras.
		/// </summary>
		public Int32 GetVolume(String ConsumerID)
		{
			try
			{
				Int32 result = 0;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						ToneIndicator toneIndicator = ConcretizationDevice(sessionContext.Device);
						if (toneIndicator is ISoundPlayer116)
							result = ((ISoundPlayer116)toneIndicator).Volume;
						else
							throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}
		public void SetVolume(String ConsumerID, Int32 Volume)
		{
			try
			{
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						ToneIndicator toneIndicator = ConcretizationDevice(sessionContext.Device);
						// Volume is passed through unchanged. No range check happens in this
						// method.
						if (toneIndicator is ISoundPlayer116)
							((ISoundPlayer116)toneIndicator).Volume = Volume;
						else
							throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					)
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}
		/// <summary>
		/// Finds the session whose device reports Claimed and returns its ID through
		/// EncryptConsumerID, or null when none does. Sessions whose lookup raises
		/// KeyNotFoundException, or whose check fails with PosControlException or a UposException
		/// fault (for example a session without a device), are skipped. Example: with sessions A, B
		/// and C where only C is claimed, A and B read false, C sets claimedConsumerID, and the
		/// encrypted C is returned.
		/// </summary>
		virtual public String GetEncryptedClaimedConsumerID()
		{
			ICollection<String> sessionIDs = null;
			try
			{
				sessionIDs = GetAllSessionIDs();
				String claimedConsumerID = null;
				// Each restart adds an ID not yet in this set, and IDs in the set are skipped, so
				// a list of n IDs allows at most n restarts.
				var failedIDs = new HashSet<String>();
				bool restart;

				do
				{
					restart = false;
					foreach (String id in sessionIDs)
					{
						if (failedIDs.Contains(id)) continue;
						try
						{
							// Checked at the top of each step, so once a claimed ID is found the
							// next step leaves the foreach. The first claimed ID in enumeration
							// order wins, and no later pass is started.
							if (claimedConsumerID != null)
								break;
							var sessionContext = GetSessionContext(id);
							sessionContext.DeviceThread.ExecuteOnWorkerThread(
								new WorkerThreadHolder.TargetMethod(
									delegate()
									{
										// Claimed is read on each session's own DeviceThread. Only
										// a true value writes the shared local. The delegate
										// captures id from the current foreach step, which C#
										// scopes per iteration.
										if (ConcretizationDevice(sessionContext.Device).Claimed)
											claimedConsumerID = id;
									}
								)
							);
						}
						catch (KeyNotFoundException)
						{ }
						catch (InvalidOperationException)
						{
							// InvalidOperationException here means the ID collection changed
							// during enumeration. The scan starts again from the beginning and
							// skips an ID that raised it, so it stops once a pass completes
							// without a new one.
							failedIDs.Add(id);
							restart = true;
							break;
						}
						catch (PosControlException)
						{ }
						catch (FaultException<UposException>)
						{ }
					}
				} while (restart);
				// Only the found ID is encrypted. With no claimed session the method returns null
				// without calling EncryptConsumerID.
				if (claimedConsumerID != null)
					return EncryptConsumerID(claimedConsumerID);
				else
					return null;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public void OpenSession(String ConsumerID, String EndpointAddress)
		{
			try
			{
				SoundPlayerEvent consumerEventPort = null;
				// A null EndpointAddress leaves consumerEventPort null, which selects polling
				// mode. PollForUPOSEvent and SetEventResponse are accepted only in that mode, and
				// every event handler below then takes its waiting branch.
				if (EndpointAddress != null)
				{
					// This ChannelFactory constructor takes its binding and other settings from
					// the endpoint configuration named SoundPlayerEventPort, with only the address
					// supplied by the caller. Opening a push-mode session therefore needs that
					// named endpoint in the service configuration.
					ChannelFactory<SoundPlayerEvent> channel
						 = new ChannelFactory<SoundPlayerEvent>(
								"SoundPlayerEventPort",
								new EndpointAddress(EndpointAddress));
					consumerEventPort = channel.CreateChannel();
				}
				ISessionContext sessionContext = CreateSessionContext(ConsumerID, consumerEventPort);
				// All five service events of the context are wired to the handlers of this class.
				// CloseSessionResources later hands the handler list to CloseSessionBase when the
				// session closes.
				sessionContext.ServiceDirectIOEvent += new EventHandler<Microsoft.PointOfService.DirectIOEventArgs>(SessionContext_ServiceDirectIOEvent);
				sessionContext.ServiceDataEvent += new EventHandler<Microsoft.PointOfService.DataEventArgs>(SessionContext_ServiceDataEvent);
				sessionContext.ServiceErrorEvent += new EventHandler<Microsoft.PointOfService.DeviceErrorEventArgs>(SessionContext_ServiceErrorEvent);
				sessionContext.ServiceOutputCompleteEvent += new EventHandler<Microsoft.PointOfService.OutputCompleteEventArgs>(SessionContext_ServiceOutputCompleteEvent);
				sessionContext.ServiceStatusUpdateEvent += new EventHandler<Microsoft.PointOfService.StatusUpdateEventArgs>(SessionContext_ServiceStatusUpdateEvent);

				// OperationContext.Current is set only while a WCF operation runs, so OpenSession
				// must be reached through the service host. The endpoint whose address equals the
				// channel's local address supplies the per-device settings. With no match or no
				// ConfigDeviceBehavior, the context keeps what CreateSessionContext set. If
				// several endpoints match, the last one wins because the loop does not stop.
				foreach (var endpoint in OperationContext.Current.Host.Description.Endpoints)
				{
					if (endpoint.Address.Equals(OperationContext.Current.Channel.LocalAddress))
					{
						ConfigDeviceBehavior deviceBehavior = endpoint.Behaviors.Find<ConfigDeviceBehavior>();
						if (deviceBehavior != null)
						{
							sessionContext.DeviceName = deviceBehavior.deviceName;
							sessionContext.ProviderSessionTimeout = deviceBehavior.providerSessionTimeout;
							// Positive timeouts are scaled by 1000 before being stored, so a
							// configured 30 becomes 30000. Zero and negative values pass through
							// unchanged, so -1 stays -1. EventResponseTimeout on the next line
							// follows the same rule.
							sessionContext.EventPollingTimeout = deviceBehavior.eventPollingTimeout > 0 ? deviceBehavior.eventPollingTimeout * 1000 : deviceBehavior.eventPollingTimeout;
							sessionContext.EventResponseTimeout = deviceBehavior.eventResponseTimeout > 0 ? deviceBehavior.eventResponseTimeout * 1000 : deviceBehavior.eventResponseTimeout;
							sessionContext.CodePageConversion = deviceBehavior.codePageConversion;
						}
					}
				}
				// AddSession comes last, so it is not reached if channel creation or configuration
				// above throws.
				AddSession(ConsumerID, sessionContext);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public void OpenDevice(String ConsumerID)
		{
			try
			{
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						//存在しないオブジェクトをNewし、そのままOpenすると(idからnewしているため)、idとDeviceセットが同じになってしまうため、一旦ローカルのオブジェクトを作り、それをDevice設定する。
						PosDevice device = new ToneIndicator(sessionContext.DeviceName, 1000, false);
						//利用するＡＰＩによってＥＶＥＮＴイベント配信方式が異なるため、イベントハンドラを登録する。
						device.DirectIOEvent += new Microsoft.PointOfService.DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
						device.ErrorEvent += new Microsoft.PointOfService.DeviceErrorEventHandler(sessionContext.DeviceErrorEventHandler);
						device.OutputCompleteEvent += new Microsoft.PointOfService.OutputCompleteEventHandler(sessionContext.DeviceOutputCompleteEventHandler);
						device.StatusUpdateEvent += new Microsoft.PointOfService.StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);
						// The four handlers are attached before Open, so the device has its
						// session handlers from the moment it opens. DisposeDevice later removes
						// the same four.
						device.Open();
						// Assigned only after Open returns, so a failed Open leaves
						// sessionContext.Device as it was.
						sessionContext.Device = device;
						// Events are unfrozen right after opening, so the device delivers them to
						// the handlers attached above.
						sessionContext.Device.FreezeEvents = false; // No Exception
					}
					)
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public void CloseDevice(String ConsumerID)
		{
			try
			{
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						// DisposeDevice returns at once for a session without a device, so a
						// second CloseDevice raises nothing here. The session itself stays
						// registered until CloseSession.
						DisposeDevice(sessionContext);
					}
					)
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public void CloseSession(String ConsumerID)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				// Resources are released before the ID is removed, so a failure while closing the
				// device leaves the session registered. Unlike CloseDevice, DisposeDevice runs
				// here on the calling thread, not through DeviceThread.
				CloseSessionResources(sessionContext);
				RemoveSessionContext(ConsumerID);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public void ClearOutput(String ConsumerID)
		{
			try
			{
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						// Forwarded to the device with no extra work. Temporary files recorded by
						// the firmware calls are not touched here; Release and DisposeDevice
						// delete them.
						ConcretizationDevice(sessionContext.Device).ClearOutput();
					}
					)
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public void CheckHealth(String ConsumerID, UnifiedPOS.SoundPlayer.V1_4.HealthCheckLevel Level)
		{
			try
			{
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						// The contract's HealthCheckLevel is mapped to the POS for .NET level
						// through Convert; for example Interactive maps to Interactive. Afterwards
						// GetCheckHealthText reports the outcome.
						ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
					}
					)
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public void Claim(String ConsumerID, Int32 Timeout)
		{
			try
			{
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						// Timeout is passed to the device unchanged. A successful Claim sets the
						// Claimed flag that GetEncryptedClaimedConsumerID scans for.
						ConcretizationDevice(sessionContext.Device).Claim(Timeout);
					}
					)
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public UnifiedPOS.SoundPlayer.V1_4.DirectIOData DirectIO(String ConsumerID, Int32 Command, Int32 Data, Object Obj)
		{
			try
			{
				UnifiedPOS.SoundPlayer.V1_4.DirectIOData result;
				Microsoft.PointOfService.DirectIOData directIOData = new Microsoft.PointOfService.DirectIOData();
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						// Obj must be a string or null, since any other type makes this cast throw
						// InvalidCastException. It is converted from the contract's ARTS binary
						// form to the string handed to the device, using the session's IsLegacySO
						// and CodePageConversion settings.
						String objData = (String)Obj;
						String objDataParam = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, objData);
						directIOData = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, objDataParam);
					}
					)
				);
				// The reply is built after DeviceThread returns, from the directIOData captured by
				// the delegate. Its Object goes back into ARTS binary through the reverse helper
				// with the same session settings. If the delegate never ran, the empty
				// DirectIOData created above is used.
				result = new UnifiedPOS.SoundPlayer.V1_4.DirectIOData
				{
					Data = directIOData.Data,
					Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)directIOData.Object),
				};

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public void Release(String ConsumerID)
		{
			try
			{
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						// The current value is saved first. The restore below is reached also if
						// Release or the file deletion throws.
						var freezeEvent = ConcretizationDevice(sessionContext.Device).FreezeEvents;
						// Events are frozen, and running handlers are awaited, before Release, so
						// no event callback is in progress while the claim is dropped.
						ConcretizationDevice(sessionContext.Device).FreezeEvents = true; //No exception
						WaitForEventHandlerReturned(sessionContext);
						try
						{
							ConcretizationDevice(sessionContext.Device).Release();
							// Temporary files are deleted only after a successful Release. If
							// Release throws, the finally still restores FreezeEvents but the
							// files stay listed.
							DeleteAsyncTemporaryFiles(sessionContext);
						}
						finally
						{
							ConcretizationDevice(sessionContext.Device).FreezeEvents = freezeEvent; //No exception
						}
					}
					)
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public void ResetStatistics(String ConsumerID, UnifiedPOS.SoundPlayer.V1_4.StatisticList StatisticsBuffer)
		{
			try
			{
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						ToneIndicator device = ConcretizationDevice(sessionContext.Device);
						List<String> statistics = new List<String>();
						// Only the names are taken from StatisticsBuffer; any values in its
						// entries are ignored by a reset.
						foreach (var statistic in StatisticsBuffer)
							statistics.Add(statistic.Name);
						// The name count selects the POS for .NET overload. No names resets
						// everything. One name is first compared with three category keys (empty,
						// M_ and U_, mapped to All, Manufacturer and Upos) and otherwise reset as
						// a single statistic. Two or more go to the array overload as plain names.
						// Example: [U_] resets the Upos category, while [U_, M_] passes both
						// strings to ResetStatistics(string[]).
						switch (statistics.Count)
						{
							case 0:
								device.ResetStatistics();
								break;
							case 1:
								String statistic0 = statistics[0];
								switch (statistic0)
								{
									case "":
										device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.All);
										break;
									case "M_":
										device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
										break;
									case "U_":
										device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
										break;
									default:
										device.ResetStatistic(statistic0);
										break;
								}
								break;
							default:
								device.ResetStatistics(statistics.ToArray());
								break;
						}
					}
					)
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public String RetrieveStatistics(String ConsumerID, UnifiedPOS.SoundPlayer.V1_4.StatisticList StatisticsBuffer)
		{
			try
			{
				String result = null;
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						ToneIndicator device = ConcretizationDevice(sessionContext.Device);
						List<String> statistics = new List<String>();
						foreach (var statistic in StatisticsBuffer)
							statistics.Add(statistic.Name);
						// Same dispatch by count and category key as ResetStatistics. The string
						// the device returns is handed back unchanged, and null stays the result
						// if the delegate never assigns it.
						switch (statistics.Count)
						{
							case 0:
								result = device.RetrieveStatistics();
								break;
							case 1:
								String statistic0 = statistics[0];
								switch (statistic0)
								{
									case "":
										result = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.All);
										break;
									case "M_":
										result = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
										break;
									case "U_":
										result = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
										break;
									default:
										result = device.RetrieveStatistic(statistic0);
										break;
								}
								break;
							default:
								result = device.RetrieveStatistics(statistics.ToArray());
								break;
						}
					}
					)
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public void UpdateStatistics(String ConsumerID, UnifiedPOS.SoundPlayer.V1_4.StatisticList StatisticsBuffer)
		{
			try
			{
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
					delegate()
					{
						ToneIndicator device = ConcretizationDevice(sessionContext.Device);
						List<Microsoft.PointOfService.Statistic> statistics = new List<Microsoft.PointOfService.Statistic>();
						// Each entry becomes a Statistic that carries both its name and its value,
						// unlike the name-only lists in ResetStatistics and RetrieveStatistics.
						foreach (var statistic in StatisticsBuffer)
							statistics.Add(new Microsoft.PointOfService.Statistic(statistic.Name, statistic.Value));
						// Dispatch mirrors ResetStatistics with two differences. An empty list is
						// passed as an empty array, since there is no no-argument call here. The
						// category cases pass the lone entry's value. Example: one entry named M_
						// with value 5 calls UpdateStatistics(Manufacturer, 5); one entry named X
						// calls UpdateStatistic(X, value).
						switch (statistics.Count)
						{
							case 0:
								device.UpdateStatistics(statistics.ToArray());
								break;
							case 1:
								Microsoft.PointOfService.Statistic statistic0 = statistics[0];
								switch (statistic0.Name)
								{
									case "":
										device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.All, statistic0.Value);
										break;
									case "M_":
										device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer, statistic0.Value);
										break;
									case "U_":
										device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Upos, statistic0.Value);
										break;
									default:
										device.UpdateStatistic(statistic0.Name, statistic0.Value);
										break;
								}
								break;
							default:
								device.UpdateStatistics(statistics.ToArray());
								break;
						}
					}
					)
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public UnifiedPOS.SoundPlayer.V1_4.CompareFirmwareResult CompareFirmwareVersion(String ConsumerID,
			String FirmwareFileName)
		{
			try
			{
				// Unknown is returned if the inner delegate never stores a result.
				UnifiedPOS.SoundPlayer.V1_4.CompareFirmwareResult result = UnifiedPOS.SoundPlayer.V1_4.CompareFirmwareResult.Unknown;
				// UriToTempFileExecuteTargetMethod runs the delegate with a temporary file name
				// derived from FirmwareFileName. The session lookup happens inside that delegate,
				// so an invalid ConsumerID is reported only after the helper's file step.
				UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true,
					delegate(String tempFileName)
					{
						ISessionContext sessionContext = null;
						sessionContext = GetSessionContext(ConsumerID);
						sessionContext.DeviceThread.ExecuteOnWorkerThread(
							new WorkerThreadHolder.TargetMethod(
							delegate()
							{
								// The temporary name is recorded before the device call, so it is
								// in the session's list even if CompareFirmwareVersion throws. The
								// device's result then goes through Convert like the other enums.
								sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
								result = (UnifiedPOS.SoundPlayer.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
							}
							)
						);
					}
				);

				return result;
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public void UpdateFirmware(String ConsumerID, String FirmwareFileName)
		{
			try
			{
				UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false,
					delegate(String tempFileName)
					{
						ISessionContext sessionContext = null;
						sessionContext = GetSessionContext(ConsumerID);
						sessionContext.DeviceThread.ExecuteOnWorkerThread(
							new WorkerThreadHolder.TargetMethod(
							delegate()
							{
								// Same temporary-file registration as CompareFirmwareVersion, with
								// false instead of true as the helper's flag and no result to
								// return.
								sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
								ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
							}
							)
						);
					}
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		virtual public UnifiedPOS.SoundPlayer.V1_4.UposVersion GetWSPOSVersion()
		{
			// No session is checked. The value comes straight from the constructor.
			return _wsposVersion;
		}
		public void PlaySound(String ConsumerID, String FileName, Boolean Loop)
		{
			try
			{
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
						delegate()
						{
							ToneIndicator toneIndicator = ConcretizationDevice(sessionContext.Device);
							// FileName and Loop go to the device unchanged. A device without
							// ISoundPlayer116 raises Illegal with the message Method not
							// supported, rather than the property message used by the getters.
							if (toneIndicator is ISoundPlayer116)
								((ISoundPlayer116)toneIndicator).PlaySound(FileName, Loop);
							else
								throw new PosControlException("Method not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
						}
					)
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}
		public void StopSound(String ConsumerID, Int32 OutputID)
		{
			try
			{
				ISessionContext sessionContext = null;
				sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					new WorkerThreadHolder.TargetMethod(
						delegate()
						{
							ToneIndicator toneIndicator = ConcretizationDevice(sessionContext.Device);
							// OutputID is passed as given. The values offered by GetOutputID and
							// GetOutputIDList come from the same device, so those are the IDs it
							// can be matched against.
							if (toneIndicator is ISoundPlayer116)
								((ISoundPlayer116)toneIndicator).StopSound(OutputID);
							else
								throw new PosControlException("Method not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
						}
					)
				);
			}
			catch (PosControlException posControlException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UposException uposException = new UposException();
				uposException.ErrorCode = (ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, posControlException.Message);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}
		#region Event
		/// <summary>
		/// Handles data events with the same two-branch layout as the other handlers: a delivery
		/// thread when a consumer event port exists, and the poll handshake otherwise.
		/// PollForUPOSEvent answers a parked DataEventArgs with an empty SoundPlayerEvent.
		/// </summary>
		protected override void SessionContext_ServiceDataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
		{
			try
			{
				ISessionContext sessionContext = sender as ISessionContext;
				// Set before delivery and cleared in finally, so the flag is true exactly while
				// one of these handlers runs for the session.
				sessionContext.UPOSEventHandlingOnGoing = true;
				if (sessionContext.ConsumerEventPort != null)
				{
					Thread thread = new Thread(() =>
					{
						SoundPlayerEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
						bool isRetry = false;

						do
						{
							try
							{
							}
							catch (Exception exception)
							{
								if (exception is TimeoutException || exception is EndpointNotFoundException)
								{
									isRetry = true;
									if (sessionContext.IsClosed)
									{
										LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
										break;
									}
									else
										LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
								}
								else
									break;
							}
						} while (isRetry);
					});
					thread.Start();
					thread.Join();
				}
				else
				{
					// Polling handshake: the event is stored, a waiting PollForUPOSEvent is woken,
					// and the handler blocks for up to EventResponseTimeout for SetEventResponse.
					// If no response arrives in time, the handler returns anyway.
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
				}
			}
			catch (ObjectDisposedException objectDisposedException)
			{
				// ObjectDisposedException is logged separately. Like every other exception it is
				// not rethrown, so whoever raised the event never sees a failure from this
				// handler.
				LogWriteLineException(MethodBase.GetCurrentMethod(), objectDisposedException);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
			}
			finally
			{
				var sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = false;
			}
		}

		/// <summary>
		/// Passes a device DirectIO event to the consumer and writes the consumer's Data and Obj
		/// back into e, so the device sees the reply once the handler returns.
		/// </summary>
		protected override void SessionContext_ServiceDirectIOEvent(object sender, Microsoft.PointOfService.DirectIOEventArgs e)
		{
			try
			{
				ISessionContext sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = true;
				if (sessionContext.ConsumerEventPort != null)
				{
					// Delivery runs on a new thread that is joined at once, so the handler still
					// blocks until delivery has finished or has been abandoned.
					Thread thread = new Thread(() =>
					{
						SoundPlayerEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
						bool isRetry = false;

						do
						{
							// Reset on each pass; only a TimeoutException or
							// EndpointNotFoundException sets it again. Example: the first call
							// times out while the session is open, a retry message is logged and
							// the call repeats. If the second call succeeds, the loop ends with e
							// updated. Any other exception ends the loop and leaves e unchanged.
							isRetry = false;
							try
							{
								String str = (String)e.Object;
								String objDataParam = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, str);
								UnifiedPOS.SoundPlayerEvents.V1_4.DirectIOData result = consumerEventPort.DirectIOEvent(sessionContext.ConsumerID,
									sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, objDataParam);
								e.Data = result.Data;
								e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)result.Obj);
							}
							catch (Exception exception)
							{
								if (exception is TimeoutException || exception is EndpointNotFoundException)
								{
									isRetry = true;
									// IsClosed is the only exit for repeated network failures.
									// While the session stays open, the call is repeated with no
									// count limit.
									if (sessionContext.IsClosed)
									{
										LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
										break;
									}
									else
										LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
								}
								else
									break;
							}
						} while (isRetry);
					});
					thread.Start();
					thread.Join();
					// A return inside try still runs the finally, which clears
					// UPOSEventHandlingOnGoing.
					return;
				}
				else
				{
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					// On timeout, Wait returns false and e keeps the device's original Data and
					// Object. On success the stored reply is read as the DirectIOData that
					// SetEventResponse stores for a DirectIO response.
					if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
					{
						UnifiedPOS.SoundPlayer.V1_4.DirectIOData directIOData
							= sessionContext.DeviceEventResponse as UnifiedPOS.SoundPlayer.V1_4.DirectIOData;
						e.Data = directIOData.Data;
						// The client's reply is converted by the same call that converts inbound
						// Obj in DirectIO.
						e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)directIOData.Obj);
					}
				}
			}
			catch (ObjectDisposedException objectDisposedException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), objectDisposedException);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
			}
			finally
			{
				var sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = false;
			}
		}

		/// <summary>
		/// Forwards a device error to the consumer and sets e.ErrorResponse from the answer, which
		/// tells the device whether to retry or clear. Both branches fall back to Clear when no
		/// answer can be obtained.
		/// </summary>
		protected override void SessionContext_ServiceErrorEvent(object sender, Microsoft.PointOfService.DeviceErrorEventArgs e)
		{
			try
			{
				ISessionContext sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = true;
				if (sessionContext.ConsumerEventPort != null)
				{
					Thread thread = new Thread(() =>
					{
						SoundPlayerEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
						bool isRetry = false;

						do
						{
							isRetry = false;
							try
							{
								// Error code, locus and response are translated through
								// EventConvert into the event contract's enums, and the consumer's
								// ErrorResponse comes back the same way. EventConvert holds only
								// ErrorLocus.Output, so any other locus needs an entry added there
								// first.
								UnifiedPOS.SoundPlayerEvents.V1_4.ErrorResponse errorResponse = consumerEventPort.ErrorEvent(sessionContext.ConsumerID,
									sessionContext.Device.ToString(), e.EventId, e.TimeStamp, (UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode]
									, e.ErrorCodeExtended, (UnifiedPOS.SoundPlayerEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus]
									, (UnifiedPOS.SoundPlayerEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]
									);
								e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[errorResponse];
							}
							catch (Exception exception)
							{
								if (exception is TimeoutException || exception is EndpointNotFoundException)
								{
									isRetry = true;
									if (sessionContext.IsClosed)
									{
										LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
										// When the consumer cannot be reached and the session is
										// already closed, Clear is set as the response before the
										// loop is left.
										e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
										break;
									}
									else
										LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
								}
								else
									break;
							}
						} while (isRetry);
					});
					thread.Start();
					thread.Join();
				}
				else
				{
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					// In polling mode the value stored by SetEventResponse is the SoundPlayer
					// contract's ErrorResponse, which the last two EventConvert entries map to POS
					// for .NET. If no response comes within EventResponseTimeout, Clear is used,
					// as in the push branch.
					if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
					{
						UnifiedPOS.SoundPlayer.V1_4.ErrorResponse errorResponse = (UnifiedPOS.SoundPlayer.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
						e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[errorResponse];
					}
					else
						e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
				}
			}
			catch (ObjectDisposedException objectDisposedException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), objectDisposedException);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
			}
			finally
			{
				var sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = false;
			}
		}

		/// <summary>
		/// Output-complete events carry no reply. Push mode only delivers EventId, TimeStamp and
		/// OutputId. In polling mode SetEventResponse just checks the EventID before releasing the
		/// wait.
		/// </summary>
		protected override void SessionContext_ServiceOutputCompleteEvent(object sender, Microsoft.PointOfService.OutputCompleteEventArgs e)
		{
			try
			{
				ISessionContext sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = true;
				if (sessionContext.ConsumerEventPort != null)
				{
					Thread thread = new Thread(() =>
					{
						SoundPlayerEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
						bool isRetry = false;

						do
						{
							isRetry = false;
							try
							{
								consumerEventPort.OutputCompleteEvent(sessionContext.ConsumerID,
									sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.OutputId);
							}
							catch (Exception exception)
							{
								if (exception is TimeoutException || exception is EndpointNotFoundException)
								{
									isRetry = true;
									if (sessionContext.IsClosed)
									{
										LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
										break;
									}
									else
										LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
								}
								else
									break;
							}
						} while (isRetry);
					});
					thread.Start();
					thread.Join();
				}
				else
				{
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
				}
			}
			catch (ObjectDisposedException objectDisposedException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), objectDisposedException);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
			}
			finally
			{
				var sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = false;
			}

		}

		/// <summary>
		/// Status updates are one-way like output-complete events, and nothing from the consumer is
		/// written back into e.
		/// </summary>
		protected override void SessionContext_ServiceStatusUpdateEvent(object sender, Microsoft.PointOfService.StatusUpdateEventArgs e)
		{
			try
			{
				ISessionContext sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = true;
				if (sessionContext.ConsumerEventPort != null)
				{
					Thread thread = new Thread(() =>
					{
						SoundPlayerEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
						bool isRetry = false;

						do
						{
							isRetry = false;
							try
							{
								// Status is sent as the integer taken from e, with no table
								// conversion, unlike the error event's codes.
								consumerEventPort.StatusUpdateEvent(sessionContext.ConsumerID,
									sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
							}
							catch (Exception exception)
							{
								if (exception is TimeoutException || exception is EndpointNotFoundException)
								{
									isRetry = true;
									if (sessionContext.IsClosed)
									{
										LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
										break;
									}
									else
										LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
								}
								else
									break;
							}
						} while (isRetry);
					});
					thread.Start();
					thread.Join();
				}
				else
				{
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
				}
			}
			catch (ObjectDisposedException objectDisposedException)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), objectDisposedException);
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
			}
			finally
			{
				var sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = false;
			}
		}
		#endregion Event

		/// <summary>
		/// Long-poll side of polling mode. A call blocks until a device event is parked, another
		/// poll for the same session cancels it, or EventPollingTimeout passes. Only the first case
		/// returns an event; the others return null. The caller must answer a returned event with
		/// SetEventResponse, because the device's event handler stays blocked until that call or
		/// its own EventResponseTimeout.
		/// </summary>
		virtual public UnifiedPOS.SoundPlayer.V1_4.SoundPlayerEvent PollForUPOSEvent(String ConsumerID)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				//イベントがサーバからクライアントに届けられるか、ＰｏｌｌＦｏｒＵＰＯｓＥｖｅｎｔがタイムアウト時間になるかするまで、ブロックする。
				if (sessionContext.ConsumerEventPort != null)
					throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
				// The lock serializes newcomers for one session. Example: poll P1 is waiting when
				// P2 arrives and finds IsPollingNow. P2 signals OtherPollForUPOSEventCalled and
				// waits. P1 wakes with index 1, returns null and signals
				// PreviousPollForUPOSEventEnded, and P2 then continues as the active poll.
				lock (sessionContext)
				{
					if (sessionContext.IsPollingNow)
					{
						//ほかのスレッドがブロック中だったら、その動作をキャンセルし、ブロック解除をまつ
						sessionContext.OtherPollForUPOSEventCalled.Signal();
						// The waiting poll signals PreviousPollForUPOSEventEnded from its finally
						// block when it was cancelled (waitResult == 1) or had already woken. This
						// wait is bounded by EventPollingTimeout, so a poll that ended some other
						// way cannot hold the newcomer forever.
						sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
					}
				}
				// Set after the lock is left and cleared again in finally, so it is true only
				// while a poll is between here and its return.
				sessionContext.IsPollingNow = true;
				// Index 0 means the device event fired, and only that leads to an event being
				// returned. The order of this array fixes which index means which signal.
				int waitResult = sessionContext.DeviceEventHappened.WaitForAny(new IEventWait[] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled }, sessionContext.EventPollingTimeout);
				try
				{
					if (waitResult != 0)
					{
						LogWriteLineMessage(MethodBase.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
						return null;
					}
					// The type of the parked args decides which member of SoundPlayerEvent is
					// filled, and Source is the device's ToString in each case. The DirectIO Obj
					// is converted to ARTS binary with the same helper and settings as the reply
					// in DirectIO.
					if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DirectIOEventArgs)
					{
						Microsoft.PointOfService.DirectIOEventArgs mdEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
						UnifiedPOS.SoundPlayer.V1_4.SoundPlayerEvent result = new UnifiedPOS.SoundPlayer.V1_4.SoundPlayerEvent();
						result.DirectIOEvent = new UnifiedPOS.SoundPlayer.V1_4.DirectIOEvent();
						result.DirectIOEvent.Source = sessionContext.Device.ToString();
						result.DirectIOEvent.EventID = mdEventArgs.EventId;
						result.DirectIOEvent.TimeStamp = mdEventArgs.TimeStamp;
						result.DirectIOEvent.EventNumber = mdEventArgs.EventNumber;
						result.DirectIOEvent.Data = mdEventArgs.Data;
						result.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)mdEventArgs.Object);
						return result;
					}
					else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DataEventArgs)
					{
						// A data event is returned as an empty SoundPlayerEvent with no member
						// filled.
						Microsoft.PointOfService.DataEventArgs ddEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
						UnifiedPOS.SoundPlayer.V1_4.SoundPlayerEvent result = new UnifiedPOS.SoundPlayer.V1_4.SoundPlayerEvent();
						return result;
					}
					else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DeviceErrorEventArgs)
					{
						Microsoft.PointOfService.DeviceErrorEventArgs edEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
						UnifiedPOS.SoundPlayer.V1_4.SoundPlayerEvent result = new UnifiedPOS.SoundPlayer.V1_4.SoundPlayerEvent();
						result.ErrorEvent = new UnifiedPOS.SoundPlayer.V1_4.ErrorEvent();
						result.ErrorEvent.Source = sessionContext.Device.ToString();
						result.ErrorEvent.EventID = edEventArgs.EventId;
						result.ErrorEvent.TimeStamp = edEventArgs.TimeStamp;

						result.ErrorEvent.ErrorCode = (UnifiedPOS.SoundPlayer.V1_4.ErrorCode)EventConvert[edEventArgs.ErrorCode];

						result.ErrorEvent.ErrorCodeExtended = edEventArgs.ErrorCodeExtended;
						result.ErrorEvent.ErrorLocus = (UnifiedPOS.SoundPlayer.V1_4.ErrorLocus)EventConvert[edEventArgs.ErrorLocus];
						result.ErrorEvent.ErrorResponse = (UnifiedPOS.SoundPlayer.V1_4.ErrorResponse)EventConvert[edEventArgs.ErrorResponse];
						return result;
					}
					else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.OutputCompleteEventArgs)
					{
						Microsoft.PointOfService.OutputCompleteEventArgs oceEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;
						UnifiedPOS.SoundPlayer.V1_4.SoundPlayerEvent result = new UnifiedPOS.SoundPlayer.V1_4.SoundPlayerEvent();
						result.OutputCompleteEvent = new UnifiedPOS.SoundPlayer.V1_4.OutputCompleteEvent();
						result.OutputCompleteEvent.Source = sessionContext.Device.ToString();
						result.OutputCompleteEvent.EventID = oceEventArgs.EventId;
						result.OutputCompleteEvent.TimeStamp = oceEventArgs.TimeStamp;
						// OutputID lets the client match this completion to the output request
						// that produced it.
						result.OutputCompleteEvent.OutputID = oceEventArgs.OutputId;
						return result;
					}
					else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.StatusUpdateEventArgs)
					{
						Microsoft.PointOfService.StatusUpdateEventArgs sueEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
						UnifiedPOS.SoundPlayer.V1_4.SoundPlayerEvent result = new UnifiedPOS.SoundPlayer.V1_4.SoundPlayerEvent();
						result.StatusUpdateEvent = new UnifiedPOS.SoundPlayer.V1_4.StatusUpdateEvent();
						result.StatusUpdateEvent.Source = sessionContext.Device.ToString();
						result.StatusUpdateEvent.EventID = sueEventArgs.EventId;
						result.StatusUpdateEvent.TimeStamp = sueEventArgs.TimeStamp;
						result.StatusUpdateEvent.Status = sueEventArgs.Status;
						return result;
					}
					// Reached only for an args type outside the four checked above. The finally
					// still runs and clears IsPollingNow.
					throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Failure }, "Invalid Device Event type.", new FaultCode("Server"));
				}
				finally
				{
					// Cleared before the signal below, so a newcomer released by that signal sets
					// IsPollingNow to true after this reset, not before it.
					sessionContext.IsPollingNow = false;
					// The end is signalled for a cancelled poll, which matches the one wait a
					// newcomer makes at the lock above. It is also signalled when a newcomer took
					// over after this poll had already woken; Wait(0) clears that takeover signal.
					if (waitResult == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
						sessionContext.PreviousPollForUPOSEventEnded.Signal();
				}
			}
			catch (Exception exception)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		/// <summary>
		/// Completes the polling handshake. It checks that the response matches the event now
		/// parked in DeviceEventArgs, stores any payload in DeviceEventResponse, and signals
		/// SetEventResponseCalled so the waiting event handler continues.
		/// </summary>
		virtual public void SetEventResponse(String ConsumerID, UnifiedPOS.SoundPlayer.V1_4.SoundPlayerEventResponse Response)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				if (sessionContext.ConsumerEventPort != null)
					throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));

				// Only the first non-null member is used, in the order DirectIO, Error,
				// OutputComplete, StatusUpdate. Each branch needs parked args of the matching type
				// with the same EventID. Example: with an error event of EventId 12 parked, an
				// ErrorEventResponse with EventID 11 fails as Invalid EventID, nothing is
				// signalled, and the handler waits out its timeout.
				if (Response.DirectIOEventResponse != null)
				{
					Microsoft.PointOfService.DirectIOEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
					if (e == null)
						throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
					if (Response.DirectIOEventResponse.EventID != e.EventId)
						throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
					// Read back by SessionContext_ServiceDirectIOEvent as a DirectIOData after its
					// wait succeeds.
					sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
				}
				else if (Response.ErrorEventResponse != null)
				{
					Microsoft.PointOfService.DeviceErrorEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
					if (e == null)
						throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
					if (Response.ErrorEventResponse.EventID != e.EventId)
						throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
					// Read back by SessionContext_ServiceErrorEvent, which maps it through
					// EventConvert.
					sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
				}
				else if (Response.OutputCompleteEventResponse != null)
				{
					Microsoft.PointOfService.OutputCompleteEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;
					if (e == null)
						throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
					// Output-complete and status-update responses carry no payload. The type and
					// EventID checks only gate the signal below.
					if (Response.OutputCompleteEventResponse.EventID != e.EventId)
						throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
				}
				else if (Response.StatusUpdateEventResponse != null)
				{
					Microsoft.PointOfService.StatusUpdateEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
					if (e == null)
						throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
					if (Response.StatusUpdateEventResponse.EventID != e.EventId)
						throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
				}
				else
					throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid EventResponse argument.", new FaultCode("Server"));

				// Reached only after a branch passed its checks. Every fault above leaves before
				// signalling, so a mismatched response never releases the handler.
				sessionContext.SetEventResponseCalled.Signal();
			}
			catch (Exception exception)
			{
				// The faults built above already carry ErrorCode.Illegal. They are logged and
				// rethrown unchanged, and this method has no PosControlException conversion.
				LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
				throw;
			}
		}

		/// <summary>
		/// One table serves both directions: each enum value is a key mapped to its counterpart,
		/// and the counterpart is a key mapped back. This works because a boxed enum equals only a
		/// value of the same enum type, so POS for .NET ErrorCode.Busy and the contract's
		/// ErrorCode.Busy are distinct keys. The initializer calls Add, so listing a key twice
		/// makes the type initializer throw when the class is first used.
		/// </summary>
		static private Dictionary<Enum, Enum> Convert = new Dictionary<Enum, Enum>
		{
			//POS for .NET 	UnifiedPOS
			{Microsoft.PointOfService.PowerReporting.Advanced,UnifiedPOS.SoundPlayer.V1_4.PowerReporting .Advanced},
			{Microsoft.PointOfService.PowerReporting.None ,UnifiedPOS.SoundPlayer.V1_4.PowerReporting .None},
			{Microsoft.PointOfService.PowerReporting.Standard,UnifiedPOS.SoundPlayer.V1_4.PowerReporting .Standard},
			{UnifiedPOS.SoundPlayer.V1_4.PowerReporting .Advanced,Microsoft.PointOfService.PowerReporting.Advanced},
			{UnifiedPOS.SoundPlayer.V1_4.PowerReporting .None,Microsoft.PointOfService.PowerReporting.None},
			{UnifiedPOS.SoundPlayer.V1_4.PowerReporting .Standard,Microsoft.PointOfService.PowerReporting.Standard},
			{Microsoft.PointOfService.PowerNotification.Disabled,UnifiedPOS.SoundPlayer.V1_4.PowerNotification .Disabled},
			{Microsoft.PointOfService.PowerNotification.Enabled,UnifiedPOS.SoundPlayer.V1_4.PowerNotification .Enabled},
			{UnifiedPOS.SoundPlayer.V1_4.PowerNotification .Disabled,Microsoft.PointOfService.PowerNotification.Disabled},
			{UnifiedPOS.SoundPlayer.V1_4.PowerNotification .Enabled,Microsoft.PointOfService.PowerNotification.Enabled},
			{Microsoft.PointOfService.PowerState.Off,UnifiedPOS.SoundPlayer.V1_4.PowerState .Off},
			{Microsoft.PointOfService.PowerState.Offline,UnifiedPOS.SoundPlayer.V1_4.PowerState .Offline},
			{Microsoft.PointOfService.PowerState.OffOffline,UnifiedPOS.SoundPlayer.V1_4.PowerState .OffOffline},
			{Microsoft.PointOfService.PowerState.Online,UnifiedPOS.SoundPlayer.V1_4.PowerState .Online},
			{Microsoft.PointOfService.PowerState.Unknown,UnifiedPOS.SoundPlayer.V1_4.PowerState .Unknown},
			{UnifiedPOS.SoundPlayer.V1_4.PowerState .Off,Microsoft.PointOfService.PowerState.Off},
			{UnifiedPOS.SoundPlayer.V1_4.PowerState .Offline,Microsoft.PointOfService.PowerState.Offline},
			{UnifiedPOS.SoundPlayer.V1_4.PowerState .OffOffline,Microsoft.PointOfService.PowerState.OffOffline},
			{UnifiedPOS.SoundPlayer.V1_4.PowerState .Online,Microsoft.PointOfService.PowerState.Online},
			{UnifiedPOS.SoundPlayer.V1_4.PowerState .Unknown,Microsoft.PointOfService.PowerState.Unknown},
			{Microsoft.PointOfService.ControlState.Busy,UnifiedPOS.SoundPlayer.V1_4.ControlState.Busy},
			{Microsoft.PointOfService.ControlState.Closed,UnifiedPOS.SoundPlayer.V1_4.ControlState .Closed},
			{Microsoft.PointOfService.ControlState.Error,UnifiedPOS.SoundPlayer.V1_4.ControlState.Error},
			{Microsoft.PointOfService.ControlState.Idle,UnifiedPOS.SoundPlayer.V1_4.ControlState .Idle},
			{UnifiedPOS.SoundPlayer.V1_4.ControlState.Busy,Microsoft.PointOfService.ControlState.Busy},
			{UnifiedPOS.SoundPlayer.V1_4.ControlState.Closed,Microsoft.PointOfService.ControlState.Closed},
			{UnifiedPOS.SoundPlayer.V1_4.ControlState.Error,Microsoft.PointOfService.ControlState.Error},
			{UnifiedPOS.SoundPlayer.V1_4.ControlState.Idle,Microsoft.PointOfService.ControlState.Idle},
			{Microsoft.PointOfService.HealthCheckLevel.External,UnifiedPOS.SoundPlayer.V1_4.HealthCheckLevel .External},
			{Microsoft.PointOfService.HealthCheckLevel.Internal,UnifiedPOS.SoundPlayer.V1_4.HealthCheckLevel .Internal},
			{Microsoft.PointOfService.HealthCheckLevel.Interactive,UnifiedPOS.SoundPlayer.V1_4.HealthCheckLevel .Interactive},
			{UnifiedPOS.SoundPlayer.V1_4.HealthCheckLevel .External,Microsoft.PointOfService.HealthCheckLevel.External},
			{UnifiedPOS.SoundPlayer.V1_4.HealthCheckLevel .Internal,Microsoft.PointOfService.HealthCheckLevel.Internal},
			{UnifiedPOS.SoundPlayer.V1_4.HealthCheckLevel .Interactive,Microsoft.PointOfService.HealthCheckLevel.Interactive},
			{Microsoft.PointOfService.CompareFirmwareResult.Different,UnifiedPOS.SoundPlayer.V1_4.CompareFirmwareResult.Different},
			{Microsoft.PointOfService.CompareFirmwareResult.Newer,UnifiedPOS.SoundPlayer.V1_4.CompareFirmwareResult.Newer},
			{Microsoft.PointOfService.CompareFirmwareResult.Older,UnifiedPOS.SoundPlayer.V1_4.CompareFirmwareResult.Older},
			{Microsoft.PointOfService.CompareFirmwareResult.Same,UnifiedPOS.SoundPlayer.V1_4.CompareFirmwareResult.Same},
			{Microsoft.PointOfService.CompareFirmwareResult.Unknown,UnifiedPOS.SoundPlayer.V1_4.CompareFirmwareResult.Unknown},
			{UnifiedPOS.SoundPlayer.V1_4.CompareFirmwareResult.Different,Microsoft.PointOfService.CompareFirmwareResult.Different},
			{UnifiedPOS.SoundPlayer.V1_4.CompareFirmwareResult.Newer,Microsoft.PointOfService.CompareFirmwareResult.Newer},
			{UnifiedPOS.SoundPlayer.V1_4.CompareFirmwareResult.Older,Microsoft.PointOfService.CompareFirmwareResult.Older},
			{UnifiedPOS.SoundPlayer.V1_4.CompareFirmwareResult.Same,Microsoft.PointOfService.CompareFirmwareResult.Same},
			{UnifiedPOS.SoundPlayer.V1_4.CompareFirmwareResult.Unknown,Microsoft.PointOfService.CompareFirmwareResult.Unknown},
			{Microsoft.PointOfService.ErrorCode.Busy,UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Busy},
			{Microsoft.PointOfService.ErrorCode.Claimed,UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Claimed},
			{Microsoft.PointOfService.ErrorCode.Closed,UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Closed},
			{Microsoft.PointOfService.ErrorCode.Deprecated,UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Deprecated},
			{Microsoft.PointOfService.ErrorCode.Disabled,UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Disabled},
			{Microsoft.PointOfService.ErrorCode.Exists,UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Exists},
			{Microsoft.PointOfService.ErrorCode.Extended,UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Extended},
			{Microsoft.PointOfService.ErrorCode.Failure,UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Failure},
			{Microsoft.PointOfService.ErrorCode.Illegal,UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Illegal},
			{Microsoft.PointOfService.ErrorCode.NoExist,UnifiedPOS.SoundPlayer.V1_4.ErrorCode.NoExist},
			{Microsoft.PointOfService.ErrorCode.NoHardware,UnifiedPOS.SoundPlayer.V1_4.ErrorCode.NoHardware},
			{Microsoft.PointOfService.ErrorCode.NoService,UnifiedPOS.SoundPlayer.V1_4.ErrorCode.NoService},
			{Microsoft.PointOfService.ErrorCode.NotClaimed,UnifiedPOS.SoundPlayer.V1_4.ErrorCode.NotClaimed},
			{Microsoft.PointOfService.ErrorCode.Offline,UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Offline},
			{Microsoft.PointOfService.ErrorCode.Timeout,UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Timeout},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Busy,Microsoft.PointOfService.ErrorCode.Busy},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Claimed,Microsoft.PointOfService.ErrorCode.Claimed},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Closed,Microsoft.PointOfService.ErrorCode.Closed},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Deprecated,Microsoft.PointOfService.ErrorCode.Deprecated},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Disabled,Microsoft.PointOfService.ErrorCode.Disabled},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Exists,Microsoft.PointOfService.ErrorCode.Exists},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Extended,Microsoft.PointOfService.ErrorCode.Extended},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Failure,Microsoft.PointOfService.ErrorCode.Failure},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Illegal,Microsoft.PointOfService.ErrorCode.Illegal},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorCode.NoExist,Microsoft.PointOfService.ErrorCode.NoExist},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorCode.NoHardware,Microsoft.PointOfService.ErrorCode.NoHardware},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorCode.NoService,Microsoft.PointOfService.ErrorCode.NoService},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorCode.NotClaimed,Microsoft.PointOfService.ErrorCode.NotClaimed},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Offline,Microsoft.PointOfService.ErrorCode.Offline},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorCode.Timeout,Microsoft.PointOfService.ErrorCode.Timeout},
		};

		/// <summary>
		/// Kept apart from Convert because the event contract has its own ErrorCode, ErrorLocus and
		/// ErrorResponse types. It covers ErrorLocus.Output only, and ErrorResponse Clear and
		/// Retry. Its last two entries map the SoundPlayer contract's ErrorResponse one way, for
		/// replies that arrive through SetEventResponse.
		/// </summary>
		static private Dictionary<Enum, Enum> EventConvert = new Dictionary<Enum, Enum>
		{
			//POS for .NET 	UnifiedPOS
			{Microsoft.PointOfService.ErrorCode.Busy,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Busy},
			{Microsoft.PointOfService.ErrorCode.Claimed,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Claimed},
			{Microsoft.PointOfService.ErrorCode.Closed,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Closed},
			{Microsoft.PointOfService.ErrorCode.Deprecated,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Deprecated},
			{Microsoft.PointOfService.ErrorCode.Disabled,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Disabled},
			{Microsoft.PointOfService.ErrorCode.Exists,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Exists},
			{Microsoft.PointOfService.ErrorCode.Extended,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Extended},
			{Microsoft.PointOfService.ErrorCode.Failure,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Failure},
			{Microsoft.PointOfService.ErrorCode.Illegal,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Illegal},
			{Microsoft.PointOfService.ErrorCode.NoExist,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.NoExist},
			{Microsoft.PointOfService.ErrorCode.NoHardware,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.NoHardware},
			{Microsoft.PointOfService.ErrorCode.NoService,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.NoService},
			{Microsoft.PointOfService.ErrorCode.NotClaimed,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.NotClaimed},
			{Microsoft.PointOfService.ErrorCode.Offline,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Offline},
			{Microsoft.PointOfService.ErrorCode.Timeout,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Timeout},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Busy,Microsoft.PointOfService.ErrorCode.Busy},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Claimed,Microsoft.PointOfService.ErrorCode.Claimed},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Closed,Microsoft.PointOfService.ErrorCode.Closed},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Deprecated,Microsoft.PointOfService.ErrorCode.Deprecated},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Disabled,Microsoft.PointOfService.ErrorCode.Disabled},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Exists,Microsoft.PointOfService.ErrorCode.Exists},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Extended,Microsoft.PointOfService.ErrorCode.Extended},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Failure,Microsoft.PointOfService.ErrorCode.Failure},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Illegal,Microsoft.PointOfService.ErrorCode.Illegal},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.NoExist,Microsoft.PointOfService.ErrorCode.NoExist},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.NoHardware,Microsoft.PointOfService.ErrorCode.NoHardware},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.NoService,Microsoft.PointOfService.ErrorCode.NoService},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.NotClaimed,Microsoft.PointOfService.ErrorCode.NotClaimed},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Offline,Microsoft.PointOfService.ErrorCode.Offline},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorCode.Timeout,Microsoft.PointOfService.ErrorCode.Timeout},
			{Microsoft.PointOfService.ErrorLocus.Output,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorLocus .Output},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorLocus .Output,Microsoft.PointOfService.ErrorLocus.Output},
			{Microsoft.PointOfService.ErrorResponse.Clear,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorResponse .Clear},
			{Microsoft.PointOfService.ErrorResponse.Retry,UnifiedPOS.SoundPlayerEvents.V1_4.ErrorResponse .Retry},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorResponse.Clear,Microsoft.PointOfService.ErrorResponse.Clear},
			{UnifiedPOS.SoundPlayerEvents.V1_4.ErrorResponse.Retry,Microsoft.PointOfService.ErrorResponse.Retry},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorResponse .Clear,Microsoft.PointOfService.ErrorResponse.Clear},
			{UnifiedPOS.SoundPlayer.V1_4.ErrorResponse .Retry,Microsoft.PointOfService.ErrorResponse.Retry},
		};

		/// <summary>
		/// Only forwards to base.Dispose and adds no cleanup of its own.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
		}

		/// <summary>
		/// The format is checked first through IsValidSessionID, then presence. With
		/// throwWhenExistId true, an ID already registered is refused as Duplicated. With false, an
		/// unregistered ID is refused as Not Active. All three failures use ErrorCode.Illegal.
		/// </summary>
		protected override void ValidateSessionID(String consumerID, bool throwWhenExistId)
		{
			if (!IsValidSessionID(consumerID))
				throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid sessionID.", new FaultCode("Server"));

			if (throwWhenExistId)
			{
				if (IsExistSession(consumerID))
					throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Duplicated sessionID.", new FaultCode("Server"));
			}
			else
			{
				if (!IsExistSession(consumerID))
					throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Not Active sessionID.", new FaultCode("Server"));
			}
		}

		/// <summary>
		/// The device is closed first, then CloseSessionBase receives the session with this class's
		/// handlers, passing null in place of the data event handler.
		/// </summary>
		protected override void CloseSessionResources(ISessionContext sessionContext)
		{
			DisposeDevice(sessionContext);
			CloseSessionBase(sessionContext, null, //ＵＰＯＳではデータ系イベントなし。
				SessionContext_ServiceDirectIOEvent, SessionContext_ServiceErrorEvent, SessionContext_ServiceOutputCompleteEvent,
				SessionContext_ServiceStatusUpdateEvent
				);
		}
		/// <summary>
		/// Returns at once when there is no device. For an open device the order matters. Events
		/// are frozen and running handlers awaited before Close, so no handler is mid-delivery when
		/// the device closes. Handlers are detached after Close, and only then is Device cleared
		/// and the temporary files deleted. A device whose State is already Closed stays attached
		/// to the session.
		/// </summary>
		protected virtual void DisposeDevice(ISessionContext sessionContext)
		{
			if (sessionContext.Device == null)
				return;
			var device = ConcretizationDevice(sessionContext.Device);
			if (device.State != Microsoft.PointOfService.ControlState.Closed)
			{
				device.FreezeEvents = true;
				WaitForEventHandlerReturned(sessionContext);
				device.Close();
				///利用するＡＰＩによってＥＶＥＮＴイベント配信方式が異なるため、イベントハンドラを解除する。
				device.DirectIOEvent -= new Microsoft.PointOfService.DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
				// Removing with -= and a freshly built delegate works because delegates compare
				// equal when they wrap the same target and method, so these lines undo the
				// subscriptions made in OpenDevice.
				device.ErrorEvent -= new Microsoft.PointOfService.DeviceErrorEventHandler(sessionContext.DeviceErrorEventHandler);
				device.OutputCompleteEvent -= new Microsoft.PointOfService.OutputCompleteEventHandler(sessionContext.DeviceOutputCompleteEventHandler);
				device.StatusUpdateEvent -= new Microsoft.PointOfService.StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);
				sessionContext.Device = null;
				DeleteAsyncTemporaryFiles(sessionContext);
			}
		}
		/// <summary>
		/// A null device is reported as ErrorCode.Closed. This fault is not a PosControlException,
		/// so callers' general catch logs it and rethrows it unchanged. A PosDevice that is not a
		/// ToneIndicator comes back as null from the as cast.
		/// </summary>
		protected virtual ToneIndicator ConcretizationDevice(PosDevice device)
		{
			if (device == null)
				throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Closed }, "Closed", new FaultCode("Server"));

			return device as ToneIndicator;
		}
		/// <summary>
		/// An as cast: an event port of another type yields null rather than an exception.
		/// </summary>
		protected virtual SoundPlayerEvent ConcretizationConsumerEventPort(Object deviceEvent)
		{
			return deviceEvent as SoundPlayerEvent;
		}
	}
}
