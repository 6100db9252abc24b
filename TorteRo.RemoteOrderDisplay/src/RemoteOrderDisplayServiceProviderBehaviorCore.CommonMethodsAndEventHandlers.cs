/*
 * Forwards remote order display service calls, keyed by consumer ID, to that consumer's device on
 * the session's worker thread, and passes device events back to the consumer. Each service method
 * looks up the session context and runs the device call through
 * DeviceThread.ExecuteOnWorkerThread. A PosControlException is turned into a FaultException
 * carrying a UposException whose code is mapped through Convert; any other exception is logged and
 * rethrown. Each event handler marks UPOSEventHandlingOnGoing while it runs. When a consumer event
 * port is set, the handler calls that port on a joined thread and retries on network timeouts.
 * When no port is set, it hands the event to the session, signals DeviceEventHappened, and waits
 * up to EventResponseTimeout for SetEventResponseCalled. Release freezes events and calls
 * WaitForEventHandlerReturned before releasing the device, so it depends on that flag being kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using UnifiedPOS.RemoteOrderDisplayEvents.V1_4;
using UnifiedPOS.RemoteOrderDisplay.V1_4;
using System.Threading;
using System.ServiceModel.Channels;

namespace TorteRo.RemoteOrderDisplay
{
    public partial class RemoteOrderDisplayServiceProviderBehaviorCore : TorteRo.Common.ServiceProviderBehavior
    {
        #region Service interface method implement (call Device method)

        /// <summary>
        /// Claims the device of the session for ConsumerID, passing Timeout through unchanged, on
        /// that session's worker thread. The catch blocks follow the same pattern in every service
        /// method here. A PosControlException becomes a FaultException&lt;UposException&gt;. Any
        /// other exception is logged and rethrown as is.
        /// </summary>
        public virtual void Claim(string ConsumerID, Int32 Timeout)
        {
            try
            {
                // The session lookup is inside the try, so a failed lookup is also logged before
                // it leaves the method.
                var sessionContext = GetSessionContext(ConsumerID);
                // In every method here, the device is reached only through the session's worker
                // thread, never from the calling thread.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                // The exception is logged before it is translated, so the original platform error
                // stays in the log.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException uposEx = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                // Convert is indexed by the platform error code, and its result is cast to the
                // UnifiedPOS ErrorCode enum. The extended code is copied as is.
                uposEx.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposEx.ErrorCodeExtended = e.ErrorCodeExtended;
                // The UposException goes out as the fault detail, and the platform message becomes
                // the fault reason.
                throw new System.ServiceModel.FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(uposEx, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                // The bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Sends a DirectIO command to the device. Obj is converted from ARTS binary to a string
        /// before the call, and the returned Object is converted back to ARTS binary. Both
        /// conversions use the session's IsLegacySO and CodePageConversion settings. Data comes
        /// back unchanged from whatever the device returned.
        /// </summary>
        public virtual UnifiedPOS.RemoteOrderDisplay.V1_4.DirectIOData DirectIO(string ConsumerID, Int32 Command ,Int32 Data , object Obj)
        {
            UnifiedPOS.RemoteOrderDisplay.V1_4.DirectIOData result;

            try
            {
                // This placeholder is replaced inside the delegate. It is read only after the
                // worker call has returned.
                Microsoft.PointOfService.DirectIOData directIOData = new Microsoft.PointOfService.DirectIOData();

                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // Obj has to be a string, or the cast throws. It is converted from ARTS binary
                    // for the device, and the reply back to ARTS binary, using the session's
                    // legacy and code page settings.
                    string objString = (string)Obj;
                    string objSOConvert = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, objString);

                    // Command and Data go to the device unchanged. Only the object argument is
                    // converted.
                    directIOData = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, objSOConvert);

                });

                // The reply is converted back on the calling thread, after the worker call.
                // directIOData.Object is cast to string, so a non-string object from the device
                // throws InvalidCastException here, which is logged and rethrown.
                result = new UnifiedPOS.RemoteOrderDisplay.V1_4.DirectIOData()
                {
                    Data = directIOData.Data,
                    Obj = base.ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)directIOData.Object),
                };
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException uposEx = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                uposEx.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposEx.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(uposEx, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
            // result is always assigned when this line is reached, because every catch block above
            // throws.
            return result;
        }

        /// <summary>
        /// Releases the device for the session. Events are frozen first and running handlers are
        /// waited on, then the device is released and the session's async temporary files are
        /// deleted. Finally the caller's FreezeEvents setting is restored.
        /// </summary>
        public virtual void Release(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // The current FreezeEvents value is saved so the finally block can put it back
                    // instead of leaving events frozen.
                    var freezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                    // FreezeEvents is set before waiting, so the wait and the release happen while
                    // event delivery is held back.
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
                    // This wait has to come before Release. A handler that is still running uses
                    // sessionContext.Device.
                    WaitForEventHandlerReturned(sessionContext);
                    try
                    {
                        ConcretizationDevice(sessionContext.Device).Release();
                        // The temporary files are deleted only if Release returned normally. If
                        // Release throws, this step is skipped.
                        DeleteAsyncTemporaryFiles(sessionContext);
                    }
                    finally
                    {
                        // The earlier FreezeEvents value is put back even if Release or the
                        // after-release step throws.
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = freezeEvents;
                    }
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException uposEx = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                uposEx.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposEx.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(uposEx, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Resets device statistics named in StatisticsBuffer. The overload is chosen by how many
        /// names there are. With no entries, the parameterless ResetStatistics is called. With
        /// exactly one entry, a name matching one of the three special cases selects a whole
        /// StatisticCategories value, and any other name goes to ResetStatistic. With two or more
        /// entries, every name is passed in one array.
        /// </summary>
        public virtual void ResetStatistics(string ConsumerID, UnifiedPOS.RemoteOrderDisplay.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    Microsoft.PointOfService.RemoteOrderDisplay device = ConcretizationDevice(sessionContext.Device);
                    List<string> statisticStringList = new List<string>();
                    // Only each entry's Name is used here. A Value in the buffer is ignored by a
                    // reset.
                    foreach (UnifiedPOS.RemoteOrderDisplay.V1_4.Statistic statistic in StatisticsBuffer)
                    {
                        statisticStringList.Add(statistic.Name);
                    }
                    // Example: a buffer with one entry named "U_" takes case 1 and resets the Upos
                    // category. A buffer with two entries named "U_" and "M_" takes the default
                    // branch and passes both as literal names.
                    switch (statisticStringList.Count)
                    {
                        case 0:
                            device.ResetStatistics();
                            break;
                        case 1:
                            var c = statisticStringList[0];
                            switch (c)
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
                                    // A single name that is not one of the special cases resets
                                    // just that statistic.
                                    device.ResetStatistic(c);
                                    break;
                            }
                            break;
                        default:
                            // With two or more names, the category keys are not mapped and go to
                            // the device as ordinary names.
                            device.ResetStatistics(statisticStringList.ToArray());
                            break;
                    }
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException uposEx = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                uposEx.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposEx.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(uposEx, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

        }

        /// <summary>
        /// Returns the device's statistics text for the names in StatisticsBuffer. The overload is
        /// chosen the same way as in ResetStatistics: no entries means the parameterless call, one
        /// entry may select a category or a single statistic, and several entries are passed as an
        /// array.
        /// </summary>
        public virtual string RetrieveStatistics(string ConsumerID, UnifiedPOS.RemoteOrderDisplay.V1_4.StatisticList StatisticsBuffer)
        {
            string result;
            try
            {
                // This local is written inside the worker delegate and read after
                // ExecuteOnWorkerThread returns. It stays null only if no branch assigned it.
                string statisticsXMLDoc = null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    Microsoft.PointOfService.RemoteOrderDisplay device = ConcretizationDevice(sessionContext.Device);
                    List<string> statisticStringList = new List<string>();
                    foreach (UnifiedPOS.RemoteOrderDisplay.V1_4.Statistic statistic in StatisticsBuffer)
                    {
                        statisticStringList.Add(statistic.Name);
                    }
                    // Example: one entry named "M_" returns RetrieveStatistics for the
                    // Manufacturer category. One entry with any other name returns
                    // RetrieveStatistic for that name alone.
                    switch (statisticStringList.Count)
                    {
                        case 0:
                            statisticsXMLDoc = device.RetrieveStatistics();
                            break;
                        case 1:
                            var c = statisticStringList[0];
                            switch (c)
                            {
                                case "":
                                    statisticsXMLDoc = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.All);
                                    break;
                                case "M_":
                                    statisticsXMLDoc = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    statisticsXMLDoc = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
                                    break;
                                default:
                                    statisticsXMLDoc = device.RetrieveStatistic(c);
                                    break;
                            }
                            break;
                        default:
                            // With several names, every name, including any category key, is
                            // passed to the device as a literal statistic name.
                            statisticsXMLDoc = device.RetrieveStatistics(statisticStringList.ToArray());
                            break;
                    }
                });

                // result is copied out here so the return after the try/catch sees the device's
                // answer.
                result = statisticsXMLDoc;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException uposEx = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                uposEx.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposEx.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(uposEx, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Writes new statistic values to the device. Each buffer entry is copied into a platform
        /// Statistic with its Name and Value. A single entry may target a whole category with its
        /// value. Otherwise the list is passed as an array.
        /// </summary>
        public virtual void UpdateStatistics(string ConsumerID, UnifiedPOS.RemoteOrderDisplay.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    Microsoft.PointOfService.RemoteOrderDisplay device = ConcretizationDevice(sessionContext.Device);
                    List<Microsoft.PointOfService.Statistic> statisticList = new List<Microsoft.PointOfService.Statistic>();
                    foreach (UnifiedPOS.RemoteOrderDisplay.V1_4.Statistic statistic in StatisticsBuffer)
                    {
                        // Unlike reset and retrieve, Value is carried across here, because the
                        // update overloads need it.
                        statisticList.Add(new Microsoft.PointOfService.Statistic(statistic.Name,statistic.Value));
                    }
                    switch (statisticList.Count)
                    {
                        case 0:
                            // With no entries, an empty array is passed to the array overload.
                            // Reset and retrieve call a parameterless overload in this case
                            // instead.
                            device.UpdateStatistics(statisticList.ToArray());
                            break;
                        case 1:
                            var c = statisticList[0];
                            // The single entry's Name picks the target and its Value is applied.
                            // Example: one entry named "M_" with value 0 calls
                            // UpdateStatistics(Manufacturer, 0).
                            switch (c.Name)
                            {
                                case "":
                                    device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.All, c.Value);
                                    break;
                                case "M_":
                                    device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer, c.Value);
                                    break;
                                case "U_":
                                    device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Upos, c.Value);
                                    break;
                                default:
                                    // Any other single name updates only that statistic, with the
                                    // entry's value.
                                    device.UpdateStatistic(c.Name, c.Value);
                                    break;
                            }
                            break;
                        default:
                            // With several entries, every pair, category keys included, goes to
                            // the device as named statistics.
                            device.UpdateStatistics(statisticList.ToArray());
                            break;
                    }
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException uposEx = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                uposEx.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposEx.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(uposEx, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Compares the device firmware with the firmware named by FirmwareFileName.
        /// UriToTempFileHelper is given that name and the flag true, and calls back with a
        /// temporary file name. That file is then compared on the worker thread. The platform
        /// result is mapped through Convert into the UnifiedPOS enum.
        /// </summary>
        public virtual UnifiedPOS.RemoteOrderDisplay.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            UnifiedPOS.RemoteOrderDisplay.V1_4.CompareFirmwareResult result;

            try
            {
                // Unknown is preset so the method has a value to return if the callback never
                // assigns one.
                result = UnifiedPOS.RemoteOrderDisplay.V1_4.CompareFirmwareResult.Unknown;

                Common.UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, delegate (string tempFileName)
                {
                    // The session is looked up inside the callback, so the lookup happens only
                    // once the helper has produced the temporary file name.
                    var sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                    {
                        // The temporary file is recorded for deletion when the device is closed.
                        // It is recorded before the device call, so it stays listed even if the
                        // comparison throws.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // The device's comparison result indexes Convert, and that value is cast
                        // to the UnifiedPOS CompareFirmwareResult.
                        result = (UnifiedPOS.RemoteOrderDisplay.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                    });
                });

            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException uposEx = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                uposEx.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposEx.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(uposEx, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Updates the device firmware from FirmwareFileName, following the same temporary-file
        /// path as CompareFirmwareVersion. The helper gets false where CompareFirmwareVersion
        /// passes true, and nothing is returned.
        /// </summary>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                Common.UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, delegate (string tempFileName)
                {
                    var sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                    {
                        // As in CompareFirmwareVersion, the file is queued for deletion at close
                        // before the device uses it.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                    });
                });


            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException uposEx = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                uposEx.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposEx.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(uposEx, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the stored _wsposVersion field. This method has no session lookup, worker thread
        /// or exception translation.
        /// </summary>
        public virtual UnifiedPOS.RemoteOrderDisplay.V1_4.UposVersion GetWSPOSVersion()
        {
            return _wsposVersion;
        }

        #endregion

        #region Handle of Event Notify

        /// <summary>
        /// Passes a device data event to the consumer. With a consumer event port, the event is
        /// sent on a joined thread as either DataContainedEvent or DataEvent, with retries on
        /// network timeouts. Without a port, the event is handed to the session, which waits for a
        /// response. In both modes, DataEventEnabled may be turned back on as the response asks.
        /// The handler swallows and logs all exceptions, so the device's event raise never sees
        /// one.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
        {
            try
            {
                // The handler relies on sender being the session context that raised the event.
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                // This flag stays true until the finally block. It lets other code, such as the
                // wait in Release, see that a handler is running.
                sessionContext.UPOSEventHandlingOnGoing = true;

                #region Regard that only callback service is bind if ConsumerEventPort property is set
                if (sessionContext.ConsumerEventPort != null)
                {
                    // The work runs on a new thread, but Join below blocks this handler until
                    // every send and retry has finished. The device's event therefore waits for
                    // the consumer.
                    Thread eventNotifyThread = new Thread(delegate ()
                    {
                        UnifiedPOS.RemoteOrderDisplayEvents.V1_4.RemoteOrderDisplayEvent uposConsumerEvent = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        // retryEvent is cleared at the start of each pass. It is set again only by
                        // a TimeoutException or an EndpointNotFoundException. Retries start at
                        // once, with no delay between attempts.
                        bool retryEvent = false;
                        do
                        {
                            retryEvent = false;
                            try
                            {
                                // When the session has a list of requested properties, their
                                // current values are read from the device and sent along with the
                                // event. Otherwise, only the event fields are sent.
                                if (sessionContext.EventRequestProperties != null)
                                {
                                    #region specified properties notify
                                    Microsoft.PointOfService.RemoteOrderDisplay device = ConcretizationDevice(sessionContext.Device);

                                    Type deviceType = device.GetType();

                                    UnifiedPOS.RemoteOrderDisplayEvents.V1_4.ParameterList parameterList = new UnifiedPOS.RemoteOrderDisplayEvents.V1_4.ParameterList();

                                    foreach (string propertyName in sessionContext.EventRequestProperties)
                                    {
                                        // Properties are looked up by name on the device's runtime
                                        // type. An unknown name makes GetProperty return null, so
                                        // GetValue throws, and the catch below then ends the loop
                                        // without sending the event.
                                        var proper = deviceType.GetProperty(propertyName);

                                        var properValue = proper.GetValue(device, null);

                                        // Each pair holds the requested property name and its
                                        // current value, in the order of EventRequestProperties.
                                        parameterList.Add(propertyName, properValue);
                                    }

                                    var uposEvent = uposConsumerEvent.DataContainedEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                        e.EventId, e.TimeStamp, e.Status, parameterList);

                                    // The platform clears DataEventEnabled when it raises a data
                                    // event. Setting it here re-enables data events only when the
                                    // consumer's reply asks for it.
                                    if (uposEvent.SetDataEventEnabled == true)
                                    {
                                        device.DataEventEnabled = true;
                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region simple notify
                                    uposConsumerEvent.DataEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                        e.EventId, e.TimeStamp, e.Status);
                                    #endregion
                                }
                            }
                            catch (Exception er)
                            {
                                // Only network timeouts and unreachable endpoints are retried. Any
                                // other failure ends the loop, and the event is lost without a log
                                // entry.
                                if (er is TimeoutException || er is EndpointNotFoundException)
                                {
                                    retryEvent = true;
                                    // A closed session stops the retries, so a dead consumer
                                    // cannot keep this thread, and the joined handler, running
                                    // forever.
                                    if (sessionContext.IsClosed == true)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    // This break ends the do-while loop, not just the catch block.
                                    break;
                                }
                            }
                        }
                        while (retryEvent == true);

                    });

                    eventNotifyThread.Start();

                    eventNotifyThread.Join();
                }
                #endregion
                #region Regard that only send event to other main thread and wait for the response if ConsumerEventPort property is not set
                else
                {
                    // In this mode, the event arguments are stored on the session for another
                    // thread to read, and DeviceEventHappened tells that thread an event is
                    // waiting.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The wait is limited by EventResponseTimeout. On timeout, nothing further is
                    // done, and DataEventEnabled stays as the platform left it.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        if (sessionContext.EventRequestProperties != null)
                        {
                            #region specified SetDataEventEnabled
                            // SetDataEventEnabled is read from the session. It holds whatever the
                            // response side stored before signalling SetEventResponseCalled.
                            if (sessionContext.SetDataEventEnabled == true)
                            {
                                ConcretizationDevice(sessionContext.Device).DataEventEnabled = true;
                            }
                            #endregion
                        }
                    }
                }
                #endregion
            }
            catch (ObjectDisposedException ode)
            {
                // A disposed object is only logged. The exception is not rethrown, just as for
                // every other exception here.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ode);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                // sender is cast again because the variable from the try block is out of scope
                // here. The flag is cleared even when the handler fails.
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Passes a device DirectIO event to the consumer and writes the consumer's reply back into
        /// e, so the device sees the new Data and Object when the handler returns. Objects go out
        /// as ARTS binary and come back as strings, using the session's conversion settings.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, Microsoft.PointOfService.DirectIOEventArgs e)
        {
            try
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                #region Regard that only callback service is bind if ConsumerEventPort property is set
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread eventNotifyThread = new Thread(delegate ()
                    {
                        UnifiedPOS.RemoteOrderDisplayEvents.V1_4.RemoteOrderDisplayEvent uposConsumerEvent = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        bool retryEvent = false;

                        do
                        {
                            retryEvent = false;
                            try
                            {
                                // e.Object must be a string. Any other type throws
                                // InvalidCastException, which the catch below treats as a
                                // non-retryable failure and ends the loop.
                                string objString = (string)e.Object;
                                string artsBinary = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, objString);

                                UnifiedPOS.RemoteOrderDisplayEvents.V1_4.DirectIOData directIOResponse = uposConsumerEvent.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                    e.EventId, e.TimeStamp, e.EventNumber, e.Data, artsBinary);

                                // The consumer's reply overwrites the event's Data and Object.
                                // Both are written only when the call succeeds, so a failed call
                                // leaves e as the device raised it.
                                e.Data = directIOResponse.Data;
                                e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion
                                    , (string)directIOResponse.Obj);
                            }
                            catch (Exception er)
                            {
                                // The retry rules are the same as for data events: retry on
                                // timeout or unreachable endpoint until the session closes.
                                if (er is TimeoutException || er is EndpointNotFoundException)
                                {
                                    retryEvent = true;
                                    if (sessionContext.IsClosed == true)
                                    {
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
                        while (retryEvent == true);

                    });

                    eventNotifyThread.Start();

                    eventNotifyThread.Join();
                }
                #endregion
                #region Regard that only send event to other main thread and wait for the response if ConsumerEventPort property is not set
                else
                {
                    // Without a port, the response is expected in DeviceEventResponse once
                    // SetEventResponseCalled is signalled within EventResponseTimeout.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        #region BinaryConvert in the response
                        // The response is read with an as cast. If it is not a DirectIOData,
                        // directIOResponse is null and the next line throws. That exception is
                        // logged by the outer catch, and e is left unchanged.
                        UnifiedPOS.RemoteOrderDisplay.V1_4.DirectIOData directIOResponse = sessionContext.DeviceEventResponse as UnifiedPOS.RemoteOrderDisplay.V1_4.DirectIOData;

                        e.Data = directIOResponse.Data;
                        // On timeout, this conversion is skipped, so the device sees the Data and
                        // Object it raised.
                        e.Object = base.ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion
                            , (string)directIOResponse.Obj);
                        #endregion
                    }

                }
                #endregion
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
        /// Passes a device error event to the consumer and sets e.ErrorResponse from the consumer's
        /// answer. The error code, locus and response are mapped both ways through EventConvert.
        /// When no answer can be obtained because of a timeout or a closed session, ErrorResponse
        /// is set to Clear.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(object sender, Microsoft.PointOfService.DeviceErrorEventArgs e)
        {
            try
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                #region Regard that only callback service is bind if ConsumerEventPort property is set
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread eventNotifyThread = new Thread(delegate ()
                    {
                        UnifiedPOS.RemoteOrderDisplayEvents.V1_4.RemoteOrderDisplayEvent uposConsumerEvent = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        bool retryEvent = false;

                        do
                        {
                            retryEvent = false;
                            try
                            {
                                // The platform's ErrorCode, ErrorLocus and ErrorResponse values
                                // each index EventConvert, and the result is cast to the event
                                // contract's enum. ErrorCodeExtended is passed unchanged.
                                UnifiedPOS.RemoteOrderDisplayEvents.V1_4.ErrorResponse uposEventResponse = uposConsumerEvent.ErrorEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                    e.EventId, e.TimeStamp, (UnifiedPOS.RemoteOrderDisplayEvents.V1_4.ErrorCode)(EventConvert[e.ErrorCode]), e.ErrorCodeExtended, 
                                    (UnifiedPOS.RemoteOrderDisplayEvents.V1_4.ErrorLocus)(EventConvert[e.ErrorLocus]),
                                    (UnifiedPOS.RemoteOrderDisplayEvents.V1_4.ErrorResponse)(EventConvert[e.ErrorResponse]));

                                // The consumer's chosen response is mapped back through
                                // EventConvert, so the device acts on the consumer's choice.
                                e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)(EventConvert[uposEventResponse]);

                            }
                            catch (Exception er)
                            {
                                if (er is TimeoutException || er is EndpointNotFoundException)
                                {
                                    retryEvent = true;
                                    if (sessionContext.IsClosed == true)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // A closed session gives up with Clear rather than keeping
                                        // the device's default response. A non-network failure
                                        // breaks without changing ErrorResponse.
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
                        while (retryEvent == true);

                    });

                    eventNotifyThread.Start();

                    eventNotifyThread.Join();
                }
                #endregion
                #region Regard that only send event to other main thread and wait for the response if ConsumerEventPort property is not set
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // The response stored on the session is cast directly to the UnifiedPOS
                        // ErrorResponse enum before it is mapped back to the platform value.
                        UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorResponse uposEventResponse = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorResponse)(sessionContext.DeviceEventResponse);

                        e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)(EventConvert[uposEventResponse]);
                    }
                    else
                    {
                        // When no response arrives within EventResponseTimeout, the error is
                        // answered with Clear.
                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                    }
                }
                #endregion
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
        /// Passes an output-complete event, with its OutputId, to the consumer. No value comes back
        /// from the consumer. The handler still holds the device's event until the notification
        /// finishes or the response wait ends.
        /// </summary>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, Microsoft.PointOfService.OutputCompleteEventArgs e)
        {

            try
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                #region Regard that only callback service is bind if ConsumerEventPort property is set
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread eventNotifyThread = new Thread(delegate ()
                    {
                        UnifiedPOS.RemoteOrderDisplayEvents.V1_4.RemoteOrderDisplayEvent uposConsumerEvent = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        bool retryEvent = false;

                        do
                        {
                            retryEvent = false;
                            try
                            {
                                // This call has no reply, so a successful call simply ends the
                                // loop.
                                uposConsumerEvent.OutputCompleteEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                    e.EventId, e.TimeStamp, e.OutputId);
                            }
                            catch (Exception er)
                            {
                                // The retry rules are the same as in the other handlers: retry on
                                // network timeout or missing endpoint until the session is closed.
                                if (er is TimeoutException || er is EndpointNotFoundException)
                                {
                                    retryEvent = true;
                                    if (sessionContext.IsClosed == true)
                                    {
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
                        while (retryEvent == true);

                    });

                    eventNotifyThread.Start();

                    eventNotifyThread.Join();
                }
                #endregion
                #region Regard that only send event to other main thread and wait for the response if ConsumerEventPort property is not set
                else
                {
                    // In this mode, the args are still stored on the session and
                    // DeviceEventHappened is still signalled, so the consumer side is told about
                    // the event the same way.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The result of the wait is ignored. The call only holds the handler until a
                    // response is signalled or EventResponseTimeout passes.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
                #endregion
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
                // The flag is cleared whatever happened in the try, so code waiting on it is not
                // blocked by a failed notification.
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        #endregion
    }
}
