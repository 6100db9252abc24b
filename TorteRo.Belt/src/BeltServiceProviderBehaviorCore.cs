/*
 * Exposes a Microsoft.PointOfService Belt device through the UnifiedPOS Belt web-service contract,
 * with one device per consumer session. A call arrives with a ConsumerID, and GetSessionContext
 * finds that session. The device work then runs inside a delegate on the session's worker thread,
 * and enum values are translated both ways through the static Convert table. Device events arrive
 * through the five SessionContext_Service handlers. With a callback endpoint, each handler starts
 * a notifier thread that the device's event thread joins. Otherwise the event is published in the
 * session context and passed on through the PollForUPOSEvent and SetEventResponse handshake. Calls
 * expect OpenSession first, then OpenDevice before any device property, and CloseDevice or
 * CloseSession at the end.
 */
using System;
using System.Collections.Generic;
using UnifiedPOS.Belt.V1_4;
using UnifiedPOS.BeltEvents.V1_4;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using Microsoft.PointOfService;
using TorteRo.Common;
using BeltEvent = UnifiedPOS.BeltEvents.V1_4.BeltEvent;
using BeltMotionStatus = UnifiedPOS.Belt.V1_4.BeltMotionStatus;
using CompareFirmwareResult = UnifiedPOS.Belt.V1_4.CompareFirmwareResult;
using ControlState = UnifiedPOS.Belt.V1_4.ControlState;
using DirectIOData = UnifiedPOS.Belt.V1_4.DirectIOData;
using ErrorCode = UnifiedPOS.Belt.V1_4.ErrorCode;
using HealthCheckLevel = UnifiedPOS.Belt.V1_4.HealthCheckLevel;
using PowerNotification = UnifiedPOS.Belt.V1_4.PowerNotification;
using PowerReporting = UnifiedPOS.Belt.V1_4.PowerReporting;
using PowerState = UnifiedPOS.Belt.V1_4.PowerState;
using Statistic = UnifiedPOS.Belt.V1_4.Statistic;
using UposException = UnifiedPOS.Belt.V1_4.UposException;

namespace TorteRo.Belt 
{
	/// <summary>
	/// Web-service front for one Belt device per session. Each contract operation looks up the
	/// caller's session by ConsumerID, runs the device call on that session's worker thread, and
	/// turns a PosControlException into a SOAP fault that carries the UnifiedPOS error code. Other
	/// exceptions are logged and rethrown unchanged.
	/// </summary>
	public class BeltServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.Belt.V1_4.Belt
	{
		/* device spec version */
		private string _deviceControlDescription = null;
		/// <summary>
		/// This version and _deviceControlDescription are fixed for the service instance rather
		/// than read from the device. Their getters run only the session check and never queue work
		/// on the worker thread, so they answer even before OpenDevice.
		/// </summary>
		private UnifiedPOS.Belt.V1_4.UposVersion _deviceControlVersion;
		/* ws-pos version */
		private UnifiedPOS.Belt.V1_4.UposVersion _wsposVersion;

		#region constructor/destructor

		/// <summary>
		/// Keeps the class from being built without description, versions and timeout period, so
		/// the fields below are set only by the public constructor.
		/// </summary>
		private BeltServiceProviderBehaviorCore(){}
		/// <summary>
		/// providerSessionTimeoutCheckPeriod is handed to the base class unchanged; this class does
		/// not read it.
		/// </summary>
		public BeltServiceProviderBehaviorCore(string deviceControlDescription,
							UnifiedPOS.Belt.V1_4.UposVersion deviceControlVersion,
							UnifiedPOS.Belt.V1_4.UposVersion wsposVersion,
							int providerSessionTimeoutCheckPeriod) :
							base(providerSessionTimeoutCheckPeriod)
		{
			// The description is stored as given. A null passed here is handed back to every
			// caller of GetDeviceControlDescription as null.
			this._deviceControlDescription = deviceControlDescription;
			this._deviceControlVersion = deviceControlVersion;
			// Of the three stored values, only this one can be read without any session, through
			// GetWSPOSVersion.
			this._wsposVersion = wsposVersion;
		}
		#endregion constructor/destructor


		#region Service Methods that should overrided by concreted class

		/// <summary>
		/// Every getter in this region has the same shape: a default result, a session lookup, a
		/// delegate queued on the worker thread, then the return. The return reads res only after
		/// ExecuteOnWorkerThread has come back, so the value sent is whatever the delegate assigned
		/// by then.
		/// </summary>
		public virtual bool GetAutoStopBackward(string ConsumerID)
		{
			// Both catch blocks pass this method's MethodBase to LogWriteLineException, so each
			// log line names the contract operation that failed rather than a shared helper.
			try
			{
				bool res = false;

				// Throws when ConsumerID is not an active session, before any device work is
				// queued.
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				// The device is only touched inside this delegate on the session's worker thread.
				// The value is carried out through the captured res, which keeps its default false
				// if the delegate never assigns it.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// ConcretizationDevice raises a Closed fault when no device is open, so
					// reading this before OpenDevice or after CloseDevice reaches the caller as a
					// fault. That fault is not a PosControlException, so it passes through the
					// general catch below.
					res = ConcretizationDevice(sessionContext.Device).AutoStopBackward;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				// The library exception is logged before the code lookup, so it is recorded even
				// if the lookup that follows throws.
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				// A new contract exception is built for each failure. Only the error code and
				// extended code are carried across, and the library message becomes the fault
				// reason text.
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				// Every ErrorCode the device can raise needs an entry in Convert. The dictionary
				// indexer throws KeyNotFoundException for a missing key, and an exception thrown
				// inside this catch block is not seen by the catch clause that follows.
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				// The extended code is copied as a raw number with no translation, so its meaning
				// stays whatever the device library gave it.
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				// A typed fault lets a client catch FaultException of UposException and branch on
				// Detail.ErrorCode, as the scanner sample does when it compares against NoExist.
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				// Faults this class raises itself, such as the Closed fault from
				// ConcretizationDevice, end up here too and leave unchanged after logging.
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				// A bare throw keeps the original stack trace of a non-POS exception.
				throw;
			}

		}
		
		/// <summary>
		/// Setters have the same shape as getters, without a result. The new value is captured by
		/// the delegate and assigned on the worker thread, so any refusal by the device property
		/// comes back as a PosControlException into the catch below.
		/// </summary>
		public virtual void SetAutoStopBackward(string ConsumerID, bool AutoStopBackward)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The flag goes to the device unchecked. Whether it is accepted, for example
					// on a device whose CapAutoStopBackward is false, is decided by the device
					// property.
					ConcretizationDevice(sessionContext.Device).AutoStopBackward =  AutoStopBackward;
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// The delay is returned as the device's own integer. Unlike the timeouts read in
		/// OpenSession, no seconds-to-milliseconds scaling is applied in either direction.
		/// </summary>
		public virtual int GetAutoStopBackwardDelayTime(string ConsumerID)
		{
			try
			{
				int res = 0;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// An int read needs no Convert lookup, because the contract and the library
					// use the same numeric type.
					res = ConcretizationDevice(sessionContext.Device).AutoStopBackwardDelayTime;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// The delay goes to the device as sent, so a client must use the device's unit. A zero or
		/// negative value is not filtered here.
		/// </summary>
		public virtual void SetAutoStopBackwardDelayTime(string ConsumerID, int AutoStopBackwardDelayTime)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The assignment runs on the worker thread, so it cannot overlap another call
					// for this session that is also queued there.
					ConcretizationDevice(sessionContext.Device).AutoStopBackwardDelayTime =  AutoStopBackwardDelayTime;
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This is the counter the device keeps for the backward direction. AdjustItemCount and
		/// ResetItemCount change it through a BeltDirection mapped from the contract enums.
		/// </summary>
		public virtual int GetAutoStopBackwardItemCount(string ConsumerID)
		{
			try
			{
				int res = 0;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The value is read fresh from the device on each call, and nothing is cached
					// in the session.
					res = ConcretizationDevice(sessionContext.Device).AutoStopBackwardItemCount;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This is the forward counterpart of GetAutoStopBackward, with the same default false and
		/// the same fault handling.
		/// </summary>
		public virtual bool GetAutoStopForward(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// As with the backward flag, a session with no open device gets the Closed
					// fault instead of a value.
					res = ConcretizationDevice(sessionContext.Device).AutoStopForward;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This writes the forward auto-stop flag. A device that lacks the capability decides for
		/// itself whether to refuse it.
		/// </summary>
		public virtual void SetAutoStopForward(string ConsumerID, bool AutoStopForward)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The captured AutoStopForward argument is read inside the delegate, after the
					// queue hand-off, and is not copied anywhere else.
					ConcretizationDevice(sessionContext.Device).AutoStopForward =  AutoStopForward;
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// The forward delay is returned without scaling, in the device's unit, just like the
		/// backward delay.
		/// </summary>
		public virtual int GetAutoStopForwardDelayTime(string ConsumerID)
		{
			try
			{
				int res = 0;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// Zero is also what the caller would get if the delegate did not assign res,
					// because res starts at 0.
					res = ConcretizationDevice(sessionContext.Device).AutoStopForwardDelayTime;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This writes the forward delay unchanged. Range checks, if any, belong to the device.
		/// </summary>
		public virtual void SetAutoStopForwardDelayTime(string ConsumerID, int AutoStopForwardDelayTime)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// This runs on the worker thread that created the device in OpenDevice, like
					// every other device access in this class.
					ConcretizationDevice(sessionContext.Device).AutoStopForwardDelayTime =  AutoStopForwardDelayTime;
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// The forward item counter is read the same way as the backward one. It is not mapped,
		/// because it is a plain int.
		/// </summary>
		public virtual int GetAutoStopForwardItemCount(string ConsumerID)
		{
			try
			{
				int res = 0;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The counter can be moved by AdjustItemCount or cleared by ResetItemCount for
					// the Forward direction between two reads.
					res = ConcretizationDevice(sessionContext.Device).AutoStopForwardItemCount;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// Capability getters follow the same read pattern. A bool capability needs no Convert
		/// lookup.
		/// </summary>
		public virtual bool GetCapAutoStopBackward(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// A client can read this before setting AutoStopBackward, so it learns up
					// front whether the device supports the feature.
					res = ConcretizationDevice(sessionContext.Device).CapAutoStopBackward;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reports whether the backward item counter is supported. The result is a plain bool
		/// passed straight through.
		/// </summary>
		public virtual bool GetCapAutoStopBackwardItemCount(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The device must be open for this read, even though a capability describes
					// the device rather than its current state.
					res = ConcretizationDevice(sessionContext.Device).CapAutoStopBackwardItemCount;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// The forward auto-stop capability follows the same pattern as the backward one, with the
		/// same Closed fault before OpenDevice.
		/// </summary>
		public virtual bool GetCapAutoStopForward(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The value comes straight from the device object held in the session context.
					res = ConcretizationDevice(sessionContext.Device).CapAutoStopForward;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reports whether the forward item counter is supported.
		/// </summary>
		public virtual bool GetCapAutoStopForwardItemCount(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The same bool pass-through is used, with no conversion step.
					res = ConcretizationDevice(sessionContext.Device).CapAutoStopForwardItemCount;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This is the backward light-barrier capability. It pairs with
		/// GetLightBarrierBackwardInterrupted, which reads the barrier's state.
		/// </summary>
		public virtual bool GetCapLightBarrierBackward(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The read runs on the session's worker thread, like every device property in
					// this region.
					res = ConcretizationDevice(sessionContext.Device).CapLightBarrierBackward;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This is the forward light-barrier capability, paired with
		/// GetLightBarrierForwardInterrupted.
		/// </summary>
		public virtual bool GetCapLightBarrierForward(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// Until OpenDevice succeeds, this read raises the Closed fault rather than
					// returning false.
					res = ConcretizationDevice(sessionContext.Device).CapLightBarrierForward;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reports whether the belt can run backward, which a client can check before calling
		/// MoveBackward.
		/// </summary>
		public virtual bool GetCapMoveBackward(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The flag is returned unchanged from the device.
					res = ConcretizationDevice(sessionContext.Device).CapMoveBackward;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This is the backward security-flap capability, paired with
		/// GetSecurityFlapBackwardOpened.
		/// </summary>
		public virtual bool GetCapSecurityFlapBackward(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The read goes through ConcretizationDevice, which returns null for a
					// non-Belt device instead of throwing.
					res = ConcretizationDevice(sessionContext.Device).CapSecurityFlapBackward;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This is the forward security-flap capability, paired with GetSecurityFlapForwardOpened.
		/// </summary>
		public virtual bool GetCapSecurityFlapForward(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The same worker-thread read is used as for the backward flap.
					res = ConcretizationDevice(sessionContext.Device).CapSecurityFlapForward;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// The number of backward speed steps is returned as the device's int. MoveBackward passes
		/// its Speed argument without checking it against this value.
		/// </summary>
		public virtual int GetCapSpeedStepsBackward(string ConsumerID)
		{
			try
			{
				int res = 0;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// A device answer of 0 and an unassigned res both reach the client as 0.
					res = ConcretizationDevice(sessionContext.Device).CapSpeedStepsBackward;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// The number of forward speed steps is returned untouched. MoveForward does not compare
		/// its Speed argument against it.
		/// </summary>
		public virtual int GetCapSpeedStepsForward(string ConsumerID)
		{
			try
			{
				int res = 0;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The count comes straight from the device's CapSpeedStepsForward property.
					res = ConcretizationDevice(sessionContext.Device).CapSpeedStepsForward;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This is the live state of the backward light barrier at the moment of the call, not a
		/// stored flag.
		/// </summary>
		public virtual bool GetLightBarrierBackwardInterrupted(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// Each call reads the device again, so two calls in a row can differ while
					// items pass the barrier.
					res = ConcretizationDevice(sessionContext.Device).LightBarrierBackwardInterrupted;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This is the live state of the forward light barrier.
		/// </summary>
		public virtual bool GetLightBarrierForwardInterrupted(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The read is fresh for each call, the same as for the backward barrier.
					res = ConcretizationDevice(sessionContext.Device).LightBarrierForwardInterrupted;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// The belt's motion state goes through Convert, because the contract and the library each
		/// define their own BeltMotionStatus enum.
		/// </summary>
		public virtual BeltMotionStatus GetMotionStatus(string ConsumerID)
		{
			try
			{
				// res starts at the enum's zero value. It is returned only if the delegate never
				// assigns res.
				BeltMotionStatus res = (BeltMotionStatus) 0;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The device enum is boxed as the key, so Convert returns the UnifiedPOS value
					// of the same name. A device value with no entry throws KeyNotFoundException.
					res = (BeltMotionStatus)Convert[ConcretizationDevice(sessionContext.Device).MotionStatus];
				}));
				// The returned value is the contract enum member that has the same name as the
				// library value. All five library members have entries in Convert.
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reports whether the backward security flap is currently open.
		/// </summary>
		public virtual bool GetSecurityFlapBackwardOpened(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The value is read live from the device on the worker thread.
					res = ConcretizationDevice(sessionContext.Device).SecurityFlapBackwardOpened;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reports whether the forward security flap is currently open.
		/// </summary>
		public virtual bool GetSecurityFlapForwardOpened(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The same live read is used as for the backward flap.
					res = ConcretizationDevice(sessionContext.Device).SecurityFlapForwardOpened;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reports the device's power-reporting level, mapped from the library enum to the
		/// contract enum.
		/// </summary>
		public virtual PowerReporting GetCapPowerReporting(string ConsumerID)
		{
			try
			{
				// The starting value is the enum's zero. The client sees it only if the delegate
				// does not assign res.
				PowerReporting res = (PowerReporting) 0;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The cast to the library enum type selects the library-to-contract entry.
					// Convert keys on the boxed enum, and boxed enums of different types never
					// compare equal even when their numbers match.
					res = (PowerReporting)Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
				}));
				// Advanced, None and Standard each have an entry in Convert, so every one of these
				// library values maps to a contract value.
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reports whether the device supports statistics reporting, which RetrieveStatistics
		/// relies on.
		/// </summary>
		public virtual bool GetCapStatisticsReporting(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The flag is passed straight through.
					res = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reports whether the device supports UpdateStatistics.
		/// </summary>
		public virtual bool GetCapUpdateStatistics(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The flag is passed straight through.
					res = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This returns the text the device produced during its last CheckHealth. Call CheckHealth
		/// first for the text to reflect a new check.
		/// </summary>
		public virtual string GetCheckHealthText(string ConsumerID)
		{
			try
			{
				// If the device holds no health text and returns null, the client receives null as
				// well.
				string res = null;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					res = ConcretizationDevice(sessionContext.Device).CheckHealthText;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reads the claim flag of this session's own device. GetEncryptedClaimedConsumerID
		/// reads the same property across all sessions.
		/// </summary>
		public virtual bool GetClaimed(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// Claimed reflects the device after Claim and before Release. It is read live
					// on each call.
					res = ConcretizationDevice(sessionContext.Device).Claimed;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reads whether this session's device is enabled.
		/// </summary>
		public virtual bool GetDeviceEnabled(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The value is read live from the device, not from any copy kept in the
					// session.
					res = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This turns the device on or off for this session. The device itself enforces the open,
		/// claim, enable order and rejects an enable out of order with a PosControlException.
		/// </summary>
		public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// A refusal from the device surfaces here and becomes a fault carrying the
					// mapped ErrorCode.
					ConcretizationDevice(sessionContext.Device).DeviceEnabled =  DeviceEnabled;
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reads the device's FreezeEvents flag. Release and DisposeDevice set this flag
		/// themselves while they work.
		/// </summary>
		public virtual bool GetFreezeEvents(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// Release restores the value it read on entry, so a value read here after a
					// Release matches the one set before it.
					res = ConcretizationDevice(sessionContext.Device).FreezeEvents;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This sets the device's FreezeEvents flag.
		/// </summary>
		public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The assignment is queued on the worker thread, so it cannot interleave with
					// Release changing the same flag.
					ConcretizationDevice(sessionContext.Device).FreezeEvents =  FreezeEvents;
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reads the device's power notification setting through the two-way Convert table.
		/// </summary>
		public virtual PowerNotification GetPowerNotify(string ConsumerID)
		{
			try
			{
				// The default is the enum's zero and is replaced by the mapped device value.
				PowerNotification res = (PowerNotification) 0;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// Same rule as CapPowerReporting: the key must be the library
					// PowerNotification type to find the contract value.
					res = (PowerNotification)Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
				}));
				// The result is Disabled or Enabled, the only two PowerNotification entries in
				// Convert.
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This writes the power notification setting. The contract value is mapped to the library
		/// value before it is assigned.
		/// </summary>
		public virtual void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// Contract value in, library value out; the same dictionary serves both
					// directions.
					ConcretizationDevice(sessionContext.Device).PowerNotify =  (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
				}));
				// After the assignment the method returns without re-reading, so the device's
				// resulting value is not checked here.
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reports the device's power state through Convert.
		/// </summary>
		public virtual PowerState GetPowerState(string ConsumerID)
		{
			try
			{
				PowerState res = (PowerState) 0;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// Off, Offline, OffOffline, Online and Unknown all have library-to-contract
					// entries, so each of these states maps.
					res = (PowerState)Convert[ConcretizationDevice(sessionContext.Device).PowerState];
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reports the device's control state through Convert.
		/// </summary>
		public virtual ControlState GetState(string ConsumerID)
		{
			try
			{
				ControlState res = (ControlState) 0;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// Busy, Closed, Error and Idle are the library ControlState values with
					// entries in Convert. The result is the contract value with the same name.
					res = (ControlState)Convert[ConcretizationDevice(sessionContext.Device).State];
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reports whether CompareFirmwareVersion is supported by the device.
		/// </summary>
		public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The flag is passed straight through.
					res = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This reports whether UpdateFirmware is supported by the device.
		/// </summary>
		public virtual bool GetCapUpdateFirmware(string ConsumerID)
		{
			try
			{
				bool res = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The flag is passed straight through.
					res = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		public virtual string GetDeviceControlDescription(string ConsumerID)
		{
			// Called only for its check: it throws when ConsumerID is not an active session. The
			// returned context is not needed.
			GetSessionContext(ConsumerID);
			// The value comes from the constructor, not from the device. It therefore answers even
			// for a session that has not opened a device.
			return  _deviceControlDescription;
		}
		
		public virtual UnifiedPOS.Belt.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID)
		{
			// Same session check as the description getter. The version itself comes from the
			// constructor and is the same for every session.
			GetSessionContext(ConsumerID);
			// No device call is made here, so no PosControlException is possible. That is why this
			// method has no catch blocks.
			return  _deviceControlVersion;
		}
		
		/// <summary>
		/// Unlike GetDeviceControlDescription, this reads from the device. It needs an open device
		/// and fails with the Closed fault otherwise.
		/// </summary>
		public virtual string GetDeviceServiceDescription(string ConsumerID)
		{
			try
			{
				string res = null;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The text is the library's ServiceObjectDescription, returned as is.
					res = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// The service version is read from the device and reshaped into the contract's version
		/// type.
		/// </summary>
		public virtual UnifiedPOS.Belt.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
		{
			try
			{
				// The version object is created before the worker call and filled inside the
				// delegate, so the capture needs no reassignment. If the delegate never runs, its
				// fields keep their defaults.
				UnifiedPOS.Belt.V1_4.UposVersion res = new UnifiedPOS.Belt.V1_4.UposVersion();

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// Only Major, Minor and Build are copied; Revision is dropped. For a
					// System.Version built from two parts, such as "1.4", Build is -1, and that -1
					// is sent as is.
					System.Version v = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
					res.Build = v.Build;
					res.Major = v.Major;
					res.Minor = v.Minor;
				}));
				// The same object the delegate filled is returned after the worker call.
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// The description comes from the opened device, not from the DeviceName stored in the
		/// session context from configuration.
		/// </summary>
		public virtual string GetPhysicalDeviceDescription(string ConsumerID)
		{
			try
			{
				string res = null;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The text is passed through without conversion.
					res = ConcretizationDevice(sessionContext.Device).DeviceDescription;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// The name is read from the opened device object.
		/// </summary>
		public virtual string GetPhysicalDeviceName(string ConsumerID)
		{
			try
			{
				string res = null;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// This is the device's own DeviceName property, read live.
					res = ConcretizationDevice(sessionContext.Device).DeviceName;
				}));
				return res;
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// Takes no ConsumerID. It scans every open session and returns the encrypted ID of the
		/// first one whose device reports Claimed, or null when none does.
		/// </summary>
		public virtual string GetEncryptedClaimedConsumerID()
		{
			// A PosControlException can reach the outer catch only from code outside the inner
			// try, such as EncryptConsumerID. Errors raised while checking a session are handled
			// inside the loop.
			try
			{
				/* Get all sessionIDs */
				ICollection<string> allSessionIDs = GetAllSessionIDs();

				/* Search sessionID of Device already claimed */
				string claimedConsumerID = null;
				// This set holds session IDs whose check threw InvalidOperationException, and
				// later passes skip them. Example: with sessions A, B and C, if checking B throws
				// it, B is added here and the next pass checks A and then C.
				HashSet<string> failedIDs = new HashSet<string>();
				// Restarts the whole scan whenever the session collection changes while it is
				// being enumerated.
				while (true)
				{
					// retrySearch is reset at the start of each pass and set only by the
					// InvalidOperationException catch.
					bool retrySearch = false;
					foreach (string sessionId in allSessionIDs)
					{
						// A skipped ID is passed over without another GetSessionContext call,
						// which keeps a rescan from failing on the same ID again.
						if (failedIDs.Contains(sessionId)) continue;
						try
						{
							// Once a claimed session has been found, the remaining sessions are
							// skipped.
							if (claimedConsumerID != null)
							{
								break;
							}
							// The ID comes from the collection taken before the loop. The session
							// it names may have closed since, and the KeyNotFoundException catch
							// covers that case.
							ISessionContext sessionContext = GetSessionContext(sessionId);
							// Each session's Claimed flag is read on that session's own worker
							// thread, the same thread its other calls use.
							sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
							{
								// ConcretizationDevice raises the Closed fault for a session with
								// no device. That FaultException of UposException is swallowed
								// below, so such a session counts as not claimed.
								if (ConcretizationDevice(sessionContext.Device).Claimed)
								{
									// The first match wins. The next iteration sees the non-null
									// result and breaks before checking any other session.
									claimedConsumerID = sessionId;
								}
							}));
						}
						catch (KeyNotFoundException)
						{
						}
						catch (InvalidOperationException)
						{
							// A collection change during enumeration surfaces as
							// InvalidOperationException. The loop starts over with the same
							// collection object instead of failing the call.
							failedIDs.Add(sessionId);
							retrySearch = true;
							break;
						}
						catch (PosControlException)
						{
						}
						catch (FaultException<UposException>)
						{
						}
					}
					// Only the InvalidOperationException case sets this flag, so at most one
					// rescan happens per ID that fails that way.
					if (retrySearch)
					{
						// Sessions that vanish mid-scan (KeyNotFoundException) or whose device
						// raises a POS error are skipped, so only a changed collection forces a
						// rescan.
						continue;
					}
					// This is reached after a full pass that set no retry, or after the early
					// break once a claimed session has been found.
					break;
				}

				if (claimedConsumerID != null)
				{
					// The ID is encrypted before it leaves the service, so a caller receives the
					// claiming session only in encrypted form.
					return EncryptConsumerID(claimedConsumerID);
				}
				else
				{
					// Null means no session reported Claimed, which includes the case where no
					// sessions exist at all.
					return null;
				}
			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// The endpoint address decides the event mode. A non-null address gives a callback channel
		/// (push mode). Null leaves eventSink null, and events must then be fetched with
		/// PollForUPOSEvent.
		/// </summary>
		public virtual void OpenSession(string ConsumerID, string EndpointAddress)
		{
			// ValidateSessionID below is called with throwWhenExistId true for an opening call, so
			// a duplicate ConsumerID is refused before any session is registered.
			try
			{
				// eventSink stays null in polling mode and goes into CreateSessionContext as is.
				// PollForUPOSEvent and the event handlers choose their mode from the session's
				// ConsumerEventPort.
				BeltEvent eventSink = null;
				// An empty string is not null, so it takes this branch and is handed to the
				// EndpointAddress constructor.
				if (EndpointAddress != null)
				{
					// Create a WCF concretecallback for CCO session
					ChannelFactory<BeltEvent> channel = new ChannelFactory<BeltEvent>("BeltEventPort", new EndpointAddress(EndpointAddress));
					// The callback proxy takes its binding from the configured client endpoint
					// named BeltEventPort. Only the address comes from the caller.
					eventSink = channel.CreateChannel();
				}
				// The context is built and wired to the handlers before AddSession, so it is
				// complete by the time other calls can find it.
				ISessionContext newSessionContext = CreateSessionContext(ConsumerID, eventSink);
				// Every session subscribes the same five handlers of this class. The handlers tell
				// sessions apart by the sender argument, which is the session context.
				newSessionContext.ServiceDirectIOEvent += SessionContext_ServiceDirectIOEvent;
				newSessionContext.ServiceDataEvent += SessionContext_ServiceDataEvent;
				newSessionContext.ServiceErrorEvent += SessionContext_ServiceErrorEvent;
				newSessionContext.ServiceOutputCompleteEvent += SessionContext_ServiceOutputCompleteEvent;
				newSessionContext.ServiceStatusUpdateEvent += SessionContext_ServiceStatusUpdateEvent;

				// Picks the configured endpoint the request arrived on, so each endpoint can map
				// to its own device and timeouts. If no endpoint carries a ConfigDeviceBehavior,
				// these context properties keep their defaults.
				foreach (ServiceEndpoint ep in OperationContext.Current.Host.Description.Endpoints)
				{
					// The configured endpoint's address is compared with the address the current
					// request arrived on. If none match, the loop ends with the context unchanged.
					if (ep.Address.Equals(OperationContext.Current.Channel.LocalAddress))
					{
						// Find returns null when the endpoint carries no ConfigDeviceBehavior, and
						// the check below handles that case.
						ConfigDeviceBehavior configBehavior = ep.Behaviors.Find<ConfigDeviceBehavior>();
						if (configBehavior != null)
						{
							// OpenDevice later passes this DeviceName to PosExplorer.GetDevice, so
							// the endpoint a session opens on decides which physical belt it
							// controls.
							newSessionContext.DeviceName = configBehavior.deviceName;
							// This value is stored as configured, with no scaling, unlike the two
							// timeouts that follow.
							newSessionContext.ProviderSessionTimeout = configBehavior.providerSessionTimeout;
							// Config values are in seconds and are stored in milliseconds. For
							// example, 30 becomes 30000. Zero and negative values are passed
							// through unscaled, so -1 stays -1.
							newSessionContext.EventPollingTimeout = (configBehavior.eventPollingTimeout > 0) ? configBehavior.eventPollingTimeout * 1000 : configBehavior.eventPollingTimeout;
							// EventResponseTimeout is the time the polling-mode handlers wait in
							// SetEventResponseCalled.Wait. With the scaling, a configured 5
							// becomes 5000.
							newSessionContext.EventResponseTimeout = (configBehavior.eventResponseTimeout > 0) ? configBehavior.eventResponseTimeout * 1000 : configBehavior.eventResponseTimeout;
							// The session is registered last. If anything above throws, no session
							// is added under this ConsumerID.
							newSessionContext.CodePageConversion = configBehavior.codePageConversion;
						}
					}
				}

				/* Add new session into current active sessions */
				AddSession(ConsumerID, newSessionContext);
			}
		
			catch(PosControlException posControlException)
			{		
				// OpenSession can raise a PosControlException only from the steps above, and it is
				// mapped like any device error.
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				// A failure here leaves no session registered, because AddSession is the last step
				// of the try block.
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		public virtual void OpenDevice(string ConsumerID)
		{
			// The session must already exist. An unknown ConsumerID throws from GetSessionContext
			// before the worker thread is used.
			try
			{
				/* Get sessionContext of consumerID */
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				// The device object is created on the worker thread. All later device calls for
				// this session run on that same thread.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// A new PosExplorer is created for each call and used only to find and create
					// this one device.
					Microsoft.PointOfService.PosExplorer posExplorer = new Microsoft.PointOfService.PosExplorer();
					// The device is resolved by DeviceName from the endpoint configuration. The
					// result is stored in the context before Open, so DisposeDevice can still
					// reach it if Open throws.
					sessionContext.Device = posExplorer.CreateInstance(posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.Belt, sessionContext.DeviceName));

					((Microsoft.PointOfService.PosCommon)sessionContext.Device).Open();

					/* Add Device Event */
					((Microsoft.PointOfService.PosCommon)sessionContext.Device).DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
					((Microsoft.PointOfService.PosCommon)sessionContext.Device).StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
				}));
				// Only the DirectIO and StatusUpdate device events are wired here. DisposeDevice
				// removes the same two handlers when the device closes.
				return ;
			}
		
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// Closes only the device; the session stays open and can call OpenDevice again.
		/// </summary>
		public virtual void CloseDevice(string ConsumerID)
		{
			// The device is disposed on the worker thread, the same thread that created it in
			// OpenDevice.
			try
			{
				/* Get sessionContext of consumerID */
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				// DisposeDevice returns at once when there is nothing open, so CloseDevice on a
				// session without a device succeeds without a fault.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					/* Close device and dispose */
					DisposeDevice(sessionContext);
				}));
				// The session stays registered after this call, with its Device reference cleared
				// by DisposeDevice.
				return ;
			}
		
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// Once this succeeds, every later call with the same ConsumerID fails the session lookup.
		/// OpenSession can then reuse the ID, because it is no longer a duplicate.
		/// </summary>
		public virtual void CloseSession(string ConsumerID)
		{
			// Resources are released while the context is still registered. Only after that is the
			// session removed, so the ConsumerID remains valid during teardown.
			try
			{
				/* Get sessionContext of consumerID */
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				/* Close resource for session and device */
				CloseSessionResources(sessionContext);

				/* Remove session context information */
				RemoveSessionContext(ConsumerID);
			}
		
			catch(PosControlException posControlException)
			{		
				// A PosControlException here comes from closing the device inside
				// CloseSessionResources. If it is raised, RemoveSessionContext is skipped and the
				// session stays registered.
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This adjusts the item counter for one direction. The contract's BeltAICDirection has
		/// entries in both directions in Convert.
		/// </summary>
		public virtual void AdjustItemCount(string ConsumerID, BeltAICDirection Direction, int Count)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// Direction is mapped to the library BeltDirection through Convert. Count goes
					// to the device unchanged, including zero or negative values.
					ConcretizationDevice(sessionContext.Device).AdjustItemCount((Microsoft.PointOfService.BeltDirection)Convert[Direction], Count);
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This starts the belt backward at the given speed step.
		/// </summary>
		public virtual void MoveBackward(string ConsumerID, int Speed)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// Speed is passed through unchecked. Any limit, such as the range reported by
					// GetCapSpeedStepsBackward, is enforced by the device.
					ConcretizationDevice(sessionContext.Device).MoveBackward(Speed);
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This starts the belt forward at the given speed step.
		/// </summary>
		public virtual void MoveForward(string ConsumerID, int Speed)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// As with MoveBackward, the device decides whether this Speed is allowed.
					ConcretizationDevice(sessionContext.Device).MoveForward(Speed);
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This resets the belt device. There are no arguments and nothing to convert.
		/// </summary>
		public virtual void ResetBelt(string ConsumerID)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// A refusal, for example when the device is not claimed, comes back as a
					// PosControlException and a fault.
					ConcretizationDevice(sessionContext.Device).ResetBelt();
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This clears the item counter for one direction.
		/// </summary>
		public virtual void ResetItemCount(string ConsumerID, BeltRICDirection Direction)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// BeltRICDirection maps only toward the library. Convert has no entry back to
					// it.
					ConcretizationDevice(sessionContext.Device).ResetItemCount((Microsoft.PointOfService.BeltDirection)Convert[Direction]);
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This stops the belt. Like ResetBelt it takes no arguments.
		/// </summary>
		public virtual void StopBelt(string ConsumerID)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The call runs on the worker thread, so it waits in the queue behind any
					// earlier call for this session.
					ConcretizationDevice(sessionContext.Device).StopBelt();
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// This runs a health check at the level the client chose.
		/// </summary>
		public virtual void CheckHealth(string ConsumerID, HealthCheckLevel Level)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// Each contract HealthCheckLevel has an entry in Convert, so all three levels
					// reach the device. The resulting text is read afterwards through
					// GetCheckHealthText.
					ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		public virtual void Claim(string ConsumerID, int Timeout)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// Timeout goes to the device unchanged. Its unit and its special values are
					// those of the device's Claim.
					ConcretizationDevice(sessionContext.Device).Claim(Timeout);
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// DirectIO passes numbers through unchanged and converts only the object argument, in both
		/// directions.
		/// </summary>
		public virtual DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
		{
			try
			{
				// This is created before the delegate, so dirData is not null when it is read
				// after the worker call. The delegate replaces it with the device's result.
				Microsoft.PointOfService.DirectIOData dirData = new Microsoft.PointOfService.DirectIOData();
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					/* Dereference for string type */
					// Converts between the contract's binary text form and the device string,
					// honouring the session's legacy and code-page settings.
					string obj = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string) Obj);
					// Command and Data go to the device as numbers. Only the converted string obj
					// goes in the object slot.
					dirData = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, obj);
				}));
				// The reply is assembled after the worker call has come back, outside the
				// delegate, from the captured dirData.
				UnifiedPOS.Belt.V1_4.DirectIOData Response = new DirectIOData();
				// Data is copied from the device's returned DirectIOData, not from the Data
				// argument sent in.
				Response.Data = dirData.Data;
				
				// The reply Object from the device is also expected to be a string.
				Response.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string) dirData.Object);
				// The response carries only Data and Obj. The Command is not echoed back.
				return Response;
			}
		
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		public virtual void Release(string ConsumerID)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				// Release keeps the caller's FreezeEvents setting. Events are frozen and running
				// handlers are drained first, so no event handler runs while the claim is being
				// dropped.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					/* Backup current value of FreezeEvents property */
					bool devFreezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;

					/* Disable event notification */
					ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
					WaitForEventHandlerReturned(sessionContext);

					try
					{
						// If Release throws, the finally block still restores FreezeEvents, and
						// the temporary files stay recorded for a later Release or DisposeDevice.
						ConcretizationDevice(sessionContext.Device).Release();
						// Temporary firmware files are removed when the claim is released, as well as
						// when the device is closed.
						DeleteAsyncTemporaryFiles(sessionContext);
					}
					finally
					{
						/* Restore value of FreezeEvents */
						ConcretizationDevice(sessionContext.Device).FreezeEvents = devFreezeEvents;
					}
				}));
				// All of Release runs in one delegate, so no other queued call for this session
				// can see FreezeEvents in its temporary true state.
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		public virtual void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The concrete Belt is fetched once and reused for whichever overload the
					// switch picks.
					Microsoft.PointOfService.Belt concretizedDevice = ConcretizationDevice(sessionContext.Device);
					List<string> statNames = new List<string>();
					// For a reset, the buffer is reduced to its names, and any values it carries
					// are ignored.
					foreach (Statistic pair in StatisticsBuffer)
					{
						statNames.Add(pair.Name);
					}

					// Buffer size picks the call. An empty buffer resets every statistic. One name
					// is checked for category shortcuts. Two or more names reset exactly those
					// names.
					switch (statNames.Count)
					{
						case 0:
							{
								concretizedDevice.ResetStatistics();
								break;
							}
						case 1:
							{
								// Example: a single entry named "M_" resets the manufacturer
								// category, while a single entry named "CountA" resets only the
								// statistic named CountA.
								string statName = statNames[0];
								switch (statName)
								{
									// A single empty name means all categories, "M_" means the
									// manufacturer category and "U_" means the UnifiedPOS
									// category. Any other single name is reset on its own.
									case "":
										concretizedDevice.ResetStatistics(StatisticCategories.All);
										break;
									case "M_":
										concretizedDevice.ResetStatistics(StatisticCategories.Manufacturer);
										break;
									case "U_":
										concretizedDevice.ResetStatistics(StatisticCategories.Upos);
										break;
									default:
										concretizedDevice.ResetStatistic(statName);
										break;
								}

								break;
							}
						default:
							{
								// Names are passed in buffer order. "", "M_" or "U_" inside a list
								// of two or more is sent as a plain name and is not expanded to a
								// category.
								concretizedDevice.ResetStatistics(statNames.ToArray());
								break;
							}
					}
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		public virtual string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer)
		{
			try
			{
				string res = null;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// The same single-device fetch is used as in ResetStatistics.
					Microsoft.PointOfService.Belt concretizedDevice = ConcretizationDevice(sessionContext.Device);
					List<string> statNames = new List<string>();
					// Same buffer rules as ResetStatistics. The device returns the result as one
					// string.
					foreach (Statistic pair in StatisticsBuffer)
					{
						statNames.Add(pair.Name);
					}

					switch (statNames.Count)
					{
						case 0:
							{
								// An empty buffer calls the overload that takes no names, and its
								// result is returned as is.
								res = concretizedDevice.RetrieveStatistics();
								break;
							}
						case 1:
							{
								string statName = statNames[0];
								switch (statName)
								{
									case "":
										res = concretizedDevice.RetrieveStatistics(StatisticCategories.All);
										break;
									case "M_":
										res = concretizedDevice.RetrieveStatistics(StatisticCategories.Manufacturer);
										break;
									case "U_":
										res = concretizedDevice.RetrieveStatistics(StatisticCategories.Upos);
										break;
									default:
										// A single plain name returns only that statistic.
										res = concretizedDevice.RetrieveStatistic(statName);
										break;
								}

								break;
							}
						default:
							{
								// Two or more names retrieve exactly those statistics in one
								// string. The category shortcuts apply only to a single entry.
								res = concretizedDevice.RetrieveStatistics(statNames.ToArray());
								break;
							}
					}
				}));

				// res is still null if the delegate did not assign it.
				return res;
			}
		
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		public virtual void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
				{
					// Unlike reset and retrieve, an update needs values, so the buffer is turned
					// into library Statistic objects rather than bare names.
					Microsoft.PointOfService.Belt concretizedDevice = ConcretizationDevice(sessionContext.Device);
					List<Microsoft.PointOfService.Statistic> statList = new List<Microsoft.PointOfService.Statistic>();
					foreach (Statistic pair in StatisticsBuffer)
					{
						// Each entry carries both name and value. The single-entry category
						// shortcuts below apply the one value to every statistic in the category.
						statList.Add(new Microsoft.PointOfService.Statistic(pair.Name, pair.Value));
					}

					switch (statList.Count)
					{
						case 0:
							{
								// An empty buffer is passed through as an empty array. What that
								// does is up to the device.
								concretizedDevice.UpdateStatistics(statList.ToArray());
								break;
							}
						case 1:
							{
								Microsoft.PointOfService.Statistic stat = statList[0];
								switch (stat.Name)
								{
									case "":
										// Example: a single entry with name "" and value V asks
										// the device to set every statistic to V.
										concretizedDevice.UpdateStatistics(StatisticCategories.All, stat.Value);
										break;
									case "M_":
										concretizedDevice.UpdateStatistics(StatisticCategories.Manufacturer, stat.Value);
										break;
									case "U_":
										concretizedDevice.UpdateStatistics(StatisticCategories.Upos, stat.Value);
										break;
									default:
										// A single plain name updates only that statistic, with
										// its own value.
										concretizedDevice.UpdateStatistic(stat.Name, stat.Value);
										break;
								}

								break;
							}
						default:
							{
								// Two or more entries are sent in buffer order, each with its own
								// value. As with reset, prefixes in a longer list are not
								// expanded.
								concretizedDevice.UpdateStatistics(statList.ToArray());
								break;
							}
					}
				}));
				return ;

			}
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		public virtual CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
		{
			try
			{
				// Stays Unknown if the callback never runs.
				CompareFirmwareResult result = CompareFirmwareResult.Unknown;
				// The firmware reference is turned into a local temp file before the device sees
				// it. The file name is recorded so the file is deleted on Release or device close,
				// not when this call returns.
				UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, (tempFileName) =>
				{
					// The session is looked up inside the callback, so an invalid ConsumerID fails
					// only after the temp file has been made.
					ISessionContext sessionContext = GetSessionContext(ConsumerID);
					// The session lookup and the device call both run inside the helper's
					// callback, so the device is handed the temp file name while the helper is
					// still inside that callback.
					sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() => 
					{
						// The name is recorded before the device call, so the file is tracked for
						// deletion even if the comparison throws.
						sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
						// The library result is mapped through Convert. All five
						// CompareFirmwareResult values have entries there.
						result = (CompareFirmwareResult)Convert[
											ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
					}));
				});

				// result was assigned inside two nested delegates. It is read only after both
				// calls have come back.
				return result;
			}
		
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
		{
			try
			{
				// Same temp-file handling as CompareFirmwareVersion, with the helper's flag set to
				// false instead of true.
				UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, (tempFileName) =>
				{
					ISessionContext sessionContext = GetSessionContext(ConsumerID);
					sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
					{
						// The name is recorded before the update starts, so
						// DeleteAsyncTemporaryFiles on Release or DisposeDevice can remove the
						// file later.
						sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
						// This call returns nothing. Any progress the device reports reaches the
						// consumer as StatusUpdate events through the handlers wired in
						// OpenDevice.
						ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
					}));
				});

				return ;
			}
		
			catch(PosControlException posControlException)
			{		
				LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
				UnifiedPOS.Belt.V1_4.UposException uposException = new UnifiedPOS.Belt.V1_4.UposException();
				uposException.ErrorCode =  (UnifiedPOS.Belt.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
				uposException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.Belt.V1_4.UposException>(uposException, posControlException.Message);
			}
			catch(Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}

		}
		
		/// <summary>
		/// Takes no ConsumerID and checks no session. It returns the version set at construction.
		/// </summary>
		public virtual UnifiedPOS.Belt.V1_4.UposVersion GetWSPOSVersion()
		{
			// There is no session lookup, so no fault is possible and the same value is returned
			// to every caller.
			return _wsposVersion;
		}
		
		#endregion Service Methods that should overrided by concreted class

		#region Process thread for sink event

		protected override void SessionContext_ServiceDataEvent(System.Object sender, DataEventArgs e)
		{
			try
			{
				// The sender is the session context this handler was attached to in OpenSession.
				// That is how one shared handler finds the right consumer.
				ISessionContext sessionContext = sender as ISessionContext;
				// Marks a handler as running so teardown can wait for it. The finally block clears
				// the mark on every path.
				sessionContext.UPOSEventHandlingOnGoing = true;
				// Push or polling mode is decided on each event from the session's callback port.
				if (sessionContext.ConsumerEventPort != null)
				{
					// In push mode the notification runs on its own thread, and Join makes the
					// device's event thread wait until the notification ends.
					System.Threading.Thread eventNotifierThread = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
						{
						BeltEvent eventHandler = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
						bool retry = false;
						do
						{
							try
							{
							}
							catch (Exception ex)
							{
								if (ex is System.TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
								{
									/* Event notification timeout, Retry notification or making flush data */
									retry = true;

									if (sessionContext.IsClosed)
									{
										/* if session has been colsed then retry is stop */
										LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
										break;
									}

									LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
								}
								else
								{
									break;
								}
							}

						}
						while (retry);/* Retry event notification. when network timeout error happened be continue to notify event */
					}));
					eventNotifierThread.Start();
					eventNotifierThread.Join();
				}
				else
				{
					// Polling mode: the event is published to the session and signalled to a
					// waiting PollForUPOSEvent. The device thread then waits up to
					// EventResponseTimeout for SetEventResponse.
					sessionContext.DeviceEventArgs = e;
					// Signal wakes a PollForUPOSEvent that is waiting on DeviceEventHappened. That
					// poll then reads DeviceEventArgs, which was set just before.
					sessionContext.DeviceEventHappened.Signal();
					// The result of this wait is ignored. A data event continues the same way
					// whether or not the client answered in time.
					sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
				}
			}
			catch (System.ObjectDisposedException odex)
			{
				// An ObjectDisposedException is logged on its own. Like every other exception in
				// this handler, it is not rethrown, so nothing escapes into the device's
				// event-raising code.
				LogWriteLineException(MethodBase.GetCurrentMethod(), odex);
			}
			catch (System.Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
			}
			finally
			{
				// The context is taken again from sender because the variable in the try block is
				// out of scope here.
				ISessionContext sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = false;
			}
		}

		protected override void SessionContext_ServiceDirectIOEvent(System.Object sender, DirectIOEventArgs e)
		{
			try
			{
				// UPOSEventHandlingOnGoing is what WaitForEventHandlerReturned in Release and
				// DisposeDevice waits on.
				ISessionContext sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = true;
				if (sessionContext.ConsumerEventPort != null)
				{
					System.Threading.Thread eventNotifierThread = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
						{
						// The callback proxy was created in OpenSession; here it is cast back to
						// the Belt event contract.
						BeltEvent eventHandler = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
						// retry starts false, so a first attempt that succeeds leaves the loop
						// after one pass.
						bool retry = false;
						do
						{
							try
							{
								// retry is cleared at the start of each attempt, so a success ends
								// the loop. Only the catch can set it again.
								retry = false;
								/* Dereference for string type */
								string obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string) e.Object);
								// The client's reply is written back into the device event args,
								// so the device sees the changed Data and Object.
								UnifiedPOS.BeltEvents.V1_4.DirectIOData Response = eventHandler.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, obj);
								// The writes to e happen on the notifier thread. The Join below
								// makes the device thread wait until they are done before this
								// handler returns.
								e.Data = Response.Data;
								e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string) Response.Obj);
							}
							catch (Exception ex)
							{
								// Only timeouts and unreachable endpoints are retried. Any other
								// failure ends notification for this event.
								if (ex is System.TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
								{
									/* Event notification timeout, Retry notification or making flush data */
									retry = true;

									// Retries stop once the session is closed; otherwise a closed
									// session would keep the device thread waiting here
									// indefinitely.
									if (sessionContext.IsClosed)
									{
										/* if session has been colsed then retry is stop */
										LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
										// This break leaves the do-while with the device's
										// original Data and Object, because the reply never
										// arrived.
										break;
									}

									LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
								}
								else
								{
									// A failure that is neither a timeout nor
									// EndpointNotFoundException ends notification after one
									// attempt, and the device keeps its own Data and Object.
									break;
								}
							}

						}
						while (retry);/* Retry event notification. when network timeout error happened be continue to notify event */
					}));
					eventNotifierThread.Start();
					eventNotifierThread.Join();
				}
				else
				{
					// In polling mode the args object itself is shared. PollForUPOSEvent reads
					// EventId, Data and Object from it, and SetEventResponse checks incoming
					// EventIDs against it.
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					// Client changes are applied only if SetEventResponse arrives within
					// EventResponseTimeout. Otherwise the device keeps its original Data and
					// Object.
					if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
					{
						/* Set event response to caller */
						DirectIOData result = sessionContext.DeviceEventResponse as DirectIOData;
						// DeviceEventResponse was stored by SetEventResponse from the client's
						// DirectIOEventResponse, after its EventID matched this event.
						e.Data = result.Data;
						e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string) result.Obj);

					}
				}
			}
			catch (System.ObjectDisposedException odex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), odex);
			}
			catch (System.Exception ex)
			{
				// Any other failure, including one in the conversion of the reply object, is
				// logged, and the device event continues.
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
			}
			finally
			{
				ISessionContext sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = false;
			}
		}

		protected override void SessionContext_ServiceErrorEvent(System.Object sender, DeviceErrorEventArgs e)
		{
			try
			{
				// The sender cast here matches the other handlers. All five rely on it being the
				// session context.
				ISessionContext sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = true;
				if (sessionContext.ConsumerEventPort != null)
				{
					System.Threading.Thread eventNotifierThread = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
						{
						BeltEvent eventHandler = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
						bool retry = false;
						do
						{
							try
							{
							}
							catch (Exception ex)
							{
								if (ex is System.TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
								{
									/* Event notification timeout, Retry notification or making flush data */
									retry = true;

									if (sessionContext.IsClosed)
									{
										/* if session has been colsed then retry is stop */
										LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
										// With a closed session no response can come, so the error
										// is cleared rather than left for retry.
										e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
										break;
									}

									LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
								}
								else
								{
									break;
								}
							}

						}
						while (retry);/* Retry event notification. when network timeout error happened be continue to notify event */
					}));
					eventNotifierThread.Start();
					eventNotifierThread.Join();
				}
				else
				{
					// The error args are published the same way as the other event kinds.
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					// When the wait succeeds, nothing is copied from the response, so the device's
					// own ErrorResponse value stands.
					if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
					{
					}
					else
					{
						// No response within EventResponseTimeout clears the error, so the device
						// does not wait on an absent client.
						e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
					}
				}
			}
			catch (System.ObjectDisposedException odex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), odex);
			}
			catch (System.Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
			}
			finally
			{
				ISessionContext sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = false;
			}
		}

		protected override void SessionContext_ServiceOutputCompleteEvent(System.Object sender, OutputCompleteEventArgs e)
		{
			try
			{
				// Output-complete events follow the same two paths as data events. In polling mode
				// the response is awaited and then not read.
				ISessionContext sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = true;
				if (sessionContext.ConsumerEventPort != null)
				{
					System.Threading.Thread eventNotifierThread = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
						{
						BeltEvent eventHandler = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
						bool retry = false;
						do
						{
							try
							{
							}
							catch (Exception ex)
							{
								if (ex is System.TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
								{
									/* Event notification timeout, Retry notification or making flush data */
									retry = true;

									if (sessionContext.IsClosed)
									{
										/* if session has been colsed then retry is stop */
										LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
										break;
									}

									LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
								}
								else
								{
									break;
								}
							}

						}
						while (retry);/* Retry event notification. when network timeout error happened be continue to notify event */
					}));
					eventNotifierThread.Start();
					eventNotifierThread.Join();
				}
				else
				{
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					// The wait result is ignored, as for data events. The handler ends after
					// either a response or EventResponseTimeout.
					sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
				}
			}
			catch (System.ObjectDisposedException odex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), odex);
			}
			catch (System.Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
			}
			finally
			{
				ISessionContext sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = false;
			}
		}

		protected override void SessionContext_ServiceStatusUpdateEvent(System.Object sender, StatusUpdateEventArgs e)
		{
			try
			{
				ISessionContext sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = true;
				if (sessionContext.ConsumerEventPort != null)
				{
					System.Threading.Thread eventNotifierThread = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
						{
						// The callback proxy is cast back to the Belt event contract, as in the
						// DirectIO handler.
						BeltEvent eventHandler = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
						bool retry = false;
						do
						{
							try
							{
								// retry is reset at the start of each attempt, as in the DirectIO
								// loop, so one successful delivery ends the loop.
								retry = false;
								// Status updates carry no reply; only delivery is retried.
								eventHandler.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
							}
							catch (Exception ex)
							{
								if (ex is System.TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
								{
									/* Event notification timeout, Retry notification or making flush data */
									retry = true;

									// A closed session ends the retries here too, so a departed
									// consumer does not hold the device's event thread.
									if (sessionContext.IsClosed)
									{
										/* if session has been colsed then retry is stop */
										LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
										break;
									}

									LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
								}
								else
								{
									break;
								}
							}

						}
						while (retry);/* Retry event notification. when network timeout error happened be continue to notify event */
					}));
					eventNotifierThread.Start();
					eventNotifierThread.Join();
				}
				else
				{
					// For a status update, the client's SetEventResponse only has to echo the
					// EventID. Nothing from it is read back.
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					// The wait result is not used. The device continues after a response or after
					// EventResponseTimeout, whichever comes first.
					sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
				}
			}
			catch (System.ObjectDisposedException odex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), odex);
			}
			catch (System.Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
			}
			finally
			{
				ISessionContext sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = false;
			}
		}

		#endregion Process thread for sink event



		#region Unique operation (polling mode only)

		/// <summary>
		/// Long-poll for one device event, in polling mode only. Returns null on timeout or when a
		/// newer poll takes over.
		/// </summary>
		public virtual UnifiedPOS.Belt.V1_4.BeltEvent PollForUPOSEvent(string ConsumerID)
		{
			// This method has no PosControlException catch. Every failure, including its own
			// Illegal and Failure faults, goes through the single catch at the end.
			try
			{
				/* Get active SessionID Context */
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				// A session with a callback endpoint receives events by push, so polling is
				// refused as Illegal.
				if (sessionContext.ConsumerEventPort != null)
				{
					/* This function can use only polling mode */
					throw new FaultException<UposException>(
						new UposException { ErrorCode = ErrorCode.Illegal },
						"bi-direction mode.",
						new FaultCode("Server"));
				}

				// At most one poll waits per session. A new poll signals the current one to give
				// up and waits, up to EventPollingTimeout, for it to finish. The newest caller
				// wins.
				lock (sessionContext)
				{
					// The check and the wait for the earlier poll run under the session lock, so
					// two new polls that arrive together are taken one after the other.
					if (sessionContext.IsPollingNow)
					{
						/* Other call of PollForUPOSEvent is going. */
						/* Pending request when previous call of PollForUPOSEvent is going. */
						/* Abort previous call of PollForUPOSEvent, and preempt right of calling PollForUPOSEvent */
						sessionContext.OtherPollForUPOSEventCalled.Signal();

						/* Wait end of previous call of PollForUPOSEvent for protecting next process */
						sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
					}
				}
				/* Set event polling state */
				sessionContext.IsPollingNow = true;

				/* Wait event from device or timeout or CloseSession or abort by other PollForUPOSEvent call */
				int index = sessionContext.DeviceEventHappened.WaitForAny(
					new IEventWait[]{sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled}, 
					sessionContext.EventPollingTimeout);
				// WaitForAny returns the position in the array: 0 names DeviceEventHappened and 1
				// names OtherPollForUPOSEventCalled.
				try
				{
					/* Return result if event is not hanppend */
					if (index != 0)
					{
						LogWriteLineMessage(MethodBase.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
						// The client sees null for both cases and cannot tell a timeout from a
						// takeover by another poll.
						return null;
					}

					/* Convert type, Direct IO event */
					if (sessionContext.DeviceEventArgs is DirectIOEventArgs)
					{
						/* Convert result */
					 
						DirectIOEventArgs e = sessionContext.DeviceEventArgs as DirectIOEventArgs;
						// Only DirectIO and StatusUpdate events are filled in; the other event
						// kinds return an empty wrapper.
						UnifiedPOS.Belt.V1_4.BeltEvent eventArgsWrapper = new UnifiedPOS.Belt.V1_4.BeltEvent { DirectIOEvent = new UnifiedPOS.Belt.V1_4.DirectIOEvent() };

						// Source is the device object's ToString, not the ConsumerID.
						eventArgsWrapper.DirectIOEvent.Source = sessionContext.Device.ToString();
						// The client has to echo this EventId in its DirectIOEventResponse.
						// SetEventResponse refuses any other value.
						eventArgsWrapper.DirectIOEvent.EventID = e.EventId;
						eventArgsWrapper.DirectIOEvent.TimeStamp = e.TimeStamp;
						eventArgsWrapper.DirectIOEvent.EventNumber = e.EventNumber;
						eventArgsWrapper.DirectIOEvent.Data = e.Data;
						// The device-side string is converted back to the contract's binary form
						// using the same session settings as DirectIO.
						eventArgsWrapper.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)e.Object);

						// The device thread is still waiting in SetEventResponseCalled.Wait at
						// this point. The handshake completes only when the client calls
						// SetEventResponse.
						return eventArgsWrapper;
					}

					/* Convert type, Data event */
					if (sessionContext.DeviceEventArgs is DataEventArgs)
					{
						/* Convert result */
					 
						DataEventArgs e = sessionContext.DeviceEventArgs as DataEventArgs;
						UnifiedPOS.Belt.V1_4.BeltEvent eventArgsWrapper = new UnifiedPOS.Belt.V1_4.BeltEvent{};

						return eventArgsWrapper;
					}

					/* Convert type, Error event */
					if (sessionContext.DeviceEventArgs is DeviceErrorEventArgs)
					{
						/* Convert result */
					 
						DeviceErrorEventArgs e = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
						UnifiedPOS.Belt.V1_4.BeltEvent eventArgsWrapper = new UnifiedPOS.Belt.V1_4.BeltEvent{};

						return eventArgsWrapper;
					}

					/* Convert type, Output complete event */
					if (sessionContext.DeviceEventArgs is OutputCompleteEventArgs)
					{
						/* Convert result */
					 
							OutputCompleteEventArgs e = sessionContext.DeviceEventArgs as OutputCompleteEventArgs;
							UnifiedPOS.Belt.V1_4.BeltEvent eventArgsWrapper = new UnifiedPOS.Belt.V1_4.BeltEvent{};

							return eventArgsWrapper;
						}

					/* Convert type, Status update event */
					if (sessionContext.DeviceEventArgs is StatusUpdateEventArgs)
					{
						/* Convert result */
					 
						StatusUpdateEventArgs e = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
						// A status update fills its own member of the wrapper, with Source,
						// EventID, TimeStamp and Status.
						UnifiedPOS.Belt.V1_4.BeltEvent eventArgsWrapper = new UnifiedPOS.Belt.V1_4.BeltEvent { StatusUpdateEvent = new UnifiedPOS.Belt.V1_4.StatusUpdateEvent() };

						eventArgsWrapper.StatusUpdateEvent.Source = sessionContext.Device.ToString();
						// The client echoes this EventID in StatusUpdateEventResponse.
						eventArgsWrapper.StatusUpdateEvent.EventID = e.EventId;
						eventArgsWrapper.StatusUpdateEvent.TimeStamp = e.TimeStamp;
						// Status is the raw integer from the device, sent without translation.
						eventArgsWrapper.StatusUpdateEvent.Status = e.Status;

						return eventArgsWrapper;
					}

					// Reached only when the stored args are none of the five known event types.
					throw new FaultException<UposException>(
						new UposException { ErrorCode = ErrorCode.Failure },
						"Invalid Device Event type.",
						new FaultCode("Server"));
				}
				finally
				{
					/* Clear event polling state */
					sessionContext.IsPollingNow = false;
					// A preempted poll signals, which releases the newer poll waiting in the lock
					// above. So does one that a newer poll preempted after it had already woken on
					// an event or a timeout; Wait(0) also clears that takeover signal.
					if (index == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
					{
						/* notify end of polling 1 step next process for OtherPollForUPOSEventCalled happpening case */
						sessionContext.PreviousPollForUPOSEventEnded.Signal();
					}
				}
			}
		
			catch(Exception ex)
			{
				// The rethrow keeps the original exception type, so the Illegal fault for a
				// push-mode session reaches the client as a typed UposException fault.
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Completes the handshake with the device event thread. The response must match the kind
		/// and EventID of the event last delivered by PollForUPOSEvent.
		/// </summary>
		public virtual void SetEventResponse(string ConsumerID, BeltEventResponse Response)
		{
			try
			{
				/* Get active SessionID Context */
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				// As in PollForUPOSEvent, a session opened with a callback endpoint is refused as
				// Illegal.
				if (sessionContext.ConsumerEventPort != null)
				{
					/* This function can use only polling mode */
					throw new FaultException<UposException>(
						new UposException { ErrorCode = ErrorCode.Illegal },
						"bi-direction mode.",
						new FaultCode("Server"));
				}

				// Only DirectIO and StatusUpdate responses are accepted, the two event kinds
				// PollForUPOSEvent fills in. Any other response kind falls to the final Illegal
				// fault.
				if (Response.DirectIOEventResponse != null)
				{
					// DeviceEventArgs holds the last event published by a device handler. If it is
					// of another kind, the response is refused as an invalid operation.
					DirectIOEventArgs eDirectIO = sessionContext.DeviceEventArgs as DirectIOEventArgs;
					if(eDirectIO == null)
					{
						throw new FaultException<UposException>(
							new UposException { ErrorCode = ErrorCode.Illegal },
							"Invalid Operation.",
							new FaultCode("Server"));
					}

					// Stops a late reply to an earlier event from being applied to the current
					// one.
					if(Response.DirectIOEventResponse.EventID != eDirectIO.EventId)
					{
						throw new FaultException<UposException>(
							new UposException { ErrorCode = ErrorCode.Illegal },
							"Invalid EventID.",
							new FaultCode("Server"));
					}

					// Only DirectIO carries data back. For StatusUpdate, only the EventID check
					// and the acknowledgement below take place.
					sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;

				}
				else if(Response.StatusUpdateEventResponse != null)
				{
					// The same kind check is applied as for DirectIO, against the event last
					// published for this session.
					StatusUpdateEventArgs eStatusUpdate = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
					if(eStatusUpdate == null)
					{
						throw new FaultException<UposException>(
							new UposException { ErrorCode = ErrorCode.Illegal },
							"Invalid Operation.",
							new FaultCode("Server"));
					}

					// Example: after a polled StatusUpdate with EventID 7, a response carrying 8
					// is refused. The device thread then keeps waiting until EventResponseTimeout.
					if(Response.StatusUpdateEventResponse.EventID != eStatusUpdate.EventId)
					{
						throw new FaultException<UposException>(
							new UposException { ErrorCode = ErrorCode.Illegal },
							"Invalid EventID.",
							new FaultCode("Server"));
					}

				}
				else
				{
					// A response with neither member set reaches here. No signal is sent, so the
					// waiting device thread runs into its timeout.
					throw new FaultException<UposException>(
						new UposException { ErrorCode = ErrorCode.Illegal },
						"Invalid EventResponse argument.",
						new FaultCode("Server"));
				}

				/* Notify ack to function 'PollForUPOSEvent' */
				sessionContext.SetEventResponseCalled.Signal();
			}
		
			catch(Exception ex)
			{
				// Each refusal above is logged and then rethrown unchanged to the client.
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		#endregion Unique operation (polling mode only)


		#region SimpleServiceProviderBehaciorCore と SessionManagement の抽象メソッドを基底とする

		public override void Dispose()
		{
			// This only forwards to the base Dispose. This class releases nothing of its own.
			base.Dispose();
		}

		/// <summary>
		/// throwWhenExistId is true when opening, so a duplicate ID is refused. It is false for
		/// every other call, so an unknown ID is refused. A malformed ID is refused in both cases.
		/// </summary>
		protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
		{
			/* Make return fault message */
			if (!IsValidSessionID(consumerID))
			{
				// A failed format check is refused before any existence check, with the same
				// Illegal code as the other two cases. Only the fault text differs.
				throw new FaultException<UposException>(
					new UposException { ErrorCode = ErrorCode.Illegal },
					"Invalid sessionID.",
					new FaultCode("Server"));
			}

			if(throwWhenExistId)
			{
				// Example: opening ID A twice. The first call finds no session and passes, and the
				// second finds A and gets Duplicated sessionID.
				if (IsExistSession(consumerID))
				{
					throw new FaultException<UposException>(
						new UposException { ErrorCode = ErrorCode.Illegal },
						"Duplicated sessionID.",
						new FaultCode("Server"));
				}
			}
			else
			{
				// Every non-opening call with an ID that passed the format check but is not
				// registered ends here.
				if (IsExistSession(consumerID) == false)
				{
					throw new FaultException<UposException>(
						new UposException { ErrorCode = ErrorCode.Illegal },
						"Not Active sessionID.",
						new FaultCode("Server"));
				}
			}
		}

		/// <summary>
		/// The device is closed before the session's event wiring is removed, so events still being
		/// handled finish against a live session.
		/// </summary>
		protected override void CloseSessionResources(ISessionContext sessionContext)
		{
			/* Close device and clear device event entry */
			DisposeDevice(sessionContext);
			
			/* Close resource for session. */
			CloseSessionBase(sessionContext, /* include base class event */SessionContext_ServiceDataEvent,
			/* close consumer's specific event */ SessionContext_ServiceDirectIOEvent, SessionContext_ServiceErrorEvent, SessionContext_ServiceOutputCompleteEvent, SessionContext_ServiceStatusUpdateEvent);
		}

		/* Dispose device for closing device */
		protected virtual void DisposeDevice(ISessionContext sessionContext)
		{
			// Safe to call twice: a missing or already closed device returns at once.
			if(sessionContext.Device == null)
			{
				return;
			}

			// From here on, device is known to be non-null, so ConcretizationDevice cannot raise
			// its Closed fault.
			Microsoft.PointOfService.Belt device = ConcretizationDevice(sessionContext.Device);

			// A device already in the Closed state has nothing left to close, so the handlers and
			// temporary files stay as they are.
			if (device.State == Microsoft.PointOfService.ControlState.Closed)
			{
				return;
			}

			/* Disable event notification and wait returned event handler */
			device.FreezeEvents = true;
			// Waiting after FreezeEvents is set means Close does not run while a session handler
			// is still notifying for this device.
			WaitForEventHandlerReturned(sessionContext);

			/* Close device and dispose */
			device.Close();

			/* Remove Device Event */
			device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
			// The handlers are removed after Close, the reverse of OpenDevice, which adds them
			// after Open.
			device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;

			/* Remove device object */
			sessionContext.Device = null;

			/* Delete files */
			DeleteAsyncTemporaryFiles(sessionContext);
		}


		protected virtual Microsoft.PointOfService.Belt ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
		{
			// A session with no open device gets a Closed fault instead of a
			// NullReferenceException.
			if (device == null)
			{
				throw new FaultException<UposException>(
					new UposException { ErrorCode = ErrorCode.Closed },
					"Closed",
					new FaultCode("Server"));
			}

			// A device that is not a Belt gives null here, not an exception.
			return device as Microsoft.PointOfService.Belt;
		}


		protected virtual BeltEvent ConcretizationConsumerEventPort(object deviceEvent)
		{
			// This returns null for an object that is not a BeltEvent proxy. The push handlers
			// call it only when ConsumerEventPort is non-null.
			return deviceEvent as BeltEvent;
		}

		/// <summary>
		/// One two-way table between library enums and UnifiedPOS contract enums. Boxed values of
		/// different enum types never compare equal, so both directions can share it.
		/// BeltRICDirection maps only toward the library, and only BeltAICDirection maps back.
		/// </summary>
		private static Dictionary<Enum, Enum> Convert = new Dictionary<Enum, Enum>()
		{
			{Microsoft.PointOfService.PowerReporting.Advanced, PowerReporting.Advanced}, 
			{Microsoft.PointOfService.PowerReporting.None, PowerReporting.None}, 
			{Microsoft.PointOfService.PowerReporting.Standard, PowerReporting.Standard}, 
			{PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced}, 
			{PowerReporting.None, Microsoft.PointOfService.PowerReporting.None}, 
			{PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard}, 
			{Microsoft.PointOfService.PowerNotification.Disabled, PowerNotification.Disabled}, 
			{Microsoft.PointOfService.PowerNotification.Enabled, PowerNotification.Enabled}, 
			{PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled}, 
			{PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled}, 
			{Microsoft.PointOfService.PowerState.Off, PowerState.Off}, 
			{Microsoft.PointOfService.PowerState.Offline, PowerState.Offline}, 
			{Microsoft.PointOfService.PowerState.OffOffline, PowerState.OffOffline}, 
			{Microsoft.PointOfService.PowerState.Online, PowerState.Online}, 
			{Microsoft.PointOfService.PowerState.Unknown, PowerState.Unknown}, 
			{PowerState.Off, Microsoft.PointOfService.PowerState.Off}, 
			{PowerState.Offline, Microsoft.PointOfService.PowerState.Offline}, 
			{PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline}, 
			{PowerState.Online, Microsoft.PointOfService.PowerState.Online}, 
			{PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown}, 
			{Microsoft.PointOfService.ControlState.Busy, ControlState.Busy}, 
			{Microsoft.PointOfService.ControlState.Closed, ControlState.Closed}, 
			{Microsoft.PointOfService.ControlState.Error, ControlState.Error}, 
			{Microsoft.PointOfService.ControlState.Idle, ControlState.Idle}, 
			{ControlState.Busy, Microsoft.PointOfService.ControlState.Busy}, 
			{ControlState.Closed, Microsoft.PointOfService.ControlState.Closed}, 
			{ControlState.Error, Microsoft.PointOfService.ControlState.Error}, 
			{ControlState.Idle, Microsoft.PointOfService.ControlState.Idle}, 
			{Microsoft.PointOfService.HealthCheckLevel.External, HealthCheckLevel.External}, 
			{Microsoft.PointOfService.HealthCheckLevel.Interactive, HealthCheckLevel.Interactive}, 
			{Microsoft.PointOfService.HealthCheckLevel.Internal, HealthCheckLevel.Internal}, 
			{HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External}, 
			{HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive}, 
			{HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal}, 
			{Microsoft.PointOfService.CompareFirmwareResult.Different, CompareFirmwareResult.Different}, 
			{Microsoft.PointOfService.CompareFirmwareResult.Newer, CompareFirmwareResult.Newer}, 
			{Microsoft.PointOfService.CompareFirmwareResult.Older, CompareFirmwareResult.Older}, 
			{Microsoft.PointOfService.CompareFirmwareResult.Same, CompareFirmwareResult.Same}, 
			{Microsoft.PointOfService.CompareFirmwareResult.Unknown, CompareFirmwareResult.Unknown}, 
			{CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different}, 
			{CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer}, 
			{CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older}, 
			{CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same}, 
			{CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown}, 
			{Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.Belt.V1_4.ErrorCode.Busy}, 
			{Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.Belt.V1_4.ErrorCode.Claimed}, 
			{Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.Belt.V1_4.ErrorCode.Closed}, 
			{Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.Belt.V1_4.ErrorCode.Deprecated}, 
			{Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.Belt.V1_4.ErrorCode.Disabled}, 
			{Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.Belt.V1_4.ErrorCode.Exists}, 
			{Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.Belt.V1_4.ErrorCode.Extended}, 
			{Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.Belt.V1_4.ErrorCode.Failure}, 
			{Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.Belt.V1_4.ErrorCode.Illegal}, 
			{Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.Belt.V1_4.ErrorCode.NoExist}, 
			{Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.Belt.V1_4.ErrorCode.NoHardware}, 
			{Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.Belt.V1_4.ErrorCode.NoService}, 
			{Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.Belt.V1_4.ErrorCode.NotClaimed}, 
			{Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.Belt.V1_4.ErrorCode.Offline}, 
			{Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.Belt.V1_4.ErrorCode.Timeout}, 
			{UnifiedPOS.Belt.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy}, 
			{UnifiedPOS.Belt.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed}, 
			{UnifiedPOS.Belt.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed}, 
			{UnifiedPOS.Belt.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated}, 
			{UnifiedPOS.Belt.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled}, 
			{UnifiedPOS.Belt.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists}, 
			{UnifiedPOS.Belt.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended}, 
			{UnifiedPOS.Belt.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure}, 
			{UnifiedPOS.Belt.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal}, 
			{UnifiedPOS.Belt.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist}, 
			{UnifiedPOS.Belt.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware}, 
			{UnifiedPOS.Belt.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService}, 
			{UnifiedPOS.Belt.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed}, 
			{UnifiedPOS.Belt.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline}, 
			{UnifiedPOS.Belt.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout}, 
			{Microsoft.PointOfService.BeltDirection.Backward, BeltAICDirection.Backward}, 
			{Microsoft.PointOfService.BeltDirection.Forward, BeltAICDirection.Forward}, 
			{BeltAICDirection.Backward, Microsoft.PointOfService.BeltDirection.Backward}, 
			{BeltAICDirection.Forward, Microsoft.PointOfService.BeltDirection.Forward}, 
			{BeltRICDirection.Backward, Microsoft.PointOfService.BeltDirection.Backward}, 
			{BeltRICDirection.Forward, Microsoft.PointOfService.BeltDirection.Forward}, 
			{Microsoft.PointOfService.BeltMotionStatus.Backward, BeltMotionStatus.Backward}, 
			{Microsoft.PointOfService.BeltMotionStatus.Emergency, BeltMotionStatus.Emergency}, 
			{Microsoft.PointOfService.BeltMotionStatus.Forward, BeltMotionStatus.Forward}, 
			{Microsoft.PointOfService.BeltMotionStatus.MotorFault, BeltMotionStatus.MotorFault}, 
			{Microsoft.PointOfService.BeltMotionStatus.Stopped, BeltMotionStatus.Stopped}, 
			{BeltMotionStatus.Backward, Microsoft.PointOfService.BeltMotionStatus.Backward}, 
			{BeltMotionStatus.Emergency, Microsoft.PointOfService.BeltMotionStatus.Emergency}, 
			{BeltMotionStatus.Forward, Microsoft.PointOfService.BeltMotionStatus.Forward}, 
			{BeltMotionStatus.MotorFault, Microsoft.PointOfService.BeltMotionStatus.MotorFault}, 
			{BeltMotionStatus.Stopped, Microsoft.PointOfService.BeltMotionStatus.Stopped}, 
		};

		/// <summary>
		/// Holds no entries; nothing in this class reads it.
		/// </summary>
		protected static Dictionary<Enum, Enum> EventConvert = new Dictionary<Enum, Enum>()
		{
		};

		#endregion SimpleServiceProviderBehaviorCore と SessionManagement の抽象メソッドを基底とする
	}
}
