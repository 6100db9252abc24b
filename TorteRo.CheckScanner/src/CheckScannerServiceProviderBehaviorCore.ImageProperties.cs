/*
 * Exposes the image and scan-quality properties of a POS for .NET CheckScanner device as
 * per-consumer get and set methods of the UnifiedPOS CheckScanner V1_4 service contract. Every
 * method follows the same path: the consumer ID selects a session context, and a delegate that
 * touches the device is handed to that session's device thread. The delegate writes its result
 * into a local captured by the closure, and the method then returns that local. Enumerations and
 * error codes cross between the POS for .NET and contract types through the Convert indexer,
 * except ImageFormat, which is cast as a plain integer. A PosControlException leaves as a typed
 * WCF fault; any other exception is logged and rethrown as it is.
 */
using System;
using System.Collections.Generic;
using Microsoft.PointOfService;
using TorteRo.Common;
using UnifiedPOS.CheckScanner.V1_4;
using System.ServiceModel;
using System.IO;
using System.Reflection;
using System.Drawing;

namespace TorteRo.CheckScanner
{
    /// <summary>
    /// This class serves as a base implementation of the CheckScanner class.This class
    /// may be used as is (standalone) or as a base class for some more complex implementation.
    /// </summary>
    public partial class CheckScannerServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.CheckScanner.V1_4.CheckScanner
    {
        /// <summary>
        /// This method is used to get the Document Width. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <returns>see CheckScanner.DocumentWidth property</returns>
        public virtual int GetDocumentWidth(string ConsumerID)
        {
            // The try covers the session lookup as well as the device call, so a failure to
            // resolve the consumer is logged and surfaced the same way as a device error.
            try
            {
                // Starts at 0 and is captured by the anonymous delegate; the delegate's assignment
                // is the only thing that changes it, so 0 comes back if the delegate never
                // assigns.
                int f_Value = 0;
                // Each consumer has its own session context, which pairs the device with the
                // thread that must be used to reach it; every method here resolves it afresh
                // rather than caching it.
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                // Device access is marshalled onto the session's device thread. The method reads
                // f_Value only after ExecuteOnWorkerThread returns, so it depends on the delegate
                // having finished by then.
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // ConcretizationDevice yields the session device as a
                    // Microsoft.PointOfService.CheckScanner, as GetImageData shows by its local's
                    // type, so the CheckScanner property can be read directly.
                    f_Value = this.ConcretizationDevice(l_SessionContext.Device).DocumentWidth;
                }));
                // The value was produced on the worker thread; only the captured local crosses
                // back to the calling thread.
                return f_Value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // MethodBase.GetCurrentMethod tags the log entry with this method, so the shared
                // logging helper needs no hand-written name.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // Builds the contract-side exception that WCF can serialise as fault detail, in
                // place of the POS for .NET exception type.
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                // Convert maps the POS for .NET ErrorCode to a value cast to the contract's
                // ErrorCode enumeration, so clients see the contract's codes rather than the
                // library's.
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                // The extended code is copied without translation; a device-specific extended
                // value of 5 reaches the client as 5.
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                // Wrapping in FaultException of UposException sends a typed fault with the
                // original message, which a WCF client can catch by detail type.
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                // Every exception other than PosControlException is logged here too, so each
                // failure leaves a log entry.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // A bare throw keeps the original stack trace; these exceptions are not turned
                // into typed faults, so WCF reports them according to its own fault settings.
                throw;
            }
        }
        /// <summary>
        /// This method is used to set the Document Width. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <param name="DocumentWidth">see CheckScanner.DocumentWidth property</param>
        public virtual void SetDocumentWidth(string ConsumerID, Int32 DocumentWidth)
        {
            // Setters share the getters' structure but capture no result; only the incoming
            // argument is closed over by the delegate.
            try
            {
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // The width is passed through unchecked; any range rule belongs to the device
                    // property, and a PosControlException it raises is translated below.
                    this.ConcretizationDevice(l_SessionContext.Device).DocumentWidth = DocumentWidth;
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                // Same translation as in the getter: contract error code via Convert, extended
                // code verbatim, original message kept.
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to get the File Identifier. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <returns>see CheckScanner.FileId property</returns>
        public virtual string GetFileID(string ConsumerID)
        {
            try
            {
                // Starts as null, so a null file ID from the device reaches the caller unchanged.
                String f_Value = null;
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // Read on the device thread like every other property here; the string
                    // reference is handed back as the device returned it.
                    f_Value = this.ConcretizationDevice(l_SessionContext.Device).FileId;
                }));
                return f_Value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to set the File Identifier. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <param name="FileID">see CheckScanner.FileId property</param>
        public virtual void SetFileID (string ConsumerID, string FileID)
        {
            // The session context is resolved inside the try so an unknown consumer is logged like
            // any other failure.
            try
            {
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // The identifier goes to the device as given, including null or an empty
                    // string; the device property decides whether it is accepted.
                    this.ConcretizationDevice(l_SessionContext.Device).FileId = FileID;
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to get the File Index. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <returns>see CheckScanner.FileIndex property</returns>
        public virtual Int32 GetFileIndex(string ConsumerID)
        {
            try
            {
                // Int32 and int are the same type; this getter follows the same capture-and-return
                // pattern as GetDocumentWidth.
                Int32 f_Value = 0;
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // FileIndex is paired with FileId in the setters; this getter only reports the
                    // device's current value.
                    f_Value = this.ConcretizationDevice(l_SessionContext.Device).FileIndex;
                }));
                return f_Value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to set the File Index. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <param name="FileIndex">see CheckScanner.FileIndex property</param>
        public virtual void SetFileIndex(string ConsumerID, int FileIndex)
        {
            try
            {
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // No bounds check here; a negative or out-of-range index is left to the device
                    // property, whose PosControlException becomes a fault below.
                    this.ConcretizationDevice(l_SessionContext.Device).FileIndex = FileIndex;
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to get the Image Data. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <returns>see CheckScanner.ImageData property</returns>
        public virtual byte[] GetImageData(string ConsumerID)
        {
            // Unlike the other getters, this one returns a serialised copy of the device image
            // rather than the device object, because the contract returns a byte array.
            try
            {
                // The stream is created on the calling thread and written on the device thread;
                // the using block disposes it only after ToArray has copied its contents.
                using (MemoryStream l_Stream = new MemoryStream())
                {
                    ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                    // The delegate closes over the stream, so the image is encoded into it on the
                    // device thread before control returns here.
                    l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                    {
                        // Held in a local so the same device reference is used for both ImageData
                        // reads that follow.
                        Microsoft.PointOfService.CheckScanner device = this.ConcretizationDevice(l_SessionContext.Device);
                        // Saves the image in its own RawFormat, so the bytes keep the encoding the
                        // image already carries instead of being converted. ImageData is read
                        // twice; if it were null, Save would raise a NullReferenceException,
                        // handled by the general catch.
                        device.ImageData.Save(l_Stream, device.ImageData.RawFormat);
                    }));
                    // ToArray copies only the written bytes, so the result length equals the
                    // encoded image size and not the stream's buffer capacity.
                    return l_Stream.ToArray();
                }
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // Encoding errors from Image.Save are not PosControlExceptions, so they are
                // rethrown unchanged instead of being turned into a UposException fault.
                throw;
            }
        }
        /// <summary>
        /// This method is used to get the Image Format. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <returns>see CheckScanner.ImageFormat property</returns>
        public virtual int GetImageFormat(string ConsumerID)
        {
            try
            {
                // The contract carries the image format as a plain int, so the local holds the
                // enumeration's numeric value rather than a contract enumeration.
                int f_Value = 0;
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // A direct cast with no Convert lookup: a CheckImageFormats member whose
                    // numeric value is 2 reaches the client as 2, and SetImageFormat with 2 casts
                    // back to that same member.
                    f_Value = (int)ConcretizationDevice(l_SessionContext.Device).ImageFormat;
                }));
                return f_Value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to set the Image Format. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <param name="ImageFormat">see CheckScanner.ImageFormat property</param>
        public virtual void SetImageFormat(string ConsumerID, int ImageFormat)
        {
            // Mirrors GetImageFormat: the int from the contract is turned back into the POS for
            // .NET enumeration by a numeric cast.
            try
            {
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // An enum cast in C# does not check that the value names a member, so an
                    // undefined integer reaches the device property, which then decides whether to
                    // reject it.
                    ConcretizationDevice(l_SessionContext.Device).ImageFormat
                        = (Microsoft.PointOfService.CheckImageFormats)ImageFormat;
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                // Rejections from the device, such as an unsupported format, come back as a typed
                // fault carrying the translated error code.
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to get the Image Memory Status. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <returns>see CheckScanner.ImageMemoryStatus property</returns>
        public virtual UnifiedPOS.CheckScanner.V1_4.ImageMemoryStatus GetImageMemoryStatus(string ConsumerID)
        {
            try
            {
                // Ok is only a placeholder; the delegate always overwrites it when it runs, so Ok
                // is returned only if the delegate does not assign.
                UnifiedPOS.CheckScanner.V1_4.ImageMemoryStatus f_Value = UnifiedPOS.CheckScanner.V1_4.ImageMemoryStatus.Ok;
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // Convert maps the POS for .NET memory status to a value cast to the
                    // contract's ImageMemoryStatus; unlike ImageFormat, the two enumerations are
                    // not simply cast into each other.
                    f_Value = (UnifiedPOS.CheckScanner.V1_4.ImageMemoryStatus)Convert[ConcretizationDevice(l_SessionContext.Device).ImageMemoryStatus];
                }));
                return f_Value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to get the Image Tag Data. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <returns>see CheckScanner.ImageTagData property</returns>
        public virtual string GetImageTagData(string ConsumerID)
        {
            try
            {
                // Starts as null, so a null tag from the device is returned unchanged.
                string f_Value = null;
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // The tag is read on the device thread and returned as the device reports it,
                    // without trimming or defaulting.
                    f_Value = this.ConcretizationDevice(l_SessionContext.Device).ImageTagData;
                }));
                return f_Value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to set the Image Tag Data. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <param name="ImageTagData">see CheckScanner.ImageTagData property</param>
        public virtual void SetImageTagData (string ConsumerID, string ImageTagData)
        {
            try
            {
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // The new tag is applied to the device's current settings; no validation or
                    // normalisation happens here.
                    this.ConcretizationDevice(l_SessionContext.Device).ImageTagData = ImageTagData;
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                // A rejected tag value arrives at the client as a UposException fault with the
                // device's message.
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to get the Map Mode. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <returns>see CheckScanner.MapMode property</returns>
        public virtual UnifiedPOS.CheckScanner.V1_4.MapMode GetMapMode(string ConsumerID)
        {
            try
            {
                // Millimeter is only the initial value; when the delegate runs it replaces it with
                // the device's translated map mode.
                UnifiedPOS.CheckScanner.V1_4.MapMode f_Value = UnifiedPOS.CheckScanner.V1_4.MapMode.Millimeter;
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // Translated through Convert into the contract MapMode, the inverse of the
                    // lookup used by SetMapMode.
                    f_Value = (UnifiedPOS.CheckScanner.V1_4.MapMode)Convert[ConcretizationDevice(l_SessionContext.Device).MapMode];
                }));
                return f_Value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to set the Map Mode. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <param name="MapMode">see CheckScanner.MapMode property</param>
        public virtual void SetMapMode(string ConsumerID, UnifiedPOS.CheckScanner.V1_4.MapMode MapMode)
        {
            try
            {
                // The map mode governs how the device interprets measured values, so it is set on
                // the device thread like every other property here.
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // Convert maps the contract MapMode to a value cast to the POS for .NET
                    // MapMode; a round trip through GetMapMode and SetMapMode passes through both
                    // directions of this mapping.
                    ConcretizationDevice(l_SessionContext.Device).MapMode
                        = (Microsoft.PointOfService.MapMode)Convert[MapMode];
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to get the Max Crop Areas. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <returns>see CheckScanner.MaxCropAreas property</returns>
        public virtual int GetMaxCropAreas(string ConsumerID)
        {
            try
            {
                // Only a getter exists here for this value; it reports how many crop areas the
                // device supports.
                int f_Value = 0;
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // Returned as the device reports it, with no conversion; 0 is also the value
                    // when the delegate does not assign.
                    f_Value = ConcretizationDevice(l_SessionContext.Device).MaxCropAreas;
                }));
                return f_Value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to get the Quality. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <returns>see CheckScanner.Quality property</returns>
        public virtual Int32 GetQuality(string ConsumerID)
        {
            try
            {
                // Int32 local, matching the contract's return type for Quality.
                Int32 f_Value = 0;
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // The quality value is whatever the device currently uses; QualityList reports
                    // the values the device offers.
                    f_Value = ConcretizationDevice(l_SessionContext.Device).Quality;
                }));
                return f_Value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to set the Quality. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <param name="Quality">see CheckScanner.Quality property</param>
        public virtual void SetQuality (string ConsumerID, int Quality)
        {
            // The try covers both session lookup and the device write, as in every setter here.
            try
            {
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // No check against QualityList here; a value the device does not support is
                    // rejected by the device property and reported as a fault.
                    ConcretizationDevice(l_SessionContext.Device).Quality = Quality;
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to get the Quality List. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <returns>see CheckScanner.QualityList property</returns>
        public virtual UnifiedPOS.CheckScanner.V1_4.QualityList GetQualityList(string ConsumerID)
        {
            try
            {
                // A fresh contract list is created for every call, so callers never share a list
                // instance between calls.
                UnifiedPOS.CheckScanner.V1_4.QualityList f_Value = new UnifiedPOS.CheckScanner.V1_4.QualityList();
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // The device's entries are copied into the contract list type with AddRange;
                    // on the device thread the list only gains the entries the device reports, so
                    // it stays empty if the device reports none.
                    f_Value.AddRange(ConcretizationDevice(l_SessionContext.Device).QualityList);
                }));
                // Returned after the worker call, so it holds every entry copied on the device
                // thread.
                return f_Value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to get the Remaining Images Estimate. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <returns>see CheckScanner.RemainingImagesEstimate property</returns>
        public virtual int GetRemainingImagesEstimate(string ConsumerID)
        {
            try
            {
                // 0 is the initial value and is returned if the delegate does not assign.
                int f_Value = 0;
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // An estimate from the device of how many more images it can hold; passed
                    // through without adjustment.
                    f_Value = this.ConcretizationDevice(l_SessionContext.Device).RemainingImagesEstimate;
                }));
                return f_Value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to get the Cap Auto Contrast. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <returns>see CheckScanner.CapAutoContrast property</returns>
        public virtual bool GetCapAutoContrast(string ConsumerID)
        {
            try
            {
                // false is the starting value; the device's capability flag replaces it on the
                // device thread.
                bool f_Value = false;
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // A read-only capability flag; there is no setter for it here.
                    f_Value = this.ConcretizationDevice(l_SessionContext.Device).CapAutoContrast;
                }));
                return f_Value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to get the Cap Contrast. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <returns>see CheckScanner.CapContrast property</returns>
        public virtual bool GetCapContrast(string ConsumerID)
        {
            try
            {
                // Same pattern as GetCapAutoContrast; false is returned if the delegate does not
                // assign.
                bool f_Value = false;
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // Like CapAutoContrast, this capability flag is only read here.
                    f_Value = this.ConcretizationDevice(l_SessionContext.Device).CapContrast;
                }));
                return f_Value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to get the Contrast. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <returns>see CheckScanner.Contrast property</returns>
        public virtual Int32 GetContrast(string ConsumerID)
        {
            try
            {
                // Int32 local, returned to the contract unchanged.
                Int32 f_Value = 0;
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // The current contrast setting is read directly from the device; no conversion
                    // is applied.
                    f_Value = this.ConcretizationDevice(l_SessionContext.Device).Contrast;
                }));
                return f_Value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to set the Contrast. 
        /// </summary>
        /// <param name="ConsumerID">Consumer Identifier</param>
        /// <param name="Contrast">see CheckScanner.Contrast property</param>
        public virtual void SetContrast(string ConsumerID, Int32 Contrast)
        {
            // Companion to GetContrast; the new value is written on the device thread.
            try
            {
                ISessionContext l_SessionContext = GetSessionContext(ConsumerID);
                l_SessionContext.DeviceThread.ExecuteOnWorkerThread(new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate
                {
                    // Passed straight to the device, with no check of the capability flags here;
                    // the device property decides whether the write is allowed and raises
                    // PosControlException if not.
                    this.ConcretizationDevice(l_SessionContext.Device).Contrast = Contrast;
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException l_Exception = new UnifiedPOS.CheckScanner.V1_4.UposException();
                l_Exception.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                l_Exception.ErrorCodeExtended = ex.ErrorCodeExtended;
                // Such rejections reach the client as a UposException fault with the translated
                // error code and the original message.
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(l_Exception, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // Rethrows with the original stack trace, as every method here does for exceptions
                // that are not PosControlException.
                throw;
            }
        }
    }
}
