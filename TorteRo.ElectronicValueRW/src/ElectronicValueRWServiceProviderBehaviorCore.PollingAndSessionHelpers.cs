/*
 * Carries the polling side of an ElectronicValueRW session plus its teardown, exposed as WCF
 * faults. PollForUPOSEvent blocks until the session's device event signal fires, a newer poll
 * takes over, or EventPollingTimeout passes, then turns the session's stored DeviceEventArgs into
 * one wire event. SetEventResponse checks the consumer's reply against that same stored event,
 * saves any reply data on the session, and signals SetEventResponseCalled. Both calls refuse
 * sessions that have a ConsumerEventPort. Closing a session first releases the device (freeze
 * events, wait for running handlers, close, unhook handlers, delete temporary files) and then runs
 * CloseSessionBase with this class's four service event handlers.
 */
using Microsoft.PointOfService;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.ServiceModel;
using System.Threading;
using UnifiedPOS.ElectronicValueRWEvents.V1_4;
using TorteRo.Common;

namespace TorteRo.ElectronicValueRW
{
    public partial class ElectronicValueRWServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRW, IDisposable
    {
        /// <summary>
        /// Returns one event built from the session's DeviceEventArgs, or null when the wait ends
        /// without a device event. The session context is the only state shared with the device
        /// handlers and with SetEventResponse.
        /// </summary>
        public virtual UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRWEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                ISessionContext tempSessionContext = GetSessionContext(ConsumerID);
                // A session with a consumer event port gets its events pushed, so polling it is
                // rejected with Illegal before any waiting starts.
                if (tempSessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
                }

                // The lock covers only the takeover step. A call that finds a poll already running
                // signals it to give up, then waits up to EventPollingTimeout for it to end. The
                // wait happens inside the lock, so a third concurrent poll blocks on the lock
                // until this handoff is over.
                lock (tempSessionContext)
                {
                    if (tempSessionContext.IsPollingNow)
                    {
                        tempSessionContext.OtherPollForUPOSEventCalled.Signal();
                        tempSessionContext.PreviousPollForUPOSEventEnded.Wait(tempSessionContext.EventPollingTimeout);
                    }
                }

                // Set outside the lock and after any takeover, so a later caller that sees it true
                // knows it must preempt this call.
                tempSessionContext.IsPollingNow = true;
                // waitIndex is the position in the array of the handle that fired, bounded by
                // EventPollingTimeout. For example, a device event gives 0 and a newer poll gives
                // 1.
                int waitIndex = tempSessionContext.DeviceEventHappened.WaitForAny(new IEventWait[] { tempSessionContext.DeviceEventHappened, tempSessionContext.OtherPollForUPOSEventCalled }, tempSessionContext.EventPollingTimeout);
                try
                {
                    // Any value other than 0, whether a newer poll or a timeout, ends the call
                    // with null. The finally block below still runs.
                    if (waitIndex != 0)
                    {
                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }

                    // Dispatches on the runtime type of the stored args. Each branch copies the
                    // fields into the matching member of a new ElectronicValueRWEvent, with the
                    // device's ToString as Source.
                    if (tempSessionContext.DeviceEventArgs is DirectIOEventArgs)
                    {
                        DirectIOEventArgs posDirectIOEventArgs = (tempSessionContext.DeviceEventArgs as DirectIOEventArgs);
                        UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRWEvent deviceEvent = new UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRWEvent();
                        deviceEvent.DirectIOEvent = new UnifiedPOS.ElectronicValueRW.V1_4.DirectIOEvent();
                        deviceEvent.DirectIOEvent.Source = tempSessionContext.Device.ToString();
                        deviceEvent.DirectIOEvent.EventID = posDirectIOEventArgs.EventId;
                        deviceEvent.DirectIOEvent.TimeStamp = posDirectIOEventArgs.TimeStamp;
                        deviceEvent.DirectIOEvent.EventNumber = posDirectIOEventArgs.EventNumber;
                        deviceEvent.DirectIOEvent.Data = posDirectIOEventArgs.Data;
                        // The cast requires Object to be a string or null. The string is converted
                        // with the session's IsLegacySO and CodePageConversion settings.
                        deviceEvent.DirectIOEvent.Obj = ConvertStringToARTSBinary(tempSessionContext.IsLegacySO, tempSessionContext.CodePageConversion, (string)posDirectIOEventArgs.Object);
                        return deviceEvent;
                    }
                    else if (tempSessionContext.DeviceEventArgs is DataEventArgs)
                    {
                        DataEventArgs posDataEventArgs = (tempSessionContext.DeviceEventArgs as DataEventArgs);
                        UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRWEvent deviceEvent = new UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRWEvent();
                        // With no requested property names, a plain DataEvent is sent. Otherwise a
                        // DataContainedEvent carries the named device properties as well.
                        if (tempSessionContext.EventRequestProperties == null)
                        {
                            deviceEvent.DataEvent = new UnifiedPOS.ElectronicValueRW.V1_4.DataEvent();
                            deviceEvent.DataEvent.Source = tempSessionContext.Device.ToString();
                            deviceEvent.DataEvent.EventID = posDataEventArgs.EventId;
                            deviceEvent.DataEvent.TimeStamp = posDataEventArgs.TimeStamp;
                            deviceEvent.DataEvent.Status = posDataEventArgs.Status;
                        }
                        else
                        {
                            // Throws a Closed fault if the session has no device.
                            Microsoft.PointOfService.ElectronicValueRW device = ConcretizationDevice(tempSessionContext.Device);
                            Type targetType = device.GetType();
                            UnifiedPOS.ElectronicValueRW.V1_4.ParameterList ParameterList = new UnifiedPOS.ElectronicValueRW.V1_4.ParameterList();
                            foreach (string propName in tempSessionContext.EventRequestProperties)
                            {
                                // Each name must match a public property on the device's runtime
                                // type. Values are read at poll time, not when the data event
                                // fired, so a list of two names yields two parameters holding the
                                // current values.
                                object propVal = targetType.GetProperty(propName).GetValue(device, null);
                                ParameterList.Add(propName, propVal);
                            }
                            deviceEvent.DataContainedEvent = new UnifiedPOS.ElectronicValueRW.V1_4.DataContainedEvent();
                            deviceEvent.DataContainedEvent.Source = tempSessionContext.Device.ToString();
                            deviceEvent.DataContainedEvent.EventID = posDataEventArgs.EventId;
                            deviceEvent.DataContainedEvent.TimeStamp = posDataEventArgs.TimeStamp;
                            deviceEvent.DataContainedEvent.Status = posDataEventArgs.Status;
                            deviceEvent.DataContainedEvent.Parameters = ParameterList;
                        }
                        return deviceEvent;
                    }
                    else if (tempSessionContext.DeviceEventArgs is DeviceErrorEventArgs)
                    {
                        DeviceErrorEventArgs posDeviceErrorEventArgs = (tempSessionContext.DeviceEventArgs as DeviceErrorEventArgs);
                        UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRWEvent deviceEvent = new UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRWEvent();
                        deviceEvent.ErrorEvent = new UnifiedPOS.ElectronicValueRW.V1_4.ErrorEvent();
                        deviceEvent.ErrorEvent.Source = tempSessionContext.Device.ToString();
                        deviceEvent.ErrorEvent.EventID = posDeviceErrorEventArgs.EventId;
                        deviceEvent.ErrorEvent.TimeStamp = posDeviceErrorEventArgs.TimeStamp;
                        // EventConvert is indexed with the library enum value, and the result is
                        // cast to the wire enum. ErrorLocus and ErrorResponse go through the same
                        // table.
                        deviceEvent.ErrorEvent.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)EventConvert[posDeviceErrorEventArgs.ErrorCode];
                        deviceEvent.ErrorEvent.ErrorCodeExtended = posDeviceErrorEventArgs.ErrorCodeExtended;
                        deviceEvent.ErrorEvent.ErrorLocus = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorLocus)EventConvert[posDeviceErrorEventArgs.ErrorLocus];
                        deviceEvent.ErrorEvent.ErrorResponse = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorResponse)EventConvert[posDeviceErrorEventArgs.ErrorResponse];
                        return deviceEvent;
                    }
                    else if (tempSessionContext.DeviceEventArgs is OutputCompleteEventArgs)
                    {
                        OutputCompleteEventArgs posOutputCompleteEventArgs = (tempSessionContext.DeviceEventArgs as OutputCompleteEventArgs);
                        UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRWEvent deviceEvent = new UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRWEvent();
                        deviceEvent.OutputCompleteEvent = new UnifiedPOS.ElectronicValueRW.V1_4.OutputCompleteEvent();
                        deviceEvent.OutputCompleteEvent.Source = tempSessionContext.Device.ToString();
                        deviceEvent.OutputCompleteEvent.EventID = posOutputCompleteEventArgs.EventId;
                        deviceEvent.OutputCompleteEvent.TimeStamp = posOutputCompleteEventArgs.TimeStamp;
                        deviceEvent.OutputCompleteEvent.OutputID = posOutputCompleteEventArgs.OutputId;
                        return deviceEvent;
                    }
                    else if (tempSessionContext.DeviceEventArgs is StatusUpdateEventArgs)
                    {
                        StatusUpdateEventArgs posStatusUpdateEventArgs = (tempSessionContext.DeviceEventArgs as StatusUpdateEventArgs);
                        UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRWEvent deviceEvent = new UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRWEvent();
                        deviceEvent.StatusUpdateEvent = new UnifiedPOS.ElectronicValueRW.V1_4.StatusUpdateEvent();
                        deviceEvent.StatusUpdateEvent.Source = tempSessionContext.Device.ToString();
                        deviceEvent.StatusUpdateEvent.EventID = posStatusUpdateEventArgs.EventId;
                        deviceEvent.StatusUpdateEvent.TimeStamp = posStatusUpdateEventArgs.TimeStamp;
                        deviceEvent.StatusUpdateEvent.Status = posStatusUpdateEventArgs.Status;
                        return deviceEvent;
                    }
                    else
                    {
                        // Reached for any other args type, and also when DeviceEventArgs is null,
                        // because every "is" test fails on null.
                        throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Failure }, "Invalid Device Event type.", new FaultCode("Server"));
                    }
                }
                finally
                {
                    // Cleared first so that the next poll skips the takeover step once this call
                    // is finished.
                    tempSessionContext.IsPollingNow = false;
                    // A preempted poll signals, and so does one that a newer call preempted after
                    // it had already woken on a device event or a timeout; Wait(0) also clears that
                    // takeover signal. This releases the newer call that is waiting on
                    // PreviousPollForUPOSEventEnded, so it need not wait out the full timeout.
                    if (waitIndex == 1 || tempSessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        tempSessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception, then "throw;" rethrows it with its stack intact, so
                // FaultExceptions reach the WCF client unchanged.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;//Chain hop
            }
        }

        /// <summary>
        /// The checks pick the first non-null member of Response in this order: DirectIO, Data,
        /// DataContained, Error, OutputComplete, StatusUpdate. Any later members are ignored. Each
        /// branch requires the stored DeviceEventArgs to be of the matching type with an equal
        /// EventID. Only the DirectIO, DataContained and Error branches store anything; the other
        /// branches only validate.
        /// </summary>
        public virtual void SetEventResponse(string ConsumerID, UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRWEventResponse Response)
        {
            try
            {
                ISessionContext tempSessionContext = GetSessionContext(ConsumerID);
                // Same rule as polling: a reply is accepted only from a session in polling mode.
                if (tempSessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
                }

                if (Response.DirectIOEventResponse != null)
                {
                    // "as" yields null when the stored args are of another type or absent, which
                    // gives "Invalid Operation".
                    DirectIOEventArgs posDirectIoEventArgs = (tempSessionContext.DeviceEventArgs as DirectIOEventArgs);
                    if (posDirectIoEventArgs == null)
                    {
                        throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    // For example, if the polled event had EventId 7, a reply with EventID 8 is
                    // rejected and nothing is stored or signalled.
                    if (Response.DirectIOEventResponse.EventID != posDirectIoEventArgs.EventId)
                    {
                        throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // DeviceEventResponse holds either DirectIOData or an error response. Which
                    // one it holds depends on the kind of event stored.
                    tempSessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.DataEventResponse != null)
                {
                    DataEventArgs posDataEventArgs = (tempSessionContext.DeviceEventArgs as DataEventArgs);
                    if (posDataEventArgs == null)
                    {
                        throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.DataEventResponse.EventID != posDataEventArgs.EventId)
                    {
                        throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else if (Response.DataContainedEventResponse != null)
                {
                    // A DataContained reply is checked against DataEventArgs because
                    // PollForUPOSEvent builds both DataEvent and DataContainedEvent from
                    // DataEventArgs.
                    DataEventArgs posDataEventArgs = (tempSessionContext.DeviceEventArgs as DataEventArgs);
                    if (posDataEventArgs == null)
                    {
                        throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.DataContainedEventResponse.EventID != posDataEventArgs.EventId)
                    {
                        throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // Both flags are only saved on the session here; this method does not act on
                    // them.
                    tempSessionContext.CallClearInputProperties = Response.DataContainedEventResponse.CallClearInputProperties;
                    tempSessionContext.SetDataEventEnabled = Response.DataContainedEventResponse.SetDataEventEnabled;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    DeviceErrorEventArgs posDeviceErrorEventArgs = (tempSessionContext.DeviceEventArgs as DeviceErrorEventArgs);
                    if (posDeviceErrorEventArgs == null)
                    {
                        throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.ErrorEventResponse.EventID != posDeviceErrorEventArgs.EventId)
                    {
                        throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    tempSessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.OutputCompleteEventResponse != null)
                {
                    OutputCompleteEventArgs posOutputCompleteEventArgs = (tempSessionContext.DeviceEventArgs as OutputCompleteEventArgs);
                    if (posOutputCompleteEventArgs == null)
                    {
                        throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.OutputCompleteEventResponse.EventID != posOutputCompleteEventArgs.EventId)
                    {
                        throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    StatusUpdateEventArgs posStatusUpdateEventArgs = (tempSessionContext.DeviceEventArgs as StatusUpdateEventArgs);
                    if (posStatusUpdateEventArgs == null)
                    {
                        throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.StatusUpdateEventResponse.EventID != posStatusUpdateEventArgs.EventId)
                    {
                        throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else
                {
                    // A response with no member set is rejected, and no signal is raised.
                    throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Invalid EventResponse argument.", new FaultCode("Server"));
                }
                // Reached only after a branch passes its type and EventID checks, so a rejected
                // reply never raises SetEventResponseCalled.
                tempSessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;//Chain hop
            }
        }

        /// <summary>
        /// Adds nothing of its own; all disposal comes from the base class.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// The ID format is always checked first. With throwWhenExistId true, the ID must not
        /// belong to an existing session; with false, it must. For example, an existing ID checked
        /// with true fails as "Duplicated sessionID".
        /// </summary>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            if (!IsValidSessionID(consumerID))
            {
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Invalid sessionID.", new FaultCode("Server"));
            }
            if (throwWhenExistId)
            {
                if (IsExistSession(consumerID))
                {
                    throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Duplicated sessionID.", new FaultCode("Server"));
                }
            }
            else
            {
                if (!IsExistSession(consumerID))
                {
                    throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal }, "Not Active sessionID.", new FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// The device is released first, so its handlers are detached and its events frozen before
        /// the base session cleanup removes the four service event handlers.
        /// </summary>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            DisposeDevice(sessionContext);
            //Custom release when WSP_ElectronicValueRWClose is called.

            //Releasing the base class session creation before device opening.
            CloseSessionBase(sessionContext, null, SessionContext_ServiceDirectIOEvent, SessionContext_ServiceErrorEvent, SessionContext_ServiceOutputCompleteEvent, SessionContext_ServiceStatusUpdateEvent);
        }

        /// <summary>
        /// Does nothing when there is no device. The release steps run only when the device is not
        /// already Closed; otherwise Device and its handlers are left as they are.
        /// </summary>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            if (sessionContext.Device == null) return;

            Microsoft.PointOfService.ElectronicValueRW device = ConcretizationDevice(sessionContext.Device);
            if (device.State != ControlState.Closed)
            {
                // Events are frozen before the wait, so no new handler call can start while
                // WaitForEventHandlerReturned waits for the running ones.
                device.FreezeEvents = true;
                WaitForEventHandlerReturned(sessionContext);
                //If the device is opened, ends the release

                //Releasing the device creation of the base class session.
                device.Close();
                // The same handler instances stored on the session are removed, so each
                // subscription made for this session is undone.
                device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
                device.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
                device.OutputCompleteEvent -= sessionContext.DeviceOutputCompleteEventHandler;
                device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;
                device.DataEvent -= sessionContext.DeviceDataEventHandler;
                // Clearing Device makes a later DisposeDevice call on this session return at once.
                sessionContext.Device = null;
                DeleteAsyncTemporaryFiles(sessionContext);
            }
        }

        /// <summary>
        /// Throws a Closed fault for a null device. Otherwise it uses an "as" cast, so a PosDevice
        /// of another type returns null rather than a fault.
        /// </summary>
        protected virtual Microsoft.PointOfService.ElectronicValueRW ConcretizationDevice(PosDevice device)
        {
            if (device == null) throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(new UnifiedPOS.ElectronicValueRW.V1_4.UposException() { ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Closed }, "Closed", new FaultCode("Server"));

            return (device as Microsoft.PointOfService.ElectronicValueRW);
        }

        /// <summary>
        /// Returns null for any object that is not an ElectronicValueRWEvent, including null.
        /// </summary>
        protected virtual ElectronicValueRWEvent ConcretizationConsumerEventPort(Object deviceEvent)
        {
            return (deviceEvent as ElectronicValueRWEvent);
        }
    }
}
