/*
 * Exposes the electronic-value reader/writer operations of a service contract by forwarding each
 * call to the point-of-service device held in the caller's session. Each method looks up a session
 * context by ConsumerID. It wraps the device call in a delegate passed to that context's
 * DeviceThread.ExecuteOnWorkerThread, then reads any result captured by the delegate once that
 * call returns. Methods that carry an Obj payload convert it from ARTS binary to the device string
 * encoding before the call and back afterwards, using the session's IsLegacySO and
 * CodePageConversion settings. Every method logs failures: PosControlException becomes a typed
 * FaultException carrying mapped codes, and other exceptions are rethrown unchanged.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.Threading;

using Microsoft.PointOfService;
using TorteRo;
using TorteRo.ElectronicValueRW;
using TorteRo.Common;
using System.Resources;

namespace TorteRo.ElectronicValueRW
{
    /// <summary>
    /// 実装クラスコアの定義
    /// </summary>
    public partial class ElectronicValueRWServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRW
    {
        /// <summary>
        /// DeviceX の CaptureCardメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        public virtual void CaptureCard(string ConsumerID)
        {
            // The try covers the session lookup as well as the device call. A failure to resolve
            // ConsumerID is therefore logged and reported through the same two catch blocks as a
            // device error.
            try
            {
                // Context is resolved on the calling thread and captured by the delegate. It
                // supplies the worker thread and the device here, and in the payload methods also
                // the encoding settings.
                var Context = GetSessionContext(ConsumerID);

                // The device is not called directly. The call is packaged as a delegate and given
                // to the session's DeviceThread, and this method adds no other work, so the device
                // call is the whole effect of CaptureCard.
                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // ConcretizationDevice turns the session's stored Device into the object that
                    // exposes the EVRW operations. Because it is resolved inside the delegate, the
                    // lookup and the call both belong to the work handed to ExecuteOnWorkerThread.
                    var device = ConcretizationDevice(Context.Device);

                    // ConsumerID is used only to pick the session and is never passed to the
                    // device, which receives no arguments for this operation.
                    device.CaptureCard();
                });
            }
            catch (PosControlException exception)
            {
                // MethodBase.GetCurrentMethod is evaluated in the outer method's catch block, not
                // in the lambda, so the log entry names the service method itself.
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                // A new UposException is built because the library's PosControlException is not
                // part of the service contract. The typed fault detail is what lets the client
                // read the codes.
                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                // Convert is indexed by the library error code, and the entry it returns is cast
                // to the contract's ErrorCode enum. The contract value therefore comes from that
                // lookup, not from a direct cast of the library code.
                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                // The extended code is copied across untouched. For example, an extended code of
                // 301 raised by the device reaches the client as 301.
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                // The exception message becomes the fault reason. The exception object and its
                // stack trace stay on the server, where they were logged just above.
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                // Anything other than a PosControlException lands here, including non-device
                // failures during the session lookup. It is logged but not converted into a typed
                // fault.
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                // A bare throw keeps the original stack trace, so the exception leaves exactly as
                // it was raised.
                throw;
            }
        }

        /// <summary>
        /// DeviceX の CancelValueメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        public virtual void CancelValue(string ConsumerID, int SequenceNumber, int Timeout)
        {
            // Same structure as CaptureCard; only the device call and its two forwarded arguments
            // differ.
            try
            {
                var Context = GetSessionContext(ConsumerID);

                // SequenceNumber and Timeout are captured by the delegate and forwarded exactly as
                // received. No validation or range check is made at this layer, so a negative or
                // zero Timeout is left for the device to judge.
                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(Context.Device);

                    device.CancelValue(SequenceNumber, Timeout);
                });
            }
            catch (PosControlException exception)
            {
                // Logging happens before the fault is built, so the server keeps the full
                // exception while the client receives only the code, the extended code and the
                // message.
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
        }

        /// <summary>
        /// DeviceX の EndDetectionメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        public virtual void EndDetection(string ConsumerID)
        {
            try
            {
                // EndDetection takes no arguments, so the session context is needed only to reach
                // the worker thread and the device.
                var Context = GetSessionContext(ConsumerID);

                // As in the other methods, the device call sits inside a delegate, and the outcome
                // of this method depends on the device call alone.
                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(Context.Device);

                    // The device call's result, if any, is discarded, and the method returns
                    // nothing to the caller.
                    device.EndDetection();
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
        }


        /// <summary>
        /// DeviceX の EndRemovalメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        public virtual void EndRemoval(string ConsumerID)
        {
            try
            {
                // EndRemoval follows the same session-lookup and worker-thread path as
                // EndDetection.
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(Context.Device);

                    // No argument reaches the device; the session chosen by ConsumerID decides
                    // which device ends removal.
                    device.EndRemoval();
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
        }
        /// <summary>
        /// DeviceXのメディアに書き込まれているサービスを調べる。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        public virtual void EnumerateCardServices(string ConsumerID)
        {
            try
            {
                // EnumerateCardServices is a void method here, so nothing the device finds is
                // returned to the caller by this call.
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(Context.Device);

                    // The device call is made without arguments, and any value it may produce is
                    // not captured by the delegate.
                    device.EnumerateCardServices();
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
        }

        /// <summary>
        /// DeviceX の LockTerminalメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        public virtual void LockTerminal(string ConsumerID)
        {
            try
            {
                // LockTerminal resolves the session first; an unknown ConsumerID fails before any
                // device work is queued.
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(Context.Device);

                    // Only the device's own behaviour decides the lock. This layer keeps no record
                    // of whether the terminal is locked.
                    device.LockTerminal();
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
        }

        /// <summary>
        /// DeviceX の ReadValueメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        public virtual void ReadValue(string ConsumerID, int SequenceNumber, int Timeout)
        {
            try
            {
                // ReadValue forwards its sequence number and timeout without inspecting them.
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(Context.Device);

                    // Nothing is returned from this call, so whatever the device reads is not
                    // handed back through this method.
                    device.ReadValue(SequenceNumber, Timeout);
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
        }

        /// <summary>
        /// DeviceX の SubtractValueメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        public virtual void SubtractValue(string ConsumerID, int SequenceNumber, int Timeout)
        {
            try
            {
                // SubtractValue uses the same pattern as ReadValue and WriteValue: both numbers
                // are passed through unchanged.
                var Context = GetSessionContext(ConsumerID);
                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(Context.Device);
                    // The subtraction is carried out entirely by the device; this method computes
                    // no amount and checks no balance.
                    device.SubtractValue(SequenceNumber, Timeout);
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
        }

        /// <summary>
        /// DeviceXのトランザクション開始と終了を呼び出す。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        /// <param name="Control">処理フラグ</param>
        public virtual void TransactionAccess(string ConsumerID, UnifiedPOS.ElectronicValueRW.V1_4.TransactionControl Control)
        {
            try
            {
                // TransactionAccess takes no payload, so no ARTS conversion applies; only the
                // Control flag needs translating.
                var Context = GetSessionContext(ConsumerID);
                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(Context.Device);
                    // Control goes through the same Convert lookup used for error codes, but here
                    // from the contract enum to the library's TransactionControl, followed by a
                    // cast. Because the lookup runs inside the delegate, a Control value that
                    // cannot be mapped fails as part of the worker call, not before it.
                    device.TransactionAccess((Microsoft.PointOfService.TransactionControl)Convert[Control]);
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
        }

        /// <summary>
        /// DeviceX の UnlockTerminalメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        public virtual void UnlockTerminal(string ConsumerID)
        {
            try
            {
                // UnlockTerminal mirrors LockTerminal, with the same session lookup and the same
                // error mapping.
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(Context.Device);

                    // As with locking, the unlocked state lives in the device; this class keeps no
                    // flag for it.
                    device.UnlockTerminal();
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
        }

        /// <summary>
        /// DeviceX の UpdateKeyメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        /// <param name="Data">処理不可分類</param>
        /// <param name="Obj">更新キー</param>
        public virtual UnifiedPOS.ElectronicValueRW.V1_4.EVRWResult UpdateKey(string ConsumerID, int Data, object Obj)
        {
            // eVRWResult is declared outside the try so it can be returned after the catch blocks.
            // Both catch blocks end by throwing, so it is definitely assigned whenever the final
            // return is reached.
            UnifiedPOS.ElectronicValueRW.V1_4.EVRWResult eVRWResult;
            try
            {
                // deviceResult starts as the default value so it is definitely assigned before the
                // delegate captures it.
                Microsoft.PointOfService.EVRWResult deviceResult = default(Microsoft.PointOfService.EVRWResult);
                // The session is needed both inside the delegate and afterwards, because the
                // reverse conversion reads the same IsLegacySO and CodePageConversion values.
                var Context = GetSessionContext(ConsumerID);
                // The delegate does three things in order: decode Obj, resolve the device, then
                // call UpdateKey. Its only output is deviceResult.
                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The inbound Obj arrives as ARTS-binary text, so it must be converted to the
                    // device's in-memory encoding before the call; passing artsBinaryObj straight to the
                    // device would hand it the wrong encoding. A non-string Obj makes this cast
                    // throw InvalidCastException, which ends in the general catch and is rethrown
                    // unmapped.
                    var artsBinaryObj = (string)Obj;               //Encoded in ARTS Binary
                    // IsLegacySO and CodePageConversion come from the session. Two consumers
                    // passing the same Obj text can therefore have it converted differently,
                    // according to their own session settings.
                    var deviceObj = ConvertARTSBinaryToString(Context.IsLegacySO, Context.CodePageConversion, artsBinaryObj);  // convert ARTS to memory encoding

                    var device = ConcretizationDevice(Context.Device);
                    // Data is passed through as a plain int; only Obj is re-encoded. The device
                    // result replaces the default value assigned before the call.
                    deviceResult = device.UpdateKey(Data, deviceObj);
                });
                 

               
                // deviceResult is assigned inside the delegate but read here, so this relies on
                // ExecuteOnWorkerThread having run the delegate to completion before it returns.
                // The reverse conversion back to ARTS binary runs on the calling thread because it
                // touches only the result, not the device.
                eVRWResult = new UnifiedPOS.ElectronicValueRW.V1_4.EVRWResult()
                {
                    Data = deviceResult.Data,
                    Obj = ConvertStringToARTSBinary(Context.IsLegacySO, Context.CodePageConversion, (string)deviceResult.Object),  //Convert memory to ARTS Binary
                };

            
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
            // The value returned is the contract type, built field by field from the device
            // result; the library EVRWResult itself is never returned.
            return eVRWResult;
        }

        /// <summary>
        /// DeviceX の WriteValueメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        public virtual void WriteValue(string ConsumerID, int SequenceNumber, int Timeout)
        {
            try
            {
                // WriteValue uses the session lookup exactly as ReadValue does.
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(Context.Device);

                    // SequenceNumber and Timeout reach the device unchanged, and the method
                    // returns without a value.
                    device.WriteValue(SequenceNumber, Timeout);
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
        }

        /// <summary>
        /// DeviceX の ClearParameterInformationメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        public virtual void ClearParameterInformation(string ConsumerID)
        {
            try
            {
                // ClearParameterInformation needs only the session's device; it passes no name or
                // value.
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(Context.Device);

                    // The device clears its own parameter information; this layer keeps no
                    // parameter cache that would also need clearing.
                    device.ClearParameterInformation();
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
        }

        /// <summary>
        /// デバイスの最終処理結果を検出する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        public virtual void QueryLastSuccessfulTransactionResult(string ConsumerID)
        {
            try
            {
                // QueryLastSuccessfulTransactionResult takes no arguments beyond the session key.
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(Context.Device);

                    // The method is void, so the device's answer is not returned here by this
                    // call.
                    device.QueryLastSuccessfulTransactionResult();
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
        }

        /// <summary>
        /// DeviceX の RetrieveResultInformationメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        /// <param name="Name">プロパティ名</param>
        /// <param name="Value">値</param>
        public string RetrieveResultInformation(string ConsumerID, string Name, string Value)
        {
            try
            {
                // resultValue is captured by the delegate and returned after ExecuteOnWorkerThread, so
                // the worker must have finished the call by then.
                string resultValue = null;
                // The session is resolved before the delegate is built, so the delegate only reads
                // Context and writes resultValue.
                var Context = GetSessionContext(ConsumerID);
                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var EVRW = ConcretizationDevice(Context.Device);
                    // Name and Value are plain strings, passed on without ARTS conversion, unlike
                    // the Obj payload methods. The Value property of the device's returned object
                    // becomes the method's result.
                    resultValue = ConcretizationDevice(Context.Device).RetrieveResultInformation(Name, Value).Value;
                });

                // The return sits inside the try, so whatever resultValue holds after the worker
                // call is returned. If the device's result carries a null Value, null is returned.
                return resultValue;
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
        }

        /// <summary>
        /// DeviceX の SetParameterInformationメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        /// <param name="Name">プロパティ名</param>
        /// <param name="Value">値</param>
        public virtual void SetParameterInformation(string ConsumerID, string Name, string Value)
        {
            try
            {
                // SetParameterInformation resolves the session before queueing the device call, as
                // every method here does.
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(Context.Device);

                    // Name and Value are forwarded as given, with no ARTS conversion, because they
                    // are not the binary Obj payload.
                    device.SetParameterInformation(Name, Value);
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
        }

        /// <summary>
        /// DeviceX の AccessDataメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        /// <param name="DataType">データ要求区分</param>
        /// <param name="Data">処理不可分類</param>
        /// <param name="Obj">IN/OUTデータ</param>
        public virtual UnifiedPOS.ElectronicValueRW.V1_4.AccessDataData AccessData(string ConsumerID, int DataType, int Data, object Obj)
        {
            // AccessDataData_ is declared outside the try so it can be returned after the catch
            // blocks, which always throw.
            UnifiedPOS.ElectronicValueRW.V1_4.AccessDataData AccessDataData_;
            try
            {
                // deviceResult starts as the default value so the closure can assign it; it is replaced by
                // the device result on success.
                Microsoft.PointOfService.EVRWResult deviceResult = default(Microsoft.PointOfService.EVRWResult);
                // Context supplies the worker thread and device, and also the two encoding
                // settings used on both sides of the device call.
                var Context = GetSessionContext(ConsumerID);
                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Obj must be a string or null. Any other runtime type makes the cast throw
                    // inside the delegate, and that exception takes the general catch path.
                    var artsBinaryObj = (string)Obj;               //Encoded in ARTS Binary
                    // The payload is decoded from ARTS binary into the device's in-memory encoding
                    // before the call. The result is re-encoded with the same session settings
                    // afterwards.
                    var deviceObj = ConvertARTSBinaryToString(Context.IsLegacySO, Context.CodePageConversion, artsBinaryObj);  // convert ARTS to memory encoding

                    var device = ConcretizationDevice(Context.Device);
                    // Enum.ToObject performs no range check. For example, a DataType of 5 becomes
                    // AccessDataType value 5 whether or not that value is a named member.
                    Microsoft.PointOfService.AccessDataType deviceDataType = (Microsoft.PointOfService.AccessDataType)Enum.ToObject(typeof(Microsoft.PointOfService.AccessDataType),DataType);
                    // Data is forwarded as a plain int alongside the converted payload, and
                    // deviceResult takes the device's answer.
                    deviceResult = device.AccessData(deviceDataType, Data, deviceObj);
                });

                // This reads deviceResult after the worker-thread call has returned; the (string) cast
                // requires the device to have returned a string or null in Object.
                AccessDataData_ = new UnifiedPOS.ElectronicValueRW.V1_4.AccessDataData()
                {
                    Data = deviceResult.Data,
                    Obj = ConvertStringToARTSBinary(Context.IsLegacySO, Context.CodePageConversion, (string)deviceResult.Object)
                };

            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
            // The client receives Data as the device returned it, with Obj converted back to ARTS
            // binary.
            return AccessDataData_;
        }


        /// <summary>
        /// DeviceX の CheckServiceRegistrationToMediumメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        public virtual void CheckServiceRegistrationToMedium(string ConsumerID, int SequenceNumber, int Timeout)
        {
            try
            {
                // CheckServiceRegistrationToMedium follows the same pass-through pattern as
                // ReadValue and WriteValue.
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(Context.Device);

                    // Both numbers reach the device unchanged. The result of the check is not
                    // returned by this void method.
                    device.CheckServiceRegistrationToMedium(SequenceNumber, Timeout);
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
        }

        /// <summary>
        /// DeviceX の ActivateEVServiceメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        /// <param name="Data">予備</param>
        /// <param name="Obj">予備</param>
        public UnifiedPOS.ElectronicValueRW.V1_4.ActivateEVServiceData ActivateEVService(string ConsumerID, int Data, object Obj)
        {
            // ActivateEVServiceData_ is assigned only on success, and both catch blocks throw, so
            // the final return never sees it unassigned.
            UnifiedPOS.ElectronicValueRW.V1_4.ActivateEVServiceData ActivateEVServiceData_;
            
            try
            {
                // deviceResult starts as the default value so the closure can assign it; the device result
                // replaces it.
                Microsoft.PointOfService.EVRWResult deviceResult = default(Microsoft.PointOfService.EVRWResult);
                // The session lookup happens before the delegate is queued, so an unknown
                // ConsumerID fails without any device work.
                var Context = GetSessionContext(ConsumerID);
                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Obj has to be a string or null; the cast runs inside the delegate, so a
                    // wrong type surfaces as the worker call's failure.
                    var artsBinaryObj = (string)Obj;               //Encoded in ARTS Binary
                    // The conversion uses the session's IsLegacySO and CodePageConversion, the
                    // same two settings used for the reverse step after the call.
                    var deviceObj = ConvertARTSBinaryToString(Context.IsLegacySO, Context.CodePageConversion, artsBinaryObj);  // convert ARTS to memory encoding

                    var device = ConcretizationDevice(Context.Device);
                    // Data passes through as an int. Only Obj is re-encoded before
                    // ActivateEVService is called.
                    deviceResult = device.ActivateEVService(Data, deviceObj);
                });

                // This block reads deviceResult after ExecuteOnWorkerThread has returned. Object
                // must be a string or null for the cast to succeed before conversion back to ARTS
                // binary.
                ActivateEVServiceData_ = new UnifiedPOS.ElectronicValueRW.V1_4.ActivateEVServiceData()
                {
                    Data = deviceResult.Data,
                    Obj = ConvertStringToARTSBinary(Context.IsLegacySO, Context.CodePageConversion, (string)deviceResult.Object)
                };

            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
            // The return type is the contract-specific ActivateEVServiceData; only Data and the
            // re-encoded Obj are copied into it from the device result.
            return ActivateEVServiceData_;
        }

        /// <summary>
        /// DeviceX の CloseDailyEVServiceメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        /// <param name="Data">予備</param>
        /// <param name="Obj">予備</param>
        public UnifiedPOS.ElectronicValueRW.V1_4.CloseDailyEVServiceData CloseDailyEVService(string ConsumerID, int Data, object Obj)
        {
            UnifiedPOS.ElectronicValueRW.V1_4.CloseDailyEVServiceData CloseDailyEVServiceData_;
            try
            {
                // deviceResult starts as the default value so the closure can assign it before it is read
                // below.
                Microsoft.PointOfService.EVRWResult deviceResult = default(Microsoft.PointOfService.EVRWResult);
                // CloseDailyEVService repeats the ActivateEVService sequence: lookup, decode,
                // device call, re-encode.
                var Context = GetSessionContext(ConsumerID);
                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // As in the other payload methods, a non-string Obj fails the cast within the
                    // delegate.
                    var artsBinaryObj = (string)Obj;               //Encoded in ARTS Binary
                    var deviceObj = ConvertARTSBinaryToString(Context.IsLegacySO, Context.CodePageConversion, artsBinaryObj);  // convert ARTS to memory encoding

                    var device = ConcretizationDevice(Context.Device);
                    // The device's EVRWResult replaces the default value and is read only after
                    // the worker call returns.
                    deviceResult = device.CloseDailyEVService(Data, deviceObj);
                });

                // Data is copied unchanged, while Obj is converted back to ARTS binary with the
                // same session settings used for the input.
                CloseDailyEVServiceData_ = new UnifiedPOS.ElectronicValueRW.V1_4.CloseDailyEVServiceData()
                {
                    Data = deviceResult.Data,
                    Obj = ConvertStringToARTSBinary(Context.IsLegacySO, Context.CodePageConversion, (string)deviceResult.Object)
                };

            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
            // The contract-specific CloseDailyEVServiceData is returned, never the library result
            // object.
            return CloseDailyEVServiceData_;
        }

        /// <summary>
        /// DeviceX の DeactivateEVServiceメソッドを実行する。
        /// </summary>
        /// <param name="ConsumerID">ユニークキー</param>
        /// <param name="Data">予備</param>
        /// <param name="Obj">予備</param>
        public UnifiedPOS.ElectronicValueRW.V1_4.DeactivateEVServiceData DeactivateEVService(string ConsumerID, int Data, object Obj)
        {
            UnifiedPOS.ElectronicValueRW.V1_4.DeactivateEVServiceData DeactivateEVServiceData_;
            try
            {
                // deviceResult starts as the default value so the closure can assign it before it is read
                // below.
                Microsoft.PointOfService.EVRWResult deviceResult = default(Microsoft.PointOfService.EVRWResult);
                // DeactivateEVService uses the same session lookup as its activation counterpart.
                var Context = GetSessionContext(ConsumerID);
                Context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var artsBinaryObj = (string)Obj;               //Encoded in ARTS Binary
                    // Decoding uses the session's settings, so activation and deactivation for the
                    // same session encode their payloads the same way.
                    var deviceObj = ConvertARTSBinaryToString(Context.IsLegacySO, Context.CodePageConversion, artsBinaryObj);  // convert ARTS to memory encoding

                    var device = ConcretizationDevice(Context.Device);
                    // The device call takes Data unchanged and the decoded payload. Its result is
                    // captured for use after the worker call.
                    deviceResult = device.DeactivateEVService(Data, deviceObj);
                });

                // The returned Object is cast to string, so it must be a string or null, then
                // re-encoded to ARTS binary for the client.
                DeactivateEVServiceData_ = new UnifiedPOS.ElectronicValueRW.V1_4.DeactivateEVServiceData()
                {
                    Data = deviceResult.Data,
                    Obj = ConvertStringToARTSBinary(Context.IsLegacySO, Context.CodePageConversion, (string)deviceResult.Object)
                };

            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                UnifiedPOS.ElectronicValueRW.V1_4.UposException uposException = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();

                uposException.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exception);

                throw;
            }
            // The method returns the DeactivateEVServiceData built from the device result; on any
            // failure it has already thrown.
            return DeactivateEVServiceData_;
        }
    }
}
