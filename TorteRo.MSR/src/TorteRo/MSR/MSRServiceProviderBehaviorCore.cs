/*
 * Exposes the magnetic stripe reader properties of the UnifiedPOS.MSR.V1_4.MSR contract on top of
 * ServiceProviderBehavior. Each method takes a ConsumerID and resolves it to a session context. It
 * then reads or writes one device property inside a delegate passed to the session's
 * DeviceThread.ExecuteOnWorkerThread. Byte arrays are passed through
 * ConvertDeviceBytesToWSPOSBytes using the session's flags. Enum values are either cast to int or
 * mapped through the Convert table. Scalar values come back as read. Failures are logged with the
 * calling method's identity. PosControlException becomes a FaultException<UposException> with a
 * mapped error code, and any other exception is rethrown unchanged. Instances can only be built
 * through the public constructor, which forwards the session timeout check period to the base
 * class.
 */
using Microsoft.PointOfService;
using System;
using TorteRo.Common;
using UnifiedPOS.MSR.V1_4;
using System.ServiceModel;
using System.Reflection;

namespace TorteRo.MSR
{
    public partial class MSRServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.MSR.V1_4.MSR, IDisposable
    {
        /// <summary>
        /// Set once by the constructor; only read elsewhere in this class.
        /// </summary>
        private string _deviceControlDescription;
        /// <summary>
        /// Assigned by the public constructor from its deviceControlVersion argument.
        /// </summary>
        private UposVersion _deviceControlVersion;
        /// <summary>
        /// Assigned by the public constructor from its wsposVersion argument, next to the device
        /// control version.
        /// </summary>
        private UposVersion _wsposVersion;

        /// <summary>
        /// Parameterless constructor kept private so every instance must be built with the device
        /// description, versions and session timeout check period.
        /// </summary>
        private MSRServiceProviderBehaviorCore()
        {
        }

        /// <summary>
        /// providerSessionTimeoutCheckPeriod goes straight to the base ServiceProviderBehavior;
        /// this class stores only the description and the two versions.
        /// </summary>
        public MSRServiceProviderBehaviorCore(
                string deviceControlDescription, UposVersion deviceControlVersion,
                UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            // The arguments are stored without any check, so a null description or version is kept
            // exactly as passed. The base constructor has already run with the timeout period
            // before these assignments.
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }

        #region MSR-Specific Properties

        /// <summary>
        /// Each getter and setter below follows the same shape: resolve the session, run the device
        /// access on its worker thread, and turn PosControlException into a FaultException carrying
        /// a UposException.
        /// </summary>
        public virtual int GetDataCount(string ConsumerID)
        {
            // The try covers both the session lookup and the ExecuteOnWorkerThread call, so
            // anything thrown by either step lands in the handlers below.
            try
            {
                // Initial 0 is what is returned if the delegate never assigns value.
                int value = 0;
                // GetSessionContext resolves the caller's session from ConsumerID; any failure
                // there happens before the device is touched and is handled by the same catch
                // blocks.
                ISessionContext session = GetSessionContext(ConsumerID);
                // Device members are touched only through the session's worker thread; value is
                // assigned inside the delegate and read after ExecuteOnWorkerThread returns, so
                // this relies on that call waiting for the delegate to finish.
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => value
                    = ConcretizationDevice(session.Device).DataCount));
                // The lambda captured the local variable itself rather than a copy, so its
                // assignment is visible here. For example, if the device reports a DataCount of 3,
                // the delegate writes 3 into value and 3 is returned; if the delegate never
                // assigned it, 0 is returned.
                return value;
            }
            catch (PosControlException pe)
            {
                // GetCurrentMethod is evaluated in this method's own catch block, not inside the
                // lambda, so the log entry is tagged with GetDataCount itself.
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                // A new UposException is built for each failure. Only ErrorCode and
                // ErrorCodeExtended are filled; the exception text travels as the fault reason
                // instead.
                UposException ue = new UposException();
                // Convert maps the Point of Service error code to the web service error code; the
                // cast works only if every code the device can raise has an entry in Convert.
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                // The extended code is passed through unchanged, so device-specific values reach
                // the client as the device reported them.
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                // Only PosControlException becomes a typed UposException fault; every other
                // exception is logged and rethrown as is by the next handler, so clients see a
                // different fault shape for those.
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                // The FaultException thrown by the handler above never reaches this handler,
                // because a catch clause does not catch what a sibling clause of the same try
                // throws. The PosControlException handler must also stay first, since C# rejects a
                // general catch placed before a more specific one.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // Bare throw keeps the original stack trace after logging.
                throw;
            }
        }

        /// <summary>
        /// Reads DataEventEnabled from the session's device on its worker thread.
        /// </summary>
        public virtual bool GetDataEventEnabled(string ConsumerID)
        {
            try
            {
                // Same flow as GetDataCount but with a bool result: false is returned if the
                // delegate leaves value untouched.
                bool value = false;
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => value
                    = ConcretizationDevice(session.Device).DataEventEnabled));
                return value;
            }
            catch (PosControlException pe)
            {
                // The log entry is written before the fault is built, so the original
                // PosControlException and its stack trace are recorded even though the client only
                // receives the mapped codes and message.
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Writes DataEventEnabled through the session's worker thread. Nothing is returned, so the
        /// caller only ever sees success or an exception.
        /// </summary>
        public virtual void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                // The setter runs on the worker thread as well, so it is ordered with the getters
                // and other device calls of the same session.
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => ConcretizationDevice(session.Device).DataEventEnabled = DataEventEnabled));
            }
            catch (PosControlException pe)
            {
                // A PosControlException raised while setting the property is translated exactly as
                // for the getters, so the client sees the same fault shape for reads and writes.
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reads AutoDisable from the session's device on its worker thread.
        /// </summary>
        public virtual bool GetAutoDisable(string ConsumerID)
        {
            try
            {
                // Follows the GetDataEventEnabled pattern; false is the result if the delegate
                // never assigns value.
                bool value = false;
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => value
                    = ConcretizationDevice(session.Device).AutoDisable));
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Writes AutoDisable through the session's worker thread; errors raised by the device
        /// while setting it come back as UposException faults.
        /// </summary>
        public virtual void SetAutoDisable(string ConsumerID, bool AutoDisable)
        {
            try
            {
                // The AutoDisable argument is captured by the lambda and applied on the worker
                // thread, not on the calling thread.
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => ConcretizationDevice(session.Device).AutoDisable = AutoDisable));
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns CapDataEncryption as its underlying integer because the contract method returns
        /// int. No Convert mapping is applied, so the number passes through unchanged.
        /// </summary>
        public virtual int GetCapDataEncryption(string ConsumerID)
        {
            try
            {
                // Example: if the device's CapDataEncryption member has an underlying value of 1,
                // the (int) cast yields 1 and the client receives 1.
                int value = 0;
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => value
                    = (int)ConcretizationDevice(session.Device).CapDataEncryption));
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reads DataEncryptionAlgorithm as a plain int, just as GetCapDataEncryption does. The
        /// value round-trips with SetDataEncryptionAlgorithm because both sides use the enum's
        /// numeric value.
        /// </summary>
        public virtual int GetDataEncryptionAlgorithm(string ConsumerID)
        {
            try
            {
                int value = 0;
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => value
                    = (int)ConcretizationDevice(session.Device).DataEncryptionAlgorithm));
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Takes the algorithm as an int and casts it to
        /// Microsoft.PointOfService.EncryptionAlgorithm. A C# enum cast does not check that the
        /// number names a defined member, so the device's setter is the only place the value is
        /// judged. Example: a client sending 2 sets the member whose underlying value is 2, and
        /// GetDataEncryptionAlgorithm then reports 2 if the device keeps it.
        /// </summary>
        public virtual void SetDataEncryptionAlgorithm(string ConsumerID, int DataEncryptionAlgorithm)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => ConcretizationDevice(session.Device).DataEncryptionAlgorithm
                    = (Microsoft.PointOfService.EncryptionAlgorithm)DataEncryptionAlgorithm));
            }
            catch (PosControlException pe)
            {
                // A PosControlException from the device setter, for example one rejecting the
                // algorithm, is logged here and returned as a mapped UposException.
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns AdditionalSecurityInformation after ConvertDeviceBytesToWSPOSBytes for this session.
        /// </summary>
        public virtual byte[] GetAdditionalSecurityInformation(string ConsumerID)
        {
            try
            {
                // null stays the result if the delegate never assigns value.
                byte[] value = null;
                // The session is resolved before the delegate is built, so the delegate reads
                // IsLegacySO and CodePageConversion from this same session object when it runs.
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() =>
                {
                    // Encrypted and security byte arrays are read and converted in one
                    // worker-thread call, so the conversion sees the session settings that apply
                    // when the device is read.
                    byte[] results
                        = ConcretizationDevice(session.Device).AdditionalSecurityInformation;
                    // ConvertDeviceBytesToWSPOSBytes uses the session's IsLegacySO and CodePageConversion flags,
                    // so two sessions on the same device can get differently converted bytes for
                    // the same reading.
                    value = ConvertDeviceBytesToWSPOSBytes(
                        session.IsLegacySO, session.CodePageConversion, results);
                }));
                // value is null only if the delegate never assigned it. Otherwise it holds
                // whatever ConvertDeviceBytesToWSPOSBytes returned, including how that method
                // treats a null device array.
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Track data getters return the device bytes after ConvertDeviceBytesToWSPOSBytes; the matching length
        /// getters below return the device's own length value.
        /// </summary>
        public virtual byte[] GetTrack1EncryptedData(string ConsumerID)
        {
            try
            {
                byte[] value = null;
                // Same shape as GetAdditionalSecurityInformation: one worker-thread call both
                // reads the track 1 buffer and converts it.
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() =>
                {
                    byte[] results
                        = ConcretizationDevice(session.Device).Track1EncryptedData;
                    value = ConvertDeviceBytesToWSPOSBytes(
                        session.IsLegacySO, session.CodePageConversion, results);
                }));
                // The caller gets the converted array, not the raw device buffer, so its length
                // need not match GetTrack1EncryptedDataLength.
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        public virtual int GetTrack1EncryptedDataLength(string ConsumerID)
        {
            try
            {
                // The length is read in a separate worker-thread call from the track data itself,
                // so a new card read between the two calls can leave them out of step.
                int value = 0;
                // The session lookup repeats on every call, so a session that ends between a data
                // call and its length call makes the second call fail on its own.
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => value
                    = ConcretizationDevice(session.Device).Track1EncryptedDataLength));
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Identical to the track 1 getter except for the device property read.
        /// </summary>
        public virtual byte[] GetTrack2EncryptedData(string ConsumerID)
        {
            try
            {
                byte[] value = null;
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() =>
                {
                    byte[] results
                        = ConcretizationDevice(session.Device).Track2EncryptedData;
                    // Conversion uses the session flags as they stand at this moment, so changing
                    // a session's IsLegacySO or CodePageConversion between reads changes the bytes
                    // returned for the same track data.
                    value = ConvertDeviceBytesToWSPOSBytes(
                        session.IsLegacySO, session.CodePageConversion, results);
                }));
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reports the device's own track 2 length in its own worker-thread call; it is not derived
        /// from the converted array returned by GetTrack2EncryptedData.
        /// </summary>
        public virtual int GetTrack2EncryptedDataLength(string ConsumerID)
        {
            try
            {
                int value = 0;
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => value
                    = ConcretizationDevice(session.Device).Track2EncryptedDataLength));
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Identical to the track 1 and track 2 getters except for reading Track3EncryptedData.
        /// </summary>
        public virtual byte[] GetTrack3EncryptedData(string ConsumerID)
        {
            try
            {
                byte[] value = null;
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() =>
                {
                    byte[] results
                        = ConcretizationDevice(session.Device).Track3EncryptedData;
                    // The device array is passed straight into the conversion without a local null
                    // or length check, so empty-track handling rests with
                    // ConvertDeviceBytesToWSPOSBytes.
                    value = ConvertDeviceBytesToWSPOSBytes(
                        session.IsLegacySO, session.CodePageConversion, results);
                }));
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Track 3 length comes from the device as an int with 0 as the fallback, matching the
        /// other length getters.
        /// </summary>
        public virtual int GetTrack3EncryptedDataLength(string ConsumerID)
        {
            try
            {
                int value = 0;
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => value
                    = ConcretizationDevice(session.Device).Track3EncryptedDataLength));
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Track 4 uses the same read-and-convert delegate as tracks 1 to 3.
        /// </summary>
        public virtual byte[] GetTrack4EncryptedData(string ConsumerID)
        {
            try
            {
                byte[] value = null;
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() =>
                {
                    byte[] results
                        = ConcretizationDevice(session.Device).Track4EncryptedData;
                    // The conversion takes the same two session flags in the same order as every
                    // other byte-array getter, so all of them stay consistent for a given session.
                    value = ConvertDeviceBytesToWSPOSBytes(
                        session.IsLegacySO, session.CodePageConversion, results);
                }));
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Device-reported track 4 length, read separately from the track 4 data.
        /// </summary>
        public virtual int GetTrack4EncryptedDataLength(string ConsumerID)
        {
            try
            {
                int value = 0;
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => value
                    = ConcretizationDevice(session.Device).Track4EncryptedDataLength));
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Capability flag copied as a bool with no conversion; false is returned if the delegate
        /// does not assign it.
        /// </summary>
        public virtual bool GetCapTrackDataMasking(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => value
                    = ConcretizationDevice(session.Device).CapTrackDataMasking));
                return value;
            }
            catch (PosControlException pe)
            {
                // Logging and fault translation match the other getters, so capability queries
                // fail the same way as data reads.
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        public virtual string GetCapCardAuthentication(string ConsumerID)
        {
            try
            {
                // The capability string comes back unconverted, unlike the byte array properties,
                // so ConvertDeviceBytesToWSPOSBytes is not applied here.
                string value = null;
                // The session is resolved first, so an unknown ConsumerID fails before any device
                // property is touched.
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => value
                    = ConcretizationDevice(session.Device).CapCardAuthentication));
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Card authentication data is converted with ConvertDeviceBytesToWSPOSBytes the same way as the track
        /// data.
        /// </summary>
        public virtual byte[] GetCardAuthenticationData(string ConsumerID)
        {
            try
            {
                byte[] value = null;
                // Card authentication data is read and converted in a single worker-thread call,
                // like the track data, so the read and the flags it is converted with belong to
                // the same moment.
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() =>
                {
                    byte[] results
                        = ConcretizationDevice(session.Device).CardAuthenticationData;
                    value = ConvertDeviceBytesToWSPOSBytes(
                        session.IsLegacySO, session.CodePageConversion, results);
                }));
                // Returns the converted array or null, following the same rule as the other
                // byte-array getters.
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// The length comes from the device and is not recomputed from the converted array, which
        /// may differ in size after ConvertDeviceBytesToWSPOSBytes.
        /// </summary>
        public virtual int GetCardAuthenticationDataLength(string ConsumerID)
        {
            try
            {
                // The fallback is 0 when the delegate does not assign value; otherwise the
                // device's own length is returned unchanged.
                int value = 0;
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => value
                    = ConcretizationDevice(session.Device).CardAuthenticationDataLength));
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Unlike the int casts above, this capability goes through the Convert table. The device's
        /// CapDeviceAuthentication value is the key, and the result is cast to the contract's
        /// DeviceAuthenticationLevel.
        /// </summary>
        public virtual UnifiedPOS.MSR.V1_4.DeviceAuthenticationLevel GetCapDeviceAuthentication(string ConsumerID)
        {
            try
            {
                // 0 is the default returned when the delegate never assigns value.
                UnifiedPOS.MSR.V1_4.DeviceAuthenticationLevel value = 0;
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(
                (WorkerThreadHolder.TargetMethod)(() => value
                    = (UnifiedPOS.MSR.V1_4.DeviceAuthenticationLevel)Convert[ConcretizationDevice(session.Device).CapDeviceAuthentication]));
                // The Convert lookup runs inside the delegate on the worker thread, so a failed
                // lookup is raised there rather than in this method's own statements.
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                // Convert serves two mappings in this class: device error codes to contract error
                // codes in these handlers, and device authentication levels in the delegate above.
                ue.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                // Any non-PosControlException, including one from the Convert lookup above if it
                // reaches this method, is logged and rethrown unchanged.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion //MSR-Specific Properties
    }
}
