/*
 * Exposes each UnifiedPOS electronic journal operation as a service method that takes a consumer
 * ID, looks up that consumer's session with GetSessionContext and runs the matching call on the
 * session's device through the session's DeviceThread worker. Values crossing the boundary are
 * translated: V1_4 enums such as MarkerType and HealthCheckLevel go through the Convert indexer,
 * DirectIO strings go through the ARTS binary helpers, and file names are replaced by temporary
 * files from UriToTempFileHelper. Temporary files are added to the session's
 * TempFileNamesForDeleteWhenCloseDevice list, and asynchronous QueryContent also queues a
 * temp-file and target pair in TempFileUploadUriPairs. Every method catches PosControlException,
 * logs it and rethrows it as a FaultException carrying a UposException; any other exception is
 * logged and rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using Microsoft.PointOfService;
using UnifiedPOS.ElectronicJournal.V1_4;
using TorteRo.Common;
using DirectIOData = UnifiedPOS.ElectronicJournal.V1_4.DirectIOData;
using ErrorCode = UnifiedPOS.ElectronicJournal.V1_4.ErrorCode;
using HealthCheckLevel = UnifiedPOS.ElectronicJournal.V1_4.HealthCheckLevel;
using MarkerType = UnifiedPOS.ElectronicJournal.V1_4.MarkerType;
using Statistic = UnifiedPOS.ElectronicJournal.V1_4.Statistic;
using StatisticList = UnifiedPOS.ElectronicJournal.V1_4.StatisticList;
using UposException = UnifiedPOS.ElectronicJournal.V1_4.UposException;

namespace TorteRo.ElectronicJournal
{
    public partial class ElectronicJournalServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.ElectronicJournal.V1_4.ElectronicJournal, IDisposable
    {
		//---------------------------------------------------------------------
        /// <summary>
		///		印字の取消し
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual void CancelPrintContent(string ConsumerID)
        {
            // The try covers both the session lookup and the worker call, so a PosControlException
            // raised by GetSessionContext, or passed back by ExecuteOnWorkerThread, reaches the
            // handlers below.
            try
            {
                // The device and its worker thread both come from this per-consumer context,
                // looked up once before the work is handed to the worker thread.
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                // The device call is run through the session's DeviceThread rather than directly
                // on the calling thread; the delegate captures SessionContext from the enclosing
                // scope.
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ConcretizationDevice yields the session's device as a
                    // Microsoft.PointOfService.ElectronicJournal, which is what gives access to
                    // journal-specific calls such as CancelPrintContent.
                    ConcretizationDevice(SessionContext.Device).CancelPrintContent();
                });
            }
            catch (PosControlException exc)
            {
                // MethodInfo.GetCurrentMethod() is evaluated here, in the service method, so the
                // log entry names this operation rather than the worker delegate.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                // Builds the fault detail: the device's error code is looked up in the Convert
                // indexer and cast to the V1_4 ErrorCode, while the extended code is copied
                // unchanged.
                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                // A typed FaultException lets a WCF client receive ErrorCode and ErrorCodeExtended
                // as fault detail, with the device's message as the fault reason.
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                // Exceptions other than PosControlException are not turned into a UposException
                // fault; they are logged and then rethrown with a bare throw, which keeps the
                // original stack trace.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


		//---------------------------------------------------------------------
		/// <summary>
		///		内容のクエリーの取消し
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
        /// <returns>
        ///		本メソッドの結果
        /// </returns>
        //---------------------------------------------------------------------
        public virtual void CancelQueryContent(string ConsumerID)
        {
            // Same shape as CancelPrintContent; the session lookup, worker call and both catch
            // handlers are repeated in every method here, so a change to error handling has to be
            // made in each one.
            try
            {
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // No arguments are passed; only the device method differs from
                    // CancelPrintContent.
                    ConcretizationDevice(SessionContext.Device).CancelQueryContent();
                });
            }
            catch (PosControlException exc)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                // The cast only holds if the value Convert returns for exc.ErrorCode is a V1_4
                // ErrorCode value.
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


		//---------------------------------------------------------------------
		/// <summary>
		///		コンテンツの消去
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual void EraseMedium(string ConsumerID)
        {
            try
            {
                // The consumer ID selects which session's device is erased.
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The erase takes no parameters here; what is erased is decided entirely by
                    // the device.
                    ConcretizationDevice(SessionContext.Device).EraseMedium();
                });
            }
            catch (PosControlException exc)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


		//---------------------------------------------------------------------
		/// <summary>
		///		コンテンツの初期化
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <param name="MediumId">
		///		コンテンツID番号
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual void InitializeMedium(string ConsumerID, string MediumID)
        {
            try
            {
                // MediumID is not inspected at this level; it is captured by the delegate below.
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // MediumID is passed through unchanged, with no null or format check, so any
                    // validation is left to the device.
                    ConcretizationDevice(SessionContext.Device).InitializeMedium(MediumID);
                });
            }
            catch (PosControlException exc)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


		//----------------------------------------------------------------------
		/// <summary>
		///		指定したIDの間の文字列の印刷
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <param name="FromMarker">
		///		開始マーカーID
		/// </param>
		/// <param name="ToMarker">
		///		終了マーカーID
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//----------------------------------------------------------------------
		public virtual void PrintContent(string ConsumerID, string FromMarker, string ToMarker)
        {
            try
            {
                // FromMarker and ToMarker are captured by the delegate and reach the device
                // unchanged.
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The markers are not checked here; a marker the device does not accept is
                    // reported through the PosControlException handler below.
                    ConcretizationDevice(SessionContext.Device).PrintContent(FromMarker, ToMarker);
                });
            }
            catch (PosControlException exc)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


		//---------------------------------------------------------------------
		/// <summary>
		///		指定したXMLファイル内の文字列を印刷する
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <param name="FileName">
		///		XMLファイル名
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual void PrintContentFile(string ConsumerID, string FileName)
        {
            try
            {
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                // Unlike the methods above, the device is resolved on the calling thread, because
                // its AsyncMode must be read before the helper is called; AsyncMode is read once,
                // at call time.
                Microsoft.PointOfService.ElectronicJournal device = ConcretizationDevice(SessionContext.Device);

                // 3.0.2.0
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FileName, !device.AsyncMode, delegate(string TempFileName)
                {
                    // The helper hands this callback a temporary file name standing in for
                    // FileName, and receives true as its second argument when the device is not in
                    // async mode; the device call then runs on the worker thread inside that
                    // callback.
                    SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                    {
                        // The temporary file is added to the close-time deletion list before
                        // printing, so it is on that list even when PrintContentFile throws; it is
                        // not deleted here.
                        SessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(TempFileName);
                        // The device prints from the temporary file, never from FileName itself.
                        device.PrintContentFile(TempFileName);
                    });
                });
            }
            catch (PosControlException exc)
            {
                // PosControlException from the helper's callback is handled here too, as long as
                // the helper lets it propagate.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


		//---------------------------------------------------------------------
        /// <summary>
		///		指定したIDの間の文字列を指定したXMLファイルに保存する
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <param name="FileName">
		///		XMLファイル名
		/// </param>
		/// <param name="FromMarker">
		///		開始マーカーID
		/// </param>
		/// <param name="ToMarker">
		///		終了マーカーID
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual void QueryContent(string ConsumerID, string FileName, string FromMarker, string ToMarker)
        {
            try
            {
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                // The device is resolved outside the worker thread because its AsyncMode decides
                // which of the two file-handling paths below is taken.
                Microsoft.PointOfService.ElectronicJournal device = ConcretizationDevice(SessionContext.Device);
                // Synchronous mode: FileName and the callback are handed to
                // ExecuteTargetMethodWithTempFileUpload, which supplies the temporary file the
                // device writes to.
                if (!(device.AsyncMode))
                {
                    UriToTempFileHelper.ExecuteTargetMethodWithTempFileUpload(FileName, delegate(string TempFileName)
                    {
                        SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                        {
                            // The device receives the temporary name, never FileName; the content
                            // between FromMarker and ToMarker is written to that temporary file.
                            device.QueryContent(TempFileName, FromMarker, ToMarker);
                        });
                    });
                }
                else
                {
                    // ファイルを作成
                    string TempFileName = UriToTempFileHelper.GetTemporaryFileName();
                    // Async mode: the temporary file is created here instead of through the
                    // helper, and added to the close-time deletion list before anything else
                    // happens to it.
                    SessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(TempFileName);
                    // The enqueue is done under a lock on the queue object itself, so any code
                    // that reads or dequeues TempFileUploadUriPairs has to take the same lock to
                    // stay consistent with this writer.
                    lock (SessionContext.TempFileUploadUriPairs)
                    {
                        // The pair records which target FileName this temporary file belongs to,
                        // and it is queued before the device call is issued, so it already exists
                        // when the query starts.
                        SessionContext.TempFileUploadUriPairs.Enqueue(new TempFileUploadUriPair(TempFileName, FileName));
                    }
                    // This async-mode call is made through
                    // DeviceThread.ExecuteOnWorkerThread as the synchronous branch is.
                    SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                    {
                        // TempFileName here is the local created in this branch and captured by
                        // the delegate; FromMarker and ToMarker pass through unchanged as in the
                        // synchronous branch.
                        device.QueryContent(TempFileName, FromMarker, ToMarker);
                    });
                }
            }
            catch (PosControlException exc)
            {
                // Both branches share these handlers, so a failure in either path is reported in
                // the same way.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


		//---------------------------------------------------------------------
		/// <summary>
		///		印刷を再開する
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual void ResumePrintContent(string ConsumerID)
        {
            try
            {
                // The consumer ID selects the session whose suspended print is resumed.
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // Resume takes no arguments; whether there is a suspended print to resume is
                    // left to the device.
                    ConcretizationDevice(SessionContext.Device).ResumePrintContent();
                });
            }
            catch (PosControlException exc)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


		//---------------------------------------------------------------------
		/// <summary>
		///		ファイルのクエリの再開
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual void ResumeQueryContent(string ConsumerID)
        {
            try
            {
                // The consumer ID selects the session whose suspended query is resumed.
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // Resume takes no arguments; the device resumes the query that
                    // SuspendQueryContent stopped.
                    ConcretizationDevice(SessionContext.Device).ResumeQueryContent();
                });
            }
            catch (PosControlException exc)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


		//---------------------------------------------------------------------
		/// <summary>
		///		現在のマーカIDを取得する
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual string RetrieveCurrentMarker(string ConsumerID, MarkerType MarkerType)
        {
            // Result is assigned only on success; both catch blocks throw, so the return at the
            // end is reached only after Result has been set.
            string Result;

            try
            {
                // ret is written inside the worker delegate and read back on this thread, so the
                // code relies on ExecuteOnWorkerThread having run the delegate before it returns;
                // if the delegate did not run, null would be returned.
                string ret = null;
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The V1_4 MarkerType is looked up in Convert and cast to
                    // Microsoft.PointOfService.MarkerType before the device sees it; the marker
                    // string comes back unchanged.
                    ret = ConcretizationDevice(SessionContext.Device).RetrieveCurrentMarker((Microsoft.PointOfService.MarkerType)Convert[MarkerType]);
                });
                // The device's marker string is returned as-is, with no conversion applied.
                Result = ret;
            }
            catch (PosControlException exc)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }

            return Result;
        }


		//---------------------------------------------------------------------
		/// <summary>
		///		マーカIDを取得する(日付情報なし)
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <param name="MarkerType">
		///		開始、終了を表す定数
		/// </param>
		/// <param name="SessionNumber">
		///		セッション番号
		/// </param>
		/// <param name="DocumentNumber">
		///		ドキュメント番号
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual string RetrieveMarker(string ConsumerID, MarkerType MarkerType, int SessionNumber, int DocumentNumber)
        {
            string Result;

            try
            {
                // ret starts as null and is filled in by the worker delegate, the same pattern as
                // RetrieveCurrentMarker.
                string ret = null;
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // MarkerType is converted as in RetrieveCurrentMarker, while SessionNumber and
                    // DocumentNumber go to the device unchanged, with no range check at this
                    // level.
                    ret = ConcretizationDevice(SessionContext.Device).RetrieveMarker((Microsoft.PointOfService.MarkerType)Convert[MarkerType], SessionNumber, DocumentNumber);
                });
                // The result is copied out only after the worker call has returned.
                Result = ret;
            }
            catch (PosControlException exc)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }

            return Result;
        }


		//---------------------------------------------------------------------
		/// <summary>
		///		マーカIDを取得する
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <param name="MarkerType">
		///		開始、終了を表す定数
		/// </param>
		/// <param name="DateTime">
		///		マーカが記録された日付
		/// </param>
		/// <param name="MarkerNumber">
		///		マーカ番号
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual string RetrieveMarkerByDateTime(string ConsumerID, MarkerType MarkerType, string DateTime, string MarkerNumber)
        {
            string Result;

            try
            {
                // ret is captured by the delegate below and read back once the worker call
                // returns.
                string ret = null;
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The DateTime parameter is a string that hides the System.DateTime type name
                    // inside this method, and it is passed to the device unparsed, as MarkerNumber
                    // is; only MarkerType is converted.
                    ret = ConcretizationDevice(SessionContext.Device).RetrieveMarkerByDateTime((Microsoft.PointOfService.MarkerType)Convert[MarkerType], DateTime, MarkerNumber);
                });
                // The device's marker string is returned without any conversion.
                Result = ret;
            }
            catch (PosControlException exc)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }

            return Result;
        }


		//---------------------------------------------------------------------
		/// <summary>
		///		指定したマーカの日付時刻を取得する
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <param name="Marker">
		///		マーカID
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual string RetrieveMarkersDateTime(string ConsumerID, string Marker)
        {
            string Result;

            try
            {
                // ret is filled in on the worker thread and read back here once the call returns.
                string ret = null;
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // Marker is passed unchanged, and the device's date/time string is returned
                    // as-is, so its format is whatever the device produces.
                    ret = ConcretizationDevice(SessionContext.Device).RetrieveMarkersDateTime(Marker);
                });
                Result = ret;
            }
            catch (PosControlException exc)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }

            return Result;
        }


		//---------------------------------------------------------------------
		/// <summary>
		///		印刷を中断する
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual void SuspendPrintContent(string ConsumerID)
        {
            try
            {
                // The consumer ID selects the session whose current print is suspended.
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // Suspend takes no arguments; the suspended print can later be resumed with
                    // ResumePrintContent.
                    ConcretizationDevice(SessionContext.Device).SuspendPrintContent();
                });
            }
            catch (PosControlException exc)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


		//---------------------------------------------------------------------
		/// <summary>
		///		ファイルのクエリを中断する
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual void SuspendQueryContent(string ConsumerID)
        {
            try
            {
                // The consumer ID selects the session whose current query is suspended.
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // Suspend takes no arguments; the suspended query can later be resumed with
                    // ResumeQueryContent.
                    ConcretizationDevice(SessionContext.Device).SuspendQueryContent();
                });
            }
            catch (PosControlException exc)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


		//---------------------------------------------------------------------
		/// <summary>
		///		ヘルス診断を実行する
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <param name="Level">
		///		診断の種類
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual void CheckHealth(string ConsumerID, HealthCheckLevel Level)
        {
            try
            {
                // The consumer ID selects which session's device runs the health check.
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The V1_4 HealthCheckLevel is looked up in Convert and cast to the
                    // Microsoft.PointOfService enum; the outcome of the check is not returned by
                    // this method.
                    ConcretizationDevice(SessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                });
            }
            catch (PosControlException exc)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


		//---------------------------------------------------------------------
		/// <summary>
		///		デバイスを要求する
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <param name="Timeout">
		///		要求解除完了時間
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                // The claim is made on the device held by this consumer's session.
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // Timeout is passed unchanged, so its meaning, such as waiting without limit
                    // for -1 under UnifiedPOS, is decided by the device.
                    ConcretizationDevice(SessionContext.Device).Claim(Timeout);
                });
            }
            catch (PosControlException exc)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


		//----------------------------------------------------------------------
		/// <summary>
		///		ベンダー固有の処理を実行する
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <param name="Command">
		///		ベンダー固有のコマンド番号
		/// </param>
		/// <param name="Data">
		///		32ビットのベンダー固有の値
		/// </param>
		/// <param name="Obj">
		///		ベンダー固有の引数
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//----------------------------------------------------------------------
		public virtual DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            // Result is assigned only after the worker call succeeds; both handlers throw, so the
            // return at the end always has a value.
            DirectIOData Result;

            try
            {
                // ret starts as an empty DirectIOData and is replaced by the device's reply inside
                // the delegate.
                Microsoft.PointOfService.DirectIOData ret = new Microsoft.PointOfService.DirectIOData();
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // MarshalのAnsiBStringで受け取った値はUTF-8に置き換えられているため、そのままの値を使用する
                    String ObjString = (String) Obj;

                    // The string is converted into the form the device expects using this
                    // session's IsLegacySO and CodePageConversion settings; Obj must be a string
                    // or null, otherwise the cast above throws InvalidCastException.
                    String DeviceString = ConvertARTSBinaryToString(SessionContext.IsLegacySO, SessionContext.CodePageConversion, ObjString);

                    // Command and Data are passed unchanged; only the object argument goes through
                    // conversion.
                    ret = ConcretizationDevice(SessionContext.Device).DirectIO(Command, Data, DeviceString);
                });
                // Built on the calling thread after the worker call: ret.Data is copied as-is, and
                // ret.Object must be a string or null, otherwise the cast throws
                // InvalidCastException, which is handled by the general catch rather than turned
                // into a fault.
                Result = new DirectIOData
                {
                    Data = ret.Data,
                    Obj = base.ConvertStringToARTSBinary(SessionContext.IsLegacySO, SessionContext.CodePageConversion, (String) ret.Object),
                };
            }
            catch (PosControlException exc)
            {
                // A PosControlException from the conversion helpers or from the device call ends
                // up here.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }

            return Result;
        }


		//---------------------------------------------------------------------
		/// <summary>
		///		デバイスを解放する
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//---------------------------------------------------------------------
		public virtual void Release(string ConsumerID)
        {
            try
            {
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The current FreezeEvents value is saved so the finally block can put it
                    // back; setting it to true holds back event delivery while output and input
                    // are cleared and the claim is released.
                    bool freezeEvents = ConcretizationDevice(SessionContext.Device).FreezeEvents;
                    ConcretizationDevice(SessionContext.Device).FreezeEvents = true;
                    try
                    {
                        // Pending output and input are cleared while the device is still claimed,
                        // before Release gives up the claim.
                        ConcretizationDevice(SessionContext.Device).ClearOutput();
                        // ClearInput runs only if ClearOutput succeeded; any failure skips the
                        // remaining steps.
                        ConcretizationDevice(SessionContext.Device).ClearInput();
                        // Release runs last; if ClearOutput or ClearInput throws, Release is never
                        // reached and the device stays claimed, although FreezeEvents is still
                        // restored.
                        ConcretizationDevice(SessionContext.Device).Release();
                    }
                    finally
                    {
                        // The original FreezeEvents value is restored also when ClearOutput,
                        // ClearInput or Release throws.
                        ConcretizationDevice(SessionContext.Device).FreezeEvents = freezeEvents;
                    }
                });
            }
            catch (PosControlException exc)
            {
                // A failure from any of the three steps, or from restoring FreezeEvents, is
                // reported through these handlers.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


		//-----------------------------------------------------------------------
		/// <summary>
		///		デバイスの統計情報をリセットする
		/// </summary>
		/// <param name="ConsumerId">
		///		本メソッドを呼び出したハンドラのコンシューマID
		/// </param>
		/// <param name="StatisticsBuffer">
		///		リセットする統計情報のキーと値の配列
		/// </param>
		/// <returns>
		///		本メソッドの結果
		/// </returns>
		//-----------------------------------------------------------------------
		public virtual void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext SessionContext = GetSessionContext(ConsumerID);
                SessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    Microsoft.PointOfService.ElectronicJournal device = ConcretizationDevice(SessionContext.Device);
                    // Only the Name of each Statistic is used; any values carried in the buffer
                    // are ignored, and a null StatisticsBuffer makes the foreach throw
                    // NullReferenceException.
                    List<string> StatisticNames = new List<string>();
                    foreach (Statistic Stat in StatisticsBuffer)
                    {
                        StatisticNames.Add(Stat.Name);
                    }

                    // The number of names picks the device overload: no names resets every
                    // statistic, a single name is checked for the category keywords, and two or
                    // more are passed through as an array.
                    switch (StatisticNames.Count)
                    {
                        case 0:
                            // 全統計値をリセット
                            device.ResetStatistics();
                            break;
                        case 1:
                            string statisticName = StatisticNames[0];
                            // Only exact matches select a category: a single entry named "M_"
                            // resets all manufacturer statistics, while "M_Foo" matches no case
                            // and falls through to the default branch, resetting just that one
                            // statistic.
                            switch (statisticName)
                            {
                                case "":
                                    // 全統計値をリセット
                                    device.ResetStatistics(StatisticCategories.All);
                                    break;
                                case "M_":
                                    // メーカー定義の統計値をリセット
                                    device.ResetStatistics(StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    // UnifiedPOS統計値をリセット
                                    device.ResetStatistics(StatisticCategories.Upos);
                                    break;
                                default:
                                    // Any other single name, including a null Name, which matches
                                    // no case, is reset on its own through ResetStatistic.
                                    device.ResetStatistic(statisticName);
                                    break;
                            }
                            break;
                        default:
                            // The names are passed in buffer order, with no removal of duplicates
                            // and no check for the "M_" or "U_" keywords; for example {"A","A"}
                            // sends both entries to the device.
                            device.ResetStatistics(StatisticNames.ToArray());
                            break;
                    }
                });
            }
            catch (PosControlException exc)
            {
                // An unknown statistic name is reported by the device and reaches the caller
                // through this handler as a UposException fault.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exc);

                UposException localException = new UposException();
                localException.ErrorCode = (ErrorCode) Convert[exc.ErrorCode];
			    localException.ErrorCodeExtended = exc.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(localException, exc.Message);
            }
            catch (Exception e)
            {
                // The bare throw below keeps the original exception type and stack trace for
                // non-PosControlException failures, such as the NullReferenceException from a null
                // buffer.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
    }
}
