/*
 * Forwards the UnifiedPOS line display method calls of the WS-POS service contract to a
 * Microsoft.PointOfService LineDisplay device. Each method looks up the caller's session from
 * ConsumerID. It then runs the device call in a delegate handed to the session's DeviceThread
 * through ExecuteOnWorkerThread, and any result is captured in a local variable that is read once
 * that call returns. Contract enums are mapped to and from device enums through the Convert
 * indexer. Strings and byte arrays pass through ReplaceTailByte or ConvertStringToARTSBinary using
 * the session's IsLegacySO and CodePageConversion. Every method turns a PosControlException into a
 * FaultException carrying a UposException, and logs and rethrows any other exception.
 */
using Microsoft.PointOfService;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using TorteRo.Common;

namespace TorteRo.LineDisplay
{
    /// <summary>
    /// WS-POS Behavior which is no relation to the communication protocol.
    /// </summary>
    public partial class LineDisplayServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.LineDisplay.V1_4.LineDisplay, IDisposable
    {
        #region Methods

        /// <summary>
        /// Session lookup runs on the calling thread and only the device call runs inside the
        /// worker delegate; most methods below use the same split.
        /// </summary>
        public virtual void ClearDescriptors(string ConsumerID)
        {
            try
            {
                // GetSessionContext is called inside the try, so whatever it throws for an unknown
                // ConsumerID reaches one of the catch blocks below and is logged.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        // The device is resolved from the session inside the delegate, so the
                        // worker thread both reads it and calls it.
                        Microsoft.PointOfService.LineDisplay device =
                            ConcretizationDevice(sessionContext.Device);
                        device.ClearDescriptors();
                    }));
            }
            catch (PosControlException e)
            {
                // A PosControlException becomes a typed WCF fault: it is logged with the current
                // method, its ErrorCode is looked up in Convert and cast to the contract's
                // ErrorCode, and ErrorCodeExtended and Message are carried over as they are.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                // Any other exception is logged and rethrown with a bare throw, which keeps its
                // original stack trace; a PosControlException never arrives here because the
                // earlier catch takes it first.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Descriptor is passed through unchanged, while Attribute, a contract enum, is looked up
        /// in Convert and cast to the device's DisplaySetDescriptor.
        /// </summary>
        public virtual void SetDescriptor(string ConsumerID, int Descriptor, UnifiedPOS.LineDisplay.V1_4.DisplaySetDescriptor Attribute)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        Microsoft.PointOfService.LineDisplay device =
                            ConcretizationDevice(sessionContext.Device);
                        device.SetDescriptor(Descriptor, (DisplaySetDescriptor)Convert[Attribute]);
                    }));
            }
            catch (PosControlException e)
            {
                // The fault translation is the same as in ClearDescriptors, so callers see the
                // same UposException shape from every method.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// All six viewport and window sizes are handed to the device in the order received, with
        /// no range checks here; an out-of-range value is left for the device to reject, and its
        /// PosControlException becomes a fault below.
        /// </summary>
        public virtual void CreateWindow(string ConsumerID, int ViewportRow, int ViewportColumn, int ViewportHeight, int ViewportWidth, int WindowHeight, int WindowWidth)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        Microsoft.PointOfService.LineDisplay device =
                            ConcretizationDevice(sessionContext.Device);
                        device.CreateWindow(ViewportRow, ViewportColumn, ViewportHeight, ViewportWidth, WindowHeight, WindowWidth);
                    }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The device call takes no argument, so ConsumerID, through the session it selects, is the
        /// only input that decides what is affected.
        /// </summary>
        public virtual void DestroyWindow(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        Microsoft.PointOfService.LineDisplay device =
                            ConcretizationDevice(sessionContext.Device);
                        device.DestroyWindow();
                    }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Window is forwarded to the device unchanged.
        /// </summary>
        public virtual void RefreshWindow(string ConsumerID, int Window)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        Microsoft.PointOfService.LineDisplay device =
                            ConcretizationDevice(sessionContext.Device);
                        device.RefreshWindow(Window);
                    }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// GlyphCode is forwarded unchanged; only Glyph is adjusted, by ReplaceTailByte with the
        /// session's IsLegacySO and CodePageConversion, before the device sees it.
        /// </summary>
        public virtual void DefineGlyph(string ConsumerID, int GlyphCode, byte[] Glyph)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        // 非SO環境でDefineGlyph()に切り替えるのを避けるため、
                        // DefineGlyph()の引数 Glyph (byte[]) は、尾部0x00を省略して
                        // いるものもあることから、尾部に0x00を付加する。
                        // (.NET Frameworkのstring型からarray of byte型への変換で
                        // 尾部0x00が削除されていると考え、尾部0x00を復元する。)
                        byte[] patchedGlyph = ReplaceTailByte(sessionContext.IsLegacySO,
                            sessionContext.CodePageConversion,
                            Glyph);

                        Microsoft.PointOfService.LineDisplay device =
                            ConcretizationDevice(sessionContext.Device);
                        // The device receives patchedGlyph, not the Glyph argument the caller
                        // sent.
                        device.DefineGlyph(GlyphCode, patchedGlyph);
                    }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual int ReadCharacterAtCursor(string ConsumerID)
        {
            try
            {
                // glyph starts at 0 and is set inside the worker delegate; because it is read only
                // after ExecuteOnWorkerThread returns, the caller gets the device's answer only if
                // the delegate has run by then, and 0 otherwise.
                int glyph = 0;

                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        Microsoft.PointOfService.LineDisplay device =
                            ConcretizationDevice(sessionContext.Device);
                        glyph = device.ReadCharacterAtCursor();
                    }));

                // The character code is returned as a plain int, with no Convert mapping.
                return glyph;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// FileName is never given to the device: UriToTempFileHelper resolves it and hands a local
        /// tempFileName to the callback, and the device displays from that file.
        /// </summary>
        public virtual void DisplayBitmap(string ConsumerID, string FileName, int Width, int AlignmentX, int AlignmentY)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Unlike most methods here, the device is resolved on the calling thread before
                // the file is fetched, and the worker delegate uses that captured reference.
                Microsoft.PointOfService.LineDisplay device =
                    ConcretizationDevice(sessionContext.Device);
                // The true argument is passed to the helper as it is; the device call sits inside
                // the helper's callback, so it runs only once a temporary file name exists.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FileName, true, (tempFileName) =>
                   {
                       sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                       {
                           // The temporary name is added to the session's
                           // TempFileNamesForDeleteWhenCloseDevice list before the device call, so
                           // it stays listed even when DisplayBitmap throws.
                           sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                           device.DisplayBitmap(tempFileName, Width, AlignmentX, AlignmentY);
                       }));
                   });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Follows the same path as DisplayBitmap, with BitmapNumber forwarded unchanged alongside
        /// the local temporary file.
        /// </summary>
        public virtual void SetBitmap(string ConsumerID, int BitmapNumber, string FileName, int Width, int AlignmentX, int AlignmentY)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                Microsoft.PointOfService.LineDisplay device =
                    ConcretizationDevice(sessionContext.Device);
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FileName, true, (tempFileName) =>
                   {
                       sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                       {
                           // Listing the file first means a failing SetBitmap still leaves its
                           // temporary file recorded in the session.
                           sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                           device.SetBitmap(BitmapNumber, tempFileName, Width, AlignmentX, AlignmentY);
                       }));
                   });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Level is looked up in Convert and cast to the device's HealthCheckLevel; the method
        /// returns nothing from the health check to the caller.
        /// </summary>
        public virtual void CheckHealth(string ConsumerID, UnifiedPOS.LineDisplay.V1_4.HealthCheckLevel Level)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        Microsoft.PointOfService.LineDisplay device =
                            ConcretizationDevice(sessionContext.Device);
                        device.CheckHealth((HealthCheckLevel)Convert[Level]);
                    }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Timeout is forwarded unchanged to the device's Claim on the worker thread.
        /// </summary>
        public virtual void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        Microsoft.PointOfService.LineDisplay device =
                            ConcretizationDevice(sessionContext.Device);
                        device.Claim(Timeout);
                    }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Data flows both ways here. Obj is patched before it goes to the device. The device's
        /// returned Object is converted with ConvertStringToARTSBinary and returned together with
        /// the returned Data.
        /// </summary>
        public virtual UnifiedPOS.LineDisplay.V1_4.DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            try
            {
                // data starts as an empty DirectIOData so the return statement has an object to
                // read even if the delegate has not replaced it.
                DirectIOData data = new DirectIOData();
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        // ParameterConsiderationで変換される前のStringを作成
                        string convertedStringBeforeParameterConversion = (string)(Obj);

                        // 上記とDirectIOでNotSupportedExceptionが発生した際に
                        // ParameterConsiderationを呼び出す内部実装を回避するため、
                        // Objは0x00(尾部)付きにする.
                        string patchedString = ReplaceTailByte(sessionContext.IsLegacySO,
                            sessionContext.CodePageConversion,
                            convertedStringBeforeParameterConversion);
                        // Obj is overwritten with the patched string so the device sees the
                        // trailing-byte form; Obj must be a string or null, because the cast above
                        // throws InvalidCastException for any other type.
                        Obj = patchedString;

                        Microsoft.PointOfService.LineDisplay device =
                            ConcretizationDevice(sessionContext.Device);
                        // The device's result replaces data entirely; its Object is cast to string
                        // at the return, so a non-string Object would throw there.
                        data = device.DirectIO(Command, Data, Obj);
                    }));

                // Only Data and the converted Object are copied into the contract type, and the
                // conversion uses the same session flags as the patch applied on the way in.
                return (new UnifiedPOS.LineDisplay.V1_4.DirectIOData() { Data = data.Data, Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)data.Object) });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The freeze, wait, release, cleanup and restore all run in one worker delegate and in
        /// that order.
        /// </summary>
        public virtual void Release(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        // FreezeEvents is saved and set to true so that no device events fire
                        // while the temporary files are removed and the claim is dropped. The
                        // saved value is written back after Release and DeleteAsyncTemporaryFiles, also
                        // when one of them throws.
                        bool dFreezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = true;

                        // Wait until a running event handler has returned.
                        WaitForEventHandlerReturned(sessionContext);

                        Microsoft.PointOfService.LineDisplay device =
                            ConcretizationDevice(sessionContext.Device);
                        // If Release throws, DeleteAsyncTemporaryFiles is skipped and only the
                        // FreezeEvents restore in the finally block still runs.
                        try
                        {
                            device.Release();

                            // 一時ファイル情報初期化
                            DeleteAsyncTemporaryFiles(sessionContext);
                        }
                        finally
                        {
                            // This restores the caller's FreezeEvents value.
                            ConcretizationDevice(sessionContext.Device).FreezeEvents = dFreezeEvents;
                        }
                    }));
            }
            catch (PosControlException e)
            {
                // If a PosControlException from Release or the file cleanup reaches this catch,
                // the inner finally has already restored FreezeEvents.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The names in StatisticsBuffer choose the device overload. No names resets everything,
        /// and a single name is checked for the special values below. Two or more names go to the
        /// device as one array.
        /// </summary>
        public virtual void ResetStatistics(string ConsumerID, UnifiedPOS.LineDisplay.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        Microsoft.PointOfService.LineDisplay device = ConcretizationDevice(sessionContext.Device);

                        List<string> statisticNameArray = new List<string>();
                        // A null StatisticsBuffer makes this foreach throw NullReferenceException;
                        // each item's Value is ignored and only its Name is kept.
                        foreach (UnifiedPOS.LineDisplay.V1_4.Statistic item in StatisticsBuffer)
                        {
                            statisticNameArray.Add(item.Name);
                        }

                        // For example, a buffer holding only "U_" resets the UnifiedPos category,
                        // but ["U_", "M_"] takes the default branch and sends both strings as
                        // ordinary statistic names, so the category shorthand works only on its
                        // own.
                        switch (statisticNameArray.Count)
                        {
                            case 0:
                                device.ResetStatistics();
                                break;
                            case 1:
                                string statisticName = statisticNameArray[0];
                                switch (statisticName)
                                {
                                    // A single empty name selects all categories, reaching the
                                    // same scope as the zero-name case through a different
                                    // overload.
                                    case "":
                                        device.ResetStatistics(StatisticCategories.All);
                                        break;
                                    case "M_":
                                        device.ResetStatistics(StatisticCategories.Manufacturer);
                                        break;
                                    case "U_":
                                        device.ResetStatistics(StatisticCategories.UnifiedPos);
                                        break;
                                    // Any other single name is reset as one named statistic; a
                                    // null Name also lands here, since a switch on a null string
                                    // matches no case label.
                                    default:
                                        device.ResetStatistic(statisticName);
                                        break;
                                }
                                break;
                            default:
                                // With two or more names, every name, prefixes included, is passed
                                // through literally in the order given.
                                device.ResetStatistics(statisticNameArray.ToArray());
                                break;
                        }
                    }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Uses the same name-to-overload selection as ResetStatistics and returns the device's
        /// statistics string.
        /// </summary>
        public virtual string RetrieveStatistics(string ConsumerID, UnifiedPOS.LineDisplay.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                // result is read only after ExecuteOnWorkerThread returns, so it is still null if
                // the delegate has not run by then.
                string result = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        Microsoft.PointOfService.LineDisplay device = ConcretizationDevice(sessionContext.Device);

                        List<string> statisticNameArray = new List<string>();
                        foreach (UnifiedPOS.LineDisplay.V1_4.Statistic item in StatisticsBuffer)
                        {
                            statisticNameArray.Add(item.Name);
                        }

                        switch (statisticNameArray.Count)
                        {
                            case 0:
                                result = device.RetrieveStatistics();
                                break;
                            case 1:
                                string statisticName = statisticNameArray[0];
                                switch (statisticName)
                                {
                                    // As in ResetStatistics, "" means all categories, while "M_"
                                    // and "U_" each select one category.
                                    case "":
                                        result = device.RetrieveStatistics(StatisticCategories.All);
                                        break;
                                    case "M_":
                                        result = device.RetrieveStatistics(StatisticCategories.Manufacturer);
                                        break;
                                    case "U_":
                                        result = device.RetrieveStatistics(StatisticCategories.UnifiedPos);
                                        break;
                                    default:
                                        // Any other single name, or a null Name, retrieves that
                                        // one statistic.
                                        result = device.RetrieveStatistic(statisticName);
                                        break;
                                }
                                break;
                            default:
                                // With two or more names the prefixes lose their special meaning
                                // and are requested as ordinary names.
                                result = device.RetrieveStatistics(statisticNameArray.ToArray());
                                break;
                        }
                    }));

                // The statistics string is returned as the device gave it, with no conversion.
                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Unlike the reset and retrieve paths, both Name and Value of each item are used, copied
        /// into device Statistic objects.
        /// </summary>
        public virtual void UpdateStatistics(string ConsumerID, UnifiedPOS.LineDisplay.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        Microsoft.PointOfService.LineDisplay device = ConcretizationDevice(sessionContext.Device);

                        // A null StatisticsBuffer makes the foreach throw before any device call
                        // is made.
                        List<Statistic> statistics = new List<Statistic>();
                        foreach (UnifiedPOS.LineDisplay.V1_4.Statistic item in StatisticsBuffer)
                        {
                            statistics.Add(new Statistic(item.Name, item.Value));
                        }

                        switch (statistics.Count)
                        {
                            // With no items the device is still called, with an empty Statistic
                            // array, rather than with an all-categories update as the other two
                            // statistics methods do.
                            case 0:
                                device.UpdateStatistics(statistics.ToArray());
                                break;
                            case 1:
                                Statistic statistic = statistics[0];
                                switch (statistic.Name)
                                {
                                    // A single item named "" writes its Value to all categories,
                                    // and "M_" and "U_" each write it to one category.
                                    case "":
                                        device.UpdateStatistics(StatisticCategories.All, statistic.Value);
                                        break;
                                    case "M_":
                                        device.UpdateStatistics(StatisticCategories.Manufacturer, statistic.Value);
                                        break;
                                    case "U_":
                                        device.UpdateStatistics(StatisticCategories.UnifiedPos, statistic.Value);
                                        break;
                                    default:
                                        // Any other single name updates just that statistic with
                                        // the item's Value.
                                        device.UpdateStatistic(statistic.Name, statistic.Value);
                                        break;
                                }
                                break;
                            default:
                                // Two or more items are sent together, each carrying its own
                                // Value.
                                device.UpdateStatistics(statistics.ToArray());
                                break;
                        }
                    }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual UnifiedPOS.LineDisplay.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // returnValue starts at Unknown and is overwritten only inside the nested
                // callbacks, so Unknown comes back if they never run.
                UnifiedPOS.LineDisplay.V1_4.CompareFirmwareResult returnValue = UnifiedPOS.LineDisplay.V1_4.CompareFirmwareResult.Unknown;
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, (tempFileName) =>
                   {
                       // Here the session is looked up inside the file callback, so an invalid
                       // ConsumerID is noticed only after FirmwareFileName has been resolved to a
                       // temporary file.
                       ISessionContext sessionContext = GetSessionContext(ConsumerID);
                       sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                       {
                           // The file is listed before the comparison, so it stays recorded even
                           // when the comparison throws.
                           sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                           // The device's comparison result is looked up in Convert and cast back
                           // to the contract's CompareFirmwareResult.
                           returnValue = (UnifiedPOS.LineDisplay.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                       }));
                   });
                return returnValue;
            }
            catch (PosControlException e)
            {
                // A PosControlException from the comparison is translated the same way as in the
                // other methods.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.LineDisplay.V1_4.UposException faultException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                faultException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(faultException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion // Methods
    }
}
