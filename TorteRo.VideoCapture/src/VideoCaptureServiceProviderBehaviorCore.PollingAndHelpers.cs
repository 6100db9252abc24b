/*
 * Implements polling-mode event delivery, session-ID checks and device teardown for a VideoCapture
 * service whose device is driven as a POS for .NET ImageScanner. A client that registered no event
 * port calls PollForUPOSEvent to wait for the next device event. That event arrives as POS for
 * .NET event args in the session's DeviceEventArgs and is translated into a UnifiedPOS
 * VideoCaptureEvent. The client answers with SetEventResponse, which checks the answer against the
 * same pending DeviceEventArgs before signalling SetEventResponseCalled. All coordination state
 * lives in the per-session ISessionContext: DeviceEventHappened, IsPollingNow,
 * OtherPollForUPOSEventCalled and PreviousPollForUPOSEventEnded.
 */
using System;
using System.ServiceModel;
using Microsoft.PointOfService;
using UnifiedPOS.VideoCapture.V1_4;
using System.Reflection;
using TorteRo.Common;

namespace TorteRo.VideoCapture
{
	public partial class VideoCaptureServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.VideoCapture.V1_4.VideoCapture
	{
		/// <summary>
		/// Returns the session's pending device event as a VideoCaptureEvent. It returns null when
		/// the wait ends by timeout or because a newer poll on the same session took over. The
		/// method only reads DeviceEventArgs after DeviceEventHappened is signalled; it does not
		/// fill them itself.
		/// </summary>
		public virtual UnifiedPOS.VideoCapture.V1_4.VideoCaptureEvent PollForUPOSEvent(string ConsumerID)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				// event port exist?
				if (sessionContext.ConsumerEventPort != null)
				{
					// Polling is only allowed while the consumer has no event port; with a port
					// set, the session is in bi-direction mode and the call is rejected with
					// Illegal.
					throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
				}
				// A poll arriving while another is still waiting wakes the older one through
				// OtherPollForUPOSEventCalled. It then waits up to EventPollingTimeout for
				// PreviousPollForUPOSEventEnded, so the older poll normally finishes before this
				// one starts its own wait.
				lock (sessionContext)
				{
					if (sessionContext.IsPollingNow)
					{
						sessionContext.OtherPollForUPOSEventCalled.Signal();
						sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
					}
				}
				// This flag is set outside the lock and is cleared in the finally block below on
				// every exit path.
				sessionContext.IsPollingNow = true;
				// WaitForAny returns the index of the signalled object: 0 for a device event, 1
				// for a takeover by a newer poll. Any nonzero result, timeout included, makes this
				// poll return null.
				int waitResult = sessionContext.DeviceEventHappened.WaitForAny(new IEventWait[] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled }, sessionContext.EventPollingTimeout);
				try
				{
					if (waitResult != 0)
					{
						LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
						return null;
					}

					// The event is chosen by the runtime type of DeviceEventArgs, checked in
					// order, and the first match returns.
					if (sessionContext.DeviceEventArgs is DirectIOEventArgs)
					{
						DirectIOEventArgs args = sessionContext.DeviceEventArgs as DirectIOEventArgs;
						UnifiedPOS.VideoCapture.V1_4.VideoCaptureEvent videoCaptureEvent = new UnifiedPOS.VideoCapture.V1_4.VideoCaptureEvent();
						videoCaptureEvent.DirectIOEvent = new UnifiedPOS.VideoCapture.V1_4.DirectIOEvent();
						videoCaptureEvent.DirectIOEvent.Source = sessionContext.Device.ToString();
						videoCaptureEvent.DirectIOEvent.EventID = args.EventId;
						videoCaptureEvent.DirectIOEvent.TimeStamp = args.TimeStamp;
						videoCaptureEvent.DirectIOEvent.EventNumber = args.EventNumber;
						videoCaptureEvent.DirectIOEvent.Data = args.Data;
						// The DirectIO object is cast to string, so a non-string Object throws
						// InvalidCastException, which the outer catch logs and rethrows. The
						// conversion also depends on the session's IsLegacySO and
						// CodePageConversion settings.
						videoCaptureEvent.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)args.Object);
						return videoCaptureEvent;

					}
					if (sessionContext.DeviceEventArgs is DataEventArgs)
					{
						DataEventArgs args = sessionContext.DeviceEventArgs as DataEventArgs;
						UnifiedPOS.VideoCapture.V1_4.VideoCaptureEvent videoCaptureEvent = new UnifiedPOS.VideoCapture.V1_4.VideoCaptureEvent();
						videoCaptureEvent.DataEvent = new UnifiedPOS.VideoCapture.V1_4.DataEvent();
						videoCaptureEvent.DataEvent.Source = sessionContext.Device.ToString();
						videoCaptureEvent.DataEvent.EventID = args.EventId;
						videoCaptureEvent.DataEvent.TimeStamp = args.TimeStamp;
						videoCaptureEvent.DataEvent.Status = args.Status;
						return videoCaptureEvent;

					}
					if (sessionContext.DeviceEventArgs is DeviceErrorEventArgs)
					{
						DeviceErrorEventArgs args = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
						UnifiedPOS.VideoCapture.V1_4.VideoCaptureEvent videoCaptureEvent = new UnifiedPOS.VideoCapture.V1_4.VideoCaptureEvent();
						videoCaptureEvent.ErrorEvent = new UnifiedPOS.VideoCapture.V1_4.ErrorEvent();
						videoCaptureEvent.ErrorEvent.Source = sessionContext.Device.ToString();
						videoCaptureEvent.ErrorEvent.EventID = args.EventId;
						videoCaptureEvent.ErrorEvent.TimeStamp = args.TimeStamp;
						// ErrorCode, ErrorLocus and ErrorResponse are each looked up in
						// EventConvert by their POS for .NET value and then cast to the matching
						// UnifiedPOS enum.
						videoCaptureEvent.ErrorEvent.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)EventConvert[args.ErrorCode];
						videoCaptureEvent.ErrorEvent.ErrorCodeExtended = args.ErrorCodeExtended;
						videoCaptureEvent.ErrorEvent.ErrorLocus = (UnifiedPOS.VideoCapture.V1_4.ErrorLocus)EventConvert[args.ErrorLocus];
						videoCaptureEvent.ErrorEvent.ErrorResponse = (UnifiedPOS.VideoCapture.V1_4.ErrorResponse)EventConvert[args.ErrorResponse];

						return videoCaptureEvent;

					}
					if (sessionContext.DeviceEventArgs is OutputCompleteEventArgs)
					{
						// For output-complete events a new VideoCaptureEvent is returned without
						// any of its event members being filled here.
						OutputCompleteEventArgs args = sessionContext.DeviceEventArgs as OutputCompleteEventArgs;
						UnifiedPOS.VideoCapture.V1_4.VideoCaptureEvent videoCaptureEvent = new UnifiedPOS.VideoCapture.V1_4.VideoCaptureEvent();
						return videoCaptureEvent;

					}
					if (sessionContext.DeviceEventArgs is StatusUpdateEventArgs)
					{
						StatusUpdateEventArgs args = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
						UnifiedPOS.VideoCapture.V1_4.VideoCaptureEvent videoCaptureEvent = new UnifiedPOS.VideoCapture.V1_4.VideoCaptureEvent();
						videoCaptureEvent.StatusUpdateEvent = new UnifiedPOS.VideoCapture.V1_4.StatusUpdateEvent();
						videoCaptureEvent.StatusUpdateEvent.Source = sessionContext.Device.ToString();
						videoCaptureEvent.StatusUpdateEvent.EventID = args.EventId;
						videoCaptureEvent.StatusUpdateEvent.TimeStamp = args.TimeStamp;
						videoCaptureEvent.StatusUpdateEvent.Status = args.Status;

						return videoCaptureEvent;

					}

					// else

					throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Failure }, "Invalid Device Event type.", new FaultCode("Server"));
				}
				finally
				{
					sessionContext.IsPollingNow = false;
					// The end of this poll is signalled when a newer poll woke it (result 1),
					// because that newer poll waits on PreviousPollForUPOSEventEnded. It is also
					// signalled when a newer poll took over after this one had already woken on a
					// device event or a timeout; Wait(0) clears that takeover signal.
					if (waitResult == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
					{
						sessionContext.PreviousPollForUPOSEventEnded.Signal();
					}
				}
			}
			catch (Exception ex)
			{
				// Every failure, including the faults thrown above, is logged with the method name
				// and rethrown unchanged.
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Accepts the client's answer to the event last handed out by polling. The first non-null
		/// member, checked in the order DirectIO, Data, Error, StatusUpdate, selects the branch,
		/// and any other members are ignored. The pending DeviceEventArgs must be of the matching
		/// type and carry the same EventID, or the call fails with Illegal. A null Response throws
		/// NullReferenceException at the first member access, which is logged and rethrown.
		/// </summary>
		public virtual void SetEventResponse(string ConsumerID, UnifiedPOS.VideoCapture.V1_4.VideoCaptureEventResponse Response)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				// event port exist?
				if (sessionContext.ConsumerEventPort != null)
				{
					throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
				}

				if (Response.DirectIOEventResponse != null)
				{
					DirectIOEventArgs args = sessionContext.DeviceEventArgs as DirectIOEventArgs;
					if (args == null)
					{
						throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
					}
					if (Response.DirectIOEventResponse.EventID != args.EventId)
					{
						throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
					}

					// DeviceEventResponse receives DirectIOData here and ErrorResponse in the
					// error branch. The Data and StatusUpdate branches only validate and leave it
					// unchanged.
					sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;

				}
				else if (Response.DataEventResponse != null)
				{
					DataEventArgs args = sessionContext.DeviceEventArgs as DataEventArgs;
					if (args == null)
					{
						throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
					}
					if (Response.DataEventResponse.EventID != args.EventId)
					{
						throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
					}

				}
				else if (Response.ErrorEventResponse != null)
				{
					DeviceErrorEventArgs args = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
					if (args == null)
					{
						throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
					}
					if (Response.ErrorEventResponse.EventID != args.EventId)
					{
						throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
					}

					sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;

				}
				else if (Response.StatusUpdateEventResponse != null)
				{
					StatusUpdateEventArgs args = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
					if (args == null)
					{
						throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
					}
					if (Response.StatusUpdateEventResponse.EventID != args.EventId)
					{
						throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
					}


				}
				else
				{
					throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal }, "Invalid EventResponse argument.", new FaultCode("Server"));
				}

				// Reached only after validation passes, so a rejected response never signals
				// SetEventResponseCalled.
				sessionContext.SetEventResponseCalled.Signal();
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		public override void Dispose()
		{
			base.Dispose();
		}

		/// <summary>
		/// Malformed IDs are rejected first in both modes. With throwWhenExistId true, the ID must
		/// not be in use yet, else Duplicated; with false, it must belong to an existing session,
		/// else Not Active.
		/// </summary>
		protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
		{
			if (!IsValidSessionID(consumerID))
			{
				throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal }, "Invalid sessionID.", new FaultCode("Server"));
			}
			if (throwWhenExistId)
			{
				if (IsExistSession(consumerID))
				{
					throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal }, "Duplicated sessionID.", new FaultCode("Server"));
				}
			}
			else
			{
				if (!IsExistSession(consumerID))
				{
					throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal }, "Not Active sessionID.", new FaultCode("Server"));
				}
			}
		}

		protected override void CloseSessionResources(ISessionContext sessionContext)
		{
			DisposeDevice(sessionContext);

			// The device is closed before CloseSessionBase runs. The service-side event handlers
			// are passed to it, with null given as the first handler argument.
			CloseSessionBase(sessionContext, null, SessionContext_ServiceDirectIOEvent, SessionContext_ServiceErrorEvent, SessionContext_ServiceOutputCompleteEvent, SessionContext_ServiceStatusUpdateEvent);
		}

		/// <summary>
		/// Returns early, changing nothing, when the session has no device or the device is already
		/// Closed. In that Closed case the Device reference and the async temporary files are left
		/// as they are. Otherwise the steps run in this order: freeze events, wait for running
		/// handlers, Close, detach handlers, drop the reference, delete the temp files.
		/// </summary>
		protected virtual void DisposeDevice(ISessionContext sessionContext)
		{
			if (sessionContext.Device == null)
			{
				return;
			}

			// Device is known to be non-null here, so the Closed fault cannot arise. A device of a
			// type other than ImageScanner comes back as null.
			ImageScanner nativeDevice = ConcretizationDevice(sessionContext.Device);

			// Closed状態なら解放処理しない。
			if (nativeDevice.State == Microsoft.PointOfService.ControlState.Closed)
			{
				return;
			}

			// FreezeEvents設定はSO利用により遅れるボタンイベント(direct IO)を呼出さないようにする
			nativeDevice.FreezeEvents = true;

			// closeメソッドは、接続デバイスからのdirect IOを待つため呼出す。
			WaitForEventHandlerReturned(sessionContext);
			nativeDevice.Close();

			// イベントハンドラの登録解除
			nativeDevice.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
			// Removal only works with the same delegate instances that were added, so these
			// session fields must still hold the handlers used at subscription time.
			nativeDevice.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
			nativeDevice.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;
			nativeDevice.DataEvent -= sessionContext.DeviceDataEventHandler;

			// Deviceの解放
			sessionContext.Device = null;

			// 非同期処理用テンポラリファイルの削除
			DeleteAsyncTemporaryFiles(sessionContext);

		}

		/// <summary>
		/// Raises a Closed fault for a null device. A non-null device that is not an ImageScanner
		/// yields null rather than an error.
		/// </summary>
		protected virtual ImageScanner ConcretizationDevice(PosDevice device)
		{
			if (device == null)
			{
				throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode.Closed }, "Closed", new FaultCode("Server"));
			}

			return device as ImageScanner;
		}

		/// <summary>
		/// An as-cast: returns null for any object that is not the VideoCaptureEvents callback
		/// contract.
		/// </summary>
		protected virtual UnifiedPOS.VideoCaptureEvents.V1_4.VideoCaptureEvent ConcretizationConsumerEventPort(object deviceEvent)
		{
			return deviceEvent as UnifiedPOS.VideoCaptureEvents.V1_4.VideoCaptureEvent;
		}

	}
}
