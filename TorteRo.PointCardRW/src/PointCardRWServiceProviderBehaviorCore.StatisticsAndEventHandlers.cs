/*
 * Forwards UnifiedPOS statistics, firmware and version requests from a WS-POS consumer to the
 * local PointCardRW device, and relays the device's Data, DirectIO, Error, OutputComplete and
 * StatusUpdate events back to that consumer. Each request finds the caller's session by ConsumerID
 * and runs its device call through the session's DeviceThread.ExecuteOnWorkerThread. A
 * PosControlException is turned into a FaultException carrying a UposException, and any other
 * exception is logged and rethrown. Each event handler works in one of two modes. If the session
 * has a ConsumerEventPort, it calls the consumer on a helper thread and retries on network
 * timeouts. Otherwise it stores the event on the session, signals DeviceEventHappened, and waits
 * up to EventResponseTimeout on SetEventResponseCalled for the consumer's reply.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using TorteRo.Common;
using Microsoft.PointOfService;
using UnifiedPOS.PointCardRW.V1_4;
using UnifiedPOS.PointCardRWEvents.V1_4;

namespace TorteRo.PointCardRW {
    /// <summary>
    /// PointCardRW補足コンテキスト
    /// WS-POSのWCFサービス(PointCardRW)と連携して、ローカルデバイス(Microsoft.PointOfService.PointCardRW)を操作する実装
    /// </summary>
    public partial class PointCardRWServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.PointCardRW.V1_4.PointCardRW, IDisposable {
        /// <summary>
        /// Clear the value of one or more statistics.
        /// A Point of Service Control may provide statistics, see Capstatistics. This method allows a consumer application to clear the value of a single statistic, a group of statistics or all defined statistics. 
        /// </summary>
        /// <remarks>Send: protected unrestricted UpdateValidationRepository</remarks>
        /// <param name="ConsumerID">A string that identifies the consumer requesting this method. This value can affect the retrieved statistics.【In】</param>
        /// <param name="StatisticsBuffer">A list of statistics to clear.【In】</param>
        public virtual void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer) {
            // The consumer's statistic list is reduced to a list of names, and the number of names
            // decides which device overload is called.
            try {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // The device is only touched inside this lambda, which is handed to the session's
                // worker-thread runner, so every device call for the session goes through that
                // runner.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    var device = ConcretizationDevice(sessionContext.Device);
                    var resetNames = new List<string>();
                    // Only Name is read here; any Value the consumer sent in the list is ignored
                    // for a reset.
                    foreach(UnifiedPOS.PointCardRW.V1_4.Statistic statistic in StatisticsBuffer) {
                        resetNames.Add(statistic.Name);
                    }
                    // Worked cases: an empty list calls the parameterless reset; ["U_"] resets the
                    // Upos category; ["Hours"] resets that one statistic; ["U_", "M_"] has two
                    // entries and goes to the array overload with both names passed unchanged.
                    switch(resetNames.Count) {
                        case 0:
                            device.ResetStatistics();
                            break;
                        case 1:
                            string name = resetNames[0];
                            switch(name) {
                                // An empty name, or one of the "M_" and "U_" prefixes, is read as
                                // a whole category only when it is the sole entry in the list.
                                case "":
                                    device.ResetStatistics(StatisticCategories.All);
                                    break;
                                case "M_":
                                    device.ResetStatistics(StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    device.ResetStatistics(StatisticCategories.Upos);
                                    break;
                                // Any other single name is treated as one named statistic.
                                default:
                                    device.ResetStatistic(name);
                                    break;
                            }
                            break;
                        // With two or more names, none of them is given the category meaning,
                        // including "", "M_" and "U_".
                        default:
                            device.ResetStatistics(resetNames.ToArray());
                            break;
                    }
                });
            } catch(PosControlException ex) {
                // The exception is logged before its UposException is built, so the local log
                // keeps the original device error even though the consumer only receives the
                // converted fault.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // Convert maps the device's ErrorCode to the WS-POS ErrorCode. ErrorCodeExtended
                // is copied as is, and the fault's reason text is the original exception message.
                var faultEx = new UnifiedPOS.PointCardRW.V1_4.UposException();
                faultEx.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                faultEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(faultEx, ex.Message);
            } catch(Exception ex) {
                // A bare throw rethrows the original exception with its stack trace intact, and it
                // reaches WCF without being wrapped in a typed fault.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Retrieve the value of one or more statistics.
        /// A Point of Service Control may provide statistics, see the Capstatistics. This method allows a consumer application to retrieve the value of a single statistic, a group of statistics or all defined statistics.
        /// </summary>
        /// <remarks>Send: protected unrestricted UpdateValidationRepository</remarks>
        /// <param name="ConsumerID">A string that identifies the consumer requesting this method. This value can affect the retrieved statistics.【In】</param>
        /// <param name="StatisticsBuffer">A list of statistics to retrieve.【In】</param>
        /// <returns>An array of Statistic items each containing a name/value pair that represents a statistic requested for retrieval.</returns>
        public virtual string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer) {
            // The names are dispatched exactly as in ResetStatistics, but the device's string
            // result is captured and returned.
            try {
                // Result starts as null and is set only inside the worker-thread lambda. It is
                // read again after ExecuteOnWorkerThread returns.
                string result = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    var device = ConcretizationDevice(sessionContext.Device);
                    var retrieveNames = new List<string>();
                    foreach(UnifiedPOS.PointCardRW.V1_4.Statistic statistic in StatisticsBuffer) {
                        retrieveNames.Add(statistic.Name);
                    }
                    switch(retrieveNames.Count) {
                        case 0:
                            // No names requested means the device's parameterless retrieve.
                            result = device.RetrieveStatistics();
                            break;
                        case 1:
                            string name = retrieveNames[0];
                            switch(name) {
                                case "":
                                    // Worked case: a single "" entry asks for
                                    // StatisticCategories.All.
                                    result = device.RetrieveStatistics(StatisticCategories.All);
                                    break;
                                case "M_":
                                    result = device.RetrieveStatistics(StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    result = device.RetrieveStatistics(StatisticCategories.Upos);
                                    break;
                                default:
                                    result = device.RetrieveStatistic(name);
                                    break;
                            }
                            break;
                        default:
                            // Two or more names go to the device as one array and come back in a
                            // single combined string.
                            result = device.RetrieveStatistics(retrieveNames.ToArray());
                            break;
                    }
                });
                // If no branch in the lambda assigned result, the null from the start is returned.
                return result;
            } catch(PosControlException ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                var faultEx = new UnifiedPOS.PointCardRW.V1_4.UposException();
                faultEx.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                faultEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(faultEx, ex.Message);
            } catch(Exception ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Update one or more statistics.
        /// A Point of Service Control may provide statistics, see Capstatistics. This method allows a consumer application to update the value of a single statistic, a group of statistics, or all defined statistics. 
        /// </summary>
        /// <remarks>Send: protected unrestricted UpdateValidationRepository</remarks>
        /// <param name="ConsumerID">A string that identifies the consumer requesting this method. This value can affect which statistics are retrieved.【In】</param>
        /// <param name="StatisticsBuffer">A list of Statistic containing the statistical data to write.【In】</param>
        public virtual void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer) {
            // Unlike reset and retrieve, each entry carries a value, so whole name/value pairs are
            // built for the device.
            try {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    var device = ConcretizationDevice(sessionContext.Device);
                    // Each WS-POS Statistic is copied into a new
                    // Microsoft.PointOfService.Statistic, keeping its Name and Value.
                    var updateStats = new List<Microsoft.PointOfService.Statistic>();
                    foreach(UnifiedPOS.PointCardRW.V1_4.Statistic statistic in StatisticsBuffer) {
                        updateStats.Add(new Microsoft.PointOfService.Statistic(statistic.Name, statistic.Value));
                    }
                    switch(updateStats.Count) {
                        case 0:
                            // With zero entries, the array overload is still called, but with an
                            // empty array, unlike the parameterless calls that reset and retrieve
                            // make.
                            device.UpdateStatistics(updateStats.ToArray());
                            break;
                        case 1:
                            // A single entry's name picks the target. Its value is applied either
                            // to a whole category or to one named statistic.
                            Microsoft.PointOfService.Statistic stat = updateStats[0];
                            switch(stat.Name) {
                                case "":
                                    // Worked case: a single entry with name "" and value "0"
                                    // passes "0" to every statistic through
                                    // StatisticCategories.All.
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
                            // Two or more pairs are sent together, and no category prefix is
                            // interpreted.
                            device.UpdateStatistics(updateStats.ToArray());
                            break;
                    }
                });
            } catch(PosControlException ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                var faultEx = new UnifiedPOS.PointCardRW.V1_4.UposException();
                faultEx.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                faultEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(faultEx, ex.Message);
            } catch(Exception ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// ファームウエアバージョン比較
        /// </summary>
        /// <remarks>Send: protected unrestricted UpdateValidationRepository</remarks>
        /// <param name="ConsumerID">サービスを呼び出しているコンシューマーのID, または、サービスに対する登録識別子【In】</param>
        /// <param name="FirmwareFileName">分析するファームウェア・ファイルのパスと名前【In】</param>
        /// <returns>CompareFirmwareResult</returns>
        /// <exception cref="FaultException{UposException}"/>
        public virtual UnifiedPOS.PointCardRW.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName) {
            try {
                // Unknown is what the caller gets if the callback never assigns result.
                var result = UnifiedPOS.PointCardRW.V1_4.CompareFirmwareResult.Unknown;
                // The firmware location is handed to the helper, which calls the lambda with a
                // local temp file name. This method passes true as the second argument, and
                // UpdateFirmware passes false.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, (string tempFileName) => {
                    // The session is resolved inside the callback, so the session lookup runs only
                    // once the helper has produced a temp file name.
                    ISessionContext sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                        // The temp path is added to the session's list before the device call
                        // runs, so it stays recorded even if the comparison throws.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // The device's comparison result is mapped to the WS-POS
                        // CompareFirmwareResult enum through the Convert table.
                        result = (UnifiedPOS.PointCardRW.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                    });
                });
                // This returns whatever the worker lambda assigned, or Unknown if it never ran.
                return result;
            } catch(PosControlException ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                var faultEx = new UnifiedPOS.PointCardRW.V1_4.UposException();
                faultEx.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                faultEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(faultEx, ex.Message);
            } catch(Exception ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// ファームウエア更新
        /// Posprinter,MICRに対しては ErrorLocus, ErrorResponseパラメータが空文字列となっている
        /// </summary>
        /// <remarks>Send: protected unrestricted UpdateValidationRepository</remarks>
        /// <param name="ConsumerID">サービスを呼び出しているコンシューマーのID, または、サービスに対する登録識別子【In】</param>
        /// <param name="FirmwareFileName">読み込むファームウェア・ファイルのパスと名前【In】</param>
        /// <exception cref="FaultException{UposException}"/>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName) {
            try {
                // Same sequence as CompareFirmwareVersion: resolve the location to a temp file,
                // record that file on the session, then pass the temp path to the device.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, (string tempFileName) => {
                    ISessionContext sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // The device is given the local temp path, never the consumer's original
                        // FirmwareFileName.
                        ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                    });
                });
            } catch(PosControlException ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                var faultEx = new UnifiedPOS.PointCardRW.V1_4.UposException();
                faultEx.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                faultEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(faultEx, ex.Message);
            } catch(Exception ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// WS-POSバージョン取得
        /// </summary>
        /// <remarks>Send: protected unrestricted UpdateValidationRepository</remarks>
        /// <returns>WS-POSのバージョンを返す。</returns>
        public virtual UnifiedPOS.PointCardRW.V1_4.UposVersion GetWSPOSVersion() {
            // No session or device is used; the stored _wsposVersion is returned the same way for
            // every caller.
            return _wsposVersion;
        }

        /// <summary>
        /// セッションコンテキストからの Device イベント通知ハンドラ：DataEvent
        /// </summary>
        /// <param name="sender">セッションコンテキスト</param>
        /// <param name="e">PosControl.DataReceived のイベントハンドラ引数セット</param>
        protected override void SessionContext_ServiceDataEvent(object sender, DataEventArgs e) {
            // The device thread stays inside this handler until the consumer has been notified, or
            // until the response wait ends.
            try {
                ISessionContext sessionContext = sender as ISessionContext;
                // The flag is set before either delivery path starts, and the finally block clears
                // it on every exit, including exceptions.
                sessionContext.UPOSEventHandlingOnGoing = true;
                // A non-null ConsumerEventPort selects push delivery; otherwise the event is
                // parked on the session for the consumer to pick up.
                if( sessionContext.ConsumerEventPort != null) {
                    // Serverから情報を受け取ったらコンシューマ側に通知
                    Thread eventThread = new Thread(() => {
                        // The port is converted to the PointCardRW event contract once and reused
                        // on every retry.
                        UnifiedPOS.PointCardRWEvents.V1_4.PointCardRWEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool timeoutRecovery = false;
                        // The flag is cleared at the top of each pass, so the loop repeats only
                        // when the last attempt hit a network timeout. Retries follow each other
                        // with no delay.
                        do {
                            timeoutRecovery = false;
                            try {
                                // When the session has a list of property names, the event is sent
                                // as DataContainedEvent with those property values attached;
                                // otherwise a plain DataEvent is sent.
                                if(sessionContext.EventRequestProperties != null) {
                                    var device = ConcretizationDevice(sessionContext.Device);
                                    Type posDeviceType = device.GetType();
                                    UnifiedPOS.PointCardRWEvents.V1_4.ParameterList eventParams = new UnifiedPOS.PointCardRWEvents.V1_4.ParameterList();
                                    foreach(string prop in sessionContext.EventRequestProperties) {
                                        // Each name is looked up by reflection on the device's
                                        // runtime type. A name with no matching public property
                                        // throws here, and since that is not a timeout, the loop
                                        // stops and the event is not sent.
                                        object propertyValue = posDeviceType.GetProperty(prop).GetValue(device, null);
                                        eventParams.Add(prop, propertyValue);
                                    }
                                    // The consumer's reply can ask for two follow-up device
                                    // actions, and they are applied right away on this thread.
                                    DataContainedEventData extData = consumerEventPort.DataContainedEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status, eventParams);
                                    if(extData.CallClearInputProperties) {
                                        // Input properties are cleared only if the consumer asked
                                        // for it in its reply.
                                        device.ClearInputProperties();
                                    }
                                    if(extData.SetDataEventEnabled) {
                                        // DataEventEnabled is set back to true only on request, so
                                        // the device delivers no further data events until the
                                        // consumer asks for that.
                                        device.DataEventEnabled = true;
                                    }
                                } else {
                                    consumerEventPort.DataEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                                }
                            } catch(Exception ex) {
                                // Only TimeoutException and EndpointNotFoundException are retried.
                                // Any other failure ends the loop at once, and the event is
                                // dropped without being logged.
                                if((ex is System.TimeoutException) || (ex is System.ServiceModel.EndpointNotFoundException)) {
                                    timeoutRecovery = true;
                                    // A closed session ends the retries, so a consumer that has
                                    // gone away does not keep this thread looping.
                                    if(sessionContext.IsClosed) {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    } else {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                } else {
                                    break;
                                }
                            }
                        } while(timeoutRecovery);
                    });
                    // Start is followed directly by Join, so the call to the consumer runs on its
                    // own thread while the handler still blocks until it finishes.
                    eventThread.Start();
                    eventThread.Join();
                } else {
                    // Server内のスレッドセーフな情報共有領域にコンシューマから応答が返ってくるまで待つシグナルを設定する。
                    sessionContext.DeviceEventArgs = e;
                    // After the signal, this thread waits for the consumer to answer, with
                    // EventResponseTimeout as the limit.
                    sessionContext.DeviceEventHappened.Signal();
                    
                    // Event に対してコンシューマから応答が返ってくるまで待つ
                    if(sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout)) {
                        // DeviceEventArgsにプロパティアクセスが行われていたらここで、プロパティアクセスを行っているスレッドを入って設定する。
                        if(sessionContext.EventRequestProperties != null) {
                            // The flags read here come from the session, not from a reply object,
                            // and they apply only when the wait succeeded and property names were
                            // requested.
                            if(sessionContext.CallClearInputProperties) {
                                ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                            }
                            if(sessionContext.SetDataEventEnabled) {
                                ConcretizationDevice(sessionContext.Device).DataEventEnabled = true;
                            }
                        }
                    }
                }
            } catch(ObjectDisposedException ex) { 
                // A disposed object is logged the same way as any other exception; neither case
                // reaches the device, which only sees the handler return.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            } catch(Exception ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            } finally {
                // The session is taken from sender again because the variable declared in the try
                // block is out of scope inside finally.
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// セッションコンテキストからの Device イベント通知ハンドラ：DirectIOEvent
        /// </summary>
        /// <param name="sender">セッションコンテキスト</param>
        /// <param name="e">PosControl.DirectIOReceived のイベントハンドラ引数セット</param>
        /// <remarks>
        /// IsLegacySO=false：Consumer -> Provider -> Device（Object=原文、Data=数値) -> Provider -> Consumer（Object=原文、Data=数値)となるので変換不要。
        /// IsLegacySO=true：Consumer -> Provider -> Device（Object=数値、Data=数値) -> Provider -> Consumer（Object=原文、Data=数値)となるので、必要に応じて Object のみ変換している。
        /// </remarks>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e) {
            // Follows the same push-or-park scheme as the data handler. Here the consumer's reply
            // also overwrites Data and Object on the event args, so the device side sees the
            // consumer's values.
            try {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if(sessionContext.ConsumerEventPort != null) {
                    // Serverから情報を受け取ったらコンシューマ側に通知
                    Thread eventThread = new Thread(() => {
                        UnifiedPOS.PointCardRWEvents.V1_4.PointCardRWEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool timeoutRecovery = false;
                        do {
                            timeoutRecovery = false;
                            try {
                                // Object is cast to string, so a non-string Object throws here.
                                // That is not a timeout, so the loop stops at once.
                                string devObj = (string)e.Object;
                                // Outgoing Object text is converted using IsLegacySO and the
                                // session code page; the remarks above describe when a conversion
                                // actually happens.
                                string artsBinary = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, devObj);
                                var directIOEventData = consumerEventPort.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, artsBinary);
                                // Data and Object are written back to the same args instance, and
                                // that is how the consumer's reply reaches the device side.
                                e.Data = directIOEventData.Data;
                                // The returned Obj goes through the reverse conversion, with the
                                // same IsLegacySO and code-page settings used on the way out.
                                e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)directIOEventData.Obj);
                            } catch(Exception ex) {
                                if((ex is System.TimeoutException) || (ex is System.ServiceModel.EndpointNotFoundException)) {
                                    timeoutRecovery = true;
                                    if(sessionContext.IsClosed) {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    } else {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                } else {
                                    // A non-network failure ends the loop and leaves e.Data and
                                    // e.Object as they were.
                                    break;
                                }
                            }
                        } while(timeoutRecovery);
                    });
                    eventThread.Start();
                    eventThread.Join();
                } else {
                    // Server内のスレッドセーフな情報共有領域にコンシューマから応答が返ってくるまで待つシグナルを設定する。
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    if(sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout)) {
                        // The consumer's reply is read from DeviceEventResponse as DirectIOData,
                        // and it only counts if SetEventResponseCalled was signalled within the
                        // timeout.
                        UnifiedPOS.PointCardRW.V1_4.DirectIOData directIOEventData = sessionContext.DeviceEventResponse as UnifiedPOS.PointCardRW.V1_4.DirectIOData;
                        e.Data = directIOEventData.Data;
                        // The same reverse conversion as in push mode is applied to the parked
                        // reply's Obj.
                        e.Object = base.ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)directIOEventData.Obj);
                    }
                }
            } catch(ObjectDisposedException ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            } catch(Exception ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            } finally {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// セッションコンテキストからの Device イベント通知ハンドラ：ErrorEvent
        /// </summary>
        /// <param name="sender">セッションコンテキスト</param>
        /// <param name="e">PosControl.ErrorOccurred のイベントハンドラ引数セット</param>
        protected override void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e) {
            // Passes the device error to the consumer and writes the consumer's chosen
            // ErrorResponse back into the event args.
            try {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if(sessionContext.ConsumerEventPort != null) {
                    // Serverから情報を受け取ったらコンシューマ側に通知
                    Thread eventThread = new Thread(() => {
                        UnifiedPOS.PointCardRWEvents.V1_4.PointCardRWEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool timeoutRecovery = false;
                        do {
                            timeoutRecovery = false;
                            try {
                                // Error code, locus and response are each converted from the
                                // device enums to the event contract through EventConvert;
                                // ErrorCodeExtended is passed through unchanged.
                                UnifiedPOS.PointCardRWEvents.V1_4.ErrorResponse res = consumerEventPort.ErrorEvent(
                                    sessionContext.ConsumerID
                                    , sessionContext.Device.ToString()
                                    , e.EventId
                                    , e.TimeStamp
                                    , (UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode]
                                    , e.ErrorCodeExtended
                                    , (UnifiedPOS.PointCardRWEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus]
                                    , (UnifiedPOS.PointCardRWEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]
                                    );
                                // The consumer's reply is mapped back through EventConvert to the
                                // device's ErrorResponse type.
                                e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[res];
                            } catch(Exception ex) {
                                if((ex is System.TimeoutException) || (ex is System.ServiceModel.EndpointNotFoundException)) {
                                    timeoutRecovery = true;
                                    if(sessionContext.IsClosed) {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // When the session is already closed, the response is
                                        // forced to Clear rather than left with its incoming
                                        // value.
                                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                                        break;
                                    } else {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                } else {
                                    // For any other exception the loop stops and e.ErrorResponse
                                    // keeps the value the device supplied.
                                    break;
                                }
                            }
                        } while(timeoutRecovery);
                    });
                    eventThread.Start();
                    eventThread.Join();
                } else {
                    // Server内のスレッドセーフな情報共有領域にコンシューマから応答が返ってくるまで待つシグナルを設定する。
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    if(sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout)) {
                        // The parked reply is cast directly to the WS-POS ErrorResponse enum and
                        // then mapped to the device enum.
                        UnifiedPOS.PointCardRW.V1_4.ErrorResponse errRes = (UnifiedPOS.PointCardRW.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
                        e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[errRes];
                    } else {
                        // If the consumer does not answer within EventResponseTimeout, the handler
                        // chooses Clear.
                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                    }
                }
            } catch(ObjectDisposedException ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            } catch(Exception ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            } finally {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// セッションコンテキストからの Device イベント通知ハンドラ：OutputCompleteEvent
        /// </summary>
        /// <param name="sender">セッションコンテキスト</param>
        /// <param name="e">PosControl.OutputComplete のイベントハンドラ引数セット</param>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, OutputCompleteEventArgs e) {
            // OutputComplete carries no reply, so each path only delivers the event, or waits,
            // before returning.
            try {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if(sessionContext.ConsumerEventPort != null) {
                    // Serverから情報を受け取ったらコンシューマ側に通知
                    Thread eventThread = new Thread(() => {
                        UnifiedPOS.PointCardRWEvents.V1_4.PointCardRWEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool timeoutRecovery = false;
                        do {
                            timeoutRecovery = false;
                            try {
                                // Sends the device's OutputId so the consumer can match the
                                // completion to its earlier output request.
                                consumerEventPort.OutputCompleteEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.OutputId);
                            } catch(Exception ex) {
                                if((ex is System.TimeoutException) || (ex is System.ServiceModel.EndpointNotFoundException)) {
                                    timeoutRecovery = true;
                                    if(sessionContext.IsClosed) {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    } else {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                } else {
                                    // A non-network failure drops the notification without a
                                    // retry.
                                    break;
                                }
                            }
                        } while(timeoutRecovery);
                    });
                    eventThread.Start();
                    eventThread.Join();
                } else {
                    // Server内のスレッドセーフな情報共有領域にコンシューマから応答が返ってくるまで待つシグナルを設定する。
                    sessionContext.DeviceEventArgs = e;
                    // The parked OutputComplete args are what the consumer reads once
                    // DeviceEventHappened is signalled.
                    sessionContext.DeviceEventHappened.Signal();

                    // OutputCompleteEvent に対してコンシューマから応答が返ってくるまで待つ
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            } catch(ObjectDisposedException ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            } catch(Exception ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            } finally {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// セッションコンテキストからの Device イベント通知ハンドラ：StatusUpdateEvent
        /// </summary>
        /// <param name="sender">セッションコンテキスト</param>
        /// <param name="e">PosControl.StatusUpdate のイベントハンドラ引数セット</param>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e) {
            // Handled like OutputComplete: the status is delivered one way, and no reply value is
            // read back.
            try {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if(sessionContext.ConsumerEventPort != null) {
                    // Serverから情報を受け取ったらコンシューマ側に通知
                    Thread eventThread = new Thread(() => {
                        UnifiedPOS.PointCardRWEvents.V1_4.PointCardRWEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool timeoutRecovery = false;
                        do {
                            timeoutRecovery = false;
                            try {
                                // The device's Status value is sent to the consumer unchanged.
                                consumerEventPort.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                            } catch(Exception ex) {
                                if((ex is System.TimeoutException) || (ex is System.ServiceModel.EndpointNotFoundException)) {
                                    timeoutRecovery = true;
                                    if(sessionContext.IsClosed) {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    } else {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                } else {
                                    // Any failure other than a network timeout drops this status
                                    // update.
                                    break;
                                }
                            }
                        } while(timeoutRecovery);
                    });
                    eventThread.Start();
                    eventThread.Join();
                } else {
                    // Server内のスレッドセーフな情報共有領域にコンシューマから応答が返ってくるまで待つシグナルを設定する。
                    sessionContext.DeviceEventArgs = e;
                    // After the signal, the device thread blocks for up to EventResponseTimeout;
                    // whether the wait succeeds or times out, the outcome is the same.
                    sessionContext.DeviceEventHappened.Signal();

                    // StatusUpdateEvent に対してコンシューマから応答が返ってくるまで待つ
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            } catch(ObjectDisposedException ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            } catch(Exception ex) {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            } finally {
                ISessionContext sessionContext = sender as ISessionContext;
                // Clearing the flag here also covers the push path, because the helper thread has
                // already been joined by this point.
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
    }
}
