/*
 * Serves WS-POS statistics, firmware and version requests for a check scanner, and relays the
 * device's events to the consumer. Each request looks up the caller's session context by
 * ConsumerID and runs the device call inside the session's DeviceThread.ExecuteOnWorkerThread. A
 * PosControlException that reaches a request method is logged and rethrown as a FaultException
 * carrying a UposException. Event handlers work in one of two modes. If the session has a
 * ConsumerEventPort, they push the event to it on a helper thread, retrying on network timeouts.
 * Otherwise they hand the event to a polling caller through the session's DeviceEventArgs,
 * DeviceEventHappened and SetEventResponseCalled, then apply any response.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Description;
using System.Reflection;
using System.Linq;
using TorteRo.Common;
using Microsoft.PointOfService;
using UnifiedPOS.CheckScanner;
using UnifiedPOS.CheckScannerEvents;
using System.Threading;
using System.ServiceModel;
using UnifiedPOS.CheckScanner.V1_4;

namespace TorteRo.CheckScanner
{
    public partial class CheckScannerServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.CheckScanner.V1_4.CheckScanner, IDisposable
    {
        #region WSPOS Implemenation


        #region WSPOS Utility Method

        /// <summary>
        /// Resets device statistics picked from StatisticsBuffer. Only each entry's Name is used
        /// and values are ignored. The number of names chooses which device overload is called, so
        /// one WS-POS method covers the whole-device, category, single-statistic and list forms.
        /// </summary>
        public virtual void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                // The session lookup is inside the try block, so any exception it throws is
                // handled by the catch blocks below, like a failure from the device.
                var sessionContext = GetSessionContext(ConsumerID);
                
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // ConcretizationDevice yields the session's device as the
                    // Microsoft.PointOfService.CheckScanner type, as the explicit declaration in
                    // the data event handler shows; every device call in this file goes through
                    // it.
                    var device = ConcretizationDevice(sessionContext.Device);

                    // Names are gathered in buffer order and duplicates are kept, so two entries
                    // with the same name count as two and select the array overload.
                    var names = new List<string>();
                    foreach (var stat in StatisticsBuffer)
                    {
                        names.Add(stat.Name);
                    }

                    switch (names.Count)
                    {
                        // An empty buffer calls the parameterless overload rather than passing an
                        // empty array.
                        case 0:
                            device.ResetStatistics();
                            break;
                        case 1:
                            // A single name is matched against three reserved values. An empty
                            // string resets StatisticCategories.All, "M_" resets the Manufacturer
                            // category and "U_" resets the Upos category. Any other single name,
                            // for example "X", goes to ResetStatistic("X").
                            switch (names[0])
                            {
                                case "":
                                    device.ResetStatistics(StatisticCategories.All);
                                    break;
                                case "M_":
                                    device.ResetStatistics(StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    device.ResetStatistics(StatisticCategories.Upos);
                                    break;
                                default:
                                    device.ResetStatistic(names[0]);
                                    break;
                            }
                            break;
                        default:
                            // With two or more names the reserved values lose their category
                            // meaning. For example, ["M_", "U_"] is passed as a two-element array
                            // of literal statistic names, not as two categories.
                            device.ResetStatistics(names.ToArray());
                            break;
                    }
                });
            }
            catch (PosControlException pe)
            {
                // The device error code is mapped through the Convert lookup into the WS-POS
                // ErrorCode enum, and the extended code is copied unchanged. The client then gets
                // a typed fault whose reason text is the original exception message.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                var uposEx = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposEx.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposEx, pe.Message);
            }
            catch (Exception e)
            {
                // Any other exception is logged and rethrown with a bare throw, so the caller sees
                // the original exception and stack trace, not a UposException fault.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's statistics text for the names in StatisticsBuffer. It picks the
        /// device overload by the same rule as ResetStatistics: zero names, one reserved or
        /// ordinary name, or a list.
        /// </summary>
        public virtual string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                // The result is a local captured by the worker delegate. The value returned is
                // whatever the delegate assigned by the time ExecuteOnWorkerThread returns, and it
                // stays null if no assignment happened.
                string statisticsBuffer = null;
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    var device = ConcretizationDevice(sessionContext.Device);

                    var names = new List<string>();
                    foreach (var stat in StatisticsBuffer)
                    {
                        names.Add(stat.Name);
                    }

                    switch (names.Count)
                    {
                        case 0:
                            // An empty buffer asks for every statistic through the parameterless
                            // overload.
                            statisticsBuffer = device.RetrieveStatistics();
                            break;
                        case 1:
                            // A single "M_" returns the Manufacturer category and a single "U_"
                            // returns the Upos category. Any other single name returns just that
                            // statistic.
                            switch (names[0])
                            {
                                case "":
                                    statisticsBuffer = device.RetrieveStatistics(StatisticCategories.All);
                                    break;
                                case "M_":
                                    statisticsBuffer = device.RetrieveStatistics(StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    statisticsBuffer = device.RetrieveStatistics(StatisticCategories.Upos);
                                    break;
                                default:
                                    statisticsBuffer = device.RetrieveStatistic(names[0]);
                                    break;
                            }
                            break;
                        default:
                            // Two or more names are sent as literal names in buffer order,
                            // including any reserved values among them.
                            statisticsBuffer = device.RetrieveStatistics(names.ToArray());
                            break;
                    }
                });
                return statisticsBuffer;
            }
            catch (PosControlException pe)
            {
                // Fault translation matches ResetStatistics: the mapped error code and extended
                // code go into the UposException, and the message becomes the fault reason.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                var uposEx = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposEx.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposEx, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Writes values into device statistics. Unlike reset and retrieve, each entry's Value is
        /// used: every entry becomes a Microsoft.PointOfService.Statistic name/value pair, and the
        /// count chooses the overload.
        /// </summary>
        public virtual void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    var device = ConcretizationDevice(sessionContext.Device);

                    var stats = new List<Microsoft.PointOfService.Statistic>();
                    foreach (var stat in StatisticsBuffer)
                    {
                        // Name and Value are copied pairwise, so the array keeps the buffer's
                        // order and any duplicate names.
                        stats.Add(new Microsoft.PointOfService.Statistic(stat.Name, stat.Value));
                    }
                    switch (stats.Count)
                    {
                        case 0:
                            // An empty buffer calls the array overload with a zero-length array.
                            // This differs from ResetStatistics and RetrieveStatistics, which use
                            // a parameterless overload in that case.
                            device.UpdateStatistics(stats.ToArray());
                            break;
                        case 1:
                            var stat = stats[0];
                            // A single entry named "M_" with value v becomes
                            // UpdateStatistics(StatisticCategories.Manufacturer, v), which applies
                            // v to that whole category. An empty name applies v to All, and "U_"
                            // applies it to Upos. Any other name updates only that statistic.
                            switch (stat.Name)
                            {
                                case "":
                                    device.UpdateStatistics(StatisticCategories.All, stat.Value);
                                    break;
                                case "M_":
                                    device.UpdateStatistics(StatisticCategories.Manufacturer, stat.Value);
                                    break;
                                case "U_":
                                    device.UpdateStatistics(StatisticCategories.Upos, stat.Value);
                                    break;
                                default:
                                    device.UpdateStatistic(stat.Name, stat.Value);
                                    break;
                            }
                            break;
                        default:
                            // Two or more entries go to the device as pairs, with reserved names
                            // treated as ordinary statistic names.
                            device.UpdateStatistics(stats.ToArray());
                            break;
                    }
                });
            }
            catch (PosControlException pe)
            {
                // The error code is mapped and the extended code copied, as in the other
                // statistics methods.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                var uposEx = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposEx.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposEx, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


        /// <summary>
        /// Compares a firmware file with the device's firmware. FirmwareFileName is passed to
        /// UriToTempFileHelper, whose delegate gets a temporary file name. The comparison runs on
        /// the session's worker thread against that file.
        /// </summary>
        public virtual UnifiedPOS.CheckScanner.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // This default is what the method returns if the worker delegate never assigns a
                // value.
                var result = UnifiedPOS.CheckScanner.V1_4.CompareFirmwareResult.UnknownButUpdated;
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, delegate(string tempFileName)
                {
                    // The session lookup happens inside the helper's delegate, so it runs only
                    // after the helper has produced a temporary file name.
                    var sessionContext = GetSessionContext(ConsumerID);

                    sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                    {
                        // The temporary name is added to the session's
                        // TempFileNamesForDeleteWhenCloseDevice before the device is called. It is
                        // therefore recorded even if CompareFirmwareVersion throws.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // The device's POS result is mapped through Convert and cast to the WS-POS
                        // CompareFirmwareResult enum.
                        result = (UnifiedPOS.CheckScanner.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                    });
                });
                return result;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                var uposEx = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposEx.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposEx, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


        /// <summary>
        /// Updates the device firmware from FirmwareFileName by the same temp-file and
        /// worker-thread path as CompareFirmwareVersion. The helper is called with false instead of
        /// true, and no result is returned.
        /// </summary>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, delegate(string tempFileName)
                {
                    var sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                    {
                        // The file name is recorded for the session before the update starts, so a
                        // failing UpdateFirmware still leaves it in the list.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                    });
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                var uposEx = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposEx.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposEx, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


        /// <summary>
        /// Returns the stored _wsposVersion field. It needs no ConsumerID or session, touches no
        /// device, and has no fault translation.
        /// </summary>
        public virtual UnifiedPOS.CheckScanner.V1_4.UposVersion GetWSPOSVersion()
        {
            return _wsposVersion;
        }


        #endregion // WSPOS Utility Method


        #region WSPOS Instance Events



        /// <summary>
        /// Relays a device data event. In push mode it sends DataEvent or DataContainedEvent to the
        /// consumer's port. In poll mode it publishes the event to the session and waits for the
        /// consumer's response. Either way, the consumer's reply can clear the device's input
        /// properties and turn DataEventEnabled back on.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, DataEventArgs e)
        {
            try
            {
                try
                {
                    var sessionContext = sender as ISessionContext;
                    // UPOSEventHandlingOnGoing stays true for the whole handler, including the
                    // wait for the consumer. The outer finally resets it even when an exception is
                    // caught.
                    sessionContext.UPOSEventHandlingOnGoing = true;

                    if (sessionContext.ConsumerEventPort != null)
                    {
                        // Delivery runs on a new thread, but Join blocks this handler until that
                        // thread's retry loop ends. The device's event call therefore does not
                        // return before the consumer has answered or delivery has stopped.
                        var thread = new Thread(new ThreadStart(delegate()
                        {
                            UnifiedPOS.CheckScannerEvents.V1_4.CheckScannerEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                            var networkTimeOut = false;
                            // The loop repeats only while networkTimeOut is true; each attempt
                            // clears it first. A timeout or unreachable endpoint keeps delivery
                            // going, and a closed session ends it.
                            do
                            {
                                try
                                {
                                    networkTimeOut = false;
                                    // When the session has EventRequestProperties, the event
                                    // carries the current value of each named device property. The
                                    // consumer's reply then says what to do with the device.
                                    if (sessionContext.EventRequestProperties != null)
                                    {
                                        Microsoft.PointOfService.CheckScanner device = ConcretizationDevice(sessionContext.Device);
                                        var type = device.GetType();
                                        var parameter = new UnifiedPOS.CheckScannerEvents.V1_4.ParameterList();
                                        foreach (string name in sessionContext.EventRequestProperties)
                                        {
                                            // Each property is read by reflection by its exact
                                            // name. A name with no matching public property makes
                                            // GetProperty return null, and the
                                            // NullReferenceException from GetValue falls into the
                                            // non-timeout branch below. That ends delivery without
                                            // a retry.
                                            object value = type.GetProperty(name).GetValue(device, null);
                                            parameter.Add(name, value);
                                        }
                                        // The device is identified to the consumer by
                                        // Device.ToString(), alongside the event id, timestamp and
                                        // status from the device event.
                                        UnifiedPOS.CheckScannerEvents.V1_4.DataContainedEventData eventResponse = consumerEventPort.DataContainedEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status, parameter);
                                        // The two reply flags are checked separately, so a
                                        // consumer can clear the input properties, re-enable data
                                        // events, do both or do neither.
                                        if (eventResponse.CallClearInputProperties)
                                        {
                                            device.ClearInputProperties();
                                        }
                                        if (eventResponse.SetDataEventEnabled)
                                        {
                                            device.DataEventEnabled = true;
                                        }
                                    }
                                    else
                                    {
                                        consumerEventPort.DataEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                                    }
                                }
                                catch (Exception e2)
                                {
                                    // Other exceptions end delivery at once and are not logged
                                    // inside this thread. For data events, a timeout on a closed
                                    // session likewise ends delivery, and nothing is applied to
                                    // the device.
                                    if (e2 is System.TimeoutException || e2 is EndpointNotFoundException)
                                    {
                                        networkTimeOut = true;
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
                            }
                            while (networkTimeOut);
                        }));
                        thread.Start();
                        thread.Join();
                    }
                    else
                    {
                        // In poll mode the event is stored on the session and DeviceEventHappened
                        // is signalled. The handler then blocks for up to EventResponseTimeout
                        // until SetEventResponseCalled is set.
                        sessionContext.DeviceEventArgs = e;
                        sessionContext.DeviceEventHappened.Signal();
                        if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                        {
                            // A response is applied only if the wait succeeds and the session has
                            // EventRequestProperties. The CallClearInputProperties and
                            // SetDataEventEnabled flags are read from the session rather than from
                            // a reply object. On timeout the device is left as it was.
                            if (sessionContext.EventRequestProperties != null)
                            {
                                if (sessionContext.CallClearInputProperties)
                                {
                                    ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                                }
                                if (sessionContext.SetDataEventEnabled)
                                {
                                    ConcretizationDevice(sessionContext.Device).DataEventEnabled = true;
                                }
                            }
                        }
                    }
                }
                catch (ObjectDisposedException objDisposed)
                {
                    // ObjectDisposedExceptionが発生するケースもるので、ログ出力してあとはスルー
                    // つまりはスルーしたい。。
                    LogWriteLineException(MethodInfo.GetCurrentMethod(), objDisposed);
                }
                catch (Exception e2)
                {
                    // Every other exception is logged and swallowed here, so nothing thrown while
                    // relaying the event propagates out of this handler.
                    LogWriteLineException(MethodInfo.GetCurrentMethod(), e2);
                }
            }
            finally
            {
                // The finally block casts sender again, because the context variable from the try
                // block is out of scope here.
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }


        /// <summary>
        /// Relays a DirectIO event and writes the consumer's reply back into the event arguments.
        /// The device then sees the consumer's Data and Object, in both push mode and poll mode.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e)
        {
            try
            {
                try
                {
                    var sessionContext = sender as ISessionContext;
                    sessionContext.UPOSEventHandlingOnGoing = true;

                    if (sessionContext.ConsumerEventPort != null)
                    {
                        var thread = new Thread(new ThreadStart(delegate()
                        {
                            UnifiedPOS.CheckScannerEvents.V1_4.CheckScannerEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                            var networkTimeOut = false;
                            do
                            {
                                try
                                {
                                    networkTimeOut = false;
                                    // e.Object is cast to string and converted to ARTS binary form
                                    // using the session's IsLegacySO and CodePageConversion
                                    // settings. The reply's Obj is converted back the same way, so
                                    // both directions of the round trip use matching settings.
                                    var convertedObject = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)e.Object);
                                    var eventResponse = consumerEventPort.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, convertedObject);
                                    // The reply is written into e only after the call succeeds. On
                                    // a timeout retry or a failure, e keeps the device's original
                                    // Data and Object.
                                    e.Data = eventResponse.Data;
                                    e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)eventResponse.Obj);
                                }
                                catch (Exception e2)
                                {
                                    if (e2 is System.TimeoutException || e2 is EndpointNotFoundException)
                                    {
                                        networkTimeOut = true;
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
                            }
                            while (networkTimeOut);
                        }));
                        thread.Start();
                        thread.Join();
                    }
                    else
                    {
                        // In poll mode the same store-signal-wait sequence is used. On success,
                        // DeviceEventResponse is taken as DirectIOData and copied back with the
                        // same conversion; on timeout e is left untouched.
                        sessionContext.DeviceEventArgs = e;
                        sessionContext.DeviceEventHappened.Signal();
                        if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                        {
                            var eventResp = sessionContext.DeviceEventResponse as UnifiedPOS.CheckScanner.V1_4.DirectIOData;
                            e.Data = eventResp.Data;
                            e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)eventResp.Obj);
                        }
                    }
                }
                catch (ObjectDisposedException objDisposed)
                {
                    // ObjectDisposedExceptionが発生するケースもるので、ログ出力してあとはスルー
                    // つまりはスルーしたい。。
                    LogWriteLineException(MethodInfo.GetCurrentMethod(), objDisposed);
                }
                catch (Exception e2)
                {
                    LogWriteLineException(MethodInfo.GetCurrentMethod(), e2);
                }
            }
            finally
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }


        /// <summary>
        /// Relays a device error event and sets e.ErrorResponse from the consumer's answer. The
        /// device reads that value after the handler returns to decide how to proceed.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e)
        {



            try
            {
                try
                {
                    var sessionContext = sender as ISessionContext;
                    sessionContext.UPOSEventHandlingOnGoing = true;

                    if (sessionContext.ConsumerEventPort != null)
                    {

                        var thread = new Thread(new ThreadStart(delegate()
                        {
                            UnifiedPOS.CheckScannerEvents.V1_4.CheckScannerEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                            var networkTimeOut = false;
                            do
                            {
                                try
                                {
                                    networkTimeOut = false;
                                    // The error code, locus and proposed response are each mapped
                                    // through EventConvert into the event-side enums. The
                                    // consumer's returned ErrorResponse is mapped back into the
                                    // POS enum.
                                    var result = consumerEventPort.ErrorEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, (UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode], e.ErrorCodeExtended, (UnifiedPOS.CheckScannerEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus], (UnifiedPOS.CheckScannerEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                    e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[result];
                                }
                                catch (Exception e2)
                                {
                                    if (e2 is System.TimeoutException || e2 is EndpointNotFoundException)
                                    {
                                        networkTimeOut = true;
                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                            // If the session is closed during a timeout, the
                                            // response is forced to Clear before delivery stops.
                                            // If any other exception stops delivery,
                                            // e.ErrorResponse keeps the value the device supplied.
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
                            }
                            while (networkTimeOut);
                        }));
                        thread.Start();
                        thread.Join();
                    }
                    else
                    {


                        sessionContext.DeviceEventArgs = e;
                        sessionContext.DeviceEventHappened.Signal();
                        if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                        {
                            // In poll mode, DeviceEventResponse is cast to the WS-POS
                            // ErrorResponse and mapped to the POS value through EventConvert.
                            var res = (UnifiedPOS.CheckScanner.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
                            e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[res];
                        }
                        else
                        {
                            // If no response arrives within EventResponseTimeout, the error is
                            // answered with Clear.
                            e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                        }
                    }
                }
                catch (ObjectDisposedException objDisposed)
                {
                    // ObjectDisposedExceptionが発生するケースもるので、ログ出力してあとはスルー
                    // つまりはスルーしたい。。
                    LogWriteLineException(MethodInfo.GetCurrentMethod(), objDisposed);
                }
                catch (Exception e2)
                {
                    LogWriteLineException(MethodInfo.GetCurrentMethod(), e2);
                }
            }
            finally
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }


        /// <summary>
        /// Handles an output-complete event. In poll mode the event is published and the handler
        /// waits for a response. No reply is written back into e in either mode.
        /// </summary>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, OutputCompleteEventArgs e)
        {
            try
            {
                try
                {
                    var sessionContext = sender as ISessionContext;
                    sessionContext.UPOSEventHandlingOnGoing = true;

                    if (sessionContext.ConsumerEventPort != null)
                    {
                        var thread = new Thread(new ThreadStart(delegate()
                        {
                            UnifiedPOS.CheckScannerEvents.V1_4.CheckScannerEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                            var networkTimeOut = false;
                            do
                            {
                                try
                                {
                                    // CheckScannerにはOutputCompleteEventがないので、呼び出さない。
                                }
                                catch (Exception e2)
                                {
                                    if (e2 is System.TimeoutException || e2 is EndpointNotFoundException)
                                    {
                                        networkTimeOut = true;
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
                            }
                            while (networkTimeOut);
                        }));
                        thread.Start();
                        thread.Join();
                    }
                    else
                    {
                        // The result of the wait is ignored, so the handler returns after
                        // EventResponseTimeout whether or not SetEventResponseCalled was set.
                        sessionContext.DeviceEventArgs = e;
                        sessionContext.DeviceEventHappened.Signal();
                        sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                    }
                }
                catch (ObjectDisposedException objDisposed)
                {
                    // ObjectDisposedExceptionが発生するケースもるので、ログ出力してあとはスルー
                    // つまりはスルーしたい。。
                    LogWriteLineException(MethodInfo.GetCurrentMethod(), objDisposed);
                }
                catch (Exception e2)
                {
                    LogWriteLineException(MethodInfo.GetCurrentMethod(), e2);
                }
            }
            finally
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }


        /// <summary>
        /// Relays a status update to the consumer. Nothing from a reply is applied to the device or
        /// written into e, so the handler only delivers the event and waits.
        /// </summary>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e)
        {
            try
            {
                try
                {
                    var sessionContext = sender as ISessionContext;
                    sessionContext.UPOSEventHandlingOnGoing = true;

                    if (sessionContext.ConsumerEventPort != null)
                    {
                        var thread = new Thread(new ThreadStart(delegate()
                        {
                            UnifiedPOS.CheckScannerEvents.V1_4.CheckScannerEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                            var networkTimeOut = false;
                            do
                            {
                                try
                                {
                                    networkTimeOut = false;
                                    // The consumer port receives the device's status value as is,
                                    // with the event id, timestamp, ConsumerID and device name. A
                                    // timeout retries until the session closes.
                                    consumerEventPort.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                                }
                                catch (Exception e2)
                                {
                                    if (e2 is System.TimeoutException || e2 is EndpointNotFoundException)
                                    {
                                        networkTimeOut = true;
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
                            }
                            while (networkTimeOut);
                        }));
                        thread.Start();
                        thread.Join();
                    }
                    else
                    {
                        // In poll mode the handler publishes the event, then blocks up to
                        // EventResponseTimeout and ignores the outcome of the wait, as the
                        // output-complete handler does.
                        sessionContext.DeviceEventArgs = e;
                        sessionContext.DeviceEventHappened.Signal();
                        sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                    }
                }
                catch (ObjectDisposedException objDisposed)
                {
                    // ObjectDisposedExceptionが発生するケースもるので、ログ出力してあとはスルー
                    // つまりはスルーしたい。。
                    LogWriteLineException(MethodInfo.GetCurrentMethod(), objDisposed);
                }
                catch (Exception e2)
                {
                    LogWriteLineException(MethodInfo.GetCurrentMethod(), e2);
                }
            }
            finally
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }


        #endregion // WSPOS Instance Events
        #endregion // WSPOS Implemenation
    }
}
