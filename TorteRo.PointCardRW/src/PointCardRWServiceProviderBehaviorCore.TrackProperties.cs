//----------------------------------------------------------------------
// <summary>PointCardRW サービスの提供機能の共通処理に関する基本実装</summary>
// <reference>UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000</reference>
//----------------------------------------------------------------------
using System;
using System.Reflection;
using System.ServiceModel;
using Microsoft.PointOfService;
using UnifiedPOS.PointCardRW.V1_4;
using TorteRo.Common;

namespace TorteRo.PointCardRW
{
    /// <title>PointCardRW サービスの提供機能</title>
    /// <summary>
	/// PointCardRW サービスが提供する標準諸機能のふるまいです。
	/// </summary>
	/// <remarks>
	/// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 に準拠する PointCardRW サービスが提供する機能については、<br/>
	/// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.027 2.2 Model Overview<br/>
	/// に提供機能の一覧があります。
	/// </remarks>
    public partial class PointCardRWServiceProviderBehaviorCore : TorteRo.Common.ServiceProviderBehavior, UnifiedPOS.PointCardRW.V1_4.PointCardRW, System.IDisposable
    {
        #region PointCardRW

        #region メソッド
        #region GetTracksToRead メソッド
        /// <summary>
        /// 読み取り対象のトラックを取得します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.095 1.1.8.15 GetTracksToRead
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <returns>読み取り可能なトラック番号</returns>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual System.Int32 GetTracksToRead(string ConsumerID)
        {
            // Every device access in this method happens inside the delegate passed to
            // ExecuteOnWorkerThread. The try also covers the session lookup, so a failure to
            // resolve ConsumerID is logged and rethrown like any device failure.
            try
            {
                // This stays 0 unless the delegate assigns it. A call that returns before the
                // delegate has run hands back 0 rather than the device value.
                System.Int32 result = 0;

                // The session is looked up on the calling thread. Only the device access moves
                // onto the session's worker thread.
                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Casting the track enum to Int32 keeps its underlying value unchanged. When
                    // several tracks are selected, they come back as one combined value.
                    result = (System.Int32)ConcretizationDevice(session.Device).TracksToRead;
                });

                // This reads the captured local after ExecuteOnWorkerThread returns. It holds the
                // device value only if that call has finished running the delegate by then.
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                // GetCurrentMethod is called in the outer catch, not inside the delegate, so the
                // log entry names GetTracksToRead rather than the lambda.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                // The library error code is looked up in Convert and then cast to the contract's
                // ErrorCode. The client sees the looked-up value, not the raw library number.
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                // The extended code is passed through as it is, with no lookup.
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                // FaultException<UposException> carries both codes to the client as typed fault
                // detail. The library message becomes the fault reason.
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                // This catch must stay after the PosControlException catch, because C# rejects a
                // general catch placed before a more specific one.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // A bare throw keeps the original stack trace. These exceptions are logged but are
                // not turned into a UposException fault.
                throw;
            }
        }
        #endregion GetTracksToRead メソッド
        #region SetTracksToRead メソッド
        /// <summary>
        /// 読み取り対象のトラックを設定します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.096 1.1.8.16 SetTracksToRead
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <param name="TracksToRead">読み取り可能なトラック番号</param>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual void SetTracksToRead(string ConsumerID, System.Int32 TracksToRead)
        {
            // This follows the same shape as GetTracksToRead: session lookup, then the device
            // write on the session worker thread, then exception mapping.
            try
            {
                // An unknown ConsumerID fails here, before anything is queued on the worker
                // thread.
                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Casting an Int32 to PointCardRWTracks does not check the value. Undefined
                    // bits reach the device property unchanged, and nothing in this method rejects
                    // them.
                    ConcretizationDevice(session.Device).TracksToRead = (Microsoft.PointOfService.PointCardRWTracks)TracksToRead;
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                // The error mapping is identical in every member of this file. A change to the
                // lookup or the cast must be made in each catch block.
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // A non-device exception, such as one from the session lookup, leaves unchanged
                // after logging.
                throw;
            }
        }
        #endregion SetTracksToRead メソッド
        #region GetTracksToWrite メソッド
        /// <summary>
        /// 書込み対象のトラックを取得します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.099 1.1.8.17 GetTracksToWrite
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <returns>書込み可能なトラック番号</returns>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual System.Int32 GetTracksToWrite(string ConsumerID)
        {
            // This mirrors GetTracksToRead but reads the write selection. The two selections are
            // separate device properties.
            try
            {
                // This stays 0 unless the delegate runs and assigns it.
                System.Int32 result = 0;

                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The write selection is returned as its underlying Int32 value, which may
                    // combine several tracks.
                    result = (System.Int32)ConcretizationDevice(session.Device).TracksToWrite;
                });

                // The value is only current if ExecuteOnWorkerThread has finished the delegate
                // before returning.
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                // The thrown fault has no inner exception. Only the codes and the message reach
                // the client, while the full exception goes only to the log.
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion GetTracksToWrite メソッド
        #region SetTracksToWrite メソッド
        /// <summary>
        /// 書込み対象のトラックを設定します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.100 1.1.8.18 SetTracksToWrite
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <param name="TracksToWrite">書込み可能なトラック番号</param>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual void SetTracksToWrite(string ConsumerID, System.Int32 TracksToWrite)
        {
            // This mirrors SetTracksToRead for the write selection.
            try
            {
                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    // As in SetTracksToRead, the Int32 is cast to PointCardRWTracks without
                    // checking. Any range check is left to the device property.
                    ConcretizationDevice(session.Device).TracksToWrite = (Microsoft.PointOfService.PointCardRWTracks)TracksToWrite;
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                // The log names SetTracksToWrite because GetCurrentMethod runs in this method's
                // own catch.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion SetTracksToWrite メソッド

        #endregion メソッド

        #region プロパティ
        #region GetTrack1Data プロパティ
        /// <summary>
        /// トラック 1 の読み取りデータを取得します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.103 1.1.8.19 GetTrack1Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <returns>トラックバッファ</returns>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual System.Byte[] GetTrack1Data(string ConsumerID)
        {
            // This returns the track 1 read buffer as the device property reports it. There is no
            // conversion or copy here.
            try
            {
                // Callers must handle null. It is returned when the delegate has not assigned a
                // value, and whenever the device property itself gives null.
                System.Byte[] result = null;

                var session = GetSessionContext(ConsumerID);

                // The property is read on the session worker thread, like every other device
                // access in this file.
                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The array reference from the device property is passed straight back to the
                    // caller.
                    result = ConcretizationDevice(session.Device).Track1Data;
                });

                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                // Device errors while reading a track reach the client as the same UposException
                // fault used by every other member here.
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion GetTrack1Data プロパティ
        #region GetTrack2Data プロパティ
        /// <summary>
        /// トラック 2 の読み取りデータを取得します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.104 1.1.8.20 GetTrack2Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <returns>トラックバッファ</returns>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual System.Byte[] GetTrack2Data(string ConsumerID)
        {
            // This is the same pattern as GetTrack1Data; only the device property differs.
            try
            {
                // This stays null unless the delegate assigns the track 2 buffer.
                System.Byte[] result = null;

                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The track 2 buffer is returned without a length check or copy in this
                    // method.
                    result = ConcretizationDevice(session.Device).Track2Data;
                });

                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion GetTrack2Data プロパティ
        #region GetTrack3Data プロパティ
        /// <summary>
        /// トラック 3 の読み取りデータを取得します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.105 1.1.8.21 GetTrack3Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <returns>トラックバッファ</returns>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual System.Byte[] GetTrack3Data(string ConsumerID)
        {
            // This is the same pattern as GetTrack1Data, for track 3.
            try
            {
                // This stays null unless the delegate assigns the track 3 buffer.
                System.Byte[] result = null;

                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    result = ConcretizationDevice(session.Device).Track3Data;
                });

                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion GetTrack3Data プロパティ
        #region GetTrack4Data プロパティ
        /// <summary>
        /// トラック 4 の読み取りデータを取得します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.105 1.1.8.22 GetTrack4Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <returns>トラックバッファ</returns>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual System.Byte[] GetTrack4Data(string ConsumerID)
        {
            // This is the same pattern as GetTrack1Data, for track 4.
            try
            {
                // This stays null unless the delegate assigns the track 4 buffer.
                System.Byte[] result = null;

                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    result = ConcretizationDevice(session.Device).Track4Data;
                });

                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion GetTrack4Data プロパティ
        #region GetTrack5Data プロパティ
        /// <summary>
        /// トラック 5 の読み取りデータを取得します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.105 1.1.8.23 GetTrack5Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <returns>トラックバッファ</returns>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual System.Byte[] GetTrack5Data(string ConsumerID)
        {
            // This is the same pattern as GetTrack1Data, for track 5.
            try
            {
                // This stays null unless the delegate assigns the track 5 buffer.
                System.Byte[] result = null;

                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    result = ConcretizationDevice(session.Device).Track5Data;
                });

                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion GetTrack5Data プロパティ
        #region GetTrack6Data プロパティ
        /// <summary>
        /// トラック 6 の読み取りデータを取得します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification GetTrack6Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <returns>トラックバッファ</returns>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual System.Byte[] GetTrack6Data(string ConsumerID)
        {
            // This is the same pattern as GetTrack1Data, for track 6.
            try
            {
                // This stays null unless the delegate assigns the track 6 buffer.
                System.Byte[] result = null;

                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    result = ConcretizationDevice(session.Device).Track6Data;
                });

                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion GetTrack6Data プロパティ
        #region GetWriteState プロパティ
        /// <summary>
        /// デバイスの書込み状態を要求します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.106 1.1.8.24 GetWriteState
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <returns>トラックデータの書込み状態。<br/>
        /// </returns>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteStates GetWriteState(string ConsumerID)
        {
            // The library's per-track write states are rebuilt here as the contract's
            // PointCardReadWriteStates, one track at a time.
            try
            {
                // The instance is created before the delegate runs. If the delegate never assigns
                // the tracks, the caller still gets a non-null instance with every track at its
                // default value.
                UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteStates result = new UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteStates();

                var session = GetSessionContext(ConsumerID);

                // All six conversions run inside one delegate, so they share a single trip to the
                // worker thread.
                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    // WriteState is read once into src. All six tracks then come from that one
                    // read, not from six separate device calls.
                    var src = ConcretizationDevice(session.Device).WriteState;
                    // Each library track state is looked up in Convert and then cast to the
                    // contract's state type. Adding or renaming a state means keeping Convert in
                    // step with both enums.
                    result.Track1 = (UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState)Convert[src.Track1];
                    result.Track2 = (UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState)Convert[src.Track2];
                    result.Track3 = (UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState)Convert[src.Track3];
                    result.Track4 = (UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState)Convert[src.Track4];
                    result.Track5 = (UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState)Convert[src.Track5];
                    // Track 6 uses the same lookup as tracks 1 to 5. Every track field of the
                    // result is assigned here.
                    result.Track6 = (UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState)Convert[src.Track6];
                });

                // The instance was filled in on the worker thread. Its fields hold the device
                // states only if the delegate has finished by the time this line runs.
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // An exception thrown inside the delegate, including one from a Convert lookup, is
                // logged and rethrown here if it is not a PosControlException.
                throw;
            }
        }
        #endregion GetWriteState プロパティ
        #region GetWrite1Data プロパティ
        /// <summary>
        /// トラック 1 の書込みデータを取得します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.108 1.1.8.31 Write1Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <returns>トラックバッファ</returns>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual System.Byte[] GetWrite1Data(string ConsumerID)
        {
            // This reads back the buffer held for writing to track 1, not data read from the card.
            try
            {
                // This stays null unless the delegate assigns the track 1 write buffer.
                System.Byte[] result = null;

                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The device property's array is returned as is.
                    result = ConcretizationDevice(session.Device).Write1Data;
                });

                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion GetWrite1Data プロパティ
        #region SetWrite1Data プロパティ
        /// <summary>
        /// トラック 1 の書込みデータを設定します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.108 1.1.8.31 Write1Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <param name="Write1Data">トラックバッファ</param>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual void SetWrite1Data(string ConsumerID, System.Byte[] Write1Data)
        {
            // This stores the caller's buffer as the track 1 write data on the device.
            try
            {
                // The session is resolved before the buffer is handed to the worker thread, so an
                // unknown ConsumerID never touches the device.
                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The caller's array goes to the device property as received. This method
                    // checks neither null nor length, and any rejection comes from the property.
                    ConcretizationDevice(session.Device).Write1Data = Write1Data;
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                // A rejected buffer surfaces to the client as this fault, with the device's
                // extended code passed through.
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion SetWrite1Data プロパティ
        #region GetWrite2Data プロパティ
        /// <summary>
        /// トラック 2 の書込みデータを取得します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.109 1.1.8.32 Write2Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <returns>トラックバッファ</returns>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual System.Byte[] GetWrite2Data(string ConsumerID)
        {
            // This is the same pattern as GetWrite1Data, for track 2.
            try
            {
                // This stays null unless the delegate assigns the track 2 write buffer.
                System.Byte[] result = null;

                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    result = ConcretizationDevice(session.Device).Write2Data;
                });

                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion GetWrite2Data プロパティ
        #region SetWrite2Data プロパティ
        /// <summary>
        /// トラック 2 の書込みデータを設定します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.109 1.1.8.32 Write2Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <param name="Write2Data">トラックバッファ</param>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual void SetWrite2Data(string ConsumerID, System.Byte[] Write2Data)
        {
            // This is the same pattern as SetWrite1Data, for track 2.
            try
            {
                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The caller's array is passed through unchecked, as for track 1.
                    ConcretizationDevice(session.Device).Write2Data = Write2Data;
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion SetWrite2Data プロパティ
        #region GetWrite3Data プロパティ
        /// <summary>
        /// トラック 3 の書込みデータを取得します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.109 1.1.8.33 Write3Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <returns>トラックバッファ</returns>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual System.Byte[] GetWrite3Data(string ConsumerID)
        {
            // This is the same pattern as GetWrite1Data, for track 3.
            try
            {
                // This stays null unless the delegate assigns the track 3 write buffer.
                System.Byte[] result = null;

                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    result = ConcretizationDevice(session.Device).Write3Data;
                });

                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion GetWrite3Data プロパティ
        #region SetWrite3Data プロパティ
        /// <summary>
        /// トラック 3 の書込みデータを設定します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.109 1.1.8.33 Write3Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <param name="Write3Data">トラックバッファ</param>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual void SetWrite3Data(string ConsumerID, System.Byte[] Write3Data)
        {
            // This is the same pattern as SetWrite1Data, for track 3.
            try
            {
                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The caller's array is passed through unchecked, as for track 1.
                    ConcretizationDevice(session.Device).Write3Data = Write3Data;
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion SetWrite3Data プロパティ
        #region GetWrite4Data プロパティ
        /// <summary>
        /// トラック 4 の書込みデータを取得します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.110 1.1.8.34 Write4Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <returns>トラックバッファ</returns>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual System.Byte[] GetWrite4Data(string ConsumerID)
        {
            // This is the same pattern as GetWrite1Data, for track 4.
            try
            {
                // This stays null unless the delegate assigns the track 4 write buffer.
                System.Byte[] result = null;

                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    result = ConcretizationDevice(session.Device).Write4Data;
                });

                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion GetWrite4Data プロパティ
        #region SetWrite4Data プロパティ
        /// <summary>
        /// トラック 4 の書込みデータを設定します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.110 1.1.8.34 Write4Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <param name="Write4Data">トラックバッファ</param>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual void SetWrite4Data(string ConsumerID, System.Byte[] Write4Data)
        {
            // This is the same pattern as SetWrite1Data, for track 4.
            try
            {
                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The caller's array is passed through unchecked, as for track 1.
                    ConcretizationDevice(session.Device).Write4Data = Write4Data;
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion SetWrite4Data プロパティ
        #region GetWrite5Data プロパティ
        /// <summary>
        /// トラック 5 の書込みデータを取得します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.110 1.1.8.35 Write5Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <returns>トラックバッファ</returns>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual System.Byte[] GetWrite5Data(string ConsumerID)
        {
            // This is the same pattern as GetWrite1Data, for track 5.
            try
            {
                // This stays null unless the delegate assigns the track 5 write buffer.
                System.Byte[] result = null;

                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    result = ConcretizationDevice(session.Device).Write5Data;
                });

                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion GetWrite5Data プロパティ
        #region SetWrite5Data プロパティ
        /// <summary>
        /// トラック 5 の書込みデータを設定します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.110 1.1.8.35 Write5Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <param name="Write5Data">トラックバッファ</param>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual void SetWrite5Data(string ConsumerID, System.Byte[] Write5Data)
        {
            // This is the same pattern as SetWrite1Data, for track 5.
            try
            {
                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The caller's array is passed through unchecked, as for track 1.
                    ConcretizationDevice(session.Device).Write5Data = Write5Data;
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion SetWrite5Data プロパティ
        #region GetWrite6Data プロパティ
        /// <summary>
        /// トラック 6 の書込みデータを取得します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.110 1.1.8.36 Write6Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <returns>トラックバッファ</returns>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual System.Byte[] GetWrite6Data(string ConsumerID)
        {
            // This is the same pattern as GetWrite1Data, for track 6.
            try
            {
                // This stays null unless the delegate assigns the track 6 write buffer.
                System.Byte[] result = null;

                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    result = ConcretizationDevice(session.Device).Write6Data;
                });

                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion GetWrite6Data プロパティ
        #region SetWrite6Data プロパティ
        /// <summary>
        /// トラック 6 の書込みデータを設定します。
        /// UnifiedPOS PointCardRW Service 1.14 : Device Category Version 1.14.000 Specification Page.110 1.1.8.36 Write6Data
        /// </summary>
        /// <param name="ConsumerID">利用側スレッドのセッション ID</param>
        /// <param name="Write6Data">トラックバッファ</param>
        /// <exception cref="System.ServiceModel.FaultException&lt;UnifiedPOS.PointCardRW.V1_4.UposException&gt;">Microsoft.PointOfService.PosControlExceptionが発生した場合は例外に変換して通知する。</exception>

        public virtual void SetWrite6Data(string ConsumerID, System.Byte[] Write6Data)
        {
            // This is the same pattern as SetWrite1Data, for track 6.
            try
            {
                var session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The caller's array is passed through unchecked, as for track 1.
                    ConcretizationDevice(session.Device).Write6Data = Write6Data;
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                var uposException = new UnifiedPOS.PointCardRW.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                // The thrown fault carries only the mapped code, the extended code and the
                // message. The original exception is kept only in the log entry written above.
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion SetWrite6Data プロパティ

        #endregion プロパティ

        #endregion PointCardRW
    }
}
