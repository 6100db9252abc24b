/*
 * Serves an image scanner device, held in a per-consumer session, as the WS-POS VideoCapture 1.4
 * service. Each method taking a ConsumerID looks up its session with GetSessionContext, runs the
 * device call through the session's DeviceThread.ExecuteOnWorkerThread, and maps POS for .NET
 * values to the service's types through the Convert lookup where needed. A PosControlException
 * becomes a FaultException carrying a UposException, while any other exception is logged and
 * rethrown as is. The overridden SessionContext_Service*Event handlers carry device events the
 * other way. With a ConsumerEventPort they call it on a separate thread and retry on network
 * timeouts; without one they park the event in the session, signal DeviceEventHappened and wait up
 * to EventResponseTimeout for SetEventResponseCalled. Each handler sets UPOSEventHandlingOnGoing
 * while it runs and clears it in finally.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.ServiceModel;
using System.Reflection.Emit;
using Microsoft.PointOfService;

namespace TorteRo.VideoCapture
{
    public partial class VideoCaptureServiceProviderBehaviorCore : Common.ServiceProviderBehavior, UnifiedPOS.VideoCapture.V1_4.VideoCapture
    {
        // Methods
        public virtual string RetrieveStatistics(string ConsumerID, UnifiedPOS.VideoCapture.V1_4.StatisticList StatisticsBuffer)
        {
            // Only the names in StatisticsBuffer are used; they decide which RetrieveStatistics
            // overload the device gets, and the entries' values are ignored. res is captured by
            // the worker-thread lambda and returned once ExecuteOnWorkerThread has returned.
            try
            {
                string res = null;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    {
                        // ConcretizationDevice gives the session's Device as an ImageScanner, the
                        // type every statistics call below is made on.
                        ImageScanner device = ConcretizationDevice(sessionContext.Device);
                        List<string> names = new List<string>();
                        foreach (UnifiedPOS.VideoCapture.V1_4.Statistic stat in StatisticsBuffer) {
                            names.Add(stat.Name);
                        }

                        // The number of names picks the call. An empty buffer asks for everything
                        // through the parameterless overload, and one entry may name a category.
                        // Two or more are passed as a name array, so names "A" and "B" become
                        // RetrieveStatistics(new[] { "A", "B" }).
                        switch (names.Count)
                        {
                            case 0:
                                res = device.RetrieveStatistics();
                                break;
                            case 1:
                                string name = names[0];
                                // Only exact matches select a category: "" gives All, "M_" gives
                                // Manufacturer and "U_" gives Upos. A name such as "M_Count" is no
                                // category and goes to RetrieveStatistic as a single statistic.
                                switch (name)
                                {
                                    case "":
                                        res = device.RetrieveStatistics(StatisticCategories.All);
                                        break;
                                    case "M_":
                                        res = device.RetrieveStatistics(StatisticCategories.Manufacturer);
                                        break;
                                    case "U_":
                                        res = device.RetrieveStatistics(StatisticCategories.Upos);
                                        break;
                                    default:
                                        res = device.RetrieveStatistic(name);
                                        break;
                                }
                                break;
                            default:
                                res = device.RetrieveStatistics(names.ToArray());
                                break;
                        }
                    });
                return res;
            }
            catch (PosControlException pce)
            {
                // The exception is logged with the current method before it is turned into a SOAP
                // fault.
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.VideoCapture.V1_4.UposException detail = new UnifiedPOS.VideoCapture.V1_4.UposException();
                // Convert maps the POS for .NET error code to its WS-POS counterpart. The extended
                // code and the message are copied unchanged, so the consumer gets the same error
                // details the device raised.
                detail.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pce.ErrorCode];
                detail.ErrorCodeExtended = pce.ErrorCodeExtended;
                // The typed FaultException lets the WCF consumer read the UposException detail
                // rather than a generic fault; every method below ends with this same mapping.
                throw new FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(detail, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // Any other exception is logged and rethrown with throw;, which keeps its original
                // stack trace.
                throw;
            }
        }
        /// <summary>
        /// Mirrors RetrieveStatistics for writes: each buffer entry becomes a Statistic name/value
        /// pair, and the count and the single name decide the UpdateStatistics overload used.
        /// </summary>
        public virtual void UpdateStatistics(string ConsumerID, UnifiedPOS.VideoCapture.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    {
                        ImageScanner device = ConcretizationDevice(sessionContext.Device);
                        List<Statistic> stats = new List<Statistic>();
                        foreach (UnifiedPOS.VideoCapture.V1_4.Statistic stat in StatisticsBuffer) {
                            stats.Add(new Statistic(stat.Name, stat.Value));
                        }

                        switch (stats.Count)
                        {
                            // An empty buffer is still passed on, as an empty Statistic array,
                            // rather than being dropped here.
                            case 0:
                                device.UpdateStatistics(stats.ToArray());
                                break;
                            case 1:
                                Statistic stat = stats[0];
                                // With one entry its name picks the target and its value is
                                // applied. "" with value v calls UpdateStatistics(All, v), "M_"
                                // and "U_" apply v to the Manufacturer or Upos category, and any
                                // other name, "M_Count" included, updates that single statistic.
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
                                // Two or more entries go to the device together in one call.
                                device.UpdateStatistics(stats.ToArray());
                                break;
                        }
                    });
                return;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.VideoCapture.V1_4.UposException detail = new UnifiedPOS.VideoCapture.V1_4.UposException();
                detail.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pce.ErrorCode];
                detail.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(detail, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The firmware file name is first handed to Common.UriToTempFileHelper, whose callback
        /// receives a temporary file name; the device compares its firmware against that temporary
        /// file, not the name the consumer sent.
        /// </summary>
        public virtual UnifiedPOS.VideoCapture.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // Unknown is returned unchanged if the callback never assigns res.
                UnifiedPOS.VideoCapture.V1_4.CompareFirmwareResult res = UnifiedPOS.VideoCapture.V1_4.CompareFirmwareResult.Unknown;
                Common.UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, (string tempFileName) =>
                    {
                        // The session is looked up inside the callback, so it is resolved only
                        // after the temporary file name is available.
                        Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                        sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                            {
                                // The temporary file name is added to the session's
                                // TempFileNamesForDeleteWhenCloseDevice list before the device
                                // uses it, so it is recorded even if the device call then throws.
                                sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                // The device's comparison result is mapped through Convert to the
                                // WS-POS CompareFirmwareResult.
                                res = (UnifiedPOS.VideoCapture.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                            });
                    });
                return res;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.VideoCapture.V1_4.UposException detail = new UnifiedPOS.VideoCapture.V1_4.UposException();
                detail.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pce.ErrorCode];
                detail.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(detail, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Follows the same temporary-file route as CompareFirmwareVersion, but passes false rather
        /// than true as the helper's second argument, then has the device update from the temporary
        /// file.
        /// </summary>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                Common.UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, (string tempFileName) =>
                    {
                        Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                        sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                            {
                                sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                            });
                    });
                return;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.VideoCapture.V1_4.UposException detail = new UnifiedPOS.VideoCapture.V1_4.UposException();
                detail.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pce.ErrorCode];
                detail.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(detail, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the stored _wsposVersion without a session lookup, so it needs no ConsumerID.
        /// </summary>
        public virtual UnifiedPOS.VideoCapture.V1_4.UposVersion GetWSPOSVersion()
        {
            return _wsposVersion;
        }
        /// <summary>
        /// StartVideo, StopVideo and TakePhoto are not part of the ImageScanner API. They work only
        /// when the session's device also implements OpenPOS.Extension.IVideoCapture116; the
        /// arguments are passed on unchanged.
        /// </summary>
        public void StartVideo(string ConsumerID, string FileName, bool OverWrite, int RecordingTime)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    {
                        ImageScanner device = ConcretizationDevice(sessionContext.Device);
                        // A device without that interface gets a PosControlException with
                        // ErrorCode.Illegal and extended code 0. If it propagates out of
                        // ExecuteOnWorkerThread, the catch below turns it into a fault like any
                        // device error.
                        if (device is OpenPOS.Extension.IVideoCapture116)
                        {
                            ((OpenPOS.Extension.IVideoCapture116)device).StartVideo(FileName, OverWrite, RecordingTime);
                        }
                        else
                        {
                            throw new PosControlException("Method not supported.", ErrorCode.Illegal, 0);
                        }
                    });
                return;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.VideoCapture.V1_4.UposException detail = new UnifiedPOS.VideoCapture.V1_4.UposException();
                detail.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pce.ErrorCode];
                detail.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(detail, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Stops the recording through the same interface check as StartVideo.
        /// </summary>
        public void StopVideo(string ConsumerID)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    {
                        ImageScanner device = ConcretizationDevice(sessionContext.Device);
                        if (device is OpenPOS.Extension.IVideoCapture116)
                        {
                            ((OpenPOS.Extension.IVideoCapture116)device).StopVideo();
                        }
                        else
                        {
                            throw new PosControlException("Method not supported.", ErrorCode.Illegal, 0);
                        }
                    });
                return;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.VideoCapture.V1_4.UposException detail = new UnifiedPOS.VideoCapture.V1_4.UposException();
                detail.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pce.ErrorCode];
                detail.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(detail, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// FileName, OverWrite and Timeout go to the device's TakePhoto as given, behind the same
        /// interface check.
        /// </summary>
        public void TakePhoto(string ConsumerID, string FileName, bool OverWrite, int Timeout)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    {
                        ImageScanner device = ConcretizationDevice(sessionContext.Device);
                        if (device is OpenPOS.Extension.IVideoCapture116)
                        {
                            ((OpenPOS.Extension.IVideoCapture116)device).TakePhoto(FileName, OverWrite, Timeout);
                        }
                        else
                        {
                            throw new PosControlException("Method not supported.", ErrorCode.Illegal, 0);
                        }
                    });
                return;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.VideoCapture.V1_4.UposException detail = new UnifiedPOS.VideoCapture.V1_4.UposException();
                detail.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pce.ErrorCode];
                detail.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(detail, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        protected override void SessionContext_ServiceDataEvent(object sender, DataEventArgs e)
        {
            try
            {
                // The sender is taken as the session that raised the event; the finally block
                // casts it again to clear the flag.
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                // UPOSEventHandlingOnGoing stays true until the finally block, whichever branch
                // runs and whether or not it throws.
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    // With a consumer event port, the notification runs on a new thread, and Join
                    // blocks this handler until that thread ends. The device's event call
                    // therefore returns only after the notification attempt is over.
                    Thread thread = new Thread(() =>
                        {
                            UnifiedPOS.VideoCaptureEvents.V1_4.VideoCaptureEvent ep = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                            bool goAgainFlag = false;
                            do
                            {
                                try
                                {
                                }
                                catch (Exception ex)
                                {
                                    // Only TimeoutException and EndpointNotFoundException count as
                                    // network failures worth retrying; any other exception ends
                                    // the loop without being logged.
                                    if (ex is TimeoutException || ex is EndpointNotFoundException)
                                    {
                                        goAgainFlag = true;
                                        // Retries have no delay and no count limit, so on repeated
                                        // timeouts a closed session is the only way out of the
                                        // loop.
                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                            break;
                                        }
                                        else
                                        {
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            while (goAgainFlag);
                        });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Without an event port, the consumer collects events through another request.
                    // The args are stored in the session, DeviceEventHappened is signalled, and
                    // this thread waits up to EventResponseTimeout for SetEventResponseCalled.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // Wait returns false on timeout, and then nothing below runs. Only a response
                    // in time with EventRequestProperties set restores input: ClearInputProperties
                    // runs first if CallClearInputProperties is set, then DataEventEnabled is set
                    // to true if SetDataEventEnabled is set.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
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
            catch (ObjectDisposedException ode)
            {
                // Every exception is logged and swallowed, so a failure here never reaches the
                // device's event dispatch.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ode);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        /// <summary>
        /// DirectIO events go both ways: the consumer may change Data and Obj, and its values are
        /// written back into e for the device to read after this handler returns.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e)
        {
            try
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(() =>
                        {
                            UnifiedPOS.VideoCaptureEvents.V1_4.VideoCaptureEvent ep = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                            bool goAgainFlag = false;
                            do
                            {
                                try
                                {
                                    // Reset at the start of each attempt, so a successful retry
                                    // ends the loop.
                                    goAgainFlag = false;
                                    string deviceString = (string)e.Object;
                                    // e.Object is cast to string and converted to the ARTS binary
                                    // form before sending, using the session's IsLegacySO and
                                    // CodePageConversion settings.
                                    string artsBinary = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, deviceString);
                                    // Device.ToString() is sent as the device name alongside the
                                    // event's id, time stamp, number and data.
                                    var res = ep.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, artsBinary);
                                    // The reply's Data and Obj replace e.Data and e.Object, and
                                    // Obj is converted back with the same settings used to encode
                                    // it.
                                    e.Data = res.Data;
                                    e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)res.Obj);
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is EndpointNotFoundException)
                                    {
                                        goAgainFlag = true;
                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                            break;
                                        }
                                        else
                                        {
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            while (goAgainFlag);
                        });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Polling path as for data events, but here the consumer's reply is read back.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // DeviceEventResponse is read as DirectIOData, and its Data and Obj are
                        // copied into e as in the port branch. On timeout, e keeps the values the
                        // device sent.
                        UnifiedPOS.VideoCapture.V1_4.DirectIOData data = sessionContext.DeviceEventResponse as UnifiedPOS.VideoCapture.V1_4.DirectIOData;
                        e.Data = data.Data;
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)data.Obj);
                    }
                }
            }
            catch (ObjectDisposedException ode)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ode);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        /// <summary>
        /// The consumer's chosen ErrorResponse is written back into e.ErrorResponse, which tells
        /// the device how to proceed after the error.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e)
        {
            try
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(() =>
                        {
                            UnifiedPOS.VideoCaptureEvents.V1_4.VideoCaptureEvent ep = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                            bool goAgainFlag = false;
                            do
                            {
                                try
                                {
                                    goAgainFlag = false;
                                    // EventConvert translates the error code, locus and proposed
                                    // response into the events contract's enums, and translates
                                    // the consumer's returned response back.
                                    var eventResponse = ep.ErrorEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp,
                                        (UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode], e.ErrorCodeExtended,
                                        (UnifiedPOS.VideoCaptureEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus], (UnifiedPOS.VideoCaptureEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                    e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[eventResponse];
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is EndpointNotFoundException)
                                    {
                                        goAgainFlag = true;
                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                            // When the session closes during timeouts,
                                            // ErrorResponse.Clear is set before giving up, so the
                                            // device still gets a definite answer. Any other
                                            // failure leaves e.ErrorResponse as the device
                                            // proposed it.
                                            e.ErrorResponse = ErrorResponse.Clear;
                                            break;
                                        }
                                        else
                                        {
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            while (goAgainFlag);
                        });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // DeviceEventResponse is cast to the service's ErrorResponse set by the
                        // consumer's reply, then mapped back through EventConvert.
                        UnifiedPOS.VideoCapture.V1_4.ErrorResponse response = (UnifiedPOS.VideoCapture.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
                        e.ErrorResponse = (ErrorResponse)EventConvert[response];
                    }
                    else
                    {
                        // No reply within EventResponseTimeout also resolves to
                        // ErrorResponse.Clear.
                        e.ErrorResponse = ErrorResponse.Clear;
                    }
                }
            }
            catch (ObjectDisposedException ode)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ode);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, OutputCompleteEventArgs e)
        {
            try
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(() =>
                        {
                            UnifiedPOS.VideoCaptureEvents.V1_4.VideoCaptureEvent ep = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                            bool goAgainFlag = false;
                            do
                            {
                                try
                                {
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is EndpointNotFoundException)
                                    {
                                        goAgainFlag = true;
                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                            break;
                                        }
                                        else
                                        {
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            while (goAgainFlag);
                        });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The wait result is ignored and nothing is written back for this event. The
                    // call only holds the handler until the consumer responds or
                    // EventResponseTimeout passes.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ode)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ode);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e)
        {
            try
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(() =>
                        {
                            UnifiedPOS.VideoCaptureEvents.V1_4.VideoCaptureEvent ep = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                            bool goAgainFlag = false;
                            do
                            {
                                try
                                {
                                    goAgainFlag = false;
                                    // Only the event id, time stamp and status are sent, and no
                                    // reply is written back into e.
                                    ep.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is EndpointNotFoundException)
                                    {
                                        goAgainFlag = true;
                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                            break;
                                        }
                                        else
                                        {
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            while (goAgainFlag);
                        });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // As for output-complete events, this only waits; the status event needs no
                    // answer from the consumer.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ode)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ode);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
    }
}
