/*
 * Answers receipt and slip capability queries for a POSPrinter WCF service by reading capability
 * properties from a POS for .NET device that belongs to the caller's session. Every method follows
 * the same sequence: resolve the session context from the ConsumerID, run a lambda on that
 * context's device thread that copies one capability value into a captured local, then return that
 * local. A PosControlException raised along the way is logged and rethrown as a typed
 * FaultException carrying a UposException, with its error code translated through the Convert
 * lookup. Any other exception is logged and rethrown unchanged. Nothing is stored between calls
 * here; all per-caller state is reached through the session context.
 */
using System;
using System.Reflection;
using System.ServiceModel;

using Microsoft.PointOfService;

namespace TorteRo.POSPrinter
{
    /// <summary>
    /// POS-for.NET POSPrinter デバイスのサービス提供プロバイダの WCF 動作クラスの基底クラスです。
    /// </summary>
    public partial class POSPrinterServiceProviderBehaviorCore : TorteRo.Common.ServiceProviderBehavior, UnifiedPOS.POSPrinter.V1_4.POSPrinter, IDisposable
    {
        /// <summary>
        /// カスタムカラーレシートカッターの搭載の有無を返します。
        /// </summary>
        public virtual bool GetCapRec2Color(string ConsumerID)
        {
            // The whole body is inside the try, so a failure in the session lookup goes through
            // the same logging and fault translation as a failure in the device read.
            try
            {
                // Declared outside the lambda so the lambda can assign it as a captured variable;
                // false is returned if the lambda has not assigned it by the time
                // ExecuteOnWorkerThread returns.
                bool result = false;
                // The device and the thread that reads it both come from this one context, so the
                // read is tied to the session that ConsumerID names.
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                // The property is read on the context's device thread, not on the thread handling
                // the WCF request; the method continues only after this call returns and then
                // returns whatever the lambda stored.
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // ConcretizationDevice is applied to context.Device before the property is
                        // read; CapRec2Color is returned without any change.
                        result = ConcretizationDevice(context.Device).CapRec2Color;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // MethodInfo.GetCurrentMethod() runs in a catch block of the outer method, so the
                // log entry names GetCapRec2Color rather than the lambda.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                // The POS for .NET error code is looked up in the Convert indexer and cast to the
                // V1_4 contract's ErrorCode, so the client receives codes from its own enumeration
                // rather than the library's.
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                // The extended code is passed through as is, with no translation.
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                // Throwing FaultException<UposException> lets a WCF client catch a typed fault
                // whose detail is the UposException; ex.Message becomes the fault reason text.
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                // This general catch has to come after the PosControlException catch, because C#
                // rejects a catch that a previous, broader catch already covers.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                // A bare throw rethrows the same exception with its original stack trace, so
                // nothing here turns it into a contract fault.
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、バーコードを印刷する機能の有無を返します。
        /// </summary>
        public virtual bool GetCapRecBarCode(string ConsumerID)
        {
            // Follows the same sequence as GetCapRec2Color: session lookup, device-thread read,
            // and error translation all sit inside a single try.
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Copies CapRecBarCode from the device returned by ConcretizationDevice;
                        // the lambda does only this one property read.
                        result = ConcretizationDevice(context.Device).CapRecBarCode;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // The original PosControlException, with its library error code, is logged before
                // it is replaced by the contract fault, so the log keeps the untranslated code.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                // ErrorCode is translated but ErrorCodeExtended is not, so a client handler
                // compares ErrorCode against the V1_4 enumeration and reads ErrorCodeExtended as
                // it came from the library.
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、ビットマップを印刷する機能の有無を返します。
        /// </summary>
        public virtual bool GetCapRecBitmap(string ConsumerID)
        {
            try
            {
                // result starts as false and only the lambda below changes it.
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                // Because the method is virtual, an override that skips ExecuteOnWorkerThread
                // would read the device on the request thread instead of the session's device
                // thread.
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Reads CapRecBitmap through the same ConcretizationDevice step as the
                        // other capability getters in this class.
                        result = ConcretizationDevice(context.Device).CapRecBitmap;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // Logged under GetCapRecBitmap's own MethodInfo, so capability failures can be
                // told apart in the log even though the handling code is identical.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                // Exceptions other than PosControlException go back to WCF unchanged after
                // logging; the caller then sees them as something other than a UposException
                // fault.
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、ボールド指示を記述した印刷データを受け付ける機能の有無を返します。
        /// </summary>
        public virtual bool GetCapRecBold(string ConsumerID)
        {
            try
            {
                // The local is shared between this method and the device thread through the
                // closure, and it is read at the return only after ExecuteOnWorkerThread has come
                // back.
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Copies CapRecBold from the device.
                        result = ConcretizationDevice(context.Device).CapRecBold;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                // The fault detail object is built fresh for each failure; only ErrorCode and
                // ErrorCodeExtended are set on it, and the message travels as the fault reason.
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、非ビットマップへの 2倍以上の縦拡大率指示を記述した印刷データを受け付ける機能の有無を返します。
        /// </summary>
        public virtual bool GetCapRecDhigh(string ConsumerID)
        {
            try
            {
                // Each call resolves its session again from ConsumerID; no context or device is
                // cached between capability calls.
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // The contract method is spelled GetCapRecDhigh but the device property is
                        // CapRecDHigh; the value is copied across unchanged.
                        result = ConcretizationDevice(context.Device).CapRecDHigh;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // Only the PosControlException path is converted into a typed fault; this logging
                // step is shared with the general catch below.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、非ビットマップへの 2倍以上の横拡大率指示を記述した印刷データを受け付ける機能の有無を返します。
        /// </summary>
        public virtual bool GetCapRecDwide(string ConsumerID)
        {
            try
            {
                // false here is only the starting value; the method's answer is whatever the
                // device reports through the lambda.
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Reads CapRecDWide, the device property behind the contract's
                        // GetCapRecDwide.
                        result = ConcretizationDevice(context.Device).CapRecDWide;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                // Convert is indexed by the library's error code; the result is cast to the
                // contract enumeration, so the code goes through the lookup before it reaches the
                // client.
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、非ビットマップへの 2倍以上の横拡大率と 2倍以上の縦拡大率の指示を同時に記述した印刷データを受け付ける機能の有無を返します。
        /// </summary>
        public virtual bool GetCapRecDwideDhigh(string ConsumerID)
        {
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Reads CapRecDWideDHigh as a property of its own; the value is not worked
                        // out from CapRecDWide and CapRecDHigh.
                        result = ConcretizationDevice(context.Device).CapRecDWideDHigh;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // Same translation as the other getters: log, map ErrorCode through Convert, copy
                // ErrorCodeExtended, then throw a typed fault.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                // The rethrow keeps the exception type, so a WCF client sees this failure
                // differently from a UposException fault.
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、エンプティセンサの搭載とエラー出力有無を返します。
        /// </summary>
        public virtual bool GetCapRecEmptySensor(string ConsumerID)
        {
            try
            {
                // As in the other getters, the value is handed back from the device thread through
                // this captured local.
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Reads CapRecEmptySensor and returns it without interpreting it.
                        result = ConcretizationDevice(context.Device).CapRecEmptySensor;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // Logging happens in each method rather than centrally, so every capability getter
                // writes its own entry before rethrowing.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、文字列全体を斜体にする機能の有無を返します。
        /// </summary>
        public virtual bool GetCapRecItalic(string ConsumerID)
        {
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Reads CapRecItalic from the device.
                        result = ConcretizationDevice(context.Device).CapRecItalic;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // The same error path as the other getters; the log entry identifies
                // GetCapRecItalic.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、非ビットマップで記した文字列を左方向へ 90°回転して印刷する機能の有無を返します。
        /// </summary>
        public virtual bool GetCapRecLeft90(string ConsumerID)
        {
            try
            {
                // result changes only inside the device-thread lambda.
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Reads CapRecLeft90; rotation capabilities are reported one by one, and
                        // this file reads each of them separately.
                        result = ConcretizationDevice(context.Device).CapRecLeft90;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // Logged before the FaultException is built, so the entry is written even if
                // building the fault throws.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、ニアエンドセンサの搭載とエラー出力有無を返します。
        /// </summary>
        public virtual bool GetCapRecNearEndSensor(string ConsumerID)
        {
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Reads CapRecNearEndSensor, a separate property from CapRecEmptySensor;
                        // each sensor capability is queried on its own.
                        result = ConcretizationDevice(context.Device).CapRecNearEndSensor;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // PosControlException is converted into the contract's UposException fault; a
                // general Exception is only logged and rethrown.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、PrintNormal メソッドを通して、ペーパーカット機能を呼び出す機能の有無を返します。
        /// </summary>
        public virtual bool GetCapRecPapercut(string ConsumerID)
        {
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // The contract name is GetCapRecPapercut and the device property is
                        // CapRecPaperCut; the value passes through unchanged.
                        result = ConcretizationDevice(context.Device).CapRecPaperCut;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // Same translation path as the other receipt getters.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、非ビットマップで記した文字列を 90°右方向へ回転して印刷する機能の有無を返します。
        /// </summary>
        public virtual bool GetCapRecRight90(string ConsumerID)
        {
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Reads CapRecRight90, the counterpart of CapRecLeft90 in GetCapRecLeft90.
                        result = ConcretizationDevice(context.Device).CapRecRight90;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // The fault built below carries both codes, so the client can branch on the
                // translated ErrorCode and still see ErrorCodeExtended.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、非ビットマップで記した文字列を 180°回転して印刷する機能の有無を返します。
        /// </summary>
        public virtual bool GetCapRecRotate180(string ConsumerID)
        {
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Reads CapRecRotate180; nothing here checks or combines it with the
                        // 90-degree rotation capabilities.
                        result = ConcretizationDevice(context.Device).CapRecRotate180;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、スタンプ機能の有無を返します。
        /// </summary>
        public virtual bool GetCapRecStamp(string ConsumerID)
        {
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Reads CapRecStamp and returns it without interpreting it.
                        result = ConcretizationDevice(context.Device).CapRecStamp;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // Logged under GetCapRecStamp before translation into the contract fault.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、アンダーラインを印字する機能の有無を返します。
        /// </summary>
        public virtual bool GetCapRecUnderline(string ConsumerID)
        {
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Reads CapRecUnderline from the device.
                        result = ConcretizationDevice(context.Device).CapRecUnderline;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、カートリッジタイプとインクリボンの残量確認の搭載を返します。
        /// </summary>
        public virtual int GetCapRecCartridgeSensor(string ConsumerID)
        {
            try
            {
                // Integer capabilities start at 0 rather than false; 0 is returned if the lambda
                // has not assigned a value by the time ExecuteOnWorkerThread returns.
                int result = 0;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // The explicit cast to int converts the device's CapRecCartridgeSensor
                        // value into the plain integer the contract returns, so the client
                        // receives a number, not the library's type.
                        result = (int)ConcretizationDevice(context.Device).CapRecCartridgeSensor;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // The int getters share the error handling of the bool getters unchanged; only the
                // return type differs.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、プリンタに搭載されるカッターのカラー数を返します。
        /// </summary>
        public virtual int GetCapRecColor(string ConsumerID)
        {
            try
            {
                // As in GetCapRecCartridgeSensor, 0 is only the starting value.
                int result = 0;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // CapRecColor is cast to int the same way; it is a separate property from
                        // CapRec2Color, which GetCapRec2Color reads as a bool.
                        result = (int)ConcretizationDevice(context.Device).CapRecColor;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// レシートに対する印刷で、プリンタに搭載されるマークフィード機能を返します。
        /// </summary>
        public virtual int GetCapRecMarkFeed(string ConsumerID)
        {
            try
            {
                // Starting value for the int result; the lambda overwrites it with the device
                // value.
                int result = 0;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Reads CapRecMarkFeed and casts it to int, so the client receives the
                        // numeric form of the device value.
                        result = (int)ConcretizationDevice(context.Device).CapRecMarkFeed;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // Logs the exception under GetCapRecMarkFeed before building the contract fault.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// スリップに対する印刷機能、または continuous モードで操作する場合のバリデーション印刷機能の搭載の有無を返します。
        /// </summary>
        public virtual bool GetCapSlpPresent(string ConsumerID)
        {
            try
            {
                // Slip capabilities use the same session lookup and device thread as the receipt
                // capabilities above.
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Reads CapSlpPresent. The other slip getters in this file do not check it
                        // first, so each of them returns whatever the device reports.
                        result = ConcretizationDevice(context.Device).CapSlpPresent;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // Same translation into a UposException fault as for the receipt capabilities.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// スリップに対する印刷で、フルスリップ（全長帳票）への印刷機能の有無を返します。
        /// </summary>
        public virtual bool GetCapSlpFullslip(string ConsumerID)
        {
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // The contract name is GetCapSlpFullslip and the device property is
                        // CapSlpFullSlip; the value is copied across unchanged.
                        result = ConcretizationDevice(context.Device).CapSlpFullSlip;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // Logged under GetCapSlpFullslip; the entry comes before the fault is built.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// スリップに対する印刷で、カスタムカラーカッターの搭載の有無を返します。
        /// </summary>
        public virtual bool GetCapSlp2Color(string ConsumerID)
        {
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Reads CapSlp2Color, the slip counterpart of CapRec2Color.
                        result = ConcretizationDevice(context.Device).CapSlp2Color;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // Errors from the slip getters reach the client the same way as those from the
                // receipt getters.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// スリップに対する印刷で、バーコードを印刷する機能の有無を返します。
        /// </summary>
        public virtual bool GetCapSlpBarCode(string ConsumerID)
        {
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext context = this.GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                    new TorteRo.Common.WorkerThreadHolder.TargetMethod(() =>
                    {
                        // Reads CapSlpBarCode; this value is independent of CapRecBarCode, so a
                        // device can report different answers for receipt and slip.
                        result = ConcretizationDevice(context.Device).CapSlpBarCode;
                    })
                );
                return result;
            }
            catch (PosControlException ex)
            {
                // Logged before translation, so the log keeps the library error code.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.POSPrinter.V1_4.UposException uex = new UnifiedPOS.POSPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(uex, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                // Non-POS exceptions are rethrown unchanged here as well, so only
                // PosControlException reaches the client as a typed fault.
                throw;
            }
        }
    }
}
