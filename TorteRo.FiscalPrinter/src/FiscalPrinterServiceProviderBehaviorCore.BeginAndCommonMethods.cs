/*
 * Serves a group of WS-POS FiscalPrinter V1_4 operations by forwarding each one to the POS for
 * .NET fiscal printer bound to the caller's session. Each operation looks up the session context
 * from the consumer ID and runs the device call through that context's DeviceThread. Arguments and
 * results are translated between the WS-POS types and the POS for .NET types through the Convert
 * lookup. A PosControlException is logged and turned into a typed WCF fault carrying the mapped
 * UPOS error code and extended code; other exceptions are logged and rethrown. The data event
 * handler at the end relays device events either through a consumer event port on a separate
 * thread or by parking the arguments on the session and waiting, with a timeout, for a response
 * signal.
 */
using Microsoft.PointOfService;
using System;
using System.Threading;
using System.ServiceModel;
using UPOS = UnifiedPOS.FiscalPrinterEvents.V1_4;
using UPOSP = UnifiedPOS.FiscalPrinter.V1_4;
using POSCommon = Microsoft.PointOfService.PosCommon;
using TorteRo.Common;
using System.Collections.Generic;

namespace TorteRo.FiscalPrinter
{
    public partial class FiscalPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinter, IDisposable
    {
        #region Interface 
        
        /// <summary>
        /// Runs a DirectIO command on the session's device. The string in Obj is converted from its
        /// ARTS binary form using the session's IsLegacySO and CodePageConversion settings. The
        /// device returns a DirectIOData, and its Object is converted back with the same two
        /// settings. The result's Data and the converted Obj are returned to the caller.
        /// </summary>
        public virtual UnifiedPOS.FiscalPrinter.V1_4.DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            UnifiedPOS.FiscalPrinter.V1_4.DirectIOData rtnValue;

            try
            {
                // Starts as the default value and is filled inside the worker-thread delegate. It
                // is read right after ExecuteOnWorkerThread returns, so the returned Data and Obj
                // depend on the delegate having run by then.
                DirectIOData res = default(DirectIOData);
                // get session from consumer id
                ISessionContext context = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Obj is cast directly, so a caller that passes a non-string object raises an
                    // InvalidCastException. The general catch below logs that exception and
                    // rethrows it; a null Obj passes the cast.
                    string src = (string)Obj;
                    string asLegacyObj = ConvertARTSBinaryToString(context.IsLegacySO, context.CodePageConversion, src);
                    res = ConcretizationDevice(context.Device).DirectIO(Command, Data, asLegacyObj);

                });

                // res.Object is also cast to string, so the conversion back to ARTS binary
                // succeeds only when the device puts a string, or null, in Object.
                rtnValue = new UnifiedPOS.FiscalPrinter.V1_4.DirectIOData()
                {
                    Data = res.Data,
                    Obj = ConvertStringToARTSBinary(context.IsLegacySO, context.CodePageConversion, (string)res.Object)
                };
            }
            catch (Microsoft.PointOfService.PosControlException posex)
            {
                // Every operation in this file handles errors the same way: it logs the exception
                // against the current method, then turns a POS control error into a typed fault.
                // The WS-POS client then receives a UposException with the UPOS codes instead of a
                // generic fault.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);

                UnifiedPOS.FiscalPrinter.V1_4.UposException ex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                // The POS for .NET error code is passed through the Convert lookup, and the result
                // is cast to the V1_4 ErrorCode enum. ErrorCodeExtended is copied across without
                // mapping.
                ex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[posex.ErrorCode];
                ex.ErrorCodeExtended = posex.ErrorCodeExtended;

                // posex.Message becomes the fault's reason text, and the UposException travels as
                // the fault detail.
                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ex, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                // A bare throw keeps the original stack trace. WCF then treats the exception as an
                // ordinary unhandled service exception rather than a typed UPOS fault.
                throw;
            }

            return rtnValue;
        }
        
        /// <summary>
        /// Hands FirmwareFileName to UriToTempFileHelper, which calls back with a temporary file
        /// name. The device then compares that file with its own firmware, and the device's answer
        /// is mapped to the WS-POS CompareFirmwareResult.
        /// </summary>
        public virtual UnifiedPOS.FiscalPrinter.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            UnifiedPOS.FiscalPrinter.V1_4.CompareFirmwareResult rtnValue;

            try
            {
                // Unknown is what the caller receives if the callback never assigns Response.
                UnifiedPOS.FiscalPrinter.V1_4.CompareFirmwareResult Response = UnifiedPOS.FiscalPrinter.V1_4.CompareFirmwareResult.Unknown;
                // The session lookup and the device call both run inside the helper's callback, so
                // they happen only after the helper supplies tempFileName. This call passes true
                // as the second argument, while UpdateFirmware passes false.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, tempFileName =>
                {
                    // get session from consumer id
                    ISessionContext context = GetSessionContext(ConsumerID);

                    context.DeviceThread.ExecuteOnWorkerThread(() =>
                    {
                        // this variable is used when the device is closed
                        context.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);

                        // The device's result is mapped through Convert and cast to the WS-POS
                        // enum inside the delegate. Response is captured by the closure and read
                        // after both nested calls return.
                        Response = (UnifiedPOS.FiscalPrinter.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(context.Device).CompareFirmwareVersion(tempFileName)];

                    });
                });

                rtnValue = Response;
            }
            catch (Microsoft.PointOfService.PosControlException posex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);

                UnifiedPOS.FiscalPrinter.V1_4.UposException ex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[posex.ErrorCode];
                ex.ErrorCodeExtended = posex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ex, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }

            return rtnValue;
        }
        
        /// <summary>
        /// Takes the same temporary-file path as CompareFirmwareVersion, but the device is told to
        /// update its firmware from the file and nothing is returned to the caller.
        /// </summary>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, tempFileName =>
                {
                    // get session from consumer id
                    ISessionContext context = GetSessionContext(ConsumerID);

                    context.DeviceThread.ExecuteOnWorkerThread(() =>
                    {
                        // this variable is used when the device is closed
                        context.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);

                        // The temporary file name is recorded just before the device call. It
                        // therefore stays queued for deletion at close even when UpdateFirmware
                        // throws.
                        ConcretizationDevice(context.Device).UpdateFirmware(tempFileName);

                    });
                });
            }
            catch (Microsoft.PointOfService.PosControlException posex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);

                UnifiedPOS.FiscalPrinter.V1_4.UposException ex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[posex.ErrorCode];
                ex.ErrorCodeExtended = posex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ex, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the stored WS-POS version without a consumer ID, session lookup, worker-thread
        /// call or fault translation. It works the same whatever session state exists.
        /// </summary>
        public virtual UnifiedPOS.FiscalPrinter.V1_4.UposVersion GetWSPOSVersion()
        {
            return this._wsposVersion;
        }

        /// <summary>
        /// Collects the Name of every entry in StatisticsBuffer and picks the POS for .NET overload
        /// from the count and content of those names. No names calls the parameterless reset. A
        /// single name of "", "M_" or "U_" selects the All, Manufacturer or Upos category, and any
        /// other single name resets that one statistic. Two or more names are reset together as an
        /// array.
        /// </summary>
        public virtual void ResetStatistics(string ConsumerID, UnifiedPOS.FiscalPrinter.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                // get session from consumer id
                ISessionContext context = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    Microsoft.PointOfService.FiscalPrinter ddev = ConcretizationDevice(context.Device);

                    List<string> names = new List<string>();
                    foreach (UnifiedPOS.FiscalPrinter.V1_4.Statistic stat in StatisticsBuffer)
                        names.Add(stat.Name);

                    // For example, one entry named "U_" takes case 1 and resets the Upos category.
                    // Two entries named "U_" and "M_" take the default branch and pass both
                    // strings as statistic names, with no category mapping.
                    switch (names.Count)
                    {
                        case 0:
                            ddev.ResetStatistics();
                            break;

                        case 1:
                            string name = names[0];

                            switch (name)
                            {
                                case "":
                                    ddev.ResetStatistics(StatisticCategories.All);
                                    break;

                                case "M_":
                                    ddev.ResetStatistics(StatisticCategories.Manufacturer);
                                    break;

                                case "U_":
                                    ddev.ResetStatistics(StatisticCategories.Upos);
                                    break;

                                default:
                                    // Any single name other than the three special values is
                                    // handed to the device as the name of one statistic.
                                    ddev.ResetStatistic(name);
                                    break;
                            }
                            break;

                        default:
                            ddev.ResetStatistics(names.ToArray());
                            break;
                    }
                });

            }
            catch (Microsoft.PointOfService.PosControlException posex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);

                UnifiedPOS.FiscalPrinter.V1_4.UposException ex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[posex.ErrorCode];
                ex.ErrorCodeExtended = posex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ex, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Uses the same name-based choice of overload as ResetStatistics, but captures the
        /// device's statistics text. Every branch assigns response, which is returned once the
        /// worker-thread call has finished.
        /// </summary>
        public virtual string RetrieveStatistics(string ConsumerID, UnifiedPOS.FiscalPrinter.V1_4.StatisticList StatisticsBuffer)
        {
            string rtnValue;

            try
            {
                // Starts as null and is assigned inside the delegate, the same way res is filled
                // in DirectIO.
                string response = null;

                // get session from consumer id
                ISessionContext context = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    Microsoft.PointOfService.FiscalPrinter ddev = ConcretizationDevice(context.Device);

                    List<string> names = new List<string>();
                    foreach (UnifiedPOS.FiscalPrinter.V1_4.Statistic stat in StatisticsBuffer)
                        names.Add(stat.Name);

                    switch (names.Count)
                    {
                        case 0:
                            response = ddev.RetrieveStatistics();
                            break;

                        case 1:
                            string name = names[0];

                            switch (name)
                            {
                                case "":
                                    // An empty name stands for all categories. Reset and update
                                    // use the same mapping.
                                    response = ddev.RetrieveStatistics(StatisticCategories.All);
                                    break;

                                case "M_":
                                    response = ddev.RetrieveStatistics(StatisticCategories.Manufacturer);
                                    break;

                                case "U_":
                                    response = ddev.RetrieveStatistics(StatisticCategories.Upos);
                                    break;

                                default:
                                    response = ddev.RetrieveStatistic(name);
                                    break;
                            }
                            break;

                        default:
                            // Two or more names are sent in one call, so the caller receives a
                            // single string for all of them.
                            response = ddev.RetrieveStatistics(names.ToArray());
                            break;
                    }
                });

                rtnValue = response;
            }
            catch (Microsoft.PointOfService.PosControlException posex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);

                UnifiedPOS.FiscalPrinter.V1_4.UposException ex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[posex.ErrorCode];
                ex.ErrorCodeExtended = posex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ex, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }

            return rtnValue;
        }

        /// <summary>
        /// Builds a POS for .NET Statistic from each Name and Value pair, then picks the overload
        /// by count and name like reset and retrieve do. For a category or a single statistic, only
        /// that entry's Value is passed with the name.
        /// </summary>
        public virtual void UpdateStatistics(string ConsumerID, UnifiedPOS.FiscalPrinter.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                // get session from consumer id
                ISessionContext context = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    Microsoft.PointOfService.FiscalPrinter ddev = ConcretizationDevice(context.Device);

                    List<Statistic> upds = new List<Statistic>();
                    foreach (UnifiedPOS.FiscalPrinter.V1_4.Statistic stat in StatisticsBuffer)
                        upds.Add(new Statistic(stat.Name, stat.Value));

                    switch (upds.Count)
                    {
                        // With no entries, the empty array goes to the array overload. Reset and
                        // retrieve use their parameterless calls in this case instead.
                        case 0:
                            ddev.UpdateStatistics(upds.ToArray());
                            break;

                        case 1:
                            Statistic upd = upds[0];

                            // For example, one entry named "M_" calls the category overload with
                            // StatisticCategories.Manufacturer and that entry's Value. One entry
                            // with any other name calls UpdateStatistic for that name alone.
                            switch (upd.Name)
                            {
                                case "":
                                    ddev.UpdateStatistics(StatisticCategories.All, upd.Value);
                                    break;

                                case "M_":
                                    ddev.UpdateStatistics(StatisticCategories.Manufacturer, upd.Value);
                                    break;

                                case "U_":
                                    ddev.UpdateStatistics(StatisticCategories.Upos, upd.Value);
                                    break;

                                default:
                                    ddev.UpdateStatistic(upd.Name, upd.Value);
                                    break;
                            }
                            break;

                        default:
                            // Two or more entries are sent as one array of name and value pairs.
                            ddev.UpdateStatistics(upds.ToArray());
                            break;
                    }
                });

            }
            catch (Microsoft.PointOfService.PosControlException posex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);

                UnifiedPOS.FiscalPrinter.V1_4.UposException ex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[posex.ErrorCode];
                ex.ErrorCodeExtended = posex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ex, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        #region Fiscal printer I/F
        
        /// <summary>
        /// Passes DocumentAmount to the session's device unchanged on the worker thread. Like the
        /// other Begin operations here, it only forwards the call and translates failures.
        /// </summary>
        public virtual void BeginFiscalDocument(string ConsumerID, int DocumentAmount)
        {
            try
            {
                // get session from consumer id
                ISessionContext context = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(context.Device).BeginFiscalDocument(DocumentAmount);
                });
            }
            catch (Microsoft.PointOfService.PosControlException posex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);

                UnifiedPOS.FiscalPrinter.V1_4.UposException ex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[posex.ErrorCode];
                ex.ErrorCodeExtended = posex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ex, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        
        /// <summary>
        /// Forwards PrintHeader as given to start a fiscal receipt on the session's device.
        /// </summary>
        public virtual void BeginFiscalReceipt(string ConsumerID, bool PrintHeader)
        {
            try
            {
                // get session from consumer id
                ISessionContext context = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(context.Device).BeginFiscalReceipt(PrintHeader);
                });
            }
            catch (Microsoft.PointOfService.PosControlException posex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);

                UnifiedPOS.FiscalPrinter.V1_4.UposException ex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[posex.ErrorCode];
                ex.ErrorCodeExtended = posex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ex, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        
        public virtual void BeginFixedOutput(string ConsumerID, UnifiedPOS.FiscalPrinter.V1_4.FiscalReceiptStation Station, int DocumentType)
        {
            try
            {
                // get session from consumer id
                ISessionContext context = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Station is a WS-POS enum, so it is mapped through Convert and cast to the
                    // POS for .NET FiscalReceiptStation. DocumentType is passed unchanged.
                    ConcretizationDevice(context.Device).BeginFixedOutput((Microsoft.PointOfService.FiscalReceiptStation)Convert[Station], DocumentType);
                });
            }
            catch (Microsoft.PointOfService.PosControlException posex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);

                UnifiedPOS.FiscalPrinter.V1_4.UposException ex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[posex.ErrorCode];
                ex.ErrorCodeExtended = posex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ex, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        
        /// <summary>
        /// Timeout is forwarded without any check here. Any limit on its value is left to the
        /// device.
        /// </summary>
        public virtual void BeginInsertion(string ConsumerID, int Timeout)
        {
            try
            {
                // get session from consumer id
                ISessionContext context = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(context.Device).BeginInsertion(Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException posex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);

                UnifiedPOS.FiscalPrinter.V1_4.UposException ex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[posex.ErrorCode];
                ex.ErrorCodeExtended = posex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ex, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        
        /// <summary>
        /// VatID is forwarded unchanged to open an item list on the session's device.
        /// </summary>
        public virtual void BeginItemList(string ConsumerID, int VatID)
        {
            try
            {
                // get session from consumer id
                ISessionContext context = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(context.Device).BeginItemList(VatID);
                });
            }
            catch (Microsoft.PointOfService.PosControlException posex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);

                UnifiedPOS.FiscalPrinter.V1_4.UposException ex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[posex.ErrorCode];
                ex.ErrorCodeExtended = posex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ex, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        
        /// <summary>
        /// The consumer ID is the only argument, and it serves only to select the session whose
        /// device starts non-fiscal output.
        /// </summary>
        public virtual void BeginNonFiscal(string ConsumerID)
        {
            try
            {
                // get session from consumer id
                ISessionContext context = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(context.Device).BeginNonFiscal();
                });
            }
            catch (Microsoft.PointOfService.PosControlException posex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);

                UnifiedPOS.FiscalPrinter.V1_4.UposException ex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[posex.ErrorCode];
                ex.ErrorCodeExtended = posex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ex, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        
        #endregion

        #region Common I/F

        public virtual void CheckHealth(string ConsumerID, UnifiedPOS.FiscalPrinter.V1_4.HealthCheckLevel Level)
        {
            try
            {
                // get session from consumer id
                ISessionContext context = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Held as POSCommon, which has the common device members used for health checks.
                    POSCommon ddev = ConcretizationDevice(context.Device);
                    // Level is mapped through Convert from the WS-POS HealthCheckLevel to the POS
                    // for .NET one before the check runs.
                    ddev.CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                });
            }
            catch (Microsoft.PointOfService.PosControlException posex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);

                UnifiedPOS.FiscalPrinter.V1_4.UposException ex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[posex.ErrorCode];
                ex.ErrorCodeExtended = posex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ex, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Claims the session's device through its common PosCommon members, passing Timeout
        /// unchanged. The claim runs on the same worker thread as every other device call of this
        /// session.
        /// </summary>
        public virtual void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                // get session from consumer id
                ISessionContext context = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    POSCommon ddev = ConcretizationDevice(context.Device);
                    ddev.Claim(Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException posex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);

                UnifiedPOS.FiscalPrinter.V1_4.UposException ex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[posex.ErrorCode];
                ex.ErrorCodeExtended = posex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ex, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// The order of steps matters. First events are frozen and pending handlers are awaited,
        /// then the device is released and the async temporary files are deleted. FreezeEvents is
        /// put back in the finally.
        /// </summary>
        public virtual void Release(string ConsumerID)
        {
            try
            {
                // get session from consumer id
                ISessionContext context = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    POSCommon ddev = ConcretizationDevice(context.Device);

                    // Events are frozen so none is delivered while running handlers finish and
                    // the device is released; the caller's FreezeEvents value is restored
                    // afterwards.
                    bool backup = ddev.FreezeEvents;
                    ddev.FreezeEvents = true;

                    // Waits for event handlers still running before the release.
                    WaitForEventHandlerReturned(context);

                    try
                    {
                        // If Release throws, DeleteAsyncTemporaryFiles is skipped. The finally
                        // still restores FreezeEvents before the exception leaves the delegate.
                        ddev.Release();

                        // Deletes the temporary files of asynchronous output after Release.
                        DeleteAsyncTemporaryFiles(context);
                    }
                    finally
                    {
                        ddev.FreezeEvents = backup;
                    }
                });
            }
            catch (Microsoft.PointOfService.PosControlException posex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);

                UnifiedPOS.FiscalPrinter.V1_4.UposException ex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[posex.ErrorCode];
                ex.ErrorCodeExtended = posex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ex, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Relays a device DataEvent for the session that raised it, flagging
        /// UPOSEventHandlingOnGoing for the duration; the finally clears the flag on every path.
        /// When the session has a consumer event port, the relay runs on a new thread that this
        /// handler joins. Otherwise the handler parks the arguments on the context, signals the
        /// consumer thread and blocks until a response is signalled or the timeout expires.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, DataEventArgs e)
        {
            try
            {
                // to prevent to forget
                ISessionContext context = (sender as ISessionContext);

                // Setting UPOS event handling on going
                context.UPOSEventHandlingOnGoing = true;

                // 이벤트를 consumer device로 넘겨준다.
                if (context.ConsumerEventPort != null)
                {
                    // Start is followed by an immediate Join, so this handler returns only after
                    // the relay thread has finished.
                    System.Threading.Thread thread = new Thread(() =>
             {
                 // The session's port is converted once to the FiscalPrinterEvent contract and
                 // reused on every pass of the loop.
                 UPOS.FiscalPrinterEvent repeatConsumerEventport = ConcretizationConsumerEventPort(context.ConsumerEventPort);

                 bool isRetry = false;
                 do
                 {
                     try
                     {
                     }
                     catch (Exception posex)
                     {
                         // Only a TimeoutException or an EndpointNotFoundException counts as
                         // retryable. Any other exception ends the loop without being logged.
                         if (posex is System.TimeoutException || posex is System.ServiceModel.EndpointNotFoundException)
                         {
                             isRetry = true;

                             // 세션이 종료 된 경우 더이상 이벤트를 중계 하지 않는다
                             if (context.IsClosed)
                             {
                                 LogWriteLineMessage(System.Reflection.MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                 break;
                             }

                             LogWriteLineMessage(System.Reflection.MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                             // continue jumps to the while test, where isRetry is now true, so
                             // another pass begins.
                             continue;
                         }
                         else
                         {
                             break;
                         }
                     }
                 } while (isRetry == true);
             });

                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // device context에 이벤트 인자를 공유함
                    context.DeviceEventArgs = e;

                    // consumer thread에게 이벤트가 발생했음을 알림 
                    context.DeviceEventHappened.Signal();

                    // 이벤트가 넘어 갔음을 확인할때까지 절전 모드로 sleep
                    // 이벤트 배달에 타임 아웃을 둔다. 이는 일부 UPOS CCO가 Async로 넘어온 simple 이벤트에 
                    // 대해서는 응담하지 않기 때문인다. 이런 이벤트는 DataEvent, ErrorEvent, Status change events  
                    context.SetEventResponseCalled.Wait(context.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException posex)
            {
                // A disposed-object error is logged like any other exception. Neither catch
                // rethrows, so a failed relay is not passed back to the code that raised the
                // device event.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                // to prevent to forget
                ISessionContext context = (sender as ISessionContext);

                // Resetting UPOS event handling on going
                context.UPOSEventHandlingOnGoing = false;
            }
        }
    }
}
