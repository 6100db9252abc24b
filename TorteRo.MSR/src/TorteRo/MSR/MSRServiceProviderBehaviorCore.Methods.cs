/*
 * These methods serve the MSR service operations by sending each consumer request to that
 * consumer's device on the session's worker thread. Each one looks up the session context by
 * ConsumerID and runs the device call inside ExecuteOnWorkerThread. Where a call takes or returns
 * byte arrays or strings, they are converted between the service form and the device form using
 * the session's IsLegacySO and CodePageConversion values. Results are assigned to a local inside
 * the worker delegate and returned afterwards. A PosControlException that reaches a method is
 * logged and rethrown as a FaultException carrying a UposException with its ErrorCode mapped
 * through Convert. Any other exception is logged and rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using TorteRo.Common;
using System.ServiceModel;

namespace TorteRo.MSR
{
    public partial class MSRServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.MSR.V1_4.MSR, IDisposable
    {
        /// <summary>
        /// Clears the device's input properties for the consumer's session. There is no argument or
        /// result to convert, so the worker delegate only forwards the call.
        /// </summary>
        public virtual void ClearInputProperties (string ConsumerID)
        {
            // The try also covers GetSessionContext, so a failing lookup of ConsumerID is logged
            // and reported through the same two catch blocks as a failing device call.
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Every device call in these methods goes through
                    // ConcretizationDevice(sessionContext.Device) inside the worker delegate. The
                    // worker delegate is the only place the session's device is touched.
                    ConcretizationDevice(sessionContext.Device).ClearInputProperties();

                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // The log entry names the running method through reflection, so the same catch
                // body can be copied into every method unchanged.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                // Convert is an indexer lookup from the device library's error code to the
                // service's ErrorCode value; the cast fixes the enum type the fault contract
                // expects.
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                // The extended error code is copied unchanged, because it has no mapped service
                // equivalent.
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                // The device exception's message becomes the fault reason, and the UposException
                // becomes the typed fault detail the service contract declares.
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                // A bare throw keeps the original stack trace, so exceptions other than
                // PosControlException reach the service host as they were raised.
                throw;
            }
        }

        /// <summary>
        /// Forwards a key update. Key and KeyName are strings and are passed through without the
        /// byte or ARTS conversions the other methods apply.
        /// </summary>
        public virtual void UpdateKey (string ConsumerID, string Key, string KeyName)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(sessionContext.Device).UpdateKey(Key, KeyName);

                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Sends an authentication response to the device. The service-side bytes must first be
        /// turned into the device-side form.
        /// </summary>
        public virtual void AuthenticateDevice (string ConsumerID, byte [] Response)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The conversion runs inside the worker delegate, so it uses the session's
                    // IsLegacySO and CodePageConversion values as they are when the worker
                    // executes the call.
                    byte[] dataResponse = ConvertWSPOSBytesToDeviceBytes(sessionContext.IsLegacySO, sessionContext.CodePageConversion, Response);

                    ConcretizationDevice(sessionContext.Device).AuthenticateDevice(dataResponse);

                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Same flow as AuthenticateDevice: the response bytes are converted to device form on the
        /// worker thread, then passed to DeauthenticateDevice.
        /// </summary>
        public virtual void DeauthenticateDevice (string ConsumerID, byte [] Response)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    byte[] dataResponse = ConvertWSPOSBytesToDeviceBytes(sessionContext.IsLegacySO, sessionContext.CodePageConversion, Response);

                    ConcretizationDevice(sessionContext.Device).DeauthenticateDevice(dataResponse);

                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reads authentication data from the device. It converts it in the opposite direction,
        /// from device bytes to service bytes, before returning it.
        /// </summary>
        public virtual byte [] RetrieveDeviceAuthenticationData (string ConsumerID)
        {
            try
            {
                // The result starts as null and is only set inside the worker delegate. If the
                // delegate has not assigned it, null is what the caller receives.
                byte[] result = null;
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    byte[] data = ConcretizationDevice(sessionContext.Device).RetrieveDeviceAuthenticationData();
                    // ConvertDeviceBytesToWSPOSBytes is the inverse of the conversion used for
                    // incoming arrays, and it takes the same two session settings.
                    result = ConvertDeviceBytesToWSPOSBytes(sessionContext.IsLegacySO, sessionContext.CodePageConversion, data);

                }));
                return (result);
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Looks up one card property by Name and returns the device's string as is, with no code
        /// page conversion applied.
        /// </summary>
        public virtual string RetrieveCardProperty (string ConsumerID, string Name)
        {
            try
            {
                // Captured by the worker delegate; it stays null unless the delegate assigns the
                // device's answer.
                string result = null;
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    result = ConcretizationDevice(sessionContext.Device).RetrieveCardProperty(Name);

                }));
                return (result);
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Writes up to four tracks. Each array is converted on its own, and Timeout is passed to
        /// the device unchanged.
        /// </summary>
        public virtual void WriteTracks (string ConsumerID, byte [] Track1Data, byte [] Track2Data
								   , byte [] Track3Data, byte [] Track4Data, int Timeout)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The four conversions share the same session settings, so all tracks are
                    // encoded the same way before the single WriteTracks call.
                    byte[] dataTrack1Data = ConvertWSPOSBytesToDeviceBytes(sessionContext.IsLegacySO, sessionContext.CodePageConversion, Track1Data);
                    byte[] dataTrack2Data = ConvertWSPOSBytesToDeviceBytes(sessionContext.IsLegacySO, sessionContext.CodePageConversion, Track2Data);
                    byte[] dataTrack3Data = ConvertWSPOSBytesToDeviceBytes(sessionContext.IsLegacySO, sessionContext.CodePageConversion, Track3Data);
                    byte[] dataTrack4Data = ConvertWSPOSBytesToDeviceBytes(sessionContext.IsLegacySO, sessionContext.CodePageConversion, Track4Data);

                    ConcretizationDevice(sessionContext.Device).WriteTracks(dataTrack1Data, dataTrack2Data, dataTrack3Data, dataTrack4Data, Timeout);

                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Runs a device health check. The service's HealthCheckLevel is mapped to the device
        /// library's enum through the same Convert indexer used for error codes.
        /// </summary>
        public virtual void CheckHealth (string ConsumerID, UnifiedPOS.MSR.V1_4.HealthCheckLevel Level)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The Convert lookup returns an untyped value, so the cast to
                    // Microsoft.PointOfService.HealthCheckLevel is what gives the device call its
                    // parameter type.
                    ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Claims the device for the consumer's session. Timeout is forwarded as is to the device's
        /// Claim.
        /// </summary>
        public virtual void Claim (string ConsumerID, int Timeout)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(sessionContext.Device).Claim(Timeout);

                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Passes a vendor command to the device. Obj travels in ARTS binary form on the service
        /// side and as a plain string on the device side, and the reply is converted back the same
        /// way.
        /// </summary>
        public virtual UnifiedPOS.MSR.V1_4.DirectIOData DirectIO (string ConsumerID, int Command, int Data, object Obj)
        {
            try
            {
                Microsoft.PointOfService.DirectIOData result;
                // The result is declared outside the delegate so the reply can be built after the
                // worker call. This starts it at the type's default value.
                result = default(Microsoft.PointOfService.DirectIOData);
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Obj is cast to string, so a non-string Obj throws InvalidCastException,
                    // which is logged and rethrown by the general catch. A null Obj passes the
                    // cast as a null string.
                    string message = (string)Obj;

                    string objMessage = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, message);

                    // The device returns a DirectIOData whose Data and Object fields are both used
                    // to build the service reply below.
                    result = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, objMessage);

                }));
                // The reply is assembled outside the worker delegate. Data is copied directly, and
                // result.Object is cast to string and converted back to ARTS binary with the same
                // session settings used on the way in.
                return (new UnifiedPOS.MSR.V1_4.DirectIOData() { Data = result.Data, Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)result.Object) });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Release runs as a fixed sequence on the worker thread. Events are frozen, running
        /// handlers are waited out, the claim is released, temporary files are deleted, and the
        /// caller's FreezeEvents setting is restored.
        /// </summary>
        public virtual void Release (string ConsumerID)
        {
            // Any exception from the release sequence on the worker thread that reaches here is
            // reported through the same catch blocks as the other methods.
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The current FreezeEvents value is read before it is forced to true, so the
                    // finally block can put back exactly what the caller had set.
                    bool save_freezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;

                    // Freezing events first keeps new events from being delivered while the
                    // handlers already running are waited out and the claim is released.
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = true;

                    // Running event handlers are waited out before Release, and the temporary
                    // files are deleted after it. If Release throws, the deletion does not run,
                    // but the FreezeEvents restore still does.
                    WaitForEventHandlerReturned(sessionContext);

                    try
                    {
                        // The release call itself, placed inside the try whose finally block
                        // restores FreezeEvents.
                        ConcretizationDevice(sessionContext.Device).Release();

                        // DeleteAsyncTemporaryFiles takes the session context, so the cleanup
                        // works on this consumer's session only.
                        DeleteAsyncTemporaryFiles(sessionContext);
                    }
                    finally
                    {
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = save_freezeEvents;
                    }
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Resets statistics chosen by name. The number of entries in StatisticsBuffer, and for a
        /// single entry its name, decide which device overload is called.
        /// </summary>
        public virtual void ResetStatistics (string ConsumerID, UnifiedPOS.MSR.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);

                    // Only the names are collected; any Value carried in the buffer entries is
                    // ignored by a reset.
                    List<string> statisticLists = new List<string>();

                    foreach (UnifiedPOS.MSR.V1_4.Statistic item in StatisticsBuffer)
                    {
                        statisticLists.Add(item.Name);
                    }

                    // For example, an empty buffer calls ResetStatistics() with no argument. One
                    // entry named "U_" resets the Upos category, one entry with any other name
                    // resets just that statistic, and three entries are passed together as a
                    // three-name array.
                    switch (statisticLists.Count)
                    {
                        case 0:

                            device.ResetStatistics();

                            break;

                        case 1:

                            var statistic = statisticLists[0];

                            switch (statistic)
                            {
                                // An empty name on its own stands for every category, so it maps
                                // to StatisticCategories.All rather than to a statistic named "".
                                case "":

                                    device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.All);

                                    break;

                                // "M_" and "U_" on their own select whole categories: Manufacturer
                                // and Upos respectively.
                                case "M_":

                                    device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);

                                    break;

                                case "U_":

                                    device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Upos);

                                    break;

                                default:

                                    // Any other single name is treated as one specific statistic
                                    // and reset through the singular ResetStatistic.
                                    device.ResetStatistic(statistic);

                                    break;
                            }

                            break;

                        default:

                            // With two or more names no category mapping is done. An entry such as
                            // "M_" inside a longer list is passed to the device as a plain name.
                            device.ResetStatistics(statisticLists.ToArray());

                            break;
                    }
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns statistics as the device's string, using the same name-count rules as
        /// ResetStatistics to pick the device overload.
        /// </summary>
        public virtual string RetrieveStatistics (string ConsumerID, UnifiedPOS.MSR.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                // Set only inside the worker delegate; null is returned if no branch assigns it.
                string result = null;
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);

                    List<string> statisticLists = new List<string>();

                    foreach (UnifiedPOS.MSR.V1_4.Statistic item in StatisticsBuffer)
                    {
                        statisticLists.Add(item.Name);
                    }

                    switch (statisticLists.Count)
                    {
                        case 0:

                            // An empty buffer asks the device for its statistics with the
                            // parameterless call.
                            result = device.RetrieveStatistics();

                            break;

                        case 1:

                            var statistic = statisticLists[0];

                            switch (statistic)
                            {
                                case "":

                                    // A lone empty name, "M_" or "U_" selects All, Manufacturer or
                                    // Upos, matching the reset method's mapping.
                                    result = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.All);

                                    break;

                                case "M_":

                                    result = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);

                                    break;

                                case "U_":

                                    result = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Upos);

                                    break;

                                default:

                                    // Any other single name retrieves that one statistic through
                                    // the singular RetrieveStatistic.
                                    result = device.RetrieveStatistic(statistic);

                                    break;
                            }

                            break;

                        default:

                            // Two or more names are retrieved together in one call, with no
                            // category mapping for "", "M_" or "U_".
                            result = device.RetrieveStatistics(statisticLists.ToArray());

                            break;
                    }
                }));
                return (result);
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Updates statistics. Unlike reset and retrieve, it keeps each entry's Value, pairing it
        /// with the name in a device-library Statistic.
        /// </summary>
        public virtual void UpdateStatistics (string ConsumerID, UnifiedPOS.MSR.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);

                    List<Microsoft.PointOfService.Statistic> statisticLists = new List<Microsoft.PointOfService.Statistic>();

                    foreach (UnifiedPOS.MSR.V1_4.Statistic item in StatisticsBuffer)
                    {
                        // Each service entry becomes a Microsoft.PointOfService.Statistic built
                        // from its Name and Value, so the branches below can read both.
                        statisticLists.Add(new Microsoft.PointOfService.Statistic(item.Name, item.Value));
                    }

                    switch (statisticLists.Count)
                    {
                        case 0:

                            // Unlike ResetStatistics and RetrieveStatistics, an empty buffer is
                            // not sent to a parameterless overload. It is passed as an empty array
                            // to the array overload.
                            device.UpdateStatistics(statisticLists.ToArray());

                            break;

                        case 1:

                            var statistic = statisticLists[0];

                            // The single-entry case switches on the name and uses the same
                            // category mapping: "" for All, "M_" for Manufacturer and "U_" for
                            // Upos. The entry's Value is passed with the category.
                            switch (statistic.Name)
                            {
                                case "":

                                    device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.All, statistic.Value);

                                    break;

                                case "M_":

                                    device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer, statistic.Value);

                                    break;

                                case "U_":

                                    device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Upos, statistic.Value);

                                    break;

                                default:

                                    // Any other single name updates that one statistic with its
                                    // own Value.
                                    device.UpdateStatistic(statistic.Name, statistic.Value);

                                    break;
                            }

                            break;

                        default:

                            // Two or more entries are sent as one array, names and values
                            // together, with no category mapping.
                            device.UpdateStatistics(statisticLists.ToArray());

                            break;
                    }
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Compares a firmware file with the device. The file name is first resolved to a temp
        /// file, and the device's answer is mapped back through Convert.
        /// </summary>
        public virtual UnifiedPOS.MSR.V1_4.CompareFirmwareResult CompareFirmwareVersion (string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // Unknown is the answer returned if the inner delegates never assign a device
                // result.
                UnifiedPOS.MSR.V1_4.CompareFirmwareResult result = UnifiedPOS.MSR.V1_4.CompareFirmwareResult.Unknown;

                // The session lookup and worker call run inside the helper's callback, which
                // receives the temp file name. This call passes true where UpdateFirmware passes
                // false.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, new UriToTempFileHelper.TargetMethod((tempFileName) =>
                {
                    var sessionContext = GetSessionContext(ConsumerID);

                    sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        // The temp file is registered for deletion before the device call, so it
                        // is in the session's list even if CompareFirmwareVersion throws.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // The device's comparison result is mapped through the Convert indexer and
                        // cast to the service's CompareFirmwareResult enum.
                        result = (UnifiedPOS.MSR.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];

                    }));
                }));
                return (result);
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Updates the device firmware from a file, using the same temp-file and worker-thread
        /// nesting as CompareFirmwareVersion but with no result.
        /// </summary>
        public virtual void UpdateFirmware (string ConsumerID, string FirmwareFileName)
        {
            try
            {
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, new UriToTempFileHelper.TargetMethod((tempFileName) =>
                {
                    var sessionContext = GetSessionContext(ConsumerID);

                    sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        // As in the compare method, the temp file name is added to the session's
                        // deletion list before the device call runs.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);

                    }));
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException ue = new UnifiedPOS.MSR.V1_4.UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                ue.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(ue, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #region UnifiedPOS Version Property
        /// <summary>
        /// Returns the stored _wsposVersion directly, without a session lookup, worker thread or
        /// exception mapping.
        /// </summary>
        public virtual UnifiedPOS.MSR.V1_4.UposVersion GetWSPOSVersion()
        {
            return _wsposVersion;
        }
        #endregion
    }
}
