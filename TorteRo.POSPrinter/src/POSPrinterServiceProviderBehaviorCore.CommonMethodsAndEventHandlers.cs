/*
 * Exposes a point-of-service printer through a web-service contract by forwarding each consumer
 * call to a POS for .NET PosPrinter and passing device events back to the consumer. Each contract
 * method looks up the caller's session by ConsumerID and hands a lambda holding the device call to
 * that session's DeviceThread.ExecuteOnWorkerThread. Arguments and results are converted between
 * contract types and library types through the Convert table. A PosControlException is logged and
 * rethrown as a FaultException carrying a UposException with the translated error code; any other
 * exception is logged and rethrown unchanged. The three event handlers either push the event to
 * the consumer's event port on a separate thread, retrying on network timeouts, or hand it to the
 * session through DeviceEventArgs, DeviceEventHappened and SetEventResponseCalled and wait for an
 * answer.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Drawing;
using Microsoft.PointOfService;
using Common = TorteRo.Common;

namespace TorteRo.POSPrinter
{
    public partial class POSPrinterServiceProviderBehaviorCore :
        Common.ServiceProviderBehavior,
        UnifiedPOS.POSPrinter.V1_4.POSPrinter,
        IDisposable
    {
        /// <summary>
        /// Decodes Data into a Bitmap and prints it on the requested station with the given width
        /// and alignment. Data must hold an image format that System.Drawing can read. Otherwise
        /// the Bitmap constructor throws an ArgumentException, which takes the general catch path
        /// and is logged and rethrown as it is.
        /// </summary>
        public virtual void PrintMemoryBitmap(string ConsumerID, UnifiedPOS.POSPrinter.V1_4.PrinterStation Station, byte[] Data, UnifiedPOS.POSPrinter.V1_4.BitmapType type, int Width, int Alignment)
        {
            try
            {
                // The session supplies both the device and the thread that must run the device
                // call. Every contract method in this class follows this pattern of looking up the
                // session and then dispatching to it.
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Only the device work runs inside the lambda. The session lookup and the
                // exception translation stay on the calling thread.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The bitmap is built inside the lambda, so the image is decoded on the
                    // device's worker thread together with the print call.
                    Bitmap image = new Bitmap(new MemoryStream(Data));
                    // The contract station value is mapped to the library PrinterStation through
                    // Convert. The width and alignment values are passed through unchanged.
                    ConcretizationDevice(sessionContext.Device).PrintMemoryBitmap((PrinterStation)Convert[Station], image, Width, Alignment);
                });
            }
            catch (PosControlException pce)
            {
                // A device error becomes a typed SOAP fault. The consumer receives a UposException
                // whose ErrorCode is the Convert mapping of the library code, and
                // ErrorCodeExtended and the message are copied unchanged.
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception e)
            {
                // Anything that is not a PosControlException, including image decoding and cast
                // failures, is logged and rethrown with a bare throw so its original stack trace
                // is kept.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Discards pending output on the session's device, using the same worker-thread dispatch
        /// and error translation as the other calls.
        /// </summary>
        public virtual void ClearOutput(string ConsumerID)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).ClearOutput();
                });
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Runs a health check on the device at the requested level, after mapping the contract
        /// HealthCheckLevel to the library enum through Convert.
        /// </summary>
        public virtual void CheckHealth(string ConsumerID, UnifiedPOS.POSPrinter.V1_4.HealthCheckLevel Level)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                });
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Claims the device for this session, passing Timeout to PosPrinter.Claim without any
        /// change or range check.
        /// </summary>
        public virtual void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                });
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sends a DirectIO command and returns the device's reply in contract form. Obj travels as
        /// a string in both directions. It is converted from the contract's ARTS binary string form
        /// before the call and back to that form afterwards, using the session's IsLegacySO and
        /// CodePageConversion settings.
        /// </summary>
        public virtual UnifiedPOS.POSPrinter.V1_4.DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            UnifiedPOS.POSPrinter.V1_4.DirectIOData wsposdirectIOData;
            try
            {
                // This placeholder is replaced by the device's result inside the lambda. The
                // result is read right after ExecuteOnWorkerThread returns, so the code relies on
                // the lambda having finished by then.
                Microsoft.PointOfService.DirectIOData posdirectIOData = new Microsoft.PointOfService.DirectIOData();
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // An Obj that is not a string fails this cast with InvalidCastException, while
                    // a null Obj passes through as a null string.
                    string s = (string)Obj;
                    string converted = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, s);
                    posdirectIOData = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, converted);
                });

                // The reply keeps the device's integer Data as it is and converts only the Object
                // part back, casting it to string first.
                wsposdirectIOData = new UnifiedPOS.POSPrinter.V1_4.DirectIOData()
                {
                    Data = posdirectIOData.Data,
                    Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)posdirectIOData.Object)
                };
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return wsposdirectIOData;
        }

        /// <summary>
        /// Releases the device claimed by this session. Events stay frozen for the whole sequence,
        /// so none are delivered while the sharing setting is applied and the device is released.
        /// </summary>
        public virtual void Release(string ConsumerID)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    /* perform operations related to Release() */
                    bool savedFreezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                    // Freezing events before ApplyDeviceSharingSetting and Release keeps events
                    // from firing between those steps. The previous value was captured just before
                    // this line so it can be put back.
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
                    ApplyDeviceSharingSetting(sessionContext);
                    try
                    {
                        ConcretizationDevice(sessionContext.Device).Release();
                        // AfterDeviceRelease runs only when Release returned normally. If Release
                        // throws, this step is skipped and only the freeze state is restored.
                        AfterDeviceRelease(sessionContext);
                    }
                    finally
                    {
                        // This restores the caller's own freeze state rather than forcing false,
                        // also when Release throws.
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = savedFreezeEvents;
                    }
                });
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Resets the statistics chosen by the names in StatisticsBuffer; only each entry's Name is
        /// used. A null buffer makes the foreach throw NullReferenceException, which is logged and
        /// rethrown as it is.
        /// </summary>
        public virtual void ResetStatistics(string ConsumerID, UnifiedPOS.POSPrinter.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    PosPrinter device = ConcretizationDevice(sessionContext.Device);
                    List<string> stringList = new List<string>();
                    foreach (UnifiedPOS.POSPrinter.V1_4.Statistic s in StatisticsBuffer)
                    {
                        stringList.Add(s.Name);
                    }

                    // The number of names picks the library overload. Zero names reset all
                    // statistics through the parameterless call. A single name is checked for
                    // category markers: an empty name means every category, "M_" means
                    // manufacturer statistics, "U_" means UPOS statistics, and any other name is
                    // treated as one statistic. Two or more names are passed as an array, so a
                    // marker inside such a list is sent as a literal name. For example, {"U_"}
                    // resets the UPOS category, while {"U_", "X"} resets two statistics named "U_"
                    // and "X".
                    switch (stringList.Count)
                    {
                        case 0:
                            device.ResetStatistics();
                            break;
                        case 1:
                            string name = stringList[0];
                            switch (name)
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
                                    device.ResetStatistic(name);
                                    break;
                            }
                            break;
                        default:
                            device.ResetStatistics(stringList.ToArray());
                            break;
                    }
                });
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Applies the same name-based selection as ResetStatistics and returns the statistics
        /// string the device produces.
        /// </summary>
        public virtual string RetrieveStatistics(string ConsumerID, UnifiedPOS.POSPrinter.V1_4.StatisticList StatisticsBuffer)
        {
            string statistics;
            try
            {
                // res starts as null so that the language treats it as definitely assigned when it
                // is read after the lambda. Each branch of the switch overwrites it.
                string res = null;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    PosPrinter device = ConcretizationDevice(sessionContext.Device);
                    List<string> stringList = new List<string>();
                    foreach (UnifiedPOS.POSPrinter.V1_4.Statistic s in StatisticsBuffer)
                    {
                        stringList.Add(s.Name);
                    }

                    switch (stringList.Count)
                    {
                        case 0:
                            res = device.RetrieveStatistics();
                            break;
                        case 1:
                            string name = stringList[0];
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
                            res = device.RetrieveStatistics(stringList.ToArray());
                            break;
                    }
                });
                // The string is returned as the device produced it, with no conversion.
                statistics = res;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return statistics;
        }

        /// <summary>
        /// Writes statistic values. Unlike the reset and retrieve methods, it keeps each entry's
        /// Value as well as its Name and copies both into library Statistic objects.
        /// </summary>
        public virtual void UpdateStatistics(string ConsumerID, UnifiedPOS.POSPrinter.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    PosPrinter device = ConcretizationDevice(sessionContext.Device);
                    List<Statistic> stringList = new List<Statistic>();
                    foreach (UnifiedPOS.POSPrinter.V1_4.Statistic s in StatisticsBuffer)
                    {
                        stringList.Add(new Statistic(s.Name, s.Value));
                    }

                    switch (stringList.Count)
                    {
                        // With no entries, an empty array is passed to UpdateStatistics, rather
                        // than a parameterless overload as in the reset and retrieve methods.
                        case 0:
                            device.UpdateStatistics(stringList.ToArray());
                            break;
                        case 1:
                            Statistic val = stringList[0];
                            // A single entry named with a category marker applies its Value to the
                            // whole category. For example, one entry named "M_" with value v calls
                            // UpdateStatistics(Manufacturer, v). Any other single name updates
                            // just that statistic.
                            switch (val.Name)
                            {
                                case "":
                                    device.UpdateStatistics(StatisticCategories.All, val.Value);
                                    break;
                                case "M_":
                                    device.UpdateStatistics(StatisticCategories.Manufacturer, val.Value);
                                    break;
                                case "U_":
                                    device.UpdateStatistics(StatisticCategories.Upos, val.Value);
                                    break;
                                default:
                                    device.UpdateStatistic(val.Name, val.Value);
                                    break;
                            }
                            break;
                        default:
                            // With two or more entries, each name and value pair is sent as its
                            // own statistic, with no checking for category markers.
                            device.UpdateStatistics(stringList.ToArray());
                            break;
                    }
                });
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Compares the device firmware with the file named by FirmwareFileName and returns the
        /// result mapped to the contract enum. The name is handed to UriToTempFileHelper, which
        /// calls the lambda with a tempFileName, and the device call runs inside that lambda on the
        /// session's worker thread.
        /// </summary>
        public virtual UnifiedPOS.POSPrinter.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            UnifiedPOS.POSPrinter.V1_4.CompareFirmwareResult statistics;
            try
            {
                // result starts as Unknown, and that value is returned if the callback never
                // assigns it.
                UnifiedPOS.POSPrinter.V1_4.CompareFirmwareResult result = UnifiedPOS.POSPrinter.V1_4.CompareFirmwareResult.Unknown;
                Common.UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                    FirmwareFileName,
                    true,
                    (tempFileName) =>
                    {
                        // The session is looked up inside the helper callback, so it is resolved
                        // only after the helper has produced tempFileName.
                        Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                        sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                        {
                            // The temp file is recorded for deletion when the device closes, and
                            // this happens before the device call. The file is therefore recorded
                            // even when the comparison throws.
                            sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                            result = (UnifiedPOS.POSPrinter.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                        });
                    }
                );
                // The mapped result is copied out only after the helper and the worker-thread call
                // have both returned.
                statistics = result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return statistics;
        }

        /// <summary>
        /// Follows the same temp-file path as CompareFirmwareVersion, but passes false as the
        /// helper's second argument and returns nothing.
        /// </summary>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                Common.UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                    FirmwareFileName,
                    false,
                    (tempFileName) =>
                    {
                        Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                        sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                        {
                            // As with the comparison, the file is recorded for deletion at close
                            // before the device touches it.
                            sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                            ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                        });
                    }
                );
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the stored _wsposVersion without a session lookup, worker thread or error
        /// translation, which is why it takes no ConsumerID.
        /// </summary>
        public virtual UnifiedPOS.POSPrinter.V1_4.UposVersion GetWSPOSVersion()
        {
            return _wsposVersion;
        }

        /// <summary>
        /// Forwards a data event from the device to the consumer. When the session has a consumer
        /// event port, delivery runs on a new thread that this handler joins. Without a port, the
        /// event is posted to the session and the handler waits up to EventResponseTimeout for
        /// SetEventResponseCalled. Both catches only log, so no exception leaves this handler.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, DataEventArgs e)
        {
            Common.ISessionContext sessionContext = sender as Common.ISessionContext;
            try
            {
                // UPOSEventHandlingOnGoing stays true for the whole handler and is cleared in
                // finally.
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    // Invoke event method on another thread.
                    Thread t1 = new Thread(new ThreadStart(() => {
                        UnifiedPOS.POSPrinterEvents.V1_4.POSPrinterEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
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
                        while (retry);
                    }));
                    // Calling Start and then Join at once means the device's event thread stays
                    // blocked until the delivery thread ends.
                    t1.Start();
                    t1.Join();
                }
                else
                {
                    // Without an event port, the arguments are published to the session through
                    // DeviceEventArgs and DeviceEventHappened. The result of the wait below is not
                    // used for data events.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // Wait method retunr.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                // Disposal errors and all other exceptions are handled the same way, logged and
                // not rethrown, so the device's event dispatch never sees them.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                // The flag is cleared in finally, so it is reset even when delivery fails or times
                // out.
                Common.ISessionContext ssc = sender as Common.ISessionContext;
                ssc.UPOSEventHandlingOnGoing = false;
            }
        }
        /// <summary>
        /// Forwards a DirectIO event and writes the consumer's reply into e.Data and e.Object,
        /// where the device can read it. Object is converted to ARTS binary form on the way out and
        /// back to a plain string on return, using the session's IsLegacySO and CodePageConversion.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e)
        {
            Common.ISessionContext sessionContext = sender as Common.ISessionContext;
            try
            {
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    // Invoke event method on another thread.
                    Thread t1 = new Thread(new ThreadStart(() => {
                        UnifiedPOS.POSPrinterEvents.V1_4.POSPrinterEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        // retry starts false and is reset at the top of each attempt, and only a
                        // TimeoutException or EndpointNotFoundException sets it again. For
                        // example, two timeouts followed by a success produce three calls to
                        // DirectIOEvent. Any other exception ends the loop without logging and
                        // leaves e as the device sent it.
                        bool retry = false;
                        do
                        {
                            try
                            {
                                retry = false;
                                string s = (string)e.Object;
                                string converted = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, s);
                                // The consumer receives the session's ConsumerID, the device name
                                // from Device.ToString(), and the event's id, time stamp, number
                                // and Data, together with the converted Object.
                                UnifiedPOS.POSPrinterEvents.V1_4.DirectIOData directIOData = consumerEventPort.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, converted);
                                e.Data = directIOData.Data;
                                e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)directIOData.Obj);
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException )
                                {
                                    retry = true;
                                    // A closed session stops the retries, so the delivery thread
                                    // ends and the handler's Join can return.
                                    if (sessionContext.IsClosed)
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
                        while (retry);
                    }));
                    // The separate thread still finishes its work before this handler returns,
                    // because it is joined straight away.
                    t1.Start();
                    t1.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // Wait method retunr.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        UnifiedPOS.POSPrinter.V1_4.DirectIOData directIOData = sessionContext.DeviceEventResponse as UnifiedPOS.POSPrinter.V1_4.DirectIOData;
                        e.Data = directIOData.Data;
                        // The answer's Obj is cast to string and converted back from ARTS binary
                        // form, the same way as on the event-port path.
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)directIOData.Obj);
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                Common.ISessionContext ssc = sender as Common.ISessionContext;
                ssc.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Forwards an error event and sets e.ErrorResponse from the consumer's answer, which
        /// decides how the device continues. Error code, locus and response are mapped to the event
        /// contract enums through EventConvert, and the consumer's answer is mapped back the same
        /// way.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e)
        {
            Common.ISessionContext sessionContext = sender as Common.ISessionContext;
            try
            {
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    // Invoke event method on another thread.
                    Thread t1 = new Thread(new ThreadStart(() => {
                        UnifiedPOS.POSPrinterEvents.V1_4.POSPrinterEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                                retry = false;
                                // The device's current ErrorResponse is sent along as well, so the
                                // consumer sees the response the device proposed.
                                UnifiedPOS.POSPrinterEvents.V1_4.ErrorResponse errorResponse = consumerEventPort.ErrorEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, (UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode], e.ErrorCodeExtended, (UnifiedPOS.POSPrinterEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus], (UnifiedPOS.POSPrinterEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                // The mapped answer is stored on e, so it is what the device
                                // receives once this handler returns.
                                e.ErrorResponse = (ErrorResponse)EventConvert[errorResponse];
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // If the session has closed during retries, the response
                                        // is forced to Clear before giving up. Other non-network
                                        // exceptions leave e.ErrorResponse as the device set it.
                                        e.ErrorResponse = ErrorResponse.Clear;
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
                        while (retry);
                    }));
                    t1.Start();
                    t1.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // Wait method retunr.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // DeviceEventResponse is cast directly to the contract ErrorResponse, so
                        // whatever answers the event must store a value of that enum.
                        UnifiedPOS.POSPrinter.V1_4.ErrorResponse errorResponse = (UnifiedPOS.POSPrinter.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
                        e.ErrorResponse = (ErrorResponse)EventConvert[errorResponse];
                    }
                    else
                    {
                        // On a timeout, the error is answered with Clear instead of the response
                        // the device proposed.
                        e.ErrorResponse = ErrorResponse.Clear;
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                Common.ISessionContext ssc = sender as Common.ISessionContext;
                // The flag is cleared in finally, so it is reset even when delivery fails or times
                // out.
                ssc.UPOSEventHandlingOnGoing = false;
            }
        }
    }   // public class POSPrinterServiceProviderBehaviorCore : Common.ServiceProviderBehavior, UnifiedPOS.POSPrinter.V1_4.POSPrinter, IDisposable
}   // namespace TorteRo.POSPrinter
