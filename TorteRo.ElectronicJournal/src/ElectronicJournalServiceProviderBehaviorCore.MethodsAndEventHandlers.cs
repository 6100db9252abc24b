/*
 * Serves a UnifiedPOS ElectronicJournal web service by driving a Microsoft.PointOfService
 * ElectronicJournal device, and passes the device's data, direct IO, error, output complete and
 * status update events on to the consumer. Each operation looks up the caller's session context by
 * ConsumerID and makes its device call through that session's DeviceThread worker. Firmware files
 * are first turned into temporary files, and their names are recorded on the session. A
 * PosControlException becomes a FaultException carrying a mapped UposException, while any other
 * exception is logged and rethrown. Event handlers either call the consumer's JavaPOS event port,
 * retrying on network timeouts, or hand the event to a SmartDeviceApp2 client by signalling and
 * then waiting up to EventResponseTimeout for its response.
 */
namespace TorteRo.ElectronicJournal
{
    using Common;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Net;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.ServiceModel.Dispatcher;
    using Microsoft.PointOfService;

    #pragma warning disable 1591

    public partial class ElectronicJournalServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.ElectronicJournal.V1_4.ElectronicJournal, IDisposable
    {
        /// statistic값을 보고합니다.
        /// 
        /// For information on usage, refer to "RetrieveStatistics".<br/>
        /// <br/>
        /// <b>Required</b>
        /// <br/><br/>Consumer에 대한 식별자입니다.
        /// <param name="ConsumerID">This parameter is a consumer identifier.</param><br/>
        /// <br/><br/>JavaPOS statistics
        /// Input : As in [out] StatisticsBuffer.
        /// Output : JavaPOS statistics.
        /// Default : empty
        /// Type : String
        /// Minimum length: 0
        /// Maximum length: 4096
        /// Encoding : UTF-8
        /// <param name="StatisticsBuffer">This parameter is a StatisticsBuffer. Because JavaPOS returns 
        /// individual value, fills all of the arguments to the same value as [in] StatisticsBuffer parameter of 
        /// JavaPOS method. </param><br/>
        /// <returns>상태를 확실하게 알 수 있는 예측되었던 반환값인 경우.</returns>
        public virtual string RetrieveStatistics(string ConsumerID, UnifiedPOS.ElectronicJournal.V1_4.StatisticList StatisticsBuffer)
        {
            // The two catch clauses split device errors from everything else. A
            // PosControlException becomes a typed SOAP fault, and any other exception is logged
            // and rethrown unchanged.
            try
            {
                // The lambda below captures ret and assigns it. The method returns whatever the
                // lambda has stored by the time ExecuteOnWorkerThread returns, so ret stays null
                // if the lambda never assigns it.
                string ret = null;

                // The consumer ID selects the session, and with it the device and the worker
                // thread used for every device call in this method.
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                // Gets the session's device as the ElectronicJournal type, which
                                // exposes the single-name, category and array overloads of
                                // RetrieveStatistics.
                                Microsoft.PointOfService.ElectronicJournal device = ConcretizationDevice(sessionContext.Device);

                                // Only the Name of each entry is used here. Any Value carried in
                                // the incoming list plays no part in a retrieval.
                                List<string> statisticNameList = new List<string>();
                                foreach (var item in StatisticsBuffer)
                                {
                                    statisticNameList.Add(item.Name);
                                }
                                // Chooses the device overload from the number of names. No names
                                // calls the parameterless RetrieveStatistics. One name goes to the
                                // inner switch. Two or more go to the array overload, for example
                                // ["A","B"] becomes RetrieveStatistics(new[]{"A","B"}).
                                switch (statisticNameList.Count)
                                {
                                    case 0:
                                        ret = device.RetrieveStatistics();
                                        break;
                                    case 1:
                                        string s = statisticNameList[0];
                                        // The category markers are recognized only when the name
                                        // is the sole entry. "" asks for all categories, "M_" for
                                        // manufacturer statistics and "U_" for unified statistics.
                                        switch (s)
                                        {
                                            case "":
                                                ret = device.RetrieveStatistics(StatisticCategories.All);
                                                break;
                                            case "M_":
                                                ret = device.RetrieveStatistics(StatisticCategories.Manufacturer);
                                                break;
                                            case "U_":
                                                ret = device.RetrieveStatistics(StatisticCategories.Unified);
                                                break;
                                            default:
                                                // Any other single name is read as one statistic
                                                // with RetrieveStatistic, the singular method, using
                                                // the name exactly as given.
                                                ret = device.RetrieveStatistic(s);
                                                break;
                                        }
                                        break;
                                    default:
                                        // With two or more names, "", "M_" or "U_" are not turned
                                        // into categories. They are passed in the array like any
                                        // other name.
                                        ret = device.RetrieveStatistics(statisticNameList.ToArray());
                                        break;
                                }
                            }));
                // Returns the XML statistics string produced by the device call, or null if the
                // lambda assigned nothing.
                return ret;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                // Maps the device error code to the service enum through the Convert indexer.
                // ErrorCodeExtended is copied as is, and the exception message becomes the fault
                // reason.
                fault.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                // A bare throw keeps the original stack trace after the exception has been logged.
                throw;
            }
        }

        /// statistic 값을 설정합니다.
        /// 
        /// For information on usage, refer to "UpdateStatistics".<br/>
        /// <br/>
        /// <b>Required</b>
        /// <br/><br/>Consumer에 대한 식별자입니다.
        /// <param name="ConsumerID">This parameter is a consumer identifier.</param><br/>
        /// <br/><br/>JavaPOS statistics. String of "&lt;name,value;&gt;*" pairs are expected, where:
        /// &lt;name&gt; is the name of the statistic
        /// &lt;value&gt; is the value of the statistic as a string
        /// Input: As in [in/out] StatisticsBuffer.
        /// Output: N/A
        /// Default : empty
        /// Type : String
        /// Minimum length: 0
        /// Maximum length: 4096
        /// Enconding : UTF-8
        /// <param name="StatisticsBuffer">This parameter is a string of &lt;name,value;&gt; pairs. </param><br/>
        public virtual void UpdateStatistics(string ConsumerID, UnifiedPOS.ElectronicJournal.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                // Same session lookup as RetrieveStatistics. The device update below also runs on
                // that session's DeviceThread worker.
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                Microsoft.PointOfService.ElectronicJournal device = ConcretizationDevice(sessionContext.Device);

                                // Each incoming entry becomes a Statistic pair. Unlike retrieval,
                                // both Name and Value are used.
                                List<Microsoft.PointOfService.Statistic> list = new List<Microsoft.PointOfService.Statistic>();
                                foreach (var item in StatisticsBuffer)
                                {
                                    list.Add(new Microsoft.PointOfService.Statistic(item.Name, item.Value));
                                }
                                // Dispatches on count as RetrieveStatistics does. For example, a
                                // single entry ("U_", "5") becomes
                                // UpdateStatistics(StatisticCategories.Unified, "5"), while two
                                // entries go to the array overload.
                                switch (list.Count)
                                {
                                    case 0:
                                        // An empty buffer still calls the array overload, with an
                                        // empty array. RetrieveStatistics instead uses the
                                        // parameterless overload for this case.
                                        device.UpdateStatistics(list.ToArray());
                                        break;
                                    case 1:
                                        Microsoft.PointOfService.Statistic s = list[0];
                                        // The category markers apply only to a lone entry. Its
                                        // Value is then applied to every statistic in the chosen
                                        // category: all, manufacturer or unified.
                                        switch (s.Name)
                                        {
                                            case "":
                                                device.UpdateStatistics(StatisticCategories.All, s.Value);
                                                break;
                                            case "M_":
                                                device.UpdateStatistics(StatisticCategories.Manufacturer, s.Value);
                                                break;
                                            case "U_":
                                                device.UpdateStatistics(StatisticCategories.Unified, s.Value);
                                                break;
                                            default:
                                                // Any other single name updates just that statistic,
                                                // through the singular UpdateStatistic.
                                                device.UpdateStatistic(s.Name, s.Value);
                                                break;
                                        }
                                        break;
                                    default:
                                        // With several entries, each pair is passed through
                                        // unchanged, so marker names are treated as plain
                                        // statistic names here.
                                        device.UpdateStatistics(list.ToArray());
                                        break;
                                }
                            }));
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                // Same translation as in RetrieveStatistics: the error code is mapped through
                // Convert, the extended code is copied, and the fault is thrown to the caller.
                fault.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// 펌웨어버전을 비교합니다.
        /// 
        /// For information on usage, refer to "CompareFirmwareVersion".<br/>
        /// <br/>
        /// <b>Required</b>
        /// <br/><br/>Consumer에 대한 식별자입니다.
        /// <param name="ConsumerID">This parameter is a consumer identifier.</param><br/>
        /// <br/><br/>Fully qualified path and filename of the firmware file.
        /// Input : As in [in] pFirmwareFileName.
        /// Output : N/A
        /// Default : N/A
        /// Type : String
        /// Minimum Length: 0
        /// Maximum Length: 255
        /// Enconding : UTF-8
        /// <param name="FirmwareFileName">This parameter is a firmware filename.</param><br/>
        /// <returns>0 : The firmware upgrade is required because the firmware versions are different.-------------------------------------------1 : The firmware upgrade is no required because the firmware versions are the same.-------------------------------------------2 : The firmware upgrade is required because the firmware versions are different. However, the model of the firmware file is invalid.-------------------------------------------3 : The firmware upgrade is impossible because of format error of the firmware file.-------------------------------------------4 : The firmware upgrade is impossible due to comparison firmware module failure.</returns>
        public virtual UnifiedPOS.ElectronicJournal.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // The result starts as FirmwareFileFormatError. That is the value returned if the
                // callback below never assigns a comparison result.
                UnifiedPOS.ElectronicJournal.V1_4.CompareFirmwareResult result = UnifiedPOS.ElectronicJournal.V1_4.CompareFirmwareResult.FirmwareFileFormatError;
                // The helper receives the firmware name and a true flag, and passes a temporary
                // file name to the callback. UpdateFirmware passes false to the same helper.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, (tempFileName) =>
                {
                    // The session is looked up inside the callback, so the device call only
                    // happens once a temporary file name is available.
                    ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(
                                new WorkerThreadHolder.TargetMethod(() =>
                                {
                                    // The temporary name is recorded on the session before the
                                    // device call. It is therefore listed even when the comparison
                                    // throws.
                                    sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                    // The device's comparison result goes through the Convert
                                    // indexer and is cast to the service's CompareFirmwareResult
                                    // enum.
                                    result = (UnifiedPOS.ElectronicJournal.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                                }));
                });
                // Returns the mapped comparison, or FirmwareFileFormatError if nothing was
                // assigned.
                return result;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// 펌웨어를 업데이트합니다.
        /// 
        /// For information on usage, refer to "UpdateFirmware".<br/>
        /// <br/>
        /// <b>Required</b>
        /// <br/><br/>Consumer에 대한 식별자입니다.
        /// <param name="ConsumerID">This parameter is a consumer identifier.</param><br/>
        /// <br/><br/>Fully qualified path and filename of the firmware file.
        /// Input : As in [in] pFirmwareFileName.
        /// Output : N/A
        /// Default : N/A
        /// Type : String
        /// Minimum Length:  0
        /// Maximum Length: 255
        /// Enconding : UTF-8
        /// <param name="FirmwareFileName">This parameter is a firmware filename.</param><br/>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // Follows the same temporary-file pattern as CompareFirmwareVersion, but with a
                // false flag and no result to return.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, (tempFileName) =>
                {
                    ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(
                                new WorkerThreadHolder.TargetMethod(() =>
                                {
                                    // Records the temporary file on the session before the update
                                    // starts, so the name is kept whether or not UpdateFirmware
                                    // succeeds.
                                    sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                    ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                                }));
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// Getter of WSPOS service Version
        /// For information on usage, see about "wspos_jpos_announce.pdf".
        /// <br/>
        /// <b>Required</b>
        /// <returns>version number</returns>
        public virtual UnifiedPOS.ElectronicJournal.V1_4.UposVersion GetWSPOSVersion()
        {
            // Returns the stored _wsposVersion without touching a session or the device, which is
            // why no ConsumerID is needed.
            return _wsposVersion;
        }

        ///
        /// For information on usage, refer to "SessionContext_ServiceDataEvent".
        /// 
        protected override void SessionContext_ServiceDataEvent(object sender, DataEventArgs e)
        {
            try
            {
                // The sender is the session that raised the event. The busy flag set here is
                // cleared in the finally block on every path.
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                // The Count check and the Dequeue are done under the lock so they stay paired. At
                // most one queued file is uploaded per data event, and the upload finishes before
                // the event is forwarded. A failed upload is logged and the event is still
                // forwarded.
                lock (sessionContext.TempFileUploadUriPairs)
                {
                    if (sessionContext.TempFileUploadUriPairs.Count > 0)
                    {
                        TempFileUploadUriPair tempFileUploadUri = sessionContext.TempFileUploadUriPairs.Dequeue();
                        try
                        {
                            // The WebClient is disposed right after the upload. UploadFile sends
                            // the temporary file to the paired UploadUri.
                            using (WebClient ws = new WebClient())
                            {
                                ws.UploadFile(tempFileUploadUri.UploadUri, tempFileUploadUri.TempFileName);
                            }
                        }
                        catch (Exception ex)
                        {
                            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                        }
                    }
                }

                // A consumer event port means the JavaPOS callback path. Without one, the event is
                // handed to a SmartDeviceApp2 client through the session's signals.
                if (sessionContext.ConsumerEventPort != null)
                {
                    #region Using JavaPOS

                    // The consumer call runs on its own thread, but the Join below makes this
                    // handler wait until that thread, including all retries, has finished.
                    Thread thread = new Thread(new ThreadStart(() =>
                    {
                        UnifiedPOS.ElectronicJournalEvents.V1_4.ElectronicJournalEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        // Retry
                        bool retry = false;
                        do
                        {
                            retry = false;
                            try
                            {
                                // When the consumer asked for event properties, their values are
                                // sent along with a DataContainedEvent. Otherwise a plain
                                // DataEvent is sent.
                                if (sessionContext.EventRequestProperties != null)
                                {
                                    Microsoft.PointOfService.ElectronicJournal device = ConcretizationDevice(sessionContext.Device);
                                    Type type = device.GetType();

                                    UnifiedPOS.ElectronicJournalEvents.V1_4.ParameterList parameterList = new UnifiedPOS.ElectronicJournalEvents.V1_4.ParameterList();
                                    foreach (string eventRequestProperty in sessionContext.EventRequestProperties)
                                    {
                                        // Reads each requested property by name through reflection
                                        // on the device's runtime type. For example, "DataCount"
                                        // adds device.DataCount under that key. A name with no
                                        // public property makes GetProperty return null, so this
                                        // line throws and the loop ends without a retry.
                                        object value = type.GetProperty(eventRequestProperty).GetValue(device, null);
                                        parameterList.Add(eventRequestProperty, value);
                                    }
                                    UnifiedPOS.ElectronicJournalEvents.V1_4.DataContainedEventData additional = consumerEventPort.DataContainedEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status, parameterList);
                                    if (additional.CallClearInputProperties)
									{
                                    }
                                    // The consumer's reply can ask for data events to be
                                    // re-enabled on the device, and that is done here.
                                    if (additional.SetDataEventEnabled)
                                    {
                                        device.DataEventEnabled = true;
                                    }
                                }
                                else
                                {
                                    // Without requested properties, only the event identity,
                                    // timestamp and status are forwarded.
                                    consumerEventPort.DataEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only TimeoutException and EndpointNotFoundException cause a
                                // retry. While the session stays open, the loop repeats with no
                                // delay and no limit. Any other exception ends the loop without
                                // being logged here.
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    // A closed session stops the retries, so a handler for a
                                    // session that has gone away does not loop forever.
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    }));
                    // Start followed at once by Join. The event source stays blocked until the
                    // consumer has been notified or the loop has given up.
                    thread.Start();
                    thread.Join();

                    #endregion
                }
                else
                {
                    #region Using SmartDeviceApp2

                    // The event args are stored on the session before DeviceEventHappened is
                    // signalled, so whoever wakes on the signal can read them.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    
                    // Wait returns true only if SetEventResponseCalled is set within
                    // EventResponseTimeout. After a timeout, the event passes with no follow-up
                    // action.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        if (sessionContext.EventRequestProperties != null)
                        {
                            if (sessionContext.CallClearInputProperties)
							{
                            }
                            // In this path, the re-enable request comes from flags stored on the
                            // session rather than from a reply object.
                            if (sessionContext.SetDataEventEnabled)
                            {
                                ConcretizationDevice(sessionContext.Device).DataEventEnabled = true;
                            }
                        }
                    }

                    #endregion
                }
            }
            catch (ObjectDisposedException ex)
            {
                // Both catch clauses only log, so no exception from handling reaches the device's
                // event source.
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                // Clears the busy flag even when handling failed, re-reading the session from
                // sender because the try-block variable is out of scope here.
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        ///
        /// For information on usage, refer to "SessionContext_ServiceDirectIOEvent".
        /// 
        protected override void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    #region Using JavaPOS

                    Thread thread = new Thread(new ThreadStart(() =>
                    {
                        UnifiedPOS.ElectronicJournalEvents.V1_4.ElectronicJournalEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        // Retry
                        bool retry = false;
                        do
                        {
                            retry = false;
                            try
                            {
                                // The event object is treated as a string and converted to an ARTS
                                // binary form, using the session's IsLegacySO and
                                // CodePageConversion settings, before it is sent.
                                string obj = (string)e.Object;
                                string artsBinaryObject = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, obj);
                                UnifiedPOS.ElectronicJournalEvents.V1_4.DirectIOData directIOData = consumerEventPort.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, artsBinaryObject);
                                // The consumer's Data and Obj are written back into the event
                                // args, with Obj converted back from ARTS binary. This lets the
                                // device see values the consumer changed.
                                e.Data = directIOData.Data;
                                e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)directIOData.Obj);
                            }
                            catch (Exception ex)
                            {
                                // Same retry rule as the data event: only network timeouts retry,
                                // a closed session stops the loop, and other errors leave e
                                // unchanged.
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    }));
                    thread.Start();
                    thread.Join();

                    #endregion
                }
                else
                {
                    #region Using SmartDeviceApp2

                    // The event args are stored on the session first, then the waiting
                    // SmartDeviceApp2 side is signalled.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();

                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // The response stored on the session is read as DirectIOData, and its Data
                        // and converted Obj overwrite the event's values.
                        UnifiedPOS.ElectronicJournal.V1_4.DirectIOData deviceEventResponse = sessionContext.DeviceEventResponse as UnifiedPOS.ElectronicJournal.V1_4.DirectIOData;
                        e.Data = deviceEventResponse.Data;
                        e.Object = base.ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)deviceEventResponse.Obj);
                    }

                    #endregion
                }
            }
            catch (ObjectDisposedException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        ///
        /// For information on usage, refer to "SessionContext_ServiceErrorEvent".
        /// 
        protected override void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    #region Using JavaPOS

                    Thread thread = new Thread(new ThreadStart(() =>
                    {
                        UnifiedPOS.ElectronicJournalEvents.V1_4.ElectronicJournalEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        // Retry
                        bool retry = false;
                        do
                        {
                            retry = false;
                            try
                            {
                                // The error code, locus and proposed response are each mapped
                                // through EventConvert into the consumer's enum types. The
                                // consumer's chosen response is mapped back and stored in
                                // e.ErrorResponse.
                                UnifiedPOS.ElectronicJournalEvents.V1_4.ErrorResponse errorResponse = consumerEventPort.ErrorEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, (UnifiedPOS.ElectronicJournalEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode], e.ErrorCodeExtended, (UnifiedPOS.ElectronicJournalEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus], (UnifiedPOS.ElectronicJournalEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[errorResponse];
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // After a timeout on a closed session, ErrorResponse is
                                        // set to Clear before the loop ends. A non-network failure
                                        // leaves ErrorResponse as the device supplied it.
                                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                                        break;
                                    }
                                    LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    }));
                    thread.Start();
                    thread.Join();

                    #endregion
                }
                else
                {
                    #region Using SmartDeviceApp2

                    // Event args are published on the session before the signal, so the
                    // SmartDeviceApp2 side can read them.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();

                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // The session's response is cast directly to the service's ErrorResponse
                        // and mapped through EventConvert to the device enum.
                        UnifiedPOS.ElectronicJournal.V1_4.ErrorResponse deviceEventResponse = (UnifiedPOS.ElectronicJournal.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
                        e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[deviceEventResponse];
                    }
                    else
                    {
                        // If no response arrives within EventResponseTimeout, the error response
                        // defaults to Clear.
                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                    }

                    #endregion
                }
            }
            catch (ObjectDisposedException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        ///
        /// For information on usage, refer to "SessionContext_ServiceOutputCompleteEvent".
        /// 
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, OutputCompleteEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    #region Using JavaPOS

                    Thread thread = new Thread(new ThreadStart(() =>
                    {
                        UnifiedPOS.ElectronicJournalEvents.V1_4.ElectronicJournalEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        // Retry
                        bool retry = false;
                        do
                        {
                            retry = false;
                            try
                            {
                                // Only the OutputId is forwarded. The consumer returns nothing, so
                                // e is never changed.
                                consumerEventPort.OutputCompleteEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.OutputId);
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    }));
                    thread.Start();
                    thread.Join();

                    #endregion
                }
                else
                {
                    #region Using SmartDeviceApp2

                    // Publishes the args and signals, in the same order as the other
                    // SmartDeviceApp2 branches.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();

                    // Waits for the client's acknowledgement but ignores the result. Either way
                    // the handler returns after at most EventResponseTimeout, and there is no
                    // response to apply.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);

                    #endregion
                }
            }
            catch (ObjectDisposedException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        ///
        /// For information on usage, refer to "SessionContext_ServiceStatusUpdateEvent".
        /// 
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    #region Using JavaPOS

                    Thread thread = new Thread(new ThreadStart(() =>
                    {
                        UnifiedPOS.ElectronicJournalEvents.V1_4.ElectronicJournalEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        // Retry
                        bool retry = false;
                        do
                        {
                            retry = false;
                            try
                            {
                                // Forwards the device status code as is, with no reply to apply
                                // back to e.
                                consumerEventPort.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                            }
                            catch (Exception ex)
                            {
                                // Same retry rule as the other handlers: timeouts and missing
                                // endpoints retry until the session is closed, and anything else
                                // ends the loop.
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    }));
                    thread.Start();
                    thread.Join();

                    #endregion
                }
                else
                {
                    #region Using SmartDeviceApp2

                    // The event args are stored on the session before the signal, so the
                    // SmartDeviceApp2 side can read them.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();

                    // As with output complete, the wait only bounds how long the handler blocks.
                    // Its boolean result is not used.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);

                    #endregion
                }
            }
            catch (ObjectDisposedException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
    }
}
