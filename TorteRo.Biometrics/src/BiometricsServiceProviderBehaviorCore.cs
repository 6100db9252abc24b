/*
 * Exposes one Microsoft.PointOfService biometrics device per consumer session through the
 * UnifiedPOS.Biometrics.V1_4 service contract. Almost every operation follows one path: find the
 * session by ID, run a delegate through the session's DeviceThread that reaches the device via
 * ConcretizationDevice, copy the answer out through a captured local, and translate enums and
 * biometric records between library and contract types with the Convert and EventConvert tables.
 * The required order is OpenSession, then OpenDevice, then device calls, with CloseDevice and
 * CloseSession undoing them; without an open device, ConcretizationDevice answers with a Closed
 * fault. Device events come back through the SessionContext_Service*Event handlers, which either
 * call the client's event port or, for a session opened without an address, hand the event to
 * PollForUPOSEvent and block until SetEventResponse answers or a timeout passes.
 */
using System.ServiceModel;
using System.Reflection;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System;

namespace TorteRo.Biometrics
{
    using TorteRo.Common;
    using UnifiedPOS.Biometrics.V1_4;
    using Microsoft.PointOfService;
    using ErrorCode = UnifiedPOS.Biometrics.V1_4.ErrorCode;
    using ErrorLocus = UnifiedPOS.Biometrics.V1_4.ErrorLocus;
    using ErrorResponse = UnifiedPOS.Biometrics.V1_4.ErrorResponse;
    using SensorColor = UnifiedPOS.Biometrics.V1_4.SensorColor;
    using SensorOrientation = UnifiedPOS.Biometrics.V1_4.SensorOrientation;
    using SensorType = UnifiedPOS.Biometrics.V1_4.SensorType;
    using PowerReporting = UnifiedPOS.Biometrics.V1_4.PowerReporting;
    using PowerNotification = UnifiedPOS.Biometrics.V1_4.PowerNotification;
    using PowerState = UnifiedPOS.Biometrics.V1_4.PowerState;
    using ControlState = UnifiedPOS.Biometrics.V1_4.ControlState;
    using HealthCheckLevel = UnifiedPOS.Biometrics.V1_4.HealthCheckLevel;
    using CompareFirmwareResult = UnifiedPOS.Biometrics.V1_4.CompareFirmwareResult;
    using BiometricsInformationRecord = UnifiedPOS.Biometrics.V1_4.BiometricsInformationRecord;
    using BiometricsVerifyResult = UnifiedPOS.Biometrics.V1_4.BiometricsVerifyResult;
    using DirectIOData = UnifiedPOS.Biometrics.V1_4.DirectIOData;
    using Statistic = Microsoft.PointOfService.Statistic;

    /// <summary>
    /// This WCF service exposes one biometrics device per client session. Every device access runs
    /// on the session's device thread. PosControlException is turned into a UposException fault,
    /// and other exceptions are logged and rethrown.
    /// </summary>
    public class BiometricsServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.Biometrics.V1_4.Biometrics
    {
        /// <summary>
        /// Set only by the public constructor and handed back by GetDeviceControlDescription
        /// without any device call, so every session served by one instance sees the same text,
        /// even before OpenDevice has run.
        /// </summary>
        private string _deviceControlDescription;

        /// <summary>
        /// Returned as is by GetDeviceControlVersion. Unlike the service version, which is read
        /// from the opened device and cut down to three parts, this keeps whatever UposVersion the
        /// host passed in, Revision or not.
        /// </summary>
        private UposVersion _deviceControlVersion;

        /// <summary>
        /// Returned by GetWSPOSVersion, which, like GetEncryptedClaimedConsumerID, works without a
        /// consumer ID and so without any session or device.
        /// </summary>
        private UposVersion _wsposVersion;

        /// <summary>
        /// Because this constructor is private, outside code has to use the public one and supply
        /// the description, both versions and the timeout check period.
        /// </summary>
        private BiometricsServiceProviderBehaviorCore()
        {
        }

        /// <summary>
        /// The check period goes straight to the base ServiceProviderBehavior; the other three
        /// arguments are only stored, as given and with no null check, and are read back later by
        /// the version and description getters.
        /// </summary>
        public BiometricsServiceProviderBehaviorCore(string deviceControlDescription, UposVersion deviceControlVersion, UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }

        /// <summary>
        /// Template for the getters below: session lookup, one device property read inside a
        /// delegate run by DeviceThread.ExecuteOnWorkerThread, then the captured value returned.
        /// Any exception from the lookup, the worker call or ConcretizationDevice ends in one of
        /// the two catch clauses, so the caller gets either the value or an exception, never a
        /// half-built result.
        /// </summary>
        public virtual int GetDataCount(string ConsumerID)
        {
            try
            {
                // Zero is only a start value so that ret is definitely assigned before the
                // delegate captures it; the client sees it only if the delegate's single
                // assignment does not run.
                int ret = 0;
                // The session is fetched outside the delegate, so an unknown ID is reported before
                // the device thread is involved at all.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // The device is read on the session's device thread. The value gets out through
                // the captured local.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = ConcretizationDevice(sessionContext.Device).DataCount;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                // PosControlException is listed first because C# requires a more derived exception
                // type to be caught before its base type; the device error is logged under the
                // current method's reflected identity before being turned into a fault.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                // Convert holds both directions in one table, and here the library ErrorCode is
                // the key; for example Microsoft.PointOfService.ErrorCode.NotClaimed yields the
                // contract ErrorCode.NotClaimed, which the cast then unboxes to the contract type.
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                // The extended code is a plain int, and neither table has int keys, so it is
                // copied across unmapped.
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                // The fault's reason text reuses the PosControlException message, so the client
                // reads the same text the device layer put into the exception.
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                // Everything else lands here, including the FaultException<UposException> that
                // ConcretizationDevice throws with ErrorCode.Closed when the session has no
                // device; such faults are already in contract form and need no wrapping.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                // A bare throw, rather than throw e, keeps the original stack trace for whoever
                // catches it next.
                throw;
            }
        }

        /// <summary>
        /// The data-event handler writes true to this same device property when a
        /// DataContainedEvent reply, or a polled DataContainedEvent response, asks for data events
        /// to be switched back on, so this getter also shows the outcome of that step.
        /// </summary>
        public virtual bool GetDataEventEnabled(string ConsumerID)
        {
            try
            {
                bool ret = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The flag is written only to the device; the session stores no copy, so
        /// GetDataEventEnabled always reports what the device itself holds.
        /// </summary>
        public virtual void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The parameter has the same name as the device property, so the right-hand
                    // side here is the client's argument, not the device's current value; every
                    // setter in this class relies on the same name resolution.
                    ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// AutoDisable is read straight from the device and is not used by any other method of this
        /// class.
        /// </summary>
        public virtual bool GetAutoDisable(string ConsumerID)
        {
            try
            {
                bool ret = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = ConcretizationDevice(sessionContext.Device).AutoDisable;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// As with the other setters, the client value goes to the device as given; if the device
        /// rejects it with a PosControlException, the client receives a UposException fault
        /// carrying the mapped error code.
        /// </summary>
        public virtual void SetAutoDisable(string ConsumerID, bool AutoDisable)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).AutoDisable = AutoDisable;
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Algorithm is a plain int on both sides, so unlike the enum properties it needs no
        /// Convert entry, and any number the device reports is passed on unchanged.
        /// </summary>
        public virtual int GetAlgorithm(string ConsumerID)
        {
            try
            {
                int ret = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = ConcretizationDevice(sessionContext.Device).Algorithm;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// No check against AlgorithmList is made here; whether the number is accepted is left
        /// entirely to the device.
        /// </summary>
        public virtual void SetAlgorithm(string ConsumerID, int Algorithm)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).Algorithm = Algorithm;
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// A fresh contract list is created and filled by AddRange inside the delegate, so the
        /// client receives the device's entries in their order without the service handing out the
        /// device's own collection.
        /// </summary>
        public virtual AlgorithmList GetAlgorithmList(string ConsumerID)
        {
            try
            {
                AlgorithmList ret = new AlgorithmList();
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret.AddRange(ConcretizationDevice(sessionContext.Device).AlgorithmList);
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// ProcessPrematchData below does not read this flag before calling the device, so a client
        /// that depends on the capability has to check it through this getter first.
        /// </summary>
        public virtual bool GetCapPrematchData(string ConsumerID)
        {
            try
            {
                bool ret = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = ConcretizationDevice(sessionContext.Device).CapPrematchData;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// GetRawSensorData does not consult this capability; it reads RawSensorData from the
        /// device whatever this flag returns.
        /// </summary>
        public virtual bool GetCapRawSensorData(string ConsumerID)
        {
            try
            {
                bool ret = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = ConcretizationDevice(sessionContext.Device).CapRawSensorData;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// SetRealTimeDataEnabled passes its value to the device without comparing it with this
        /// capability.
        /// </summary>
        public virtual bool GetCapRealTimeData(string ConsumerID)
        {
            try
            {
                bool ret = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = ConcretizationDevice(sessionContext.Device).CapRealTimeData;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Unlike GetSensorColor, the library value here is cast straight to int with no Convert
        /// lookup, so any number the device reports, including one with no single entry in the
        /// table, reaches the client unchanged.
        /// </summary>
        public virtual int GetCapSensorColor(string ConsumerID)
        {
            try
            {
                int ret = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (int)ConcretizationDevice(sessionContext.Device).CapSensorColor;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Cast to int directly, like GetCapSensorColor, so values outside the four orientations
        /// listed in Convert still pass; GetSensorOrientation, by contrast, fails on such values.
        /// </summary>
        public virtual int GetCapSensorOrientation(string ConsumerID)
        {
            try
            {
                int ret = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (int)ConcretizationDevice(sessionContext.Device).CapSensorOrientation;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returned as a raw int. GetSensorType goes through Convert and accepts only the thirteen
        /// sensor types listed there, but this capability value is never looked up.
        /// </summary>
        public virtual int GetCapSensorType(string ConsumerID)
        {
            try
            {
                int ret = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (int)ConcretizationDevice(sessionContext.Device).CapSensorType;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Verify and VerifyMatch forward AdaptBIR to the device without reading this capability,
        /// so this getter is the client's only way to learn it through the service.
        /// </summary>
        public virtual bool GetCapTemplateAdaptation(string ConsumerID)
        {
            try
            {
                bool ret = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = ConcretizationDevice(sessionContext.Device).CapTemplateAdaptation;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The image is encoded in its own RawFormat. ToArray returns the whole stream whatever its
        /// position.
        /// </summary>
        public virtual byte[] GetRawSensorData(string ConsumerID)
        {
            try
            {
                // Stays null until the delegate runs; a null RawSensorData makes bitmap.Save throw
                // NullReferenceException, which the general catch logs and rethrows.
                var ret = default(Byte[]);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    Bitmap bitmap = ConcretizationDevice(sessionContext.Device).RawSensorData;
                    // The using block disposes the MemoryStream once ToArray has copied its bytes
                    // out, so only the returned array outlives the delegate.
                    using (var memstrm = new MemoryStream())
                    {
                        bitmap.Save(memstrm, bitmap.RawFormat);
                        memstrm.Seek(0, SeekOrigin.Begin);
                        ret = memstrm.ToArray();
                    }
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Read from the device only; the service keeps no copy of this flag.
        /// </summary>
        public virtual bool GetRealTimeDataEnabled(string ConsumerID)
        {
            try
            {
                bool ret = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = ConcretizationDevice(sessionContext.Device).RealTimeDataEnabled;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Forwarded as given; the value is not checked against GetCapRealTimeData here.
        /// </summary>
        public virtual void SetRealTimeDataEnabled(string ConsumerID, bool RealTimeDataEnabled)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).RealTimeDataEnabled = RealTimeDataEnabled;
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The device value is mapped through Convert, so only Color16, Color256, Full, GrayScale
        /// and Monochrome can come back; any other value the device reports fails the lookup and
        /// ends in the general catch.
        /// </summary>
        public virtual SensorColor GetSensorColor(string ConsumerID)
        {
            try
            {
                SensorColor ret = default(SensorColor);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (SensorColor)Convert[ConcretizationDevice(sessionContext.Device).SensorColor];
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The contract value must be one of the five colours in Convert; the lookup runs inside
        /// the delegate, so an unmapped value fails only after the session has been found.
        /// </summary>
        public virtual void SetSensorColor(string ConsumerID, SensorColor SensorColor)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The contract value is mapped back to the library enum before it is set.
                    ConcretizationDevice(sessionContext.Device).SensorColor = (Microsoft.PointOfService.SensorColor)Convert[SensorColor];
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Only Inverted, Left, Normal and Right are mapped, so these four are the only possible
        /// results; GetCapSensorOrientation returns the raw number instead.
        /// </summary>
        public virtual SensorOrientation GetSensorOrientation(string ConsumerID)
        {
            try
            {
                SensorOrientation ret = default(SensorOrientation);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (SensorOrientation)Convert[ConcretizationDevice(sessionContext.Device).SensorOrientation];
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The contract value is looked up as a key and the result cast to the library enum before
        /// assignment; for example the contract Right becomes
        /// Microsoft.PointOfService.SensorOrientation.Right.
        /// </summary>
        public virtual void SetSensorOrientation(string ConsumerID, SensorOrientation SensorOrientation)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).SensorOrientation = (Microsoft.PointOfService.SensorOrientation)Convert[SensorOrientation];
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Thirteen sensor types are mapped in each direction, from FacialFeatures to Voice; the
        /// same entries serve GetBIR and every record conversion in this class.
        /// </summary>
        public virtual SensorType GetSensorType(string ConsumerID)
        {
            try
            {
                SensorType ret = default(SensorType);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (SensorType)Convert[ConcretizationDevice(sessionContext.Device).SensorType];
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Mapped back through the same thirteen entries before the device sees it; a contract
        /// value outside them fails the lookup inside the delegate.
        /// </summary>
        public virtual void SetSensorType(string ConsumerID, SensorType SensorType)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).SensorType = (Microsoft.PointOfService.SensorType)Convert[SensorType];
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Three values are mapped, Advanced, None and Standard, so the device's value must be one
        /// of them for this call to succeed.
        /// </summary>
        public virtual PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            try
            {
                PowerReporting ret = default(PowerReporting);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (PowerReporting)Convert[(ConcretizationDevice(sessionContext.Device)).CapPowerReporting];
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The statistics methods below call the device without consulting this flag, so checking
        /// it is left to the client.
        /// </summary>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            try
            {
                bool ret = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (ConcretizationDevice(sessionContext.Device)).CapStatisticsReporting;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// UpdateStatistics below does not read this flag before calling the device; it is reported
        /// for the client's use only.
        /// </summary>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            try
            {
                bool ret = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (ConcretizationDevice(sessionContext.Device)).CapUpdateStatistics;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// CheckHealth below returns nothing, so this getter is how a client reads the device's
        /// health text after running it.
        /// </summary>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            try
            {
                var ret = default(String);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (ConcretizationDevice(sessionContext.Device)).CheckHealthText;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// GetEncryptedClaimedConsumerID reads this same Claimed property, for each session in
        /// turn, to find the one holding the device.
        /// </summary>
        public virtual bool GetClaimed(string ConsumerID)
        {
            try
            {
                bool ret = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (ConcretizationDevice(sessionContext.Device)).Claimed;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// ConcretizationDevice faults with Closed when no device is open, so this getter never
        /// answers false for a session that has no device; it throws instead.
        /// </summary>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            try
            {
                bool ret = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (ConcretizationDevice(sessionContext.Device)).DeviceEnabled;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The value is passed to the device as given; nothing here checks that the device was
        /// claimed first, so that rule is left to the device.
        /// </summary>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    (ConcretizationDevice(sessionContext.Device)).DeviceEnabled = DeviceEnabled;
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Release and DisposeDevice also write this property: Release sets it to true and
        /// afterwards puts back the value it read, while DisposeDevice sets it to true and then
        /// closes the device.
        /// </summary>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            try
            {
                bool ret = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (ConcretizationDevice(sessionContext.Device)).FreezeEvents;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// A value written here is overridden to true while Release runs and written back when
        /// Release ends, so a Release does not lose the client's setting.
        /// </summary>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    (ConcretizationDevice(sessionContext.Device)).FreezeEvents = FreezeEvents;
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Only Disabled and Enabled are mapped in each direction, so the device's value must be
        /// one of those two.
        /// </summary>
        public virtual PowerNotification GetPowerNotify(string ConsumerID)
        {
            try
            {
                PowerNotification ret = default(PowerNotification);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (PowerNotification)Convert[(ConcretizationDevice(sessionContext.Device)).PowerNotify];
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The contract value is turned into the library PowerNotification through Convert before
        /// assignment, so only Disabled and Enabled are accepted.
        /// </summary>
        public virtual void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    (ConcretizationDevice(sessionContext.Device)).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Five states are mapped: Off, Offline, OffOffline, Online and Unknown.
        /// </summary>
        public virtual PowerState GetPowerState(string ConsumerID)
        {
            try
            {
                PowerState ret = default(PowerState);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (PowerState)Convert[(ConcretizationDevice(sessionContext.Device)).PowerState];
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Without a device this does not return ControlState.Closed: ConcretizationDevice throws a
        /// Closed fault first. A Closed state value can only come from a device object the session
        /// still holds.
        /// </summary>
        public virtual ControlState GetState(string ConsumerID)
        {
            try
            {
                ControlState ret = default(ControlState);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (ControlState)Convert[(ConcretizationDevice(sessionContext.Device)).State];
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// CompareFirmwareVersion below does not consult this flag before it fetches the file and
        /// calls the device.
        /// </summary>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            try
            {
                bool ret = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (ConcretizationDevice(sessionContext.Device)).CapCompareFirmwareVersion;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Likewise UpdateFirmware calls the device without reading this capability.
        /// </summary>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            try
            {
                bool ret = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (ConcretizationDevice(sessionContext.Device)).CapUpdateFirmware;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The session is checked only to reject unknown IDs. The value comes from the constructor,
        /// not from the device, so no open device is needed.
        /// </summary>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            // This call is kept for the session check it makes.
            GetSessionContext(ConsumerID);
            return _deviceControlDescription;
        }

        /// <summary>
        /// Same pattern as GetDeviceControlDescription; like it, this method has no try block, so a
        /// failing lookup propagates without the LogWriteLineException call the other methods make.
        /// </summary>
        public virtual UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            GetSessionContext(ConsumerID);
            return _deviceControlVersion;
        }

        /// <summary>
        /// Unlike GetDeviceControlDescription, which returns the constructor value, this text comes
        /// from the loaded service object, so it needs an open device.
        /// </summary>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            try
            {
                var ret = default(String);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (ConcretizationDevice(sessionContext.Device)).ServiceObjectDescription;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            try
            {
                // This placeholder is replaced by the device's version. Only Major, Minor and
                // Build are passed on, and Revision is dropped.
                var ret = new System.Version(0, 0, 0);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (ConcretizationDevice(sessionContext.Device)).ServiceObjectVersion;
                });
                return new UposVersion() { Build = ret.Build, Major = ret.Major, Minor = ret.Minor };
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Read from the device object, not from the session's configured DeviceName that
        /// OpenDevice used to look the device up.
        /// </summary>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            try
            {
                var ret = default(String);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (ConcretizationDevice(sessionContext.Device)).DeviceDescription;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The name returned is the device's own DeviceName property; it is not compared with
        /// sessionContext.DeviceName, which came from the endpoint configuration.
        /// </summary>
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            try
            {
                var ret = default(String);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ret = (ConcretizationDevice(sessionContext.Device)).DeviceName;
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The record is copied field by field into the contract type. Purpose and SensorType must
        /// have entries in Convert.
        /// </summary>
        public virtual BiometricsInformationRecord GetBIR(string ConsumerID)
        {
            try
            {
                BiometricsInformationRecord ret = new BiometricsInformationRecord();
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    Microsoft.PointOfService.BiometricsInformationRecord retBIR = ConcretizationDevice(sessionContext.Device).BiometricsInformationRecord;
                    // The data block comes from GetBiometricDataBlock and the size from the
                    // record's own property; the two are copied separately and not compared with
                    // each other.
                    ret.BiometricDataBlock = retBIR.GetBiometricDataBlock();
                    ret.BiometricDataBlockSize = retBIR.BiometricDataBlockSize;
                    // CreatedTime crosses unchanged; no time-zone or format conversion is applied.
                    ret.CreatedTime = retBIR.CreatedTime;
                    // DataType crosses as a plain int cast with no Convert entry; the record
                    // builders in BeginEnrollCapture and the matching methods cast it back to
                    // BirDataTypes the same way.
                    ret.DataType = (int)retBIR.DataType;
                    ret.FormatId = retBIR.FormatId;
                    ret.FormatOwner = retBIR.FormatOwner;
                    // Purpose maps through seven entries, Audit, Enroll,
                    // EnrollForIdentificationOnly, EnrollForVerificationOnly, Identify, Unknown
                    // and Verify, the same set used when building library records from contract
                    // ones.
                    ret.Purpose = (BIRPurpose)Convert[retBIR.Purpose];
                    ret.SensorType = (SensorType)Convert[retBIR.SensorType];
                    // Revision is not carried, so a record the client sends back is rebuilt
                    // elsewhere with the three-part System.Version constructor.
                    ret.Version = new UposVersion() { Major = retBIR.Version.Major, Minor = retBIR.Version.Minor, Build = retBIR.Version.Build };
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #region Not supported methods of Biometrics

        /// <summary>
        /// This property is not supported and always faults with Illegal. The fault is not a
        /// PosControlException, so the general catch logs it and rethrows it unchanged.
        /// </summary>
        public int GetSensorBPP(string ConsumerID)
        {
            try
            {
                // These getters have no backing device call.
                throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "The biometrics does not support SensorBPP.", new FaultCode("Server"));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// As with GetSensorBPP, the consumer ID is never looked up, so even an unknown or closed
        /// session gets the Illegal fault rather than a session error.
        /// </summary>
        public int GetSensorHeight(string ConsumerID)
        {
            try
            {
                throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "The biometrics does not support SensorHeight.", new FaultCode("Server"));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Same fixed Illegal fault as GetSensorHeight; no session or device is touched.
        /// </summary>
        public int GetSensorWidth(string ConsumerID)
        {
            try
            {
                throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "The biometrics does not support SensorWidth.", new FaultCode("Server"));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// A null list switches data events back to the plain DataEvent form. A non-null list makes
        /// later data events carry these properties' values.
        /// </summary>
        public void SetEventRequestProperties(string ConsumerID, PropertyNameList list)
        {
            try
            {
                // The session is found before list is checked, so an unknown ID faults even when
                // the call would only clear the setting.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                if (list == null)
                {
                    // Clearing touches no device and does not go through the device thread, so it
                    // also works after CloseDevice.
                    sessionContext.EventRequestProperties = null;
                }
                else
                {
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                    {
                        // Validating names needs the device object, so a non-null list can only be
                        // applied after OpenDevice; otherwise ConcretizationDevice faults with
                        // Closed before the list below is created, and the previous setting is
                        // left as it was.
                        Microsoft.PointOfService.Biometrics dev = ConcretizationDevice(sessionContext.Device);
                        // GetType gives the runtime type, so public properties of a derived
                        // service class are accepted as well as those declared on
                        // Microsoft.PointOfService.Biometrics.
                        var type = dev.GetType();
                        // A new list replaces the old one on each call, so names from an earlier
                        // call are dropped, not merged with the new ones.
                        sessionContext.EventRequestProperties = new System.Collections.Generic.List<string>();
                        foreach (var value in list)
                        {
                            // Names must match a public property of the device object exactly. One
                            // unknown name resets the setting to null and throws, so a list is
                            // never half applied. An empty list gives an empty list, not null, so
                            // data events are still sent as DataContainedEvent with no parameters.
                            var prop = type.GetProperty(value);
                            if (prop == null)
                            {
                                sessionContext.EventRequestProperties = null;
                                // The ArgumentException is not a PosControlException, so the
                                // general catch logs it and rethrows it as is instead of wrapping
                                // it in a UposException fault.
                                throw new System.ArgumentException("Device does not have the specified property:" + value);
                            }
                            sessionContext.EventRequestProperties.Add(value);
                        }
                    });
                }
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion Not supported methods of Biometrics

        #region SPECIFIC METHODS
        
        /// <summary>
        /// This scans all sessions for the one whose device is claimed and returns its ID
        /// encrypted, or null if none is claimed.
        /// </summary>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            try
            {
                System.Collections.Generic.ICollection<string> consumerIDs = GetAllSessionIDs();
                // Stays null when no session reports a claimed device; the return below then
                // yields null instead of encrypting anything.
                string claimedConsumerID = null;
                // IDs whose check ended in InvalidOperationException are kept here and skipped on
                // later passes, so the same ID cannot cause a second restart.
                var failedIDs = new HashSet<string>();
                while (true)
                {
                    bool restart = false;
                    foreach (var consumerID in consumerIDs)
                    {
                        if (failedIDs.Contains(consumerID)) continue;
                        try
                        {
                            // The first claimed session found wins. The scan stops once one is
                            // found.
                            if (claimedConsumerID != null)
                            {
                                break;
                            }
                            // Sessions are found again by ID because only IDs were collected. The
                            // empty catch clauses below let the scan go on past a session that
                            // cannot be read: KeyNotFoundException, PosControlException, and
                            // FaultException<UposException>, which covers a session with no open
                            // device because ConcretizationDevice throws a Closed fault.
                            ISessionContext sessionContext = GetSessionContext(consumerID);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                            {
                                if ((ConcretizationDevice(sessionContext.Device)).Claimed)
                                {
                                    claimedConsumerID = consumerID;
                                }
                            });
                        }
                        catch (KeyNotFoundException)
                        {
                        }
                        catch (InvalidOperationException)
                        {
                            // InvalidOperationException is what enumeration raises when the set of
                            // sessions changes mid-scan. The whole scan restarts in that case. Any
                            // result already found is kept, because the loop breaks out once
                            // claimedConsumerID is set.
                            failedIDs.Add(consumerID);
                            restart = true;
                            break;
                        }
                        catch (PosControlException)
                        {
                        }
                        catch (FaultException<UposException>)
                        {
                        }
                    }
                    // With no restart requested, the foreach has either run to its end or stopped
                    // at the break after a find, so the scan is finished either way.
                    if (!restart)
                    {
                        break;
                    }
                }
                // Only the winning ID goes through EncryptConsumerID; the plain ID is never
                // returned.
                return ((claimedConsumerID != null) ? (EncryptConsumerID(claimedConsumerID)) : (null));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion SPECIFIC METHODS

        #region GENERAL METHODS

        /// <summary>
        /// Creates the session but opens no device; OpenDevice has to be called next before any
        /// device property or method can be used.
        /// </summary>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                // The null kept here is what later methods test through
                // sessionContext.ConsumerEventPort: PollForUPOSEvent and SetEventResponse fault
                // with Illegal when it is set, and each event handler picks its delivery path from
                // it.
                UnifiedPOS.BiometricsEvents.V1_4.BiometricsEvent eventPort = null;
                // A null address selects polling mode: with no event port, events are collected
                // through PollForUPOSEvent and SetEventResponse.
                if (EndpointAddress != null)
                {
                    // The binding and other channel settings come from the client endpoint
                    // configuration named BiometricsEventPort; only the address comes from the
                    // caller.
                    ChannelFactory<UnifiedPOS.BiometricsEvents.V1_4.BiometricsEvent> factory = new ChannelFactory<UnifiedPOS.BiometricsEvents.V1_4.BiometricsEvent>("BiometricsEventPort", new EndpointAddress(EndpointAddress));
                    // No call is made on the channel here, so a wrong address first shows up when
                    // an event is sent, where TimeoutException and EndpointNotFoundException are
                    // retried by the event handlers.
                    eventPort = factory.CreateChannel();
                }
                ISessionContext sessionContext = CreateSessionContext(ConsumerID, eventPort);
                // These five service-level handlers are attached once per session; the
                // device-level handlers held by the session are wired to the device separately, in
                // OpenDevice.
                sessionContext.ServiceDirectIOEvent += SessionContext_ServiceDirectIOEvent;
                sessionContext.ServiceDataEvent += SessionContext_ServiceDataEvent;
                sessionContext.ServiceErrorEvent += SessionContext_ServiceErrorEvent;
                sessionContext.ServiceOutputCompleteEvent += SessionContext_ServiceOutputCompleteEvent;
                sessionContext.ServiceStatusUpdateEvent += SessionContext_ServiceStatusUpdateEvent;
                
                // The endpoint this call came in on is matched to its configured device behaviour.
                // If no endpoint matches, or the behaviour is missing, the session keeps its
                // default settings.
                foreach (var endpoint in OperationContext.Current.Host.Description.Endpoints)
                {
                    // The match uses the address the current request arrived on, so one host with
                    // several endpoints can give each endpoint its own device name and timeouts.
                    if (endpoint.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        ConfigDeviceBehavior cfg = endpoint.Behaviors.Find<ConfigDeviceBehavior>();
                        if (cfg != null)
                        {
                            // OpenDevice later passes this name to PosExplorer.GetDevice to pick
                            // the device.
                            sessionContext.DeviceName = cfg.deviceName;
                            // Copied with no unit conversion, unlike the two event timeouts that
                            // follow.
                            sessionContext.ProviderSessionTimeout = cfg.providerSessionTimeout;
                            // The config holds seconds and the waits use milliseconds. For
                            // example, 30 becomes 30000. A value of zero or less is copied
                            // unchanged.
                            sessionContext.EventPollingTimeout = cfg.eventPollingTimeout > 0 ? cfg.eventPollingTimeout * 1000 : cfg.eventPollingTimeout;
                            // Same conversion as EventPollingTimeout; this value limits how long
                            // each polling-mode event handler waits on SetEventResponseCalled.
                            sessionContext.EventResponseTimeout = cfg.eventResponseTimeout > 0 ? cfg.eventResponseTimeout * 1000 : cfg.eventResponseTimeout;
                            // Used, together with IsLegacySO, by every ARTS binary conversion
                            // here: DirectIO, the DirectIO event handler and PollForUPOSEvent.
                            sessionContext.CodePageConversion = cfg.codePageConversion;
                        }
                    }
                }
                // The session is registered only after handlers and config are in place, so a
                // failure earlier in this method leaves no session behind.
                AddSession(ConsumerID, sessionContext);
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Must follow OpenSession; the session's DeviceName, taken from endpoint configuration
        /// there, decides which device is opened.
        /// </summary>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // A new PosExplorer is built on each call to look the device up by type and
                    // name.
                    PosExplorer posExplorer = new PosExplorer();
                    DeviceInfo deviceInfo = posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.Biometrics, sessionContext.DeviceName);
                    // Device is assigned before Open, so if Open throws, the session still holds
                    // the unopened object; DisposeDevice later returns early for it when its State
                    // is Closed.
                    sessionContext.Device = posExplorer.CreateInstance(deviceInfo);
                    // Open runs before any subscription, so a failed Open leaves no handlers
                    // attached that would have to be undone.
                    ConcretizationDevice(sessionContext.Device).Open();
                    // These four subscriptions are removed one for one in DisposeDevice; a handler
                    // added here needs a matching removal there.
                    ConcretizationDevice(sessionContext.Device).DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
                    ConcretizationDevice(sessionContext.Device).ErrorEvent += sessionContext.DeviceErrorEventHandler;
                    ConcretizationDevice(sessionContext.Device).StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
                    ConcretizationDevice(sessionContext.Device).DataEvent += sessionContext.DeviceDataEventHandler;
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Shuts the device but keeps the session, so OpenDevice can be called again.
        /// </summary>
        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Here DisposeDevice runs on the device thread; CloseSessionResources, reached
                    // from CloseSession, calls it directly instead.
                    DisposeDevice(sessionContext);
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Resources are released before the session is removed, so the session can still be found
        /// while its device is being shut down.
        /// </summary>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                // Fetching the context first means an unknown ID fails before any resource is
                // touched or removed.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                CloseSessionResources(sessionContext);
                RemoveSessionContext(ConsumerID);
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Forwarded to the device with no session-side state to clear; an event already stored for
        /// polling is not touched by this call.
        /// </summary>
        public virtual void ClearInput(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).ClearInput();
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The data-event handler makes this same device call when a DataContainedEvent reply asks
        /// for it, in both callback and polling mode.
        /// </summary>
        public virtual void ClearInputProperties(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The contract record is rebuilt as a library record. DataType is cast directly, while
        /// Purpose and SensorType go through Convert.
        /// </summary>
        public virtual void BeginEnrollCapture(string ConsumerID, BiometricsInformationRecord ReferenceBIR, byte[] Payload)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // ReferenceBIR and its Version must be non-null, since their members are read
                    // without a check. A negative component, such as a Build of -1, makes the
                    // System.Version constructor throw ArgumentOutOfRangeException, which reaches
                    // the general catch.
                    Microsoft.PointOfService.BiometricsInformationRecord bir = new Microsoft.PointOfService.BiometricsInformationRecord(new System.Version(ReferenceBIR.Version.Major, ReferenceBIR.Version.Minor, ReferenceBIR.Version.Build),
                        (BirDataTypes)ReferenceBIR.DataType, ReferenceBIR.FormatOwner, ReferenceBIR.FormatId, (BirPurpose)Convert[ReferenceBIR.Purpose],
                        (Microsoft.PointOfService.SensorType)Convert[ReferenceBIR.SensorType], ReferenceBIR.BiometricDataBlock);
                    // Payload goes to the device unchanged, with no ARTS conversion, unlike the
                    // Obj argument of DirectIO.
                    ConcretizationDevice(sessionContext.Device).BeginEnrollCapture(bir, Payload);
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Takes no record, unlike BeginEnrollCapture, so nothing has to be converted before the
        /// device call.
        /// </summary>
        public virtual void BeginVerifyCapture(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).BeginVerifyCapture();
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The service keeps no capture state of its own, so whether a capture is active is left to
        /// the device.
        /// </summary>
        public virtual void EndCapture(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).EndCapture();
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Each reference record is rebuilt as a library record. The indexes the device returns are
        /// copied into the contract list.
        /// </summary>
        public virtual IdentifyList Identify(string ConsumerID, int MaxFARRequested, int MaxFRRRequested, bool FARPrecedence, BiometricsInformationRecordList ReferenceBIRPopulation, int Timeout)
        {
            try
            {
                // The result array is produced on the device thread and turned into the contract
                // list on the calling thread, after the worker call returns.
                int[] ret = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // A library list is built because the contract list holds contract records,
                    // which the library call does not take.
                    List<Microsoft.PointOfService.BiometricsInformationRecord> birPop = new List<Microsoft.PointOfService.BiometricsInformationRecord>();
                    // Order is kept, so the indexes the device returns refer to the same positions
                    // in ReferenceBIRPopulation. A null population throws NullReferenceException
                    // at this foreach.
                    foreach (var refBIR in ReferenceBIRPopulation)
                    {
                        birPop.Add(new Microsoft.PointOfService.BiometricsInformationRecord(new System.Version(refBIR.Version.Major, refBIR.Version.Minor, refBIR.Version.Build),
                            (BirDataTypes)refBIR.DataType, refBIR.FormatOwner, refBIR.FormatId, (BirPurpose)Convert[refBIR.Purpose],
                            (Microsoft.PointOfService.SensorType)Convert[refBIR.SensorType], refBIR.BiometricDataBlock));
                    }
                    // MaxFARRequested, MaxFRRRequested, FARPrecedence and Timeout are forwarded
                    // untouched; no range check is made here.
                    ret = ConcretizationDevice(sessionContext.Device).Identify(MaxFARRequested, MaxFRRRequested, FARPrecedence, birPop, Timeout);
                });
                IdentifyList result = new IdentifyList();
                result.AddRange(ret);
                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Same population conversion as Identify, plus one sample record; unlike Identify there is
        /// no Timeout argument.
        /// </summary>
        public virtual IdentifyMatchList IdentifyMatch(string ConsumerID, int MaxFARRequested, int MaxFRRRequested, bool FARPrecedence, BiometricsInformationRecord SampleBIR, BiometricsInformationRecordList ReferenceBIRPopulation)
        {
            try
            {
                int[] ret = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    List<Microsoft.PointOfService.BiometricsInformationRecord> birPop = new List<Microsoft.PointOfService.BiometricsInformationRecord>();
                    foreach (var refBIR in ReferenceBIRPopulation)
                    {
                        birPop.Add(new Microsoft.PointOfService.BiometricsInformationRecord(new System.Version(refBIR.Version.Major, refBIR.Version.Minor, refBIR.Version.Build),
                            (BirDataTypes)refBIR.DataType, refBIR.FormatOwner, refBIR.FormatId, (BirPurpose)Convert[refBIR.Purpose],
                            (Microsoft.PointOfService.SensorType)Convert[refBIR.SensorType], refBIR.BiometricDataBlock));
                    }
                    // The sample is converted after the population with the same field mapping;
                    // every record builder in this class follows one rule, so a change to one
                    // conversion belongs in all of them.
                    Microsoft.PointOfService.BiometricsInformationRecord bir = new Microsoft.PointOfService.BiometricsInformationRecord(new System.Version(SampleBIR.Version.Major, SampleBIR.Version.Minor, SampleBIR.Version.Build),
                        (BirDataTypes)SampleBIR.DataType, SampleBIR.FormatOwner, SampleBIR.FormatId, (BirPurpose)Convert[SampleBIR.Purpose],
                        (Microsoft.PointOfService.SensorType)Convert[SampleBIR.SensorType], SampleBIR.BiometricDataBlock);
                    // Sample first, then population, in the order the library method takes them.
                    ret = ConcretizationDevice(sessionContext.Device).IdentifyMatch(MaxFARRequested, MaxFRRRequested, FARPrecedence, bir, birPop);
                });
                IdentifyMatchList result = new IdentifyMatchList();
                result.AddRange(ret);
                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual BiometricsInformationRecord ProcessPrematchData(string ConsumerID, BiometricsInformationRecord SampleBIR, BiometricsInformationRecord PrematchDataBIR)
        {
            try
            {
                // ret is read below with no null check, so a null answer from the device throws
                // NullReferenceException at GetBiometricDataBlock, and the general catch logs it.
                Microsoft.PointOfService.BiometricsInformationRecord ret = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Both input records are converted with the same rules as in
                    // BeginEnrollCapture.
                    Microsoft.PointOfService.BiometricsInformationRecord bir = new Microsoft.PointOfService.BiometricsInformationRecord(new System.Version(SampleBIR.Version.Major, SampleBIR.Version.Minor, SampleBIR.Version.Build),
                        (BirDataTypes)SampleBIR.DataType, SampleBIR.FormatOwner, SampleBIR.FormatId, (BirPurpose)Convert[SampleBIR.Purpose],
                        (Microsoft.PointOfService.SensorType)Convert[SampleBIR.SensorType], SampleBIR.BiometricDataBlock);

                    Microsoft.PointOfService.BiometricsInformationRecord prematchBir = new Microsoft.PointOfService.BiometricsInformationRecord(new System.Version(PrematchDataBIR.Version.Major, PrematchDataBIR.Version.Minor, PrematchDataBIR.Version.Build),
                        (BirDataTypes)PrematchDataBIR.DataType, PrematchDataBIR.FormatOwner, PrematchDataBIR.FormatId, (BirPurpose)Convert[PrematchDataBIR.Purpose],
                        (Microsoft.PointOfService.SensorType)Convert[PrematchDataBIR.SensorType], PrematchDataBIR.BiometricDataBlock);
                    ret = ConcretizationDevice(sessionContext.Device).ProcessPrematchData(bir, prematchBir);
                });
                // The copy runs on the calling thread after the worker call and mirrors GetBIR
                // field for field, so a change to one should be made in the other.
                BiometricsInformationRecord result = new BiometricsInformationRecord();
                result.BiometricDataBlock = ret.GetBiometricDataBlock();
                result.BiometricDataBlockSize = ret.BiometricDataBlockSize;
                result.CreatedTime = ret.CreatedTime;
                result.DataType = (int)ret.DataType;
                result.FormatId = ret.FormatId;
                result.FormatOwner = ret.FormatOwner;
                result.Purpose = (BIRPurpose)Convert[ret.Purpose];
                result.SensorType = (SensorType)Convert[ret.SensorType];
                result.Version = new UposVersion() { Major = ret.Version.Major, Minor = ret.Version.Minor, Build = ret.Version.Build };
                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The adapted record is copied into the result's existing AdaptedBIR instance, so that
        /// member must not be null.
        /// </summary>
        public virtual BiometricsVerifyResult Verify(string ConsumerID, int MaxFARRequested, int MaxFRRRequested, bool FARPrecedence, BiometricsInformationRecord ReferenceBIR, bool AdaptBIR, int Timeout)
        {
            try
            {
                // Filled on the device thread and unpacked on the calling thread after the worker
                // call returns.
                Microsoft.PointOfService.BiometricsVerifyResult ret = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    Microsoft.PointOfService.BiometricsInformationRecord bir = new Microsoft.PointOfService.BiometricsInformationRecord(new System.Version(ReferenceBIR.Version.Major, ReferenceBIR.Version.Minor, ReferenceBIR.Version.Build),
                        (BirDataTypes)ReferenceBIR.DataType, ReferenceBIR.FormatOwner, ReferenceBIR.FormatId, (BirPurpose)Convert[ReferenceBIR.Purpose],
                        (Microsoft.PointOfService.SensorType)Convert[ReferenceBIR.SensorType], ReferenceBIR.BiometricDataBlock);
                    // Only the reference record is sent; this call takes no sample argument.
                    ret = ConcretizationDevice(sessionContext.Device).Verify(MaxFARRequested, MaxFRRRequested, FARPrecedence, bir, AdaptBIR, Timeout);
                });
                BiometricsVerifyResult result = new BiometricsVerifyResult();
                // The device result must carry an AdaptedBir even when AdaptBIR was false, because
                // its members are read here without a check.
                result.AdaptedBIR.BiometricDataBlock = ret.AdaptedBir.GetBiometricDataBlock();
                result.AdaptedBIR.BiometricDataBlockSize = ret.AdaptedBir.BiometricDataBlockSize;
                result.AdaptedBIR.CreatedTime = ret.AdaptedBir.CreatedTime;
                result.AdaptedBIR.DataType = (int)ret.AdaptedBir.DataType;
                result.AdaptedBIR.FormatId = ret.AdaptedBir.FormatId;
                result.AdaptedBIR.FormatOwner = ret.AdaptedBir.FormatOwner;
                result.AdaptedBIR.Purpose = (BIRPurpose)Convert[ret.AdaptedBir.Purpose];
                result.AdaptedBIR.SensorType = (SensorType)Convert[ret.AdaptedBir.SensorType];
                result.AdaptedBIR.Version = new UposVersion() { Major = ret.AdaptedBir.Version.Major, Minor = ret.AdaptedBir.Version.Minor, Build = ret.AdaptedBir.Version.Build };
                // The achieved rates and Result are copied as the device reports them; the service
                // does not compare them with MaxFARRequested or MaxFRRRequested.
                result.FARAchieved = ret.FalseAcceptRateAchieved;
                result.FRRAchieved = ret.FalseRejectRateAchieved;
                // The payload comes from GetPayload and is passed on without conversion.
                result.Payload = ret.GetPayload();
                result.Result = ret.Result;
                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The library's VerifyMatch takes the sample before the reference, which is the reverse of
        /// this method's parameter order.
        /// </summary>
        public virtual BiometricsVerifyResult VerifyMatch(string ConsumerID, int MaxFARRequested, int MaxFRRRequested, bool FARPrecedence, BiometricsInformationRecord SampleBIR, BiometricsInformationRecord ReferenceBIR, bool AdaptBIR)
        {
            try
            {
                Microsoft.PointOfService.BiometricsVerifyResult ret = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    Microsoft.PointOfService.BiometricsInformationRecord bir = new Microsoft.PointOfService.BiometricsInformationRecord(new System.Version(ReferenceBIR.Version.Major, ReferenceBIR.Version.Minor, ReferenceBIR.Version.Build),
                        (BirDataTypes)ReferenceBIR.DataType, ReferenceBIR.FormatOwner, ReferenceBIR.FormatId, (BirPurpose)Convert[ReferenceBIR.Purpose],
                        (Microsoft.PointOfService.SensorType)Convert[ReferenceBIR.SensorType], ReferenceBIR.BiometricDataBlock);
                    Microsoft.PointOfService.BiometricsInformationRecord sbir = new Microsoft.PointOfService.BiometricsInformationRecord(new System.Version(SampleBIR.Version.Major, SampleBIR.Version.Minor, SampleBIR.Version.Build),
                        (BirDataTypes)SampleBIR.DataType, SampleBIR.FormatOwner, SampleBIR.FormatId, (BirPurpose)Convert[SampleBIR.Purpose],
                        (Microsoft.PointOfService.SensorType)Convert[SampleBIR.SensorType], SampleBIR.BiometricDataBlock);
                    ret = ConcretizationDevice(sessionContext.Device).VerifyMatch(MaxFARRequested, MaxFRRRequested, FARPrecedence, sbir, bir, AdaptBIR);
                });
                // This copy matches Verify line for line; the two should change together.
                BiometricsVerifyResult result = new BiometricsVerifyResult();
                result.AdaptedBIR.BiometricDataBlock = ret.AdaptedBir.GetBiometricDataBlock();
                result.AdaptedBIR.BiometricDataBlockSize = ret.AdaptedBir.BiometricDataBlockSize;
                result.AdaptedBIR.CreatedTime = ret.AdaptedBir.CreatedTime;
                result.AdaptedBIR.DataType = (int)ret.AdaptedBir.DataType;
                result.AdaptedBIR.FormatId = ret.AdaptedBir.FormatId;
                result.AdaptedBIR.FormatOwner = ret.AdaptedBir.FormatOwner;
                result.AdaptedBIR.Purpose = (BIRPurpose)Convert[ret.AdaptedBir.Purpose];
                result.AdaptedBIR.SensorType = (SensorType)Convert[ret.AdaptedBir.SensorType];
                result.AdaptedBIR.Version = new UposVersion() { Major = ret.AdaptedBir.Version.Major, Minor = ret.AdaptedBir.Version.Minor, Build = ret.AdaptedBir.Version.Build };
                result.FARAchieved = ret.FalseAcceptRateAchieved;
                result.FRRAchieved = ret.FalseRejectRateAchieved;
                result.Payload = ret.GetPayload();
                result.Result = ret.Result;
                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Three levels are mapped, External, Interactive and Internal; the resulting text is read
        /// later through GetCheckHealthText.
        /// </summary>
        public virtual void CheckHealth(string ConsumerID, HealthCheckLevel Level)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    (ConcretizationDevice(sessionContext.Device)).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The timeout goes to the device as given. Once the device reports Claimed,
        /// GetEncryptedClaimedConsumerID can find this session.
        /// </summary>
        public virtual void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    (ConcretizationDevice(sessionContext.Device)).Claim(Timeout);
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Obj must be a string or null; any other type fails the cast. It is converted from ARTS
        /// binary form before the device sees it, and the reply is converted back.
        /// </summary>
        public virtual DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            try
            {
                var ret = default(Microsoft.PointOfService.DirectIOData);
                ret = default(Microsoft.PointOfService.DirectIOData);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The session's legacy-SO and code-page settings decide how Obj is decoded;
                    // the reply is encoded with the same pair, so both directions match.
                    string deviceStr = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)Obj);
                    // Command and Data are passed through unchanged; only Obj is converted.
                    ret = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, deviceStr);
                });
                // This conversion runs after the worker call returns, so it uses the ret filled in
                // by the device.
                return new DirectIOData() { Data = ret.Data, Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)ret.Object) };
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Events are frozen and running handlers are waited out before Release, so no handler
        /// touches the device mid-release. The caller's FreezeEvents value is put back afterwards.
        /// </summary>
        public virtual void Release(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Read first so the finally block can write back exactly the client's value,
                    // true or false.
                    bool oldFreezeEvents = (ConcretizationDevice(sessionContext.Device)).FreezeEvents;
                    (ConcretizationDevice(sessionContext.Device)).FreezeEvents = true;
                    WaitForEventHandlerReturned(sessionContext);
                    // The try covers Release and the file cleanup, so FreezeEvents is restored
                    // even when Release throws; in that case DeleteAsyncTemporaryFiles does not
                    // run.
                    try
                    {
                        (ConcretizationDevice(sessionContext.Device)).Release();
                        // Temporary firmware files kept for this session are removed once the claim is
                        // given up.
                        DeleteAsyncTemporaryFiles(sessionContext);
                    }
                    finally
                    {
                        (ConcretizationDevice(sessionContext.Device)).FreezeEvents = oldFreezeEvents;
                    }
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        
        /// <summary>
        /// The number of names chooses the overload. With none, everything is reset. With one, ""
        /// means all, "M_" means manufacturer and "U_" means UPOS categories, and any other name is
        /// a single statistic. With two or more, each named statistic is reset.
        /// </summary>
        public virtual void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    var dev = ConcretizationDevice(sessionContext.Device);
                    var names = new List<string>();
                    // Only each entry's Name is used; any Value sent with it is ignored. A null
                    // StatisticsBuffer throws NullReferenceException at this foreach.
                    foreach (var v in StatisticsBuffer)
                    {
                        names.Add(v.Name);
                    }
                    // For example, one entry "M_" resets every manufacturer statistic, but entries
                    // "A" and "M_" together go to the array overload, where "M_" is treated as a
                    // plain name.
                    switch (names.Count)
                    {
                        case 0:
                            dev.ResetStatistics();
                            break;
                        case 1:
                            var statName = names[0];
                            switch (statName)
                            {
                                case "":
                                    dev.ResetStatistics(StatisticCategories.All);
                                    break;
                                case "M_":
                                    dev.ResetStatistics(StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    dev.ResetStatistics(StatisticCategories.Upos);
                                    break;
                                default:
                                    dev.ResetStatistic(statName);
                                    break;
                            }
                            break;
                        default:
                            dev.ResetStatistics(names.ToArray());
                            break;
                    }
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Names select statistics the same way as in ResetStatistics. The result is the device's
        /// statistics string.
        /// </summary>
        public virtual string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                // Null until the device answers; every branch of the switch below assigns it.
                var res = default(string);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    var dev = ConcretizationDevice(sessionContext.Device);
                    var names = new List<string>();
                    foreach (var v in StatisticsBuffer)
                    {
                        names.Add(v.Name);
                    }
                    // For example, one entry "U_" retrieves every UPOS statistic, while one entry
                    // "X" goes to RetrieveStatistic for that name alone.
                    switch (names.Count)
                    {
                        case 0:
                            res = dev.RetrieveStatistics();
                            break;
                        case 1:
                            var statName = names[0];
                            switch (statName)
                            {
                                case "":
                                    res = dev.RetrieveStatistics(StatisticCategories.All);
                                    break;
                                case "M_":
                                    res = dev.RetrieveStatistics(StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    res = dev.RetrieveStatistics(StatisticCategories.Upos);
                                    break;
                                default:
                                    res = dev.RetrieveStatistic(statName);
                                    break;
                            }
                            break;
                        default:
                            res = dev.RetrieveStatistics(names.ToArray());
                            break;
                    }
                });
                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// One entry may name a whole category ("", "M_" or "U_") and set every statistic in it to
        /// the same value. With no entries, an empty array is passed.
        /// </summary>
        public virtual void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    var dev = ConcretizationDevice(sessionContext.Device);
                    var stats = new List<Statistic>();
                    foreach (var v in StatisticsBuffer)
                    {
                        // Name and Value both travel here, wrapped in the library Statistic type;
                        // ResetStatistics and RetrieveStatistics use only the name.
                        stats.Add(new Statistic(v.Name, v.Value));
                    }
                    // With no entries the array overload is still called, whereas the other two
                    // statistics methods switch to their parameterless overloads.
                    switch (stats.Count)
                    {
                        case 0:
                            dev.UpdateStatistics(stats.ToArray());
                            break;
                        case 1:
                            // For example, a single entry with name "" and value 0 sets every
                            // statistic to 0; with two or more entries, each name and value goes
                            // to the array overload as given.
                            var stat = stats[0];
                            switch (stat.Name)
                            {
                                case "":
                                    dev.UpdateStatistics(StatisticCategories.All, stat.Value);
                                    break;
                                case "M_":
                                    dev.UpdateStatistics(StatisticCategories.Manufacturer, stat.Value);
                                    break;
                                case "U_":
                                    dev.UpdateStatistics(StatisticCategories.Upos, stat.Value);
                                    break;
                                default:
                                    dev.UpdateStatistic(stat.Name, stat.Value);
                                    break;
                            }
                            break;
                        default:
                            dev.UpdateStatistics(stats.ToArray());
                            break;
                    }
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The URI is copied to a temp file before the call. That file name is recorded so it is
        /// deleted when the claim is released or the device is closed.
        /// </summary>
        public virtual CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // Unknown is returned if the target delegate never runs.
                CompareFirmwareResult ret = CompareFirmwareResult.Unknown;
                // The device call runs inside the helper's callback, with the temp file path in
                // place of the client's URI.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, delegate(string tempFileName)
                {
                    // The session is looked up inside the callback, so an unknown ID fails only
                    // after the URI has been copied to a temp file.
                    ISessionContext sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                    {
                        // The name is recorded before the device call, so it is queued for
                        // deletion even when the call throws.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // Five results are mapped: Different, Newer, Older, Same and Unknown.
                        ret = (CompareFirmwareResult)Convert[(ConcretizationDevice(sessionContext.Device)).CompareFirmwareVersion(tempFileName)];
                    });
                });
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Same temp-file handling as CompareFirmwareVersion. The second argument to the helper
        /// differs here.
        /// </summary>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // Like CompareFirmwareVersion, the device sees only the temp file path, never the
                // client's URI.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, delegate(string tempFileName)
                {
                    // Here too the session is looked up inside the callback, after the file has
                    // been fetched.
                    ISessionContext sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                    {
                        // Recorded before UpdateFirmware runs, so a failed update still leaves the
                        // file listed for deletion.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        (ConcretizationDevice(sessionContext.Device)).UpdateFirmware(tempFileName);
                    });
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException f = new UposException();
                f.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                f.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(f, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion GENERAL METHODS

        #region WSPOS IMPLEMENTATION METHODS

        /// <summary>
        /// This call takes no session and needs no device.
        /// </summary>
        public virtual UposVersion GetWSPOSVersion()
        {
            return _wsposVersion;
        }

        #endregion WSPOS IMPLEMENTATION METHODS

        #region INTERNAL METHODS

        /// <summary>
        /// This forwards a device DataEvent to the client. In callback mode it calls the client's
        /// event port. In polling mode it posts the event and waits for SetEventResponse. Either
        /// way, the device thread is held until the exchange ends.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                // This flag marks that a handler is running. It is reset in the finally block, so
                // it is cleared even when delivery throws.
                sessionContext.UPOSEventHandlingOnGoing = true;
                // The delivery mode set up in OpenSession decides the branch: a stored event port
                // means callback mode, null means polling.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // The callback runs on its own thread but is joined at once, so the handler
                    // still blocks until delivery finishes or gives up.
                    var th = new System.Threading.Thread(() =>
                    {
                        UnifiedPOS.BiometricsEvents.V1_4.BiometricsEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool network_timeout = false;
                        // TimeoutException and EndpointNotFoundException are retried for as long
                        // as the session stays open, with no limit on the count. Any other
                        // exception ends delivery silently. A successful call leaves
                        // network_timeout false, which ends the loop.
                        do
                        {
                            try
                            {
                                network_timeout = false;
                                // The property values are read again on every attempt, so a retry
                                // sends the values current at that moment, not those of the first
                                // try.
                                if (sessionContext.EventRequestProperties != null)
                                {
                                    // The device is reached directly from this delivery thread,
                                    // not through DeviceThread.
                                    var dev = ConcretizationDevice(sessionContext.Device);
                                    var type = dev.GetType();
                                    var parameters = new UnifiedPOS.BiometricsEvents.V1_4.ParameterList();
                                    foreach (var key in sessionContext.EventRequestProperties)
                                    {
                                        // The names were checked when SetEventRequestProperties
                                        // stored them, so GetProperty is expected to find each one
                                        // here.
                                        var value = type.GetProperty(key).GetValue(dev, null);
                                        parameters.Add(key, value);
                                    }
                                    // The source sent is the device's ToString text;
                                    // PollForUPOSEvent fills its Source fields with the same text.
                                    UnifiedPOS.BiometricsEvents.V1_4.DataContainedEventData clientTasks = consumerEventPort.DataContainedEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status, parameters);
                                    // The client's reply can ask for ClearInputProperties and for
                                    // data events to be switched back on. Each is applied on the
                                    // device right away.
                                    if (clientTasks.CallClearInputProperties)
                                    {
                                        dev.ClearInputProperties();
                                    }
                                    // Checked before SetDataEventEnabled, so input properties are
                                    // cleared before data events are switched back on.
                                    if (clientTasks.SetDataEventEnabled)
                                    {
                                        // Only true is ever written; a reply with
                                        // SetDataEventEnabled false leaves the device property as
                                        // it is.
                                        dev.DataEventEnabled = true;
                                    }
                                }
                                else
                                {
                                    consumerEventPort.DataEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                                }
                            }
                            catch (System.Exception ec)
                            {
                                if (ec is System.TimeoutException || ec is EndpointNotFoundException)
                                {
                                    // Timeout
                                    network_timeout = true;
                                    // Without this check a lost client would be retried forever;
                                    // IsClosed is the only way out of the timeout case.
                                    if (sessionContext.IsClosed)
                                    {
                                        // session is closed.
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        // session is not closed.
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                        // In a do-while, continue jumps to the loop condition,
                                        // which sees network_timeout true and starts the next
                                        // attempt at once, with no delay between tries.
                                        continue;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (network_timeout);
                    });
                    th.Start();
                    th.Join();
                }
                else
                {
                    // Polling mode: the event is published for PollForUPOSEvent. The handler then
                    // blocks for up to EventResponseTimeout milliseconds for the client's
                    // SetEventResponse.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // If no response arrives within the timeout, the client's flags are not
                    // applied.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        if (sessionContext.EventRequestProperties != null)
                        {
                            // Same order as the callback path: properties are cleared before data
                            // events are switched back on.
                            if (sessionContext.CallClearInputProperties)
                            {
                                ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                            }
                            if (sessionContext.SetDataEventEnabled)
                            {
                                ConcretizationDevice(sessionContext.Device).DataEventEnabled = true;
                            }
                        }
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                // ObjectDisposedException has its own clause but the same handling as the one
                // below: it is logged and not rethrown, so nothing propagates back into the
                // device's event dispatch.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                // The context is fetched from sender again because the variable declared in the
                // try block is out of scope here.
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// This forwards a DirectIO event. The client may rewrite Data and Obj, and the new values
        /// are written back into e so the device sees them after the handler returns.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, Microsoft.PointOfService.DirectIOEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                // Same branching as the data handler; here the client can also change the event's
                // values.
                if (sessionContext.ConsumerEventPort != null)
                {
                    var th = new System.Threading.Thread(() =>
                    {
                        UnifiedPOS.BiometricsEvents.V1_4.BiometricsEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool network_timeout = false;
                        do
                        {
                            try
                            {
                                network_timeout = false;
                                // Obj travels as a string on the device side. It is converted to
                                // and from the ARTS binary form using the session's legacy-SO and
                                // code-page settings.
                                string bin = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)e.Object);
                                // If delivery gives up without an answer, e keeps the device's
                                // original Data and Object.
                                var response = consumerEventPort.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, bin);
                                e.Data = response.Data;
                                e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)response.Obj);
                            }
                            catch (System.Exception ec)
                            {
                                if (ec is System.TimeoutException || ec is EndpointNotFoundException)
                                {
                                    // Timeout
                                    network_timeout = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        // session is closed.
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        // session is not closed.
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                        continue;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (network_timeout);
                    });
                    th.Start();
                    th.Join();
                }
                else
                {
                    // The event args are stored before the signal, so a poll that wakes on
                    // DeviceEventHappened finds this event.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // If the wait times out, e keeps the device's original Data and Object.
                        var response = sessionContext.DeviceEventResponse as DirectIOData;
                        e.Data = response.Data;
                        // The client's Obj is decoded with the same session settings
                        // PollForUPOSEvent used to encode the event's Obj.
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)response.Obj);
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// This forwards an error event. The client's answer sets e.ErrorResponse, which is the
        /// action the device takes next.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(object sender, Microsoft.PointOfService.DeviceErrorEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    var th = new System.Threading.Thread(() =>
                    {
                        UnifiedPOS.BiometricsEvents.V1_4.BiometricsEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool network_timeout = false;
                        do
                        {
                            try
                            {
                                network_timeout = false;
                                // Codes are mapped through EventConvert because the event contract
                                // declares its own enum types. A value with no entry throws
                                // KeyNotFoundException, and that ends delivery without retry.
                                UnifiedPOS.BiometricsEvents.V1_4.ErrorResponse response = consumerEventPort.ErrorEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, (UnifiedPOS.BiometricsEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode], e.ErrorCodeExtended, (UnifiedPOS.BiometricsEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus], (UnifiedPOS.BiometricsEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                // For example, a client answer of Retry is looked up in
                                // EventConvert and becomes
                                // Microsoft.PointOfService.ErrorResponse.Retry.
                                e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[response];
                            }
                            catch (System.Exception ec)
                            {
                                if (ec is System.TimeoutException || ec is EndpointNotFoundException)
                                {
                                    // Timeout
                                    network_timeout = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        // session is closed.
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // If the session was closed while retrying, the device is
                                        // told to Clear, so the error does not wait on a client
                                        // that is gone.
                                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                                        break;
                                    }
                                    else
                                    {
                                        // session is not closed.
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                        continue;
                                    }
                                }
                                else
                                {
                                    // A failure other than a timeout leaves e.ErrorResponse as the
                                    // device set it, since it is assigned only after a successful
                                    // call.
                                    break;
                                }
                            }
                        } while (network_timeout);
                    });
                    th.Start();
                    th.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        var errorResponse = (ErrorResponse)sessionContext.DeviceEventResponse;
                        // For example, a polled answer of ContinueInput becomes
                        // Microsoft.PointOfService.ErrorResponse.ContinueInput.
                        e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[errorResponse];
                    }
                    else
                    {
                        // In polling mode, when no response arrives in time, the error is cleared.
                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// The callback contract sends no output-complete event, so the try block is empty and the
        /// thread ends at once. Polling mode still publishes the event and waits for a response.
        /// </summary>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, Microsoft.PointOfService.OutputCompleteEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    var th = new System.Threading.Thread(() =>
                    {
                        UnifiedPOS.BiometricsEvents.V1_4.BiometricsEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool network_timeout = false;
                        do
                        {
                            try
                            {
                            }
                            catch (System.Exception ec)
                            {
                                if (ec is System.TimeoutException || ec is EndpointNotFoundException)
                                {
                                    // Timeout
                                    network_timeout = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        // session is closed.
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        // session is not closed.
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                        continue;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (network_timeout);
                    });
                    th.Start();
                    th.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The result of the wait is not used: whether the client answers or the wait
                    // times out, the handler simply returns.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// This forwards status updates. No client response changes anything; in polling mode the
        /// wait only holds the device thread until the client answers or the timeout ends.
        /// </summary>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, Microsoft.PointOfService.StatusUpdateEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    var th = new System.Threading.Thread(() =>
                    {
                        UnifiedPOS.BiometricsEvents.V1_4.BiometricsEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool network_timeout = false;
                        do
                        {
                            try
                            {
                                network_timeout = false;
                                // Status goes out as the device's raw value; there is no mapping
                                // table for it.
                                consumerEventPort.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                            }
                            catch (System.Exception ec)
                            {
                                if (ec is System.TimeoutException || ec is EndpointNotFoundException)
                                {
                                    // Timeout
                                    network_timeout = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        // session is closed.
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        // session is not closed.
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                        continue;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (network_timeout);
                    });
                    th.Start();
                    th.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // As for output-complete events, the wait result is ignored; the wait only
                    // paces the device thread to the client's answers.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        public virtual BiometricsEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Callback-mode sessions deliver events themselves, so polling is refused with
                // Illegal before any wait starts.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // This method has no PosControlException clause; this fault is caught by the
                    // single general catch, logged and rethrown.
                    throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
                }
                // Only one poll may wait at a time. If an earlier poll is still waiting, it is
                // told to give up, and this call waits up to EventPollingTimeout for it to finish
                // before going on.
                lock (sessionContext)
                {
                    // The lock covers only this check and the hand-over wait; IsPollingNow itself
                    // is set after the lock is released.
                    if (sessionContext.IsPollingNow)
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        // For example, with EventPollingTimeout 30000, a second poll arriving
                        // while the first is waiting signals the first and then waits up to 30
                        // seconds for the first poll's finally block.
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }
                sessionContext.IsPollingNow = true;
                IEventWait[] handles = { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled };
                // Index 0 means a device event was posted and index 1 means a newer poll took
                // over. Any other value is treated as a timeout. The order of the handles array
                // fixes these indexes, so keep it as it is.
                int resultOfWaiting = sessionContext.DeviceEventHappened.WaitForAny(handles, sessionContext.EventPollingTimeout);
                try
                {
                    // The client gets null both on a timeout and when a later poll takes over. It
                    // should simply poll again.
                    if (resultOfWaiting != 0)
                    {
                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }
                    else
                    {
                        // DeviceEventArgs was stored by the Service*Event handler just before it
                        // signalled DeviceEventHappened. The runtime type of that object decides
                        // which event member of the result is filled.
                        if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DirectIOEventArgs)
                        {
                            var deviceEvent = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                            // Source is the device's ToString text, the same value the callback
                            // handlers send.
                            var clientTask = new BiometricsEvent();
                            clientTask.DirectIOEvent = new DirectIOEvent();
                            clientTask.DirectIOEvent.Source = sessionContext.Device.ToString();
                            clientTask.DirectIOEvent.EventID = deviceEvent.EventId;
                            clientTask.DirectIOEvent.TimeStamp = deviceEvent.TimeStamp;
                            clientTask.DirectIOEvent.EventNumber = deviceEvent.EventNumber;
                            clientTask.DirectIOEvent.Data = deviceEvent.Data;
                            // Obj is encoded into ARTS binary with the session's legacy-SO and
                            // code-page settings, the same conversion as the callback path.
                            clientTask.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)deviceEvent.Object);
                            return clientTask;
                        }
                        else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DataEventArgs)
                        {
                            var deviceEvent = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                            var clientTask = new BiometricsEvent();
                            // When the client registered property names, a data event is sent as
                            // DataContainedEvent carrying the current values of those properties.
                            // Otherwise a plain DataEvent is sent.
                            if (sessionContext.EventRequestProperties == null)
                            {
                                clientTask.DataEvent = new DataEvent();
                                clientTask.DataEvent.Source = sessionContext.Device.ToString();
                                clientTask.DataEvent.EventID = deviceEvent.EventId;
                                clientTask.DataEvent.TimeStamp = deviceEvent.TimeStamp;
                                clientTask.DataEvent.Status = deviceEvent.Status;
                            }
                            else
                            {
                                // Property values are read when the poll returns, not when the
                                // device raised the event, and directly rather than through the
                                // device thread.
                                var dev = ConcretizationDevice(sessionContext.Device);
                                var type = dev.GetType();
                                var parameters = new ParameterList();
                                foreach (var key in sessionContext.EventRequestProperties)
                                {
                                    var value = type.GetProperty(key).GetValue(dev, null);
                                    parameters.Add(key, value);
                                }
                                clientTask.DataContainedEvent = new DataContainedEvent();
                                clientTask.DataContainedEvent.Source = sessionContext.Device.ToString();
                                clientTask.DataContainedEvent.EventID = deviceEvent.EventId;
                                clientTask.DataContainedEvent.TimeStamp = deviceEvent.TimeStamp;
                                clientTask.DataContainedEvent.Status = deviceEvent.Status;
                                clientTask.DataContainedEvent.Parameters = parameters;
                            }
                            return clientTask;
                        }
                        else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DeviceErrorEventArgs)
                        {
                            var deviceEvent = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                            var clientTask = new BiometricsEvent();
                            clientTask.ErrorEvent = new ErrorEvent();
                            clientTask.ErrorEvent.Source = sessionContext.Device.ToString();
                            clientTask.ErrorEvent.EventID = deviceEvent.EventId;
                            clientTask.ErrorEvent.TimeStamp = deviceEvent.TimeStamp;
                            // The error code goes through Convert into the Biometrics.V1_4
                            // ErrorCode; locus and response come from EventConvert.
                            clientTask.ErrorEvent.ErrorCode = (ErrorCode)Convert[deviceEvent.ErrorCode];
                            clientTask.ErrorEvent.ErrorCodeExtended = deviceEvent.ErrorCodeExtended;
                            clientTask.ErrorEvent.ErrorLocus = (ErrorLocus)EventConvert[deviceEvent.ErrorLocus];
                            clientTask.ErrorEvent.ErrorResponse = (ErrorResponse)EventConvert[deviceEvent.ErrorResponse];
                            return clientTask;
                        }
                        else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.OutputCompleteEventArgs)
                        {
                            // An output-complete event comes back as an empty BiometricsEvent with
                            // no member set.
                            var deviceEvent = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;
                            var clientTask = new BiometricsEvent();
                            return clientTask;
                        }
                        else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.StatusUpdateEventArgs)
                        {
                            var deviceEvent = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                            var clientTask = new BiometricsEvent();
                            clientTask.StatusUpdateEvent = new StatusUpdateEvent();
                            clientTask.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                            clientTask.StatusUpdateEvent.EventID = deviceEvent.EventId;
                            clientTask.StatusUpdateEvent.TimeStamp = deviceEvent.TimeStamp;
                            clientTask.StatusUpdateEvent.Status = deviceEvent.Status;
                            return clientTask;
                        }
                        else
                        {
                            // This is reached only if some other event-args type was stored. The
                            // fault is logged and rethrown below.
                            throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Failure }, "Invalid Device Event type.", new FaultCode("Server"));
                        }
                    }
                }
                finally
                {
                    // IsPollingNow is cleared on every exit path. PreviousPollForUPOSEventEnded is
                    // signalled only when a newer poll took over, because only then is that poll
                    // waiting on it: it woke this one (index 1), or it signalled after this one had
                    // already woken, which Wait(0) detects and clears.
                    sessionContext.IsPollingNow = false;
                    if (resultOfWaiting == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        // Waking the newer poll lets it go on to its own wait; without this signal
                        // it would sit out the full EventPollingTimeout.
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception, faults included, is logged and rethrown unchanged; the finally
                // block above has already run by then.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Polling mode only. This call answers the event most recently handed out by
        /// PollForUPOSEvent, and it releases the device-side handler that is blocked waiting on
        /// SetEventResponseCalled.
        /// </summary>
        public virtual void SetEventResponse(string ConsumerID, BiometricsEventResponse Response)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // In callback mode, responses travel on the callback's return value, so this call
                // is rejected there.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
                }
                // Exactly one response member is looked at, checked in this order. The pending
                // event must be of the matching type and carry the same EventID, or the call
                // faults without signalling.
                if (Response.DirectIOEventResponse != null)
                {
                    // The pending event is whatever the last handler stored; only one is kept, so
                    // only the most recent event can be answered.
                    var deviceEvent = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                    if (deviceEvent == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    // For example, answering EventID 7 while the stored event is 8 faults with
                    // Invalid EventID, and the handler keeps waiting until its timeout.
                    if (Response.DirectIOEventResponse.EventID != deviceEvent.EventId)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // The DirectIO handler reads DirectIOData back from DeviceEventResponse. For
                    // that reason it must be stored before the signal below.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.DataEventResponse != null)
                {
                    // DataEventResponse and DataContainedEventResponse both accept a stored
                    // DataEventArgs; the code does not check which form PollForUPOSEvent handed
                    // out.
                    var deviceEvent = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                    if (deviceEvent == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    // DataEvent and StatusUpdateEvent responses carry no payload. Once the EventID
                    // has been checked, they only release the waiting handler.
                    if (Response.DataEventResponse.EventID != deviceEvent.EventId)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else if (Response.DataContainedEventResponse != null)
                {
                    var deviceEvent = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                    if (deviceEvent == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.DataContainedEventResponse.EventID != deviceEvent.EventId)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // These flags are applied by the data-event handler once its wait returns, and
                    // only while EventRequestProperties is set.
                    sessionContext.CallClearInputProperties = Response.DataContainedEventResponse.CallClearInputProperties;
                    // Both flags stay in the session after use; each DataContainedEvent response
                    // overwrites them.
                    sessionContext.SetDataEventEnabled = Response.DataContainedEventResponse.SetDataEventEnabled;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    var deviceEvent = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                    if (deviceEvent == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.ErrorEventResponse.EventID != deviceEvent.EventId)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // The error handler casts DeviceEventResponse to the Biometrics.V1_4
                    // ErrorResponse type. That is why EventConvert also holds entries keyed by
                    // that type.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    var deviceEvent = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                    if (deviceEvent == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.StatusUpdateEventResponse.EventID != deviceEvent.EventId)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else
                {
                    // Reached when every response member is null; nothing is signalled, so the
                    // handler keeps waiting.
                    throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid EventResponse argument.", new FaultCode("Server"));
                }
                // The signal comes last so the waiting handler sees the stored response. If it
                // comes after EventResponseTimeout, the handler has already stopped waiting.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// throwWhenExistId is true when opening a session, where the ID must be new. When false,
        /// the ID must already exist.
        /// </summary>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            // An ID failing IsValidSessionID gets Invalid sessionID before any existence test,
            // whichever use this is.
            if (!IsValidSessionID(consumerID))
            {
                throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid sessionID.", new FaultCode("Server"));
            }
            if (throwWhenExistId)
            {
                if (IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Duplicated sessionID.", new FaultCode("Server"));
                }
            }
            else
            {
                if (!IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Not Active sessionID.", new FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// The device is disposed before the base close detaches the session's event handlers.
        /// </summary>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            DisposeDevice(sessionContext);
            CloseSessionBase(sessionContext, null, SessionContext_ServiceDirectIOEvent, SessionContext_ServiceErrorEvent, SessionContext_ServiceOutputCompleteEvent, SessionContext_ServiceStatusUpdateEvent);
        }

        /// <summary>
        /// This can be called more than once. A session with no device, or a device already Closed,
        /// is left alone.
        /// </summary>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            if (sessionContext.Device == null)
            {
                return;
            }
            Microsoft.PointOfService.Biometrics device = ConcretizationDevice(sessionContext.Device);
            // A device that reports Closed is left in Device, so later calls on this session still
            // reach that object instead of getting the Closed fault.
            if (device.State == Microsoft.PointOfService.ControlState.Closed)
            {
                return;
            }
            // Events are frozen and handlers waited out before Close, so no handler runs against a
            // closing device. Handlers are detached after Close, and only then is Device cleared.
            device.FreezeEvents = true;
            WaitForEventHandlerReturned(sessionContext);
            device.Close();
            device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
            device.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
            device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;
            device.DataEvent -= sessionContext.DeviceDataEventHandler;
            // From here on ConcretizationDevice gives a Closed fault for this session.
            sessionContext.Device = null;
            // Temp files are deleted last, after the device is closed.
            DeleteAsyncTemporaryFiles(sessionContext);
        }

        /// <summary>
        /// This turns a missing device into a UPOS Closed fault. A device of another type comes
        /// back as null through the as-cast.
        /// </summary>
        protected virtual Microsoft.PointOfService.Biometrics ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
        {
            if (device == null)
            {
                throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Closed }, "Closed", new FaultCode("Server"));
            }
            return device as Microsoft.PointOfService.Biometrics;
        }

        /// <summary>
        /// This returns null when the stored event port is not a biometrics event channel.
        /// </summary>
        protected virtual UnifiedPOS.BiometricsEvents.V1_4.BiometricsEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            return deviceEvent as UnifiedPOS.BiometricsEvents.V1_4.BiometricsEvent;
        }

        #endregion INTERNAL METHODS

        /// <summary>
        /// One table holds both directions. Keys are boxed enums, so equal numbers from different
        /// enum types stay separate keys. A value with no entry throws KeyNotFoundException where
        /// it is looked up.
        /// </summary>
        private static Dictionary<Enum, Enum> Convert = new Dictionary<Enum, Enum>
        {
          {Microsoft.PointOfService.PowerReporting.Advanced, PowerReporting.Advanced},
          {Microsoft.PointOfService.PowerReporting.None, PowerReporting.None},
          {Microsoft.PointOfService.PowerReporting.Standard, PowerReporting.Standard},
          {PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced},
          {PowerReporting.None, Microsoft.PointOfService.PowerReporting.None},
          {PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard},
          {Microsoft.PointOfService.PowerNotification.Disabled, PowerNotification.Disabled},
          {Microsoft.PointOfService.PowerNotification.Enabled, PowerNotification.Enabled},
          {PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled},  
          {PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled},  
          {Microsoft.PointOfService.PowerState.Off, PowerState.Off},
          {Microsoft.PointOfService.PowerState.Offline, PowerState.Offline},
          {Microsoft.PointOfService.PowerState.OffOffline, PowerState.OffOffline},
          {Microsoft.PointOfService.PowerState.Online, PowerState.Online},
          {Microsoft.PointOfService.PowerState.Unknown, PowerState.Unknown},
          {PowerState.Off, Microsoft.PointOfService.PowerState.Off},
          {PowerState.Offline, Microsoft.PointOfService.PowerState.Offline},
          {PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline},
          {PowerState.Online, Microsoft.PointOfService.PowerState.Online},
          {PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown},
          {Microsoft.PointOfService.ControlState.Idle, ControlState.Idle},
          {Microsoft.PointOfService.ControlState.Busy, ControlState.Busy},
          {Microsoft.PointOfService.ControlState.Closed, ControlState.Closed},
          {Microsoft.PointOfService.ControlState.Error, ControlState.Error},
          {ControlState.Idle, Microsoft.PointOfService.ControlState.Idle},
          {ControlState.Busy, Microsoft.PointOfService.ControlState.Busy},
          {ControlState.Closed, Microsoft.PointOfService.ControlState.Closed},
          {ControlState.Error, Microsoft.PointOfService.ControlState.Error},
          {Microsoft.PointOfService.HealthCheckLevel.External, HealthCheckLevel.External},
          {Microsoft.PointOfService.HealthCheckLevel.Interactive, HealthCheckLevel.Interactive},
          {Microsoft.PointOfService.HealthCheckLevel.Internal, HealthCheckLevel.Internal},
          {HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External},  
          {HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive},  
          {HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal},
          {Microsoft.PointOfService.CompareFirmwareResult.Different, CompareFirmwareResult.Different},
          {Microsoft.PointOfService.CompareFirmwareResult.Newer, CompareFirmwareResult.Newer},
          {Microsoft.PointOfService.CompareFirmwareResult.Older, CompareFirmwareResult.Older},
          {Microsoft.PointOfService.CompareFirmwareResult.Same, CompareFirmwareResult.Same},
          {Microsoft.PointOfService.CompareFirmwareResult.Unknown, CompareFirmwareResult.Unknown},
          {CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different},
          {CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer},
          {CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older},
          {CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same},
          {CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown},
          {Microsoft.PointOfService.ErrorCode.Busy, ErrorCode.Busy},
          {Microsoft.PointOfService.ErrorCode.Claimed, ErrorCode.Claimed},
          {Microsoft.PointOfService.ErrorCode.Closed, ErrorCode.Closed},
          {Microsoft.PointOfService.ErrorCode.Deprecated, ErrorCode.Deprecated},
          {Microsoft.PointOfService.ErrorCode.Disabled, ErrorCode.Disabled},
          {Microsoft.PointOfService.ErrorCode.Exists, ErrorCode.Exists},
          {Microsoft.PointOfService.ErrorCode.Extended, ErrorCode.Extended},
          {Microsoft.PointOfService.ErrorCode.Failure, ErrorCode.Failure},
          {Microsoft.PointOfService.ErrorCode.Illegal, ErrorCode.Illegal},
          {Microsoft.PointOfService.ErrorCode.NoExist, ErrorCode.NoExist},
          {Microsoft.PointOfService.ErrorCode.NoHardware, ErrorCode.NoHardware},
          {Microsoft.PointOfService.ErrorCode.NoService, ErrorCode.NoService},
          {Microsoft.PointOfService.ErrorCode.NotClaimed, ErrorCode.NotClaimed},
          {Microsoft.PointOfService.ErrorCode.Offline, ErrorCode.Offline},
          {Microsoft.PointOfService.ErrorCode.Timeout, ErrorCode.Timeout},
          {ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
          {ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
          {ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
          {ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
          {ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
          {ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists},
          {ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
          {ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
          {ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
          {ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
          {ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
          {ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
          {ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
          {ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},  
          {ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},
          {Microsoft.PointOfService.SensorColor.Color16, SensorColor.Color16},
          {Microsoft.PointOfService.SensorColor.Color256, SensorColor.Color256},
          {Microsoft.PointOfService.SensorColor.Full, SensorColor.Full},
          {Microsoft.PointOfService.SensorColor.GrayScale, SensorColor.GrayScale},
          {Microsoft.PointOfService.SensorColor.Monochrome, SensorColor.Monochrome},
          {SensorColor.Color16, Microsoft.PointOfService.SensorColor.Color16},
          {SensorColor.Color256, Microsoft.PointOfService.SensorColor.Color256},
          {SensorColor.Full, Microsoft.PointOfService.SensorColor.Full},
          {SensorColor.GrayScale, Microsoft.PointOfService.SensorColor.GrayScale},
          {SensorColor.Monochrome, Microsoft.PointOfService.SensorColor.Monochrome},
          {Microsoft.PointOfService.SensorOrientation.Inverted, SensorOrientation.Inverted},
          {Microsoft.PointOfService.SensorOrientation.Left, SensorOrientation.Left},
          {Microsoft.PointOfService.SensorOrientation.Normal, SensorOrientation.Normal},
          {Microsoft.PointOfService.SensorOrientation.Right, SensorOrientation.Right},  
          {SensorOrientation.Inverted, Microsoft.PointOfService.SensorOrientation.Inverted},
          {SensorOrientation.Left, Microsoft.PointOfService.SensorOrientation.Left},
          {SensorOrientation.Normal, Microsoft.PointOfService.SensorOrientation.Normal},
          {SensorOrientation.Right, Microsoft.PointOfService.SensorOrientation.Right},
          {Microsoft.PointOfService.SensorType.FacialFeatures, SensorType.FacialFeatures},
          {Microsoft.PointOfService.SensorType.Fingerprint, SensorType.Fingerprint},
          {Microsoft.PointOfService.SensorType.Gait, SensorType.Gait},
          {Microsoft.PointOfService.SensorType.HandGeometry, SensorType.HandGeometry},
          {Microsoft.PointOfService.SensorType.Iris, SensorType.Iris},
          {Microsoft.PointOfService.SensorType.KeystrokeDynamics, SensorType.KeystrokeDynamics},
          {Microsoft.PointOfService.SensorType.LipMovement, SensorType.LipMovement},
          {Microsoft.PointOfService.SensorType.Password, SensorType.Password},
          {Microsoft.PointOfService.SensorType.Retina, SensorType.Retina},
          {Microsoft.PointOfService.SensorType.SignatureDynamics, SensorType.SignatureDynamics},
          {Microsoft.PointOfService.SensorType.ThermalFaceImage, SensorType.ThermalFaceImage},
          {Microsoft.PointOfService.SensorType.ThermalHandImage, SensorType.ThermalHandImage},
          {Microsoft.PointOfService.SensorType.Voice, SensorType.Voice},
          {SensorType.FacialFeatures, Microsoft.PointOfService.SensorType.FacialFeatures},
          {SensorType.Fingerprint, Microsoft.PointOfService.SensorType.Fingerprint},
          {SensorType.Gait, Microsoft.PointOfService.SensorType.Gait},
          {SensorType.HandGeometry, Microsoft.PointOfService.SensorType.HandGeometry},
          {SensorType.Iris, Microsoft.PointOfService.SensorType.Iris},
          {SensorType.KeystrokeDynamics, Microsoft.PointOfService.SensorType.KeystrokeDynamics},
          {SensorType.LipMovement, Microsoft.PointOfService.SensorType.LipMovement},
          {SensorType.Password, Microsoft.PointOfService.SensorType.Password},
          {SensorType.Retina, Microsoft.PointOfService.SensorType.Retina},
          {SensorType.SignatureDynamics, Microsoft.PointOfService.SensorType.SignatureDynamics},
          {SensorType.ThermalFaceImage, Microsoft.PointOfService.SensorType.ThermalFaceImage},
          {SensorType.ThermalHandImage, Microsoft.PointOfService.SensorType.ThermalHandImage},
          {SensorType.Voice, Microsoft.PointOfService.SensorType.Voice},
          {Microsoft.PointOfService.BirPurpose.Audit, BIRPurpose.Audit},
          {Microsoft.PointOfService.BirPurpose.Enroll, BIRPurpose.Enroll},
          {Microsoft.PointOfService.BirPurpose.EnrollForIdentificationOnly, BIRPurpose.EnrollForIdentificationOnly},
          {Microsoft.PointOfService.BirPurpose.EnrollForVerificationOnly, BIRPurpose.EnrollForVerificationOnly},
          {Microsoft.PointOfService.BirPurpose.Identify, BIRPurpose.Identify},
          {Microsoft.PointOfService.BirPurpose.Unknown, BIRPurpose.Unknown},
          {Microsoft.PointOfService.BirPurpose.Verify, BIRPurpose.Verify},
          {BIRPurpose.Audit, Microsoft.PointOfService.BirPurpose.Audit},
          {BIRPurpose.Enroll, Microsoft.PointOfService.BirPurpose.Enroll},
          {BIRPurpose.EnrollForIdentificationOnly, Microsoft.PointOfService.BirPurpose.EnrollForIdentificationOnly},
          {BIRPurpose.EnrollForVerificationOnly, Microsoft.PointOfService.BirPurpose.EnrollForVerificationOnly},
          {BIRPurpose.Identify, Microsoft.PointOfService.BirPurpose.Identify},
          {BIRPurpose.Unknown, Microsoft.PointOfService.BirPurpose.Unknown},
          {BIRPurpose.Verify, Microsoft.PointOfService.BirPurpose.Verify}
        };

        /// <summary>
        /// These mappings are for the event contract's enums. The last three entries map the
        /// Biometrics.V1_4 ErrorResponse used by SetEventResponse in polling mode.
        /// </summary>
        protected static Dictionary<Enum, Enum> EventConvert = new Dictionary<Enum, Enum>
        {
          {Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Busy},
          {Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Claimed},
          {Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Closed},
          {Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Deprecated},
          {Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Disabled},
          {Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Exists},
          {Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Extended},
          {Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Failure},
          {Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Illegal},
          {Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.NoExist},
          {Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.NoHardware},
          {Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.NoService},
          {Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.NotClaimed},
          {Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Offline},
          {Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Timeout},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},
          {Microsoft.PointOfService.ErrorLocus.Input, UnifiedPOS.BiometricsEvents.V1_4.ErrorLocus.Input},
          {Microsoft.PointOfService.ErrorLocus.InputData, UnifiedPOS.BiometricsEvents.V1_4.ErrorLocus.InputData},
          {Microsoft.PointOfService.ErrorLocus.Output, UnifiedPOS.BiometricsEvents.V1_4.ErrorLocus.Output},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorLocus.Input, Microsoft.PointOfService.ErrorLocus.Input},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorLocus.InputData, Microsoft.PointOfService.ErrorLocus.InputData},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorLocus.Output, Microsoft.PointOfService.ErrorLocus.Output},
          {Microsoft.PointOfService.ErrorResponse.Clear, UnifiedPOS.BiometricsEvents.V1_4.ErrorResponse.Clear},
          {Microsoft.PointOfService.ErrorResponse.ContinueInput, UnifiedPOS.BiometricsEvents.V1_4.ErrorResponse.ContinueInput},
          {Microsoft.PointOfService.ErrorResponse.Retry, UnifiedPOS.BiometricsEvents.V1_4.ErrorResponse.Retry},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput},
          {UnifiedPOS.BiometricsEvents.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry},
          {UnifiedPOS.Biometrics.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear},
          {UnifiedPOS.Biometrics.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput},
          {UnifiedPOS.Biometrics.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry}
        };
    }
}
