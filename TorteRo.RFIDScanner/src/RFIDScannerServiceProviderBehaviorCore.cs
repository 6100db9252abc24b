/*
 * Exposes a Microsoft.PointOfService RFIDScanner device through the WS-POS RFIDScanner contract,
 * with one session context per ConsumerID. Nearly every operation looks up the session, runs the
 * device access on that session's DeviceThread worker, translates enums through the Convert table,
 * and turns a PosControlException into a FaultException that carries a UposException. Calls are
 * expected in this order: OpenSession, OpenDevice, device calls, then CloseDevice and
 * CloseSession; a device call made after CloseDevice meets a null Device and fails as Closed.
 * Device events reach the SessionContext_Service* handlers, which either push them to a callback
 * channel created in OpenSession or park them for PollForUPOSEvent and SetEventResponse.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Reflection;

using Microsoft.PointOfService;
using UnifiedPOS.RFIDScannerEvents.V1_4;
using TorteRo.Common;
using UPOS = UnifiedPOS.RFIDScanner.V1_4;

namespace TorteRo.RFIDScanner
{
	//this is the POSE Connectivity class for RFIDScanner service objects.

	public class RFIDScannerServiceProviderBehaviorCore : ServiceProviderBehavior, UPOS.RFIDScanner
	{
		/// <summary>
		/// Private, so no code outside this class can build an instance without the description,
		/// the two versions and the timeout check period that the public constructor requires.
		/// </summary>
		RFIDScannerServiceProviderBehaviorCore() { }

		/// <summary>
		/// Hands the timeout check period to ServiceProviderBehavior and keeps the other three
		/// arguments for getters that return them unchanged. RFIDScannerService passes its own
		/// description, control version 1.16.0 and WS-POS version 1.4.0 here, with the check period
		/// read from configuration or set to 1 when the setting is absent.
		/// </summary>
		public RFIDScannerServiceProviderBehaviorCore(
			string deviceControlDescription,
			UPOS.UposVersion deviceControlVersion,
			UPOS.UposVersion wsposVersion,
			int providerSessionTimeoutCheckPeriod
			)
			: base(providerSessionTimeoutCheckPeriod)
		{
			_deviceControlDescription = deviceControlDescription;
			_deviceControlVersion = deviceControlVersion;
			_wsposVersion = wsposVersion;
		}

		/// <summary>
		/// Set only in the constructor. GetDeviceControlDescription returns it for every session,
		/// because it describes this service rather than any one device.
		/// </summary>
		private string _deviceControlDescription;
		/// <summary>
		/// Returned by GetDeviceControlVersion, and _wsposVersion by GetWSPOSVersion, without
		/// touching the device or the worker thread.
		/// </summary>
		private UPOS.UposVersion _deviceControlVersion;
		private UPOS.UposVersion _wsposVersion;

		/// <summary>
		/// Reads the device's DataCount. The local res is captured by the anonymous delegate,
		/// written on the session's worker thread and read back once ExecuteOnWorkerThread returns,
		/// so the caller gets the value the device reported on that thread. Every getter below uses
		/// the same capture pattern.
		/// </summary>
		public virtual int GetDataCount(string ConsumerID)
		{
			try
			{
				int res = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// Device access goes through DeviceThread rather than the WCF thread that carries
				// the call, so all calls for one session reach the device from that session's
				// worker. ConcretizationDevice throws a Closed fault there if the session has no
				// device yet, or no longer has one.
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).DataCount;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				// A device-level failure is logged, and its ErrorCode is translated through
				// Convert: for example, Microsoft.PointOfService.ErrorCode.NotClaimed becomes the
				// UPOS NotClaimed. ErrorCodeExtended is copied as is, and the result is thrown as
				// a typed fault, so the consumer receives a UposException detail together with the
				// original message.
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				// Anything else, including the Closed fault from ConcretizationDevice, is logged
				// and rethrown with a bare throw, which keeps the original exception and its stack
				// trace instead of wrapping them.
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the device's DataEventEnabled. The initial false exists only so the local is
		/// definitely assigned for the compiler; the caller sees the value the delegate stores.
		/// </summary>
		public virtual bool GetDataEventEnabled(string ConsumerID)
		{
			try
			{
				bool res = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Sets DataEventEnabled on the device, applying the captured parameter on the worker
		/// thread. The push-mode data handler in this class can also set the property back to true
		/// when the consumer's DataContainedEvent reply asks for it.
		/// </summary>
		public virtual void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the device's AutoDisable flag as read on the session's worker thread.
		/// </summary>
		public virtual bool GetAutoDisable(string ConsumerID)
		{
			try
			{
				bool res = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).AutoDisable;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Writes AutoDisable on the worker thread. Whether the value is accepted is up to the
		/// device, and a refusal arrives as a PosControlException that is converted to a fault
		/// below.
		/// </summary>
		public virtual void SetAutoDisable(string ConsumerID, bool AutoDisable)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).AutoDisable = AutoDisable;
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the device's OutputId. The OutputCompleteEvent handlers forward the OutputId
		/// that each completion carries, so the consumer can compare the two.
		/// </summary>
		public virtual int GetOutputID(string ConsumerID)
		{
			try
			{
				int res = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).OutputId;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns CapMultipleProtocols cast to int rather than mapped through Convert, so the
		/// consumer receives the raw numeric value of the device enum.
		/// </summary>
		public virtual int GetCapMultipleProtocols(string ConsumerID)
		{
			try
			{
				int res = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = (int)ConcretizationDevice(sessionContext.Device).CapMultipleProtocols;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns whether the device reports that it can disable tags. DisableTag below forwards
		/// its call regardless of this value.
		/// </summary>
		public virtual bool GetCapDisableTag(string ConsumerID)
		{
			try
			{
				bool res = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).CapDisableTag;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns ProtocolMask as a raw int. Together with SetProtocolMask this round-trips the
		/// number: setting 5 and reading it back gives 5, provided the device keeps the value.
		/// </summary>
		public virtual int GetProtocolMask(string ConsumerID)
		{
			try
			{
				int res = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = (int)ConcretizationDevice(sessionContext.Device).ProtocolMask;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Casts the int straight to RFIDProtocols. A C# enum cast does no range check, so a number
		/// with no named member still reaches the device, and any rejection comes from the device
		/// as a PosControlException.
		/// </summary>
		public virtual void SetProtocolMask(string ConsumerID, int ProtocolMask)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).ProtocolMask = (RFIDProtocols)ProtocolMask;
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the device's CurrentTagId byte array. The null is only the local's starting
		/// value; the delegate replaces it with whatever the device returns.
		/// </summary>
		public virtual byte[] GetCurrentTagID(string ConsumerID)
		{
			try
			{
				byte[] res = null;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).CurrentTagId;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns CurrentTagUserData as the device reports it. Which tag is current is changed by
		/// FirstTag, NextTag and PreviousTag, which also run on this session's worker thread.
		/// </summary>
		public virtual byte[] GetCurrentTagUserData(string ConsumerID)
		{
			try
			{
				byte[] res = null;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).CurrentTagUserData;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the current tag's protocol as the raw int of the device enum, the same treatment
		/// GetCapMultipleProtocols uses.
		/// </summary>
		public virtual int GetCurrentTagProtocol(string ConsumerID)
		{
			try
			{
				int res = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = (int)ConcretizationDevice(sessionContext.Device).CurrentTagProtocol;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns TagCount, read on the worker thread like every other device property in this
		/// class.
		/// </summary>
		public virtual int GetTagCount(string ConsumerID)
		{
			try
			{
				int res = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).TagCount;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns CapContinuousRead. StartReadTags and StopReadTags below forward their calls
		/// without checking it.
		/// </summary>
		public virtual bool GetCapContinuousRead(string ConsumerID)
		{
			try
			{
				bool res = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).CapContinuousRead;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns ContinuousReadMode as the device reports it; this class offers no setter for it.
		/// </summary>
		public virtual bool GetContinuousReadMode(string ConsumerID)
		{
			try
			{
				bool res = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).ContinuousReadMode;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns CapReadTimer as reported by the device, with no translation.
		/// </summary>
		public virtual bool GetCapReadTimer(string ConsumerID)
		{
			try
			{
				bool res = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).CapReadTimer;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns ReadTimerInterval unchanged. No unit conversion happens here, unlike the event
		/// timeouts that OpenSession multiplies by 1000.
		/// </summary>
		public virtual int GetReadTimerInterval(string ConsumerID)
		{
			try
			{
				int res = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).ReadTimerInterval;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Passes the interval to the device as given, with no range check in this layer. A value
		/// the device refuses comes back as a converted fault.
		/// </summary>
		public virtual void SetReadTimerInterval(string ConsumerID, int ReadTimerInterval)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).ReadTimerInterval = ReadTimerInterval;
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Maps the device's CapWriteTag through Convert, which lists only the None, Id, UserData
		/// and All members. A value outside those four makes the dictionary lookup throw
		/// KeyNotFoundException, which the general catch logs and rethrows.
		/// </summary>
		public virtual UPOS.WriteTagSections GetCapWriteTag(string ConsumerID)
		{
			try
			{
				UPOS.WriteTagSections res = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = (UPOS.WriteTagSections)Convert[ConcretizationDevice(sessionContext.Device).CapWriteTag];
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns CapLockTag. LockTag below does not consult it before calling the device.
		/// </summary>
		public virtual bool GetCapLockTag(string ConsumerID)
		{
			try
			{
				bool res = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).CapLockTag;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Translates CapPowerReporting through Convert; for example,
		/// Microsoft.PointOfService.PowerReporting.Standard becomes the UPOS Standard member. The
		/// initial 0 is only the local's default.
		/// </summary>
		public virtual UPOS.PowerReporting GetCapPowerReporting(string ConsumerID)
		{
			try
			{
				UPOS.PowerReporting res = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = (UPOS.PowerReporting)Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns CapStatisticsReporting, the device capability behind RetrieveStatistics and
		/// ResetStatistics further down.
		/// </summary>
		public virtual bool GetCapStatisticsReporting(string ConsumerID)
		{
			try
			{
				bool res = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns CapUpdateStatistics, the device capability behind UpdateStatistics further down.
		/// </summary>
		public virtual bool GetCapUpdateStatistics(string ConsumerID)
		{
			try
			{
				bool res = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns CheckHealthText as the device holds it. CheckHealth below is the call that asks
		/// the device for a health check.
		/// </summary>
		public virtual string GetCheckHealthText(string ConsumerID)
		{
			try
			{
				string res = null;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).CheckHealthText;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns whether this session's own device object is claimed.
		/// GetEncryptedClaimedConsumerID reads the same Claimed property across all sessions to
		/// find the one holding the claim.
		/// </summary>
		public virtual bool GetClaimed(string ConsumerID)
		{
			try
			{
				bool res = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).Claimed;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns DeviceEnabled as read on the worker thread.
		/// </summary>
		public virtual bool GetDeviceEnabled(string ConsumerID)
		{
			try
			{
				bool res = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Enables or disables the device on the worker thread. The device decides whether the
		/// change is allowed, and any refusal arrives as a converted fault.
		/// </summary>
		public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns FreezeEvents. Release sets this flag to true only for the duration of its own
		/// work and then restores the earlier value, so outside that call it reflects what the
		/// consumer last set.
		/// </summary>
		public virtual bool GetFreezeEvents(string ConsumerID)
		{
			try
			{
				bool res = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).FreezeEvents;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Sets FreezeEvents as the consumer requests. Release and DisposeDevice change this flag
		/// for their own purposes; Release saves and restores it, so the consumer's setting
		/// survives a Release.
		/// </summary>
		public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Maps the device's PowerNotify through Convert to the UPOS member: Disabled to Disabled
		/// and Enabled to Enabled.
		/// </summary>
		public virtual UPOS.PowerNotification GetPowerNotify(string ConsumerID)
		{
			try
			{
				UPOS.PowerNotification res = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = (UPOS.PowerNotification)Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Works in the opposite direction. The UPOS PowerNotification is looked up in Convert and
		/// cast to the Microsoft.PointOfService type before assignment, and because the lookup sits
		/// inside the delegate, it runs on the worker thread.
		/// </summary>
		public virtual void SetPowerNotify(string ConsumerID, UPOS.PowerNotification PowerNotify)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Maps PowerState through Convert. All five members, including Unknown and OffOffline,
		/// have entries in both directions.
		/// </summary>
		public virtual UPOS.PowerState GetPowerState(string ConsumerID)
		{
			try
			{
				UPOS.PowerState res = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = (UPOS.PowerState)Convert[ConcretizationDevice(sessionContext.Device).PowerState];
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the device's ControlState mapped through Convert, which lists the Busy, Closed,
		/// Error and Idle entries.
		/// </summary>
		public virtual UPOS.ControlState GetState(string ConsumerID)
		{
			try
			{
				UPOS.ControlState res = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = (UPOS.ControlState)Convert[ConcretizationDevice(sessionContext.Device).State];
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns CapCompareFirmwareVersion; CompareFirmwareVersion below does not check it before
		/// calling the device.
		/// </summary>
		public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
		{
			try
			{
				bool res = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns CapUpdateFirmware; UpdateFirmware below does not check it before calling the
		/// device.
		/// </summary>
		public virtual bool GetCapUpdateFirmware(string ConsumerID)
		{
			try
			{
				bool res = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the fixed description given to the constructor. This method has no try block, so
		/// nothing on this path is logged or converted to a UposException fault.
		/// </summary>
		public virtual string GetDeviceControlDescription(string ConsumerID)
		{
			// The looked-up context is not used; only the lookup itself runs before the stored
			// description is returned.
			var sessionContext = GetSessionContext(ConsumerID);
			return _deviceControlDescription;
		}

		/// <summary>
		/// Returns the stored control version (1.16.0 as RFIDScannerService supplies it), preceded
		/// by the same unused session lookup.
		/// </summary>
		public virtual UPOS.UposVersion GetDeviceControlVersion(string ConsumerID)
		{
			var sessionContext = GetSessionContext(ConsumerID);
			return _deviceControlVersion;
		}

		/// <summary>
		/// Returns the device's ServiceObjectDescription, which describes the service object behind
		/// the device rather than this web service.
		/// </summary>
		public virtual string GetDeviceServiceDescription(string ConsumerID)
		{
			try
			{
				string res = null;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Converts the service object's System.Version into the contract's UposVersion after
		/// reading it on the worker thread.
		/// </summary>
		public virtual UPOS.UposVersion GetDeviceServiceVersion(string ConsumerID)
		{
			try
			{
				// Starts at 0.0.0 so the local is assigned; the device's System.Version replaces
				// it on the worker thread.
				System.Version res = new System.Version(0, 0, 0);
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
				});
				// Copies Major, Minor and Build into the UPOS version and drops Revision. A
				// System.Version built from only two parts has Build -1, so a service object
				// version of 1.14 would arrive as Major 1, Minor 14, Build -1.
				return new UPOS.UposVersion()
				{
					Build = res.Build,
					Major = res.Major,
					Minor = res.Minor
				};
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns DeviceDescription, the description of the physical device as the service object
		/// reports it.
		/// </summary>
		public virtual string GetPhysicalDeviceDescription(string ConsumerID)
		{
			try
			{
				string res = null;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).DeviceDescription;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns DeviceName as the service object reports it. This is not the configured
		/// DeviceName stored on the session in OpenSession.
		/// </summary>
		public virtual string GetPhysicalDeviceName(string ConsumerID)
		{
			try
			{
				string res = null;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					res = ConcretizationDevice(sessionContext.Device).DeviceName;
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Stores the names of device properties whose values data events should carry; passing
		/// null switches back to plain data events. Unlike the methods around it, this one is not
		/// virtual.
		/// </summary>
		public void SetEventRequestProperties(string ConsumerID, UPOS.PropertyNameList list)
		{
			try
			{
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				// A null list clears the setting directly, without going through the worker
				// thread, because the device is not touched.
				if (list == null)
				{
					sessionContext.EventRequestProperties = null;
				}
				else
				{
					sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
					{
						Microsoft.PointOfService.RFIDScanner device = ConcretizationDevice(sessionContext.Device);
						Type deviceType = device.GetType();
						// A fresh list replaces any earlier one, so each call sets the whole
						// selection rather than adding to it.
						sessionContext.EventRequestProperties = new List<string>();
						foreach (string s in list)
						{
							// Type.GetProperty is case-sensitive and searches the runtime type of
							// the device object, so each name must match a public property
							// exactly. For example, the list TagCount, Foo adds TagCount, fails on
							// Foo, resets the setting to null and throws an ArgumentException that
							// names Foo.
							PropertyInfo pi = deviceType.GetProperty(s);
							if (pi == null)
							{
								// Resetting to null before throwing means a partly valid list
								// never stays in effect, and the session falls back to plain data
								// events.
								sessionContext.EventRequestProperties = null;
								throw new ArgumentException("Device does not have the specified property:" + s);
							}

							sessionContext.EventRequestProperties.Add(s);
						};
					});
				}
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Finds which session, if any, holds the claim on its device, and returns that ConsumerID
		/// encrypted by EncryptConsumerID, or null when none does. It takes no ConsumerID, so the
		/// answer covers all sessions rather than the caller's own.
		/// </summary>
		public virtual string GetEncryptedClaimedConsumerID()
		{
			try
			{
				// The collection of IDs is fetched once and enumerated again on each retry pass.
				var sessionIDs = this.GetAllSessionIDs();
				string claimedConsumerID = null;
				// Holds IDs whose lookup threw InvalidOperationException. Later passes skip them,
				// so a retry cannot fail on the same ID twice.
				var failedIDs = new HashSet<string>();
				bool retry;
				// Each pass restarts the scan from the first ID. Example with sessions A, B and C:
				// on the first pass B throws InvalidOperationException, so B is recorded and the
				// pass ends; the second pass checks A again, skips B and finds C claimed.
				do
				{
					retry = false;
					foreach (var sessionID in sessionIDs)
					{
						if (failedIDs.Contains(sessionID)) continue;
						// KeyNotFoundException, PosControlException and the typed fault for a
						// missing device each skip just that session. InvalidOperationException
						// instead marks the session as failed and restarts the pass.
						try
						{
							// Once a claimed session is found, the next iteration leaves the loop,
							// so the first claimed session in enumeration order is the one
							// reported.
							if (claimedConsumerID != null)
								break;
							var sessionContext = GetSessionContext(sessionID);
							sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
							{
								if (ConcretizationDevice(sessionContext.Device).Claimed)
								{
									claimedConsumerID = sessionID;
								}
							});
						}
						catch (System.Collections.Generic.KeyNotFoundException)
						{ continue; }
						catch (System.InvalidOperationException)
						{ failedIDs.Add(sessionID); retry = true; break; }
						catch (Microsoft.PointOfService.PosControlException)
						{ continue; }
						catch (FaultException<UPOS.UposException>)
						{ continue; }
					}
				} while (retry);
				// Encryption happens only when a claimed session was found; otherwise null is
				// returned as is.
				return (claimedConsumerID != null) ? this.EncryptConsumerID(claimedConsumerID) : null;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Creates the session for ConsumerID. A non-null EndpointAddress selects push mode, in
		/// which events go to that address through a channel built from the client endpoint
		/// configuration named RFIDScannerEventPort. With a null address, cb stays null and the
		/// session runs in poll mode, where PollForUPOSEvent and SetEventResponse carry events
		/// instead.
		/// </summary>
		public virtual void OpenSession(string ConsumerID, string EndpointAddress)
		{
			try
			{
				RFIDScannerEvent cb = null;
				if (EndpointAddress != null)
				{
					var cf = new ChannelFactory<RFIDScannerEvent>("RFIDScannerEventPort", new EndpointAddress(EndpointAddress));
					cb = cf.CreateChannel();
				}
				// The session is created, wired to handlers and configured before AddSession
				// registers it under ConsumerID.
				var sessionContext = CreateSessionContext(ConsumerID, cb);

				// Attaches this class's service handlers to the session's events; those handlers
				// are where this class answers device events.
				sessionContext.ServiceDirectIOEvent += SessionContext_ServiceDirectIOEvent;
				sessionContext.ServiceDataEvent += SessionContext_ServiceDataEvent;
				sessionContext.ServiceErrorEvent += SessionContext_ServiceErrorEvent;
				sessionContext.ServiceOutputCompleteEvent += SessionContext_ServiceOutputCompleteEvent;
				sessionContext.ServiceStatusUpdateEvent += SessionContext_ServiceStatusUpdateEvent;

				// Settings come from the ConfigDeviceBehavior on the endpoint that received this
				// call, found by comparing each host endpoint's address with the channel's local
				// address. Without a match, or without the behavior, the session keeps the values
				// CreateSessionContext gave it.
				foreach (ServiceEndpoint edp in OperationContext.Current.Host.Description.Endpoints)
				{
					if (edp.Address.Equals(OperationContext.Current.Channel.LocalAddress))
					{
						var cfg = edp.Behaviors.Find<ConfigDeviceBehavior>();
						if (cfg != null)
						{
							sessionContext.DeviceName = cfg.deviceName;
							sessionContext.ProviderSessionTimeout = cfg.providerSessionTimeout;
							// Positive timeouts are multiplied by 1000, so a configured 30 becomes
							// 30000 for the waits that use it. Zero and negative values pass
							// through unchanged, so -1 stays -1 instead of becoming -1000. The
							// response timeout on the next line is treated the same way.
							sessionContext.EventPollingTimeout = (cfg.eventPollingTimeout > 0) ? cfg.eventPollingTimeout * 1000 : cfg.eventPollingTimeout;
							sessionContext.EventResponseTimeout = (cfg.eventResponseTimeout > 0) ? cfg.eventResponseTimeout * 1000 : cfg.eventResponseTimeout;
							sessionContext.CodePageConversion = cfg.codePageConversion;
						}
					}
				}

				// Registration is the last step, reached only if everything above completed
				// without throwing.
				AddSession(ConsumerID, sessionContext);
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Creates the device for the session, then opens it and hooks up its events on the worker
		/// thread. OpenSession must have run first, because the session's DeviceName and worker
		/// thread come from it.
		/// </summary>
		public virtual void OpenDevice(string ConsumerID)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				// Passes the device category and the DeviceName taken from endpoint configuration
				// in OpenSession. The delegate below then reads the device from
				// sessionContext.Device.
				OpenDeviceInSessionContext(sessionContext, "RFIDScanner", sessionContext.DeviceName);

				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					Microsoft.PointOfService.RFIDScanner device = ConcretizationDevice(sessionContext.Device);
					// Open runs before the five handlers are attached. Each handler routes one
					// kind of device event to the session context's own handler, and DisposeDevice
					// later detaches them with matching delegates.
					device.Open();
					device.DirectIOEvent += new DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
					device.ErrorEvent += new DeviceErrorEventHandler(sessionContext.DeviceErrorEventHandler);
					device.OutputCompleteEvent += new OutputCompleteEventHandler(sessionContext.DeviceOutputCompleteEventHandler);
					device.StatusUpdateEvent += new StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);
					device.DataEvent += new DataEventHandler(sessionContext.DeviceDataEventHandler);
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Closes the device through DisposeDevice on the worker thread but keeps the session.
		/// Calling it a second time returns quietly, because DisposeDevice stops when the device is
		/// already null.
		/// </summary>
		public virtual void CloseDevice(string ConsumerID)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					DisposeDevice(sessionContext);
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Ends the session. Device resources and event wiring are released first, and only then is
		/// the session removed, so the ID becomes unknown only after cleanup. Unlike CloseDevice,
		/// this cleanup runs on the calling thread rather than through DeviceThread.
		/// </summary>
		public virtual void CloseSession(string ConsumerID)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				CloseSessionResources(sessionContext);
				RemoveSessionContext(ConsumerID);
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Calls ClearInput on the device through the worker thread, with nothing to return.
		/// </summary>
		public virtual void ClearInput(string ConsumerID)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).ClearInput();
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Calls ClearOutput on the device through the worker thread.
		/// </summary>
		public virtual void ClearOutput(string ConsumerID)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).ClearOutput();
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Calls ClearInputProperties on the device. The data handlers also make this call when the
		/// consumer's DataContainedEvent reply asks for it.
		/// </summary>
		public virtual void ClearInputProperties(string ConsumerID)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).ClearInputProperties();
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Forwards the tag ID, timeout and password untouched; this layer performs no length or
		/// null checks.
		/// </summary>
		public virtual void DisableTag(string ConsumerID, byte[] TagID, int Timeout, byte[] Password)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).DisableTag(TagID, Timeout, Password);
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Translates Cmd through Convert into the Microsoft.PointOfService RFIDReadOptions; for
		/// example, the UPOS IDPartialUserData becomes IdPartialUserData. The filter, range,
		/// timeout and password are forwarded as given.
		/// </summary>
		public virtual void ReadTags(string ConsumerID, UPOS.RFIDReadOptions Cmd, byte[] FilterID, byte[] FilterMask, int Start, int Length, int Timeout, byte[] Password)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).ReadTags((RFIDReadOptions)Convert[Cmd], FilterID, FilterMask, Start, Length, Timeout, Password);
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Passes the tag ID, user data, start offset, timeout and password to the device
		/// unchanged.
		/// </summary>
		public virtual void WriteTagData(string ConsumerID, byte[] TagID, byte[] UserData, int Start, int Timeout, byte[] Password)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).WriteTagData(TagID, UserData, Start, Timeout, Password);
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Note the different casing: the contract's WriteTagID maps onto the device's WriteTagId,
		/// with source and destination IDs passed in that order.
		/// </summary>
		public virtual void WriteTagID(string ConsumerID, byte[] SourceTagID, byte[] DestinationTagID, int Timeout, byte[] Password)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).WriteTagId(SourceTagID, DestinationTagID, Timeout, Password);
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Forwards the lock request to the device as given.
		/// </summary>
		public virtual void LockTag(string ConsumerID, byte[] TagID, int Timeout, byte[] Password)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).LockTag(TagID, Timeout, Password);
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Moves the device to its first tag; the current-tag getters above then read from that
		/// position.
		/// </summary>
		public virtual void FirstTag(string ConsumerID)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).FirstTag();
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Moves the device to its next tag, on the same worker thread as the getters that read it.
		/// </summary>
		public virtual void NextTag(string ConsumerID)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).NextTag();
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Moves the device to its previous tag.
		/// </summary>
		public virtual void PreviousTag(string ConsumerID)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).PreviousTag();
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Starts continuous reading. Unlike ReadTags it takes no timeout, but it maps Cmd through
		/// Convert in the same way.
		/// </summary>
		public virtual void StartReadTags(string ConsumerID, UPOS.RFIDReadOptions Cmd, byte[] FilterID, byte[] FilterMask, int Start, int Length, byte[] Password)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).StartReadTags((RFIDReadOptions)Convert[Cmd], FilterID, FilterMask, Start, Length, Password);
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Stops continuous reading, passing only the password.
		/// </summary>
		public virtual void StopReadTags(string ConsumerID, byte[] Password)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).StopReadTags(Password);
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Converts the UPOS health-check level through Convert before calling the device; the
		/// result text is read afterwards through GetCheckHealthText.
		/// </summary>
		public virtual void CheckHealth(string ConsumerID, UPOS.HealthCheckLevel Level)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Claims the device with the consumer's timeout. Once the claim holds,
		/// GetEncryptedClaimedConsumerID reports this session.
		/// </summary>
		public virtual void Claim(string ConsumerID, int Timeout)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					ConcretizationDevice(sessionContext.Device).Claim(Timeout);
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Passes a DirectIO command through. Obj must be a string, since any other object fails
		/// the cast; it holds the ARTS binary form, which is turned into device text using the
		/// session's legacy flag and code-page setting. The device's reply object is converted back
		/// the same way.
		/// </summary>
		public virtual UPOS.DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
		{
			try
			{
				// The default is just an assigned starting value; the delegate replaces it with
				// the device's reply.
				Microsoft.PointOfService.DirectIOData res = default(Microsoft.PointOfService.DirectIOData);
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					string artsBinary = (string)Obj;
					string deviceText = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, artsBinary);
					res = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, deviceText);
				});
				// The reply is converted on the calling thread after the worker has finished, and
				// res.Object must also be a string for the cast to succeed.
				return new UPOS.DirectIOData()
				{
					Data = res.Data,
					Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)res.Object)
				};
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Releases the claim while events are held back. The current FreezeEvents is saved, events
		/// are frozen and running handlers are awaited, so no delivery is in progress when the
		/// claim is released. The finally block restores the consumer's setting even if Release
		/// throws. Temporary files recorded for the session are deleted only if Release succeeds.
		/// </summary>
		public virtual void Release(string ConsumerID)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					bool bakFreezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
					ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
					WaitForEventHandlerReturned(sessionContext);
					try
					{
						ConcretizationDevice(sessionContext.Device).Release();
						DeleteAsyncTemporaryFiles(sessionContext);
					}
					finally
					{
						ConcretizationDevice(sessionContext.Device).FreezeEvents = bakFreezeEvents;
					}
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Resets statistics according to the number of names in StatisticsBuffer. No names resets
		/// everything through the parameterless overload; one name is checked against three
		/// category markers; two or more names are reset together as an array.
		/// </summary>
		public virtual void ResetStatistics(string ConsumerID, UPOS.StatisticList StatisticsBuffer)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					Microsoft.PointOfService.RFIDScanner device = ConcretizationDevice(sessionContext.Device);
					List<string> statistics = new List<string>();
					foreach (UPOS.Statistic statistic in StatisticsBuffer)
					{
						statistics.Add(statistic.Name);
					}
					switch (statistics.Count)
					{
						case 0: device.ResetStatistics(); break;
						case 1:
							// A single name equal to one of the three marker strings resets that
							// whole category. Any other single name resets just that one statistic
							// through ResetStatistic.
							switch (statistics[0])
							{
								case "": device.ResetStatistics(StatisticCategories.All); break;
								case "M_": device.ResetStatistics(StatisticCategories.Manufacturer); break;
								case "U_": device.ResetStatistics(StatisticCategories.Upos); break;
								default: device.ResetStatistic(statistics[0]); break;
							}; break;
						// Names are passed in buffer order, and duplicates are not removed.
						default: device.ResetStatistics(statistics.ToArray()); break;
					}
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Uses the same dispatch as ResetStatistics but returns the text the device produces. res
		/// keeps its null only if the delegate does not assign it.
		/// </summary>
		public virtual string RetrieveStatistics(string ConsumerID, UPOS.StatisticList StatisticsBuffer)
		{
			try
			{
				string res = null;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					Microsoft.PointOfService.RFIDScanner device = ConcretizationDevice(sessionContext.Device);
					List<string> statistics = new List<string>();
					foreach (UPOS.Statistic statistic in StatisticsBuffer)
					{
						statistics.Add(statistic.Name);
					}
					switch (statistics.Count)
					{
						case 0: res = device.RetrieveStatistics(); break;
						case 1:
							switch (statistics[0])
							{
								case "": res = device.RetrieveStatistics(StatisticCategories.All); break;
								case "M_": res = device.RetrieveStatistics(StatisticCategories.Manufacturer); break;
								case "U_": res = device.RetrieveStatistics(StatisticCategories.Upos); break;
								default: res = device.RetrieveStatistic(statistics[0]); break;
							}; break;
						default: res = device.RetrieveStatistics(statistics.ToArray()); break;
					}
				});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Builds name/value pairs, then dispatches like ResetStatistics with one difference: an
		/// empty buffer calls UpdateStatistics with an empty array rather than a parameterless
		/// overload.
		/// </summary>
		public virtual void UpdateStatistics(string ConsumerID, UPOS.StatisticList StatisticsBuffer)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
				{
					Microsoft.PointOfService.RFIDScanner device = ConcretizationDevice(sessionContext.Device);
					List<Statistic> statistics = new List<Statistic>();
					foreach (UPOS.Statistic statistic in StatisticsBuffer)
					{
						statistics.Add(new Statistic(statistic.Name, statistic.Value));
					}
					switch (statistics.Count)
					{
						case 0: device.UpdateStatistics(statistics.ToArray()); break;
						case 1:
							// For a single entry, the value goes either to a marker category or to
							// the one named statistic.
							Statistic statistic = statistics[0];
							switch (statistic.Name)
							{
								case "": device.UpdateStatistics(StatisticCategories.All, statistic.Value); break;
								case "M_": device.UpdateStatistics(StatisticCategories.Manufacturer, statistic.Value); break;
								case "U_": device.UpdateStatistics(StatisticCategories.Upos, statistic.Value); break;
								default: device.UpdateStatistic(statistic.Name, statistic.Value); break;
							}; break;
						default: device.UpdateStatistics(statistics.ToArray()); break;
					}
				});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Compares the device firmware with a file. The helper is given FirmwareFileName with
		/// tempfileDelete set to true and calls the lambda with a temporary file name; the lambda
		/// looks up the session, records that name and asks the device to compare.
		/// </summary>
		public virtual UPOS.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
		{
			try
			{
				// Unknown is returned if the lambda never assigns res.
				var res = UPOS.CompareFirmwareResult.Unknown;
				UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName,
					tempfileDelete: true, targetMethod: (tempFileName) =>
					{
						var sessionContext = GetSessionContext(ConsumerID);
						sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
						{
							// Recording the name in TempFileNamesForDeleteWhenCloseDevice ties the
							// file to this session; Release and DisposeDevice pass the session to
							// DeleteAsyncTemporaryFiles.
							sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
							res = (UPOS.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
						});
					});
				return res;
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Follows the same route as CompareFirmwareVersion, but with tempfileDelete set to false.
		/// The file name is still recorded on the session before the device is asked to update.
		/// </summary>
		public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
		{
			try
			{
				UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName,
					tempfileDelete: false, targetMethod: (tempFileName) =>
					{
						var sessionContext = GetSessionContext(ConsumerID);
						sessionContext.DeviceThread.ExecuteOnWorkerThread((WorkerThreadHolder.TargetMethod)delegate ()
						{
							sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
							ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
						});
					});
			}
			catch (PosControlException pce)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), pce);
				UPOS.UposException ue = new UPOS.UposException();
				ue.ErrorCode = (UPOS.ErrorCode)Convert[pce.ErrorCode];
				ue.ErrorCodeExtended = pce.ErrorCodeExtended;
				throw new FaultException<UPOS.UposException>(ue, pce.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the WS-POS version (1.4.0 from RFIDScannerService) without a ConsumerID or any
		/// session check.
		/// </summary>
		public virtual UPOS.UposVersion GetWSPOSVersion()
		{
			return _wsposVersion;
		}

		/// <summary>
		/// Handles a data event from the session's device. In push mode it sends either DataEvent
		/// or, when request properties are set, DataContainedEvent to the consumer and applies the
		/// reply. In poll mode it parks the event for PollForUPOSEvent and waits for
		/// SetEventResponse.
		/// </summary>
		protected override void SessionContext_ServiceDataEvent(object sender, DataEventArgs e)
		{
			try
			{
				// UPOSEventHandlingOnGoing stays true for the whole delivery, and the finally
				// block lowers it on every path, including exceptions that are only logged.
				var sessionContext = (sender as TorteRo.Common.ISessionContext);
				(sender as TorteRo.Common.ISessionContext).UPOSEventHandlingOnGoing = true;

				if (sessionContext.ConsumerEventPort != null)
				{
					// Delivery runs on a new thread that this handler joins immediately, so the
					// handler still returns only after the consumer has answered or delivery has
					// given up.
					var thr = new Thread(
						()=>{
							var ep = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
							bool retry = false;
							do
							{
							retry = false;
							try
							{
								// Property values are read by reflection at event time, using
								// names that SetEventRequestProperties has already checked against
								// the device type.
								if (sessionContext.EventRequestProperties != null)
								{
									var Device = ConcretizationDevice(sessionContext.Device);
									Type t = Device.GetType();
									var pl = new ParameterList();
									foreach (string p in sessionContext.EventRequestProperties)
									{
										var v = t.GetProperty(p).GetValue(Device, null);
										pl.Add(p, v);
									};
									var response = ep.DataContainedEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status, pl);
									// The consumer's reply can ask for input properties to be
									// cleared and data events to be re-enabled; both are applied
									// here, on the delivery thread.
									if (response.CallClearInputProperties) Device.ClearInputProperties();
									if (response.SetDataEventEnabled) Device.DataEventEnabled = true;
								}
								else
								{
									ep.DataEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
								};
							}
							catch (Exception ex)
							{
								// Only a timeout or an unreachable endpoint is retried,
								// immediately and without any pause, until delivery succeeds or
								// the session is closed. Any other exception ends the loop without
								// being logged.
								if (ex is System.TimeoutException || ex is EndpointNotFoundException)
								{
									retry = true;
									if (sessionContext.IsClosed)
									{
										LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
										break;
									}
									else
									{
										LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
									}
								}
								else
								{
									break;
								}
								}
							} while (retry);
						});
					// Start followed by Join means the handler blocks for the whole delivery,
					// retries included.
					thr.Start();
					thr.Join();
				}
				else
				{
					// In poll mode the args are parked on the session, DeviceEventHappened wakes a
					// waiting PollForUPOSEvent, and the handler then waits up to
					// EventResponseTimeout for SetEventResponse.
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					bool ev = sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
					if (ev == true)
					{
						// Only a DataContainedEvent reply sets these flags, and they are applied
						// only while request properties are configured. A wait that times out
						// applies nothing.
						if (sessionContext.EventRequestProperties != null)
						{
							if (sessionContext.CallClearInputProperties) ConcretizationDevice(sessionContext.Device).ClearInputProperties();
							if (sessionContext.SetDataEventEnabled) ConcretizationDevice(sessionContext.Device).DataEventEnabled = true;
						}
					}
				}
			}
			catch (ObjectDisposedException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
			}
			finally
			{
				(sender as TorteRo.Common.ISessionContext).UPOSEventHandlingOnGoing = false;
			}
		}

		/// <summary>
		/// DirectIO events carry data in both directions. The device's object text is converted to
		/// ARTS binary for the consumer, and the consumer's Data and Obj are written back into e,
		/// so the device side sees the reply.
		/// </summary>
		protected override void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e)
		{
			try
			{
				var sessionContext = (sender as TorteRo.Common.ISessionContext);
				(sender as TorteRo.Common.ISessionContext).UPOSEventHandlingOnGoing = true;

				if (sessionContext.ConsumerEventPort != null)
				{
					var thr = new Thread(
						()=>{
							var ep = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
							bool retry = false;
							do
							{
							retry = false;
							try
							{
								string deviceText = (string)e.Object;
								string artsBinary = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, deviceText);
								UnifiedPOS.RFIDScannerEvents.V1_4.DirectIOData response = ep.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, artsBinary);
								// Writing into e is how the reply reaches the code that raised the
								// event, which is why the handler joins the delivery thread before
								// returning.
								e.Data = response.Data;
								e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)response.Obj);
							}
							catch (Exception ex)
							{
								if (ex is System.TimeoutException || ex is EndpointNotFoundException)
								{
									retry = true;
									if (sessionContext.IsClosed)
									{
										LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
										break;
									}
									else
									{
										LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
									}
								}
								else
								{
									break;
								}
							}
							} while (retry);
						});
					thr.Start();
					thr.Join();
				}
				else
				{
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					bool ev = sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
					if (ev == true)
					{
						// SetEventResponse stored the consumer's DirectIOData in
						// DeviceEventResponse; it is copied into e here, with Obj converted back
						// from ARTS binary. If the wait times out, e keeps the device's own
						// values.
						UPOS.DirectIOData directIOData = sessionContext.DeviceEventResponse as UPOS.DirectIOData;
						e.Data = directIOData.Data;
						e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)directIOData.Obj);
					}
				}
			}
			catch (ObjectDisposedException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
			}
			finally
			{
				(sender as TorteRo.Common.ISessionContext).UPOSEventHandlingOnGoing = false;
			}
		}

		/// <summary>
		/// The consumer's chosen ErrorResponse is written back into e. Code, locus and response go
		/// through EventConvert into the event contract's enums, and the reply comes back the same
		/// way: a device Retry is sent as Retry, and a consumer answer of Clear sets
		/// e.ErrorResponse to Clear.
		/// </summary>
		protected override void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e)
		{
			try
			{
				var sessionContext = (sender as TorteRo.Common.ISessionContext);
				(sender as TorteRo.Common.ISessionContext).UPOSEventHandlingOnGoing = true;

				if (sessionContext.ConsumerEventPort != null)
				{
					var thr = new Thread(
						()=>{
							var ep = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
							bool retry = false;
							do
							{
							retry = false;
							try
							{
								var pt = ep.ErrorEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, (UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode], e.ErrorCodeExtended, (UnifiedPOS.RFIDScannerEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus], (UnifiedPOS.RFIDScannerEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
								e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[pt];
							}
							catch (Exception ex)
							{
								if (ex is System.TimeoutException || ex is EndpointNotFoundException)
								{
									retry = true;
									if (sessionContext.IsClosed)
									{
										LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
										// When the session is already closed, the error is
										// answered with Clear instead of the response the device
										// proposed.
										e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
										break;
									}
									else
									{
										LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
									}
								}
								else
								{
									break;
								}
							}
							} while (retry);
						});
					thr.Start();
					thr.Join();
				}
				else
				{
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					bool ev = sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
					if (ev == true)
					{
						// The service-contract ErrorResponse stored by SetEventResponse is mapped
						// through EventConvert, which holds entries for that type as well.
						UPOS.ErrorResponse er = (UPOS.ErrorResponse)sessionContext.DeviceEventResponse;
						e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[er];
					}
					else
					{
						// No reply within EventResponseTimeout also answers Clear, matching the
						// closed-session case in push mode.
						e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
					}
				}
			}
			catch (ObjectDisposedException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
			}
			finally
			{
				(sender as TorteRo.Common.ISessionContext).UPOSEventHandlingOnGoing = false;
			}
		}

		/// <summary>
		/// Output-complete events need no reply data. Push mode sends the OutputId and returns;
		/// poll mode waits for SetEventResponse only to give the consumer its turn, and ignores the
		/// wait result.
		/// </summary>
		protected override void SessionContext_ServiceOutputCompleteEvent(object sender, OutputCompleteEventArgs e)
		{
			try
			{
				var sessionContext = (sender as TorteRo.Common.ISessionContext);
				(sender as TorteRo.Common.ISessionContext).UPOSEventHandlingOnGoing = true;

				if (sessionContext.ConsumerEventPort != null)
				{
					var thr = new Thread(
						()=>{
							var ep = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
							bool retry = false;
							do
							{
							retry = false;
							try
							{
								ep.OutputCompleteEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.OutputId);
							}
							catch (Exception ex)
							{
								if (ex is System.TimeoutException || ex is EndpointNotFoundException)
								{
									retry = true;
									if (sessionContext.IsClosed)
									{
										LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
										break;
									}
									else
									{
										LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
									}
								}
								else
								{
									break;
								}
							}
							} while (retry);
						});
					thr.Start();
					thr.Join();
				}
				else
				{
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
				}
			}
			catch (ObjectDisposedException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
			}
			finally
			{
				(sender as TorteRo.Common.ISessionContext).UPOSEventHandlingOnGoing = false;
			}
		}

		/// <summary>
		/// Status updates follow the same pattern as output-complete events and forward only the
		/// Status value.
		/// </summary>
		protected override void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e)
		{
			try
			{
				var sessionContext = (sender as TorteRo.Common.ISessionContext);
				(sender as TorteRo.Common.ISessionContext).UPOSEventHandlingOnGoing = true;

				if (sessionContext.ConsumerEventPort != null)
				{
					var thr = new Thread(
						()=>{
							var ep = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
							bool retry = false;
							do
							{
							retry = false;
							try
							{
								ep.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
							}
							catch (Exception ex)
							{
								if (ex is System.TimeoutException || ex is EndpointNotFoundException)
								{
									retry = true;
									if (sessionContext.IsClosed)
									{
										LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
										break;
									}
									else
									{
										LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
									}
								}
								else
								{
									break;
								}
							}
							} while(retry);
						});
					thr.Start();
					thr.Join();
				}
				else
				{
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
				}
			}
			catch (ObjectDisposedException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
			}
			finally
			{
				(sender as TorteRo.Common.ISessionContext).UPOSEventHandlingOnGoing = false;
			}
		}

		/// <summary>
		/// Long-polls for the next device event in poll mode. A second poll on the same session
		/// interrupts the first: it signals OtherPollForUPOSEventCalled, waits for the earlier poll
		/// to report that it has ended, then waits for a device event itself. The result is an
		/// RFIDScannerEvent with exactly one member set, or null on timeout or interruption.
		/// </summary>
		public virtual UPOS.RFIDScannerEvent PollForUPOSEvent(string ConsumerID)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				if (sessionContext.ConsumerEventPort != null)
				{
					// Push-mode sessions deliver events over their callback channel, so polling
					// one of them is refused as Illegal.
					throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
				}

				// The lock serializes the handover between polls on this session and is held while
				// the newcomer waits for the earlier poll to finish.
				lock (sessionContext)
				{
					if (sessionContext.IsPollingNow == true)
					{
						sessionContext.OtherPollForUPOSEventCalled.Signal();
						sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
					}
				}
				// IsPollingNow is set outside the lock and cleared again in the finally block.
				sessionContext.IsPollingNow = true;
				// res is an index into the wait array: 0 when a device event arrived and 1 when
				// another poll cut in. Any other value is treated like a timeout.
				int res = sessionContext.DeviceEventHappened.WaitForAny(new IEventWait[] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled }, sessionContext.EventPollingTimeout);
				try
				{
					// Timeout and interruption both return null to this caller, while the
					// interrupting poll goes on waiting for the event.
					if (res != 0)
					{
						LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
						return null;
					}


					// Builds the reply from the args the event handler parked. That handler is
					// still waiting for SetEventResponse, so these args stay in place while they
					// are read.
					if (sessionContext.DeviceEventArgs is DirectIOEventArgs)
					{
						var eventArgs = sessionContext.DeviceEventArgs as DirectIOEventArgs;
						UPOS.RFIDScannerEvent evn = new UPOS.RFIDScannerEvent();
						evn.DirectIOEvent = new UPOS.DirectIOEvent();
						evn.DirectIOEvent.Source = sessionContext.Device.ToString();
						evn.DirectIOEvent.EventID = eventArgs.EventId;
						evn.DirectIOEvent.TimeStamp = eventArgs.TimeStamp;
						evn.DirectIOEvent.EventNumber = eventArgs.EventNumber;
						evn.DirectIOEvent.Data = eventArgs.Data;
						evn.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)eventArgs.Object);
						return evn;
					}
					else if (sessionContext.DeviceEventArgs is DataEventArgs)
					{
						var eventArgs = sessionContext.DeviceEventArgs as DataEventArgs;
						UPOS.RFIDScannerEvent evn = new UPOS.RFIDScannerEvent();
						// When request properties are set, their values are read here, at poll
						// time and on the calling thread, rather than when the device raised the
						// event.
						if (sessionContext.EventRequestProperties == null)
						{
							evn.DataEvent = new UPOS.DataEvent();
							evn.DataEvent.Source = sessionContext.Device.ToString();
							evn.DataEvent.EventID = eventArgs.EventId;
							evn.DataEvent.TimeStamp = eventArgs.TimeStamp;
							evn.DataEvent.Status = eventArgs.Status;
						}
						else
						{
							var Device = ConcretizationDevice(sessionContext.Device);
							Type t = Device.GetType();
							var pl = new UPOS.ParameterList();
							foreach (string p in sessionContext.EventRequestProperties)
							{
								var v = t.GetProperty(p).GetValue(Device, null);
								pl.Add(p, v);
							};
							evn.DataContainedEvent = new UPOS.DataContainedEvent();
							evn.DataContainedEvent.Source = sessionContext.Device.ToString();
							evn.DataContainedEvent.EventID = eventArgs.EventId;
							evn.DataContainedEvent.TimeStamp = eventArgs.TimeStamp;
							evn.DataContainedEvent.Status = eventArgs.Status;
							evn.DataContainedEvent.Parameters = pl;
						}
						return evn;
					}
					else if (sessionContext.DeviceEventArgs is DeviceErrorEventArgs)
					{
						var eventArgs = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
						UPOS.RFIDScannerEvent evn = new UPOS.RFIDScannerEvent();
						evn.ErrorEvent = new UPOS.ErrorEvent();
						evn.ErrorEvent.Source = sessionContext.Device.ToString();
						evn.ErrorEvent.EventID = eventArgs.EventId;
						evn.ErrorEvent.TimeStamp = eventArgs.TimeStamp;
						// Error values go through EventConvert and are then cast to the
						// service-contract enums.
						evn.ErrorEvent.ErrorCode = (UPOS.ErrorCode)EventConvert[eventArgs.ErrorCode];
						evn.ErrorEvent.ErrorCodeExtended = eventArgs.ErrorCodeExtended;
						evn.ErrorEvent.ErrorLocus = (UPOS.ErrorLocus)EventConvert[eventArgs.ErrorLocus];
						evn.ErrorEvent.ErrorResponse = (UPOS.ErrorResponse)EventConvert[eventArgs.ErrorResponse];
						return evn;
					}
					else if (sessionContext.DeviceEventArgs is OutputCompleteEventArgs)
					{
						var eventArgs = sessionContext.DeviceEventArgs as OutputCompleteEventArgs;
						UPOS.RFIDScannerEvent evn = new UPOS.RFIDScannerEvent();
						evn.OutputCompleteEvent = new UPOS.OutputCompleteEvent();
						evn.OutputCompleteEvent.Source = sessionContext.Device.ToString();
						evn.OutputCompleteEvent.EventID = eventArgs.EventId;
						evn.OutputCompleteEvent.TimeStamp = eventArgs.TimeStamp;
						evn.OutputCompleteEvent.OutputID = eventArgs.OutputId;
						return evn;
					}
					else if (sessionContext.DeviceEventArgs is StatusUpdateEventArgs)
					{
						var eventArgs = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
						UPOS.RFIDScannerEvent evn = new UPOS.RFIDScannerEvent();
						evn.StatusUpdateEvent = new UPOS.StatusUpdateEvent();
						evn.StatusUpdateEvent.Source = sessionContext.Device.ToString();
						evn.StatusUpdateEvent.EventID = eventArgs.EventId;
						evn.StatusUpdateEvent.TimeStamp = eventArgs.TimeStamp;
						evn.StatusUpdateEvent.Status = eventArgs.Status;
						return evn;
					}
					else
					{
						// Reached only if the parked args are none of the five handled event
						// types.
						throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Failure }, "Invalid Device Event type.", new FaultCode("Server"));
					}
				}
				finally
				{
					sessionContext.IsPollingNow = false;
					// The ended signal is raised when this poll was interrupted (res is 1), or
					// when a newer poll has signalled in the meantime as seen by a zero-length
					// wait, so a waiting poll is released.
					if (res == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0)) sessionContext.PreviousPollForUPOSEventEnded.Signal();
				}
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Answers the event that PollForUPOSEvent handed out. The first non-null response member
		/// decides the kind. It must match the type of the parked args and carry the same EventID;
		/// otherwise an Illegal fault is thrown and the waiting handler is not released. Example:
		/// an error event with EventId 7 answered with EventID 7 stores the ErrorResponse and
		/// signals; EventID 8 faults, and the handler later times out and answers Clear.
		/// </summary>
		public virtual void SetEventResponse(string ConsumerID, UnifiedPOS.RFIDScanner.V1_4.RFIDScannerEventResponse Response)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				// Push-mode sessions get their replies from the callback, so this call is refused
				// for them.
				if (sessionContext.ConsumerEventPort != null)
				{
					throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
				}

				if (Response.DirectIOEventResponse != null)
				{
					var eventArgs = sessionContext.DeviceEventArgs as DirectIOEventArgs;
					if (eventArgs == null) throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
					if (Response.DirectIOEventResponse.EventID != eventArgs.EventId) throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
					// Stored so the DirectIO handler can copy it into the event args once it
					// wakes.
					sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
				}
				else if (Response.DataEventResponse != null)
				{
					var eventArgs = sessionContext.DeviceEventArgs as DataEventArgs;
					if (eventArgs == null) throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
					// A plain DataEvent reply carries nothing to store; a matching one only
					// releases the handler.
					if (Response.DataEventResponse.EventID != eventArgs.EventId) throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
				}
				else if (Response.DataContainedEventResponse != null)
				{
					var eventArgs = sessionContext.DeviceEventArgs as DataEventArgs;
					if (eventArgs == null) throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
					if (Response.DataContainedEventResponse.EventID != eventArgs.EventId) throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
					// The data handler reads these flags after it wakes, provided request
					// properties are set.
					sessionContext.CallClearInputProperties = Response.DataContainedEventResponse.CallClearInputProperties;
					sessionContext.SetDataEventEnabled = Response.DataContainedEventResponse.SetDataEventEnabled;
				}
				else if (Response.ErrorEventResponse != null)
				{
					var eventArgs = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
					if (eventArgs == null) throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
					if (Response.ErrorEventResponse.EventID != eventArgs.EventId) throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
					// Stored as the service-contract ErrorResponse, which the error handler maps
					// through EventConvert.
					sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
				}
				else if (Response.OutputCompleteEventResponse != null)
				{
					var eventArgs = sessionContext.DeviceEventArgs as OutputCompleteEventArgs;
					if (eventArgs == null) throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
					if (Response.OutputCompleteEventResponse.EventID != eventArgs.EventId) throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
				}
				else if (Response.StatusUpdateEventResponse != null)
				{
					var eventArgs = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
					if (eventArgs == null) throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
					if (Response.StatusUpdateEventResponse.EventID != eventArgs.EventId) throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
				}
				else
				{
					// A response with no member set is rejected as Illegal.
					throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Invalid EventResponse argument.", new FaultCode("Server"));
				}
				// Reached only after a matching response; this is what lets the waiting event
				// handler continue before EventResponseTimeout runs out.
				sessionContext.SetEventResponseCalled.Signal();
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Only delegates to the base class.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
		}

		/// <summary>
		/// Every session ID must first pass IsValidSessionID. After that, throwWhenExistId true
		/// requires the ID to be new and rejects an existing one as Duplicated, while false
		/// requires an active session and rejects an unknown one as Not Active. All three cases
		/// fault with ErrorCode Illegal.
		/// </summary>
		protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
		{
			if (!IsValidSessionID(consumerID))
			{
				throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Invalid sessionID.", new FaultCode("Server"));
			}
			else
			{
				if (throwWhenExistId)
				{
					if (IsExistSession(consumerID))
					{
						throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Duplicated sessionID.", new FaultCode("Server"));
					}
				}
				else
				{
					if (!IsExistSession(consumerID))
					{
						throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Illegal }, "Not Active sessionID.", new FaultCode("Server"));
					}
				}
			}
		}

		/// <summary>
		/// Closes the device first, then passes this class's handlers to CloseSessionBase so they
		/// can be detached from the session.
		/// </summary>
		protected override void CloseSessionResources(TorteRo.Common.ISessionContext sessionContext)
		{
			DisposeDevice(sessionContext);
			//Remove event handlers
			CloseSessionBase(sessionContext, null, SessionContext_ServiceDirectIOEvent, SessionContext_ServiceErrorEvent, SessionContext_ServiceOutputCompleteEvent, SessionContext_ServiceStatusUpdateEvent);
		}

		/// <summary>
		/// Shuts down a session's device. It returns quietly when there is no device or the device
		/// is already Closed, so calling it again has no effect.
		/// </summary>
		protected virtual void DisposeDevice(TorteRo.Common.ISessionContext sessionContext)
		{
			if (sessionContext.Device == null) return;
			Microsoft.PointOfService.RFIDScanner device = ConcretizationDevice(sessionContext.Device);
			if (device.State == Microsoft.PointOfService.ControlState.Closed) return;

			// Freezing events first and then waiting for running handlers means no event delivery
			// is in progress when Close runs.
			device.FreezeEvents = true;
			WaitForEventHandlerReturned(sessionContext);
			device.Close();
			// Unsubscribing with newly built delegates works because delegates that point to the
			// same target and method compare equal.
			device.DirectIOEvent -= new DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
			device.ErrorEvent -= new DeviceErrorEventHandler(sessionContext.DeviceErrorEventHandler);
			device.OutputCompleteEvent -= new OutputCompleteEventHandler(sessionContext.DeviceOutputCompleteEventHandler);
			device.StatusUpdateEvent -= new StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);
			device.DataEvent -= new DataEventHandler(sessionContext.DeviceDataEventHandler);
			// Clearing Device makes later calls fail as Closed in ConcretizationDevice instead of
			// reaching a closed object.
			sessionContext.Device = null;
			DeleteAsyncTemporaryFiles(sessionContext);
		}

		/// <summary>
		/// Turns a missing device into a Closed fault. The as cast yields null for a PosDevice of
		/// another type, and the caller's member access would then throw NullReferenceException.
		/// </summary>
		protected virtual Microsoft.PointOfService.RFIDScanner ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
		{
			if (device == null) throw new FaultException<UPOS.UposException>(new UPOS.UposException() { ErrorCode = UPOS.ErrorCode.Closed }, "Closed", new FaultCode("Server"));
			return device as Microsoft.PointOfService.RFIDScanner;
		}

		/// <summary>
		/// Returns the callback channel typed as the RFIDScannerEvent contract, or null for a
		/// poll-mode session, where no channel was created.
		/// </summary>
		protected virtual RFIDScannerEvent ConcretizationConsumerEventPort(object deviceEvent)
		{
			return deviceEvent as RFIDScannerEvent;
		}

		/// <summary>
		/// A two-way enum table for the service contract. Keys are boxed enums, and a boxed enum
		/// equals another only when both type and value match, so
		/// Microsoft.PointOfService.PowerState.Off and the UPOS PowerState.Off are separate keys
		/// and both directions fit in one dictionary. Callers cast the looked-up value to the enum
		/// they need, and an unlisted value makes the indexer throw KeyNotFoundException.
		/// RFIDProtocols has no entries; it is cast directly instead.
		/// </summary>
		protected static Dictionary<Enum, Enum> Convert = new Dictionary<Enum, Enum>()
		{
			{ Microsoft.PointOfService.PowerReporting.Advanced, UnifiedPOS.RFIDScanner.V1_4.PowerReporting.Advanced },
			{ Microsoft.PointOfService.PowerReporting.None, UnifiedPOS.RFIDScanner.V1_4.PowerReporting.None },
			{ Microsoft.PointOfService.PowerReporting.Standard, UnifiedPOS.RFIDScanner.V1_4.PowerReporting.Standard },
			{ UnifiedPOS.RFIDScanner.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced },
			{ UnifiedPOS.RFIDScanner.V1_4.PowerReporting.None, Microsoft.PointOfService.PowerReporting.None },
			{ UnifiedPOS.RFIDScanner.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard },
			{ Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.RFIDScanner.V1_4.PowerNotification.Disabled },
			{ Microsoft.PointOfService.PowerNotification.Enabled, UnifiedPOS.RFIDScanner.V1_4.PowerNotification.Enabled },
			{ UnifiedPOS.RFIDScanner.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled },
			{ UnifiedPOS.RFIDScanner.V1_4.PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled },
			{ Microsoft.PointOfService.PowerState.Off, UnifiedPOS.RFIDScanner.V1_4.PowerState.Off },
			{ Microsoft.PointOfService.PowerState.Offline, UnifiedPOS.RFIDScanner.V1_4.PowerState.Offline },
			{ Microsoft.PointOfService.PowerState.OffOffline, UnifiedPOS.RFIDScanner.V1_4.PowerState.OffOffline },
			{ Microsoft.PointOfService.PowerState.Online, UnifiedPOS.RFIDScanner.V1_4.PowerState.Online },
			{ Microsoft.PointOfService.PowerState.Unknown, UnifiedPOS.RFIDScanner.V1_4.PowerState.Unknown },
			{ UnifiedPOS.RFIDScanner.V1_4.PowerState.Off, Microsoft.PointOfService.PowerState.Off },
			{ UnifiedPOS.RFIDScanner.V1_4.PowerState.Offline, Microsoft.PointOfService.PowerState.Offline },
			{ UnifiedPOS.RFIDScanner.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline },
			{ UnifiedPOS.RFIDScanner.V1_4.PowerState.Online, Microsoft.PointOfService.PowerState.Online },
			{ UnifiedPOS.RFIDScanner.V1_4.PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown },
			{ Microsoft.PointOfService.ControlState.Busy, UnifiedPOS.RFIDScanner.V1_4.ControlState.Busy },
			{ Microsoft.PointOfService.ControlState.Closed, UnifiedPOS.RFIDScanner.V1_4.ControlState.Closed },
			{ Microsoft.PointOfService.ControlState.Error, UnifiedPOS.RFIDScanner.V1_4.ControlState.Error },
			{ Microsoft.PointOfService.ControlState.Idle, UnifiedPOS.RFIDScanner.V1_4.ControlState.Idle },
			{ UnifiedPOS.RFIDScanner.V1_4.ControlState.Busy, Microsoft.PointOfService.ControlState.Busy },
			{ UnifiedPOS.RFIDScanner.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed },
			{ UnifiedPOS.RFIDScanner.V1_4.ControlState.Error, Microsoft.PointOfService.ControlState.Error },
			{ UnifiedPOS.RFIDScanner.V1_4.ControlState.Idle, Microsoft.PointOfService.ControlState.Idle },
			{ Microsoft.PointOfService.HealthCheckLevel.External, UnifiedPOS.RFIDScanner.V1_4.HealthCheckLevel.External },
			{ Microsoft.PointOfService.HealthCheckLevel.Interactive, UnifiedPOS.RFIDScanner.V1_4.HealthCheckLevel.Interactive },
			{ Microsoft.PointOfService.HealthCheckLevel.Internal, UnifiedPOS.RFIDScanner.V1_4.HealthCheckLevel.Internal },
			{ UnifiedPOS.RFIDScanner.V1_4.HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External },
			{ UnifiedPOS.RFIDScanner.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive },
			{ UnifiedPOS.RFIDScanner.V1_4.HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal },
			{ Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.RFIDScanner.V1_4.CompareFirmwareResult.Different },
			{ Microsoft.PointOfService.CompareFirmwareResult.Newer, UnifiedPOS.RFIDScanner.V1_4.CompareFirmwareResult.Newer },
			{ Microsoft.PointOfService.CompareFirmwareResult.Older, UnifiedPOS.RFIDScanner.V1_4.CompareFirmwareResult.Older },
			{ Microsoft.PointOfService.CompareFirmwareResult.Same, UnifiedPOS.RFIDScanner.V1_4.CompareFirmwareResult.Same },
			{ Microsoft.PointOfService.CompareFirmwareResult.Unknown, UnifiedPOS.RFIDScanner.V1_4.CompareFirmwareResult.Unknown },
			{ UnifiedPOS.RFIDScanner.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different },
			{ UnifiedPOS.RFIDScanner.V1_4.CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer },
			{ UnifiedPOS.RFIDScanner.V1_4.CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older },
			{ UnifiedPOS.RFIDScanner.V1_4.CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same },
			{ UnifiedPOS.RFIDScanner.V1_4.CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown },
			{ Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Busy },
			{ Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Claimed },
			{ Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Closed },
			{ Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Deprecated },
			{ Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Disabled },
			{ Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Exists },
			{ Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Extended },
			{ Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Failure },
			{ Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Illegal },
			{ Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.RFIDScanner.V1_4.ErrorCode.NoExist },
			{ Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.RFIDScanner.V1_4.ErrorCode.NoHardware },
			{ Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.RFIDScanner.V1_4.ErrorCode.NoService },
			{ Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.RFIDScanner.V1_4.ErrorCode.NotClaimed },
			{ Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Offline },
			{ Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Timeout },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout },
			{ UnifiedPOS.RFIDScanner.V1_4.WriteTagSections.All, Microsoft.PointOfService.WriteTagSections.All },
			{ UnifiedPOS.RFIDScanner.V1_4.WriteTagSections.ID, Microsoft.PointOfService.WriteTagSections.Id },
			{ UnifiedPOS.RFIDScanner.V1_4.WriteTagSections.None, Microsoft.PointOfService.WriteTagSections.None },
			{ UnifiedPOS.RFIDScanner.V1_4.WriteTagSections.UserData, Microsoft.PointOfService.WriteTagSections.UserData },
			{ Microsoft.PointOfService.WriteTagSections.All, UnifiedPOS.RFIDScanner.V1_4.WriteTagSections.All },
			{ Microsoft.PointOfService.WriteTagSections.Id, UnifiedPOS.RFIDScanner.V1_4.WriteTagSections.ID },
			{ Microsoft.PointOfService.WriteTagSections.None, UnifiedPOS.RFIDScanner.V1_4.WriteTagSections.None },
			{ Microsoft.PointOfService.WriteTagSections.UserData, UnifiedPOS.RFIDScanner.V1_4.WriteTagSections.UserData },
			{ UnifiedPOS.RFIDScanner.V1_4.RFIDReadOptions.FullUserData, Microsoft.PointOfService.RFIDReadOptions.FullUserData },
			{ UnifiedPOS.RFIDScanner.V1_4.RFIDReadOptions.IDFullUserData, Microsoft.PointOfService.RFIDReadOptions.IdFullUserData },
			{ UnifiedPOS.RFIDScanner.V1_4.RFIDReadOptions.IDPartialUserData, Microsoft.PointOfService.RFIDReadOptions.IdPartialUserData },
			{ UnifiedPOS.RFIDScanner.V1_4.RFIDReadOptions.PartialUserData, Microsoft.PointOfService.RFIDReadOptions.PartialUserData },
			{ UnifiedPOS.RFIDScanner.V1_4.RFIDReadOptions.ID, Microsoft.PointOfService.RFIDReadOptions.Id },
			{ Microsoft.PointOfService.RFIDReadOptions.FullUserData, UnifiedPOS.RFIDScanner.V1_4.RFIDReadOptions.FullUserData },
			{ Microsoft.PointOfService.RFIDReadOptions.IdFullUserData, UnifiedPOS.RFIDScanner.V1_4.RFIDReadOptions.IDFullUserData },
			{ Microsoft.PointOfService.RFIDReadOptions.IdPartialUserData, UnifiedPOS.RFIDScanner.V1_4.RFIDReadOptions.IDPartialUserData },
			{ Microsoft.PointOfService.RFIDReadOptions.PartialUserData, UnifiedPOS.RFIDScanner.V1_4.RFIDReadOptions.PartialUserData },
			{ Microsoft.PointOfService.RFIDReadOptions.Id, UnifiedPOS.RFIDScanner.V1_4.RFIDReadOptions.ID }
		};

		/// <summary>
		/// The same scheme for the event contract: ErrorCode, ErrorLocus and ErrorResponse between
		/// the device enums and the RFIDScannerEvents types. The last three entries map the
		/// service-contract ErrorResponse back to the device enum, which the poll-mode error
		/// handler needs after SetEventResponse.
		/// </summary>
		protected static Dictionary<Enum, Enum> EventConvert = new Dictionary<Enum, Enum>()
		{
			{ Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Busy },
			{ Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Claimed },
			{ Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Closed },
			{ Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Deprecated },
			{ Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Disabled },
			{ Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Exists },
			{ Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Extended },
			{ Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Failure },
			{ Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Illegal },
			{ Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.NoExist },
			{ Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.NoHardware },
			{ Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.NoService },
			{ Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.NotClaimed },
			{ Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Offline },
			{ Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Timeout },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout },
			{ Microsoft.PointOfService.ErrorLocus.Input, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorLocus.Input },
			{ Microsoft.PointOfService.ErrorLocus.InputData, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorLocus.InputData },
			{ Microsoft.PointOfService.ErrorLocus.Output, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorLocus.Output },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorLocus.Input, Microsoft.PointOfService.ErrorLocus.Input },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorLocus.InputData, Microsoft.PointOfService.ErrorLocus.InputData },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorLocus.Output, Microsoft.PointOfService.ErrorLocus.Output },
			{ Microsoft.PointOfService.ErrorResponse.Clear, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorResponse.Clear },
			{ Microsoft.PointOfService.ErrorResponse.ContinueInput, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorResponse.ContinueInput },
			{ Microsoft.PointOfService.ErrorResponse.Retry, UnifiedPOS.RFIDScannerEvents.V1_4.ErrorResponse.Retry },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput },
			{ UnifiedPOS.RFIDScannerEvents.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput },
			{ UnifiedPOS.RFIDScanner.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry }
		};
	}
}
