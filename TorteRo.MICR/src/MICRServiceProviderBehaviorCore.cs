/*
 * Exposes a Microsoft.PointOfService Micr device to remote consumers through the UnifiedPOS MICR
 * service contract, with one session per consumer ID. Each contract call finds the caller's
 * session and runs the device work on that session's worker thread. Enum values are mapped between
 * library and contract types through the Convert and EventConvert tables, and a
 * PosControlException is turned into a UposException fault. Device events are either pushed to the
 * consumer's MICREvent endpoint or, for sessions opened without one, held until PollForUPOSEvent
 * collects them and SetEventResponse answers them. The usual order is OpenSession, OpenDevice,
 * device calls, then CloseDevice and CloseSession. The device reference set in
 * OpenDeviceOnWorkerThread and cleared in DisposeDevice is the state all of these share.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using Microsoft.PointOfService;
using TorteRo.Common;

namespace TorteRo.MICR
{
    using UnifiedPOS.MICR.V1_4;

    #region Declaration
    public partial class MICRServiceProviderBehaviorCore : ServiceProviderBehavior, MICR
    {
        #region Field
        /// <summary>
        /// Returned unchanged by GetDeviceControlDescription for every session. It is written once
        /// in the public constructor and nowhere else in this class.
        /// </summary>
        private string _deviceControlDescription;
        /// <summary>
        /// Returned as is by GetDeviceControlVersion. Unlike the service version, it never comes
        /// from the device, so it stays the same whichever device a session opens.
        /// </summary>
        private UposVersion _deviceControlVersion;

        /// <summary>
        /// Read by GetWSPOSVersion without any session lookup, so it is the one value here a client
        /// can get before opening a session.
        /// </summary>
        private UposVersion _wsposVersion;

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Has no access modifier, so it is private. Code outside the class can only use the public
        /// constructor, which supplies the version values and the check period.
        /// </summary>
        MICRServiceProviderBehaviorCore() { }

        /// <summary>
        /// The three version and description values are fixed for the life of the provider and
        /// shared by all sessions; the check period is passed to the base class.
        /// </summary>
        public MICRServiceProviderBehaviorCore(string deviceControlDescription, UposVersion deviceControlVersion, UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod) : base(providerSessionTimeoutCheckPeriod)
        {
            // Stored without null checks, so a null description or version passed here is handed
            // to clients exactly as given.
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }
        #endregion

        #region MICR Members

        #region Implements all methods of the MICRClientService interface

        /// <summary>
        /// Every device accessor follows this pattern. The session is looked up first, which faults
        /// for an unknown ID. The device is then touched only on the session's worker thread, with
        /// the result passed out through a captured local. A PosControlException becomes a
        /// UposException fault with its code mapped through Convert, and anything else is logged
        /// and rethrown.
        /// </summary>
        public virtual int GetDataCount(string ConsumerID)
        {
            // Declared outside the try so the return after the catch blocks can read it. Both
            // catch blocks leave by throwing, so the return is reached only after a successful
            // assignment.
            int result;
            try
            {
                // The lambda captures this local; the worker thread writes it and the calling
                // thread copies it into result afterwards.
                var value = 0;
                // Every accessor gets the session before any device work, so a bad ID fails
                // without reaching a device.
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // ConcretizationDevice throws a Closed fault when the session holds no device,
                    // for example before OpenDevice or after CloseDevice, so the count is never
                    // read from a missing device.
                    value = ConcretizationDevice(sessionContext.Device).DataCount;
                });
                // The worker-thread call completes before this line runs, so value holds the
                // device's result, not the default.
                result = value;
            }
            catch (PosControlException pe)
            {
                // Logged first, so the exception is recorded on the service side even though the
                // client only receives the fault built below.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                // Inside this class, Convert means the static dictionary field, not
                // System.Convert. ErrorCode here is the contract type, because the using directive
                // inside the namespace is searched before the file-level Microsoft.PointOfService
                // import. A library code with no table entry throws KeyNotFoundException from this
                // catch instead of producing a fault.
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                // The fault carries the mapped code, the unchanged extended code and the library
                // message as its reason text.
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                // Any exception other than PosControlException is logged and rethrown with a bare
                // throw, which keeps its original stack trace.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Reports whether the device will deliver data events now. It is read from the device on
        /// each call and not cached in the session.
        /// </summary>
        public virtual bool GetDataEventEnabled(string ConsumerID)
        {
            bool result;
            try
            {
                var value = false;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Read on the session's worker thread, the same thread that runs that
                    // session's other device calls.
                    value = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Writes the client's flag to the device with no conversion, because bool needs no table
        /// mapping. A PosControlException from the setter reaches the client as a UposException
        /// fault.
        /// </summary>
        public virtual void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // On the right is the method parameter captured by the lambda; on the left is
                    // the device property of the same name.
                    ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// In UnifiedPOS, AutoDisable makes the device disable itself after each data event. This
        /// getter only relays the current setting.
        /// </summary>
        public virtual bool GetAutoDisable(string ConsumerID)
        {
            bool result;
            try
            {
                var value = false;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).AutoDisable;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Sets AutoDisable on the device as given. The next data event follows the new setting.
        /// </summary>
        public virtual void SetAutoDisable(string ConsumerID, bool AutoDisable)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The parameter is captured by the lambda and assigned on the worker thread;
                    // nothing is stored in the session.
                    ConcretizationDevice(sessionContext.Device).AutoDisable = AutoDisable;
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the account number string as the device reports it. A null from the device stays
        /// null, and nothing is trimmed, parsed or validated here.
        /// </summary>
        public virtual string GetAccountNumber(string ConsumerID)
        {
            string result;
            try
            {
                // Null only meets the definite-assignment rule; the device's value replaces it
                // when the lambda completes without throwing.
                string value = null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).AccountNumber;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Amount is passed on as a string, so its formatting and decimal handling are left to the
        /// device.
        /// </summary>
        public virtual string GetAmount(string ConsumerID)
        {
            string result;
            try
            {
                string value = null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // No conversion is applied, unlike the enum-valued properties, which go
                    // through Convert.
                    value = ConcretizationDevice(sessionContext.Device).Amount;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Returns the bank number string unchanged. Like the other parsed fields it reflects the
        /// last check the device read, not a value held by the session.
        /// </summary>
        public virtual string GetBankNumber(string ConsumerID)
        {
            string result;
            try
            {
                string value = null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).BankNumber;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// A capability reported by the device. This class defines no setter for it, so clients can
        /// only read it.
        /// </summary>
        public virtual bool GetCapValidationDevice(string ConsumerID)
        {
            bool result;
            try
            {
                var value = false;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).CapValidationDevice;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Returns the device's check type converted to the contract enum.
        /// </summary>
        public virtual CheckType GetCheckType(string ConsumerID)
        {
            CheckType result;
            try
            {
                // Unknown is only a placeholder. It is overwritten by the mapped value, and a
                // failed lookup throws rather than leaving Unknown in place.
                var value = CheckType.Unknown;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Enum results cross the boundary through Convert, so a device value with no
                    // entry in the table faults instead of returning an unmapped number.
                    value = (CheckType)Convert[ConcretizationDevice(sessionContext.Device).CheckType];
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Returns the country code of the last check read, converted from the library enum to the
        /// contract enum.
        /// </summary>
        public virtual CheckCountryCode GetCountryCode(string ConsumerID)
        {
            CheckCountryCode result;
            try
            {
                var value = CheckCountryCode.Unknown;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // For example, the library's CheckCountryCode.Canada is looked up and returned
                    // as the contract's CheckCountryCode.Canada. A value with no entry throws
                    // KeyNotFoundException, which is logged and rethrown by the generic catch.
                    value = (CheckCountryCode)Convert[ConcretizationDevice(sessionContext.Device).CountryCode];
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// The contract method is named GetEPC and the library property Epc; only the spelling of
        /// the name differs, and the string is returned unchanged.
        /// </summary>
        public virtual string GetEPC(string ConsumerID)
        {
            string result;
            try
            {
                string value = null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).Epc;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Returns the device's raw data string as stored on the device. Unlike DirectIO's Obj, it
        /// goes through no code-page or ARTS binary conversion.
        /// </summary>
        public virtual string GetRawData(string ConsumerID)
        {
            string result;
            try
            {
                string value = null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).RawData;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Returns the serial number field of the last check read, with no conversion.
        /// </summary>
        public virtual string GetSerialNumber(string ConsumerID)
        {
            string result;
            try
            {
                string value = null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).SerialNumber;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Returns the transit number field as a plain string from the device.
        /// </summary>
        public virtual string GetTransitNumber(string ConsumerID)
        {
            string result;
            try
            {
                string value = null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).TransitNumber;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Reports the device's power-reporting capability as the contract enum.
        /// </summary>
        public virtual PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            PowerReporting result;
            try
            {
                var value = PowerReporting.None;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The table holds all three library values, Advanced, None and Standard, so
                    // each reported capability maps to the contract value of the same name.
                    value = (PowerReporting)Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Clients can read this before calling RetrieveStatistics, whose name rules decide which
        /// device overload is used.
        /// </summary>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            bool result;
            try
            {
                var value = false;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Reports whether the device accepts UpdateStatistics. UpdateStatistics in this class does
        /// not read this flag before calling the device.
        /// </summary>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            bool result;
            try
            {
                var value = false;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Returns the text the device holds for its last health check, so it is meaningful after
        /// CheckHealth has been called.
        /// </summary>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            string result;
            try
            {
                string value = null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).CheckHealthText;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Reads the device's Claimed flag for this session only; GetEncryptedClaimedConsumerID
        /// reads the same property across all sessions.
        /// </summary>
        public virtual bool GetClaimed(string ConsumerID)
        {
            bool result;
            try
            {
                var value = false;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).Claimed;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Returns whether the device is enabled, read from the device each time.
        /// </summary>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            bool result;
            try
            {
                var value = false;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Enables or disables the device. The flag goes through unchanged, and any
        /// PosControlException the device raises is mapped to a fault.
        /// </summary>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Reports the device's FreezeEvents flag. Release and DisposeDevice also write this
        /// property, so it can change without a client call.
        /// </summary>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            bool result;
            try
            {
                var value = false;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Writes the client's FreezeEvents value. Release saves and later restores whatever value
        /// was set here, while DisposeDevice leaves it true before closing.
        /// </summary>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's power notification setting, mapped to the contract's
        /// PowerNotification.
        /// </summary>
        public virtual PowerNotification GetPowerNotify(string ConsumerID)
        {
            PowerNotification result;
            try
            {
                var value = PowerNotification.Disabled;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Disabled and Enabled both have entries, so either library value maps to the
                    // contract value of the same name.
                    value = (PowerNotification)Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Sets power notification on the device from the contract value.
        /// </summary>
        public virtual void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The client's value is mapped to the library enum before it is set; an
                    // unmapped value throws before the device is touched.
                    ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's current power state as the contract enum.
        /// </summary>
        public virtual PowerState GetPowerState(string ConsumerID)
        {
            PowerState result;
            try
            {
                var value = PowerState.Unknown;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // All five library states, Unknown, Online, Off, Offline and OffOffline, have
                    // entries, so any reported state maps to the contract state of the same name.
                    value = (PowerState)Convert[ConcretizationDevice(sessionContext.Device).PowerState];
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Returns the device's control state, mapped through Convert.
        /// </summary>
        public virtual ControlState GetState(string ConsumerID)
        {
            ControlState result;
            try
            {
                // Closed is only a placeholder. When the session has no device,
                // ConcretizationDevice throws a Closed fault, so this default is never returned
                // for that case.
                var value = ControlState.Closed;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = (ControlState)Convert[ConcretizationDevice(sessionContext.Device).State];
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Capability flag for CompareFirmwareVersion, read from the device with no conversion.
        /// </summary>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            bool result;
            try
            {
                var value = false;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Capability flag for UpdateFirmware. UpdateFirmware below does not check it before
        /// calling the device.
        /// </summary>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            bool result;
            try
            {
                var value = false;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }

        /// <summary>
        /// The session lookup is made only to reject unknown IDs; the description itself is fixed
        /// at construction.
        /// </summary>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            // Called for its checks; the returned context is discarded because the answer does not
            // depend on the session.
            GetSessionContext(ConsumerID);
            return _deviceControlDescription;
        }
        /// <summary>
        /// Like GetDeviceControlDescription, this returns a constructor value after validating the
        /// caller's session.
        /// </summary>
        public virtual UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            GetSessionContext(ConsumerID);
            return _deviceControlVersion;
        }
        /// <summary>
        /// Unlike the control description, this text comes from the device's service object, so it
        /// needs an open device and can differ between sessions.
        /// </summary>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            string result;
            try
            {
                string value = null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // ServiceObjectDescription is the library's name for what the contract calls
                    // the device service description.
                    value = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Returns the service object's version converted to the contract's UposVersion.
        /// </summary>
        public virtual UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            UposVersion result;
            try
            {
                // A 0.0.0 placeholder so the local is assigned; the device's version replaces it
                // on the worker thread.
                var value = new Version(0, 0, 0);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    value = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
                });
                result = new UposVersion() { Build = value.Build, Major = value.Major, Minor = value.Minor };
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Returns the physical device's description string from the device.
        /// </summary>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            string result;
            try
            {
                string value = null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // DeviceDescription is the library property behind the contract's physical
                    // device description.
                    value = ConcretizationDevice(sessionContext.Device).DeviceDescription;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Returns the physical device name reported by the device.
        /// </summary>
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            string result;
            try
            {
                string value = null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // This is the device's own name, which can differ from the DeviceName the
                    // session used to look the device up.
                    value = ConcretizationDevice(sessionContext.Device).DeviceName;
                });
                result = value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }

        #endregion

        #region Declares the method defined as the template of consumer and provider

        /// <summary>
        /// Sets which device properties are attached to future data events. A null list turns this
        /// off and sends plain data events. Any non-null list, even an empty one, switches to
        /// data-contained events.
        /// </summary>
        public void SetEventRequestProperties(string ConsumerID, PropertyNameList list)
        {
            // Both branches sit in the same try, so a bad session ID fails here even when the list
            // is null.
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                // The null branch runs on the calling thread and does not touch the device, so it
                // also works when no device is open.
                if (list == null)
                {
                    sessionContext.EventRequestProperties = null;
                }
                else
                {
                    // The property list is built on the worker thread because the device instance
                    // is only touched there.
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    {
                        // A session with no device throws a Closed fault here, before the list is
                        // replaced, so the earlier setting stays in force.
                        var device = ConcretizationDevice(sessionContext.Device);
                        // GetType gives the concrete service object class, so public properties
                        // defined only on that class, and not on Micr, are accepted too.
                        var type = device.GetType();
                        // A fresh list replaces the old one before validation, and names are added
                        // one by one as they pass the check.
                        sessionContext.EventRequestProperties = new List<string>();
                        // For example, the names AccountNumber and Amount are both found on the
                        // device type and kept in that order, and the data event handler later
                        // sends their values with each event.
                        foreach (string s in list)
                        {
                            // Names are matched against the concrete device type's public
                            // properties by exact name. A duplicate name passes this check and is
                            // added twice.
                            if (type.GetProperty(s) == null)
                            {
                                // Resets the list before throwing, so a failed call leaves the
                                // session sending plain data events rather than a partial list.
                                sessionContext.EventRequestProperties = null;
                                // This ArgumentException is not a PosControlException, so when it
                                // reaches this method it goes to the generic catch and is logged
                                // and rethrown rather than mapped to a UposException.
                                throw new ArgumentException("Device does not have the specified property:" + s);
                            }
                            else
                            {
                                // Names are added only after they pass the reflection check, so a
                                // later name that fails clears the whole list rather than leaving
                                // earlier names.
                                sessionContext.EventRequestProperties.Add(s);
                            }
                        }
                    });
                }
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the encrypted ID of the first session found whose device reports Claimed, or
        /// null when none does. The scan runs on each session's own worker thread, because device
        /// properties are read only there.
        /// </summary>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            string result;
            try
            {
                // The ID list is read once. Sessions opened during the scan are not examined, even
                // when the scan restarts.
                var consumerIDList = GetAllSessionIDs();
                string claimedConsumerID = null;
                // Holds IDs whose check threw InvalidOperationException. They are skipped on every
                // later pass, so each ID can cause at most one restart and the loop ends.
                var failedIDs = new HashSet<string>();
                // The whole scan starts again from the first ID whenever an
                // InvalidOperationException is caught. Any claimed ID already found is kept, and
                // the check at the top of the loop then ends the scan at once.
                var isRetry = true;
                while (isRetry)
                {
                    // Cleared at the start of each pass; only the InvalidOperationException catch
                    // sets it again.
                    isRetry = false;
                    foreach (string i in consumerIDList)
                    {
                        // Skipping failed IDs here is what keeps a session that keeps throwing
                        // from restarting the scan forever.
                        if (failedIDs.Contains(i)) { continue; }
                        // Stops at the first claimed session, so at most one ID is ever returned,
                        // even if several sessions report Claimed.
                        if (claimedConsumerID != null) { break; }
                        try
                        {
                            // A KeyNotFoundException means the session has disappeared since the
                            // ID list was taken, and that ID is skipped. A PosControlException
                            // from the device also just skips the ID, so one faulty session cannot
                            // hide a claim held by another.
                            var sessionContext = GetSessionContext(i);
                            // Each session's Claimed flag is read on that session's own worker
                            // thread, one session after another.
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                            {
                                // A session with no open device makes ConcretizationDevice throw a
                                // Closed fault, which the catch list below ignores, so sessions
                                // without an open device are skipped.
                                if (ConcretizationDevice(sessionContext.Device).Claimed)
                                {
                                    // The lambda writes the captured variable, and the check at
                                    // the top of the next iteration then stops the scan.
                                    claimedConsumerID = i;
                                }
                            });
                        }
                        catch (KeyNotFoundException) { }
                        catch (InvalidOperationException) { failedIDs.Add(i); isRetry = true; break; }
                        catch (PosControlException) { }
                        catch (FaultException<UposException>) { }
                    }
                }
                // Only a found ID is encrypted; the no-claim case returns null rather than an
                // encrypted empty value.
                if (claimedConsumerID != null)
                {
                    // The caller only ever receives the output of EncryptConsumerID, never the
                    // plain session ID.
                    result = EncryptConsumerID(claimedConsumerID);
                }
                else
                {
                    result = null;
                }
            }
            catch (PosControlException pe)
            {
                // These outer catches cover failures outside the per-ID try, such as those from
                // GetAllSessionIDs or EncryptConsumerID.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Creates a session. A null EndpointAddress gives a polling session; otherwise events are
        /// pushed through a channel to that address using the "MICREventPort" client configuration.
        /// </summary>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                // Stays null for a polling session. Later code tests the session's
                // ConsumerEventPort for null to choose between push and poll delivery.
                UnifiedPOS.MICREvents.V1_4.MICREvent deviceEventPort = null;
                if (EndpointAddress != null)
                {
                    // The factory takes binding and contract settings from the client endpoint
                    // named MICREventPort in configuration; only the address comes from the
                    // caller.
                    var channel = new ChannelFactory<UnifiedPOS.MICREvents.V1_4.MICREvent>("MICREventPort",
                                                                         new EndpointAddress(EndpointAddress));
                    // CreateChannel does not contact the consumer, so an unreachable address shows
                    // up only when the first event is pushed, where EndpointNotFoundException is
                    // retried.
                    deviceEventPort = channel.CreateChannel();
                }
                // The port, or null, is stored with the new context, and every event handler later
                // reads it from there.
                var sessionContext = CreateSessionContext(ConsumerID, deviceEventPort);
                // All five handlers are attached before the session is added, so no device event
                // can reach a session that has no forwarding in place.
                sessionContext.ServiceDirectIOEvent += SessionContext_ServiceDirectIOEvent;
                // The data event handler is attached like the others. CloseSessionResources passes
                // the handlers to CloseSessionBase when the session is closed.
                sessionContext.ServiceDataEvent += SessionContext_ServiceDataEvent;
                sessionContext.ServiceErrorEvent += SessionContext_ServiceErrorEvent;
                sessionContext.ServiceOutputCompleteEvent += SessionContext_ServiceOutputCompleteEvent;
                sessionContext.ServiceStatusUpdateEvent += SessionContext_ServiceStatusUpdateEvent;
                // Only the endpoint this call came in on supplies device settings. When it has no
                // ConfigDeviceBehavior, the session keeps its default DeviceName and timeouts.
                foreach (var endPoint in OperationContext.Current.Host.Description.Endpoints)
                {
                    // Matching uses the address this request arrived on, so a host with several
                    // endpoints can give each one its own device name and timeouts.
                    if (endPoint.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        ConfigDeviceBehavior opt = endPoint.Behaviors.Find<ConfigDeviceBehavior>();
                        if (opt != null)
                        {
                            // This name is what OpenDeviceOnWorkerThread later passes to
                            // PosExplorer.GetDevice, so it picks the physical device for the
                            // session.
                            sessionContext.DeviceName = opt.deviceName;
                            // Copied as configured, without the seconds-to-milliseconds scaling
                            // applied to the two event timeouts below.
                            sessionContext.ProviderSessionTimeout = opt.providerSessionTimeout;
                            // Configured values are in seconds and the waits use milliseconds, so
                            // positive values are multiplied by 1000; for example, 30 becomes
                            // 30000. Zero and negative values pass through unchanged, so their
                            // meaning as special wait values is kept.
                            sessionContext.EventPollingTimeout = opt.eventPollingTimeout > 0 ? opt.eventPollingTimeout * 1000 : opt.eventPollingTimeout;
                            // EventResponseTimeout bounds how long a device-side handler waits for
                            // SetEventResponse in polling mode.
                            sessionContext.EventResponseTimeout = opt.eventResponseTimeout > 0 ? opt.eventResponseTimeout * 1000 : opt.eventResponseTimeout;
                            // DirectIO and the DirectIO event paths use this setting to convert
                            // Obj strings.
                            sessionContext.CodePageConversion = opt.codePageConversion;
                        }
                    }
                }
                // The session becomes visible to other calls only here, after it is fully
                // configured. A failure above leaves no session registered.
                AddSession(ConsumerID, sessionContext);
            }
            catch (PosControlException pe)
            {
                // If this catch or the generic one runs, AddSession was never reached, so the
                // client can retry OpenSession with the same ID.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Opening runs on the session's worker thread, like every other device call, so the device
        /// always lives on one thread.
        /// </summary>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                // The session must already exist from OpenSession; OpenDevice creates the device,
                // not the session.
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Exceptions from the device lookup, creation or Open reach the catches below
                    // in the same way as other device calls.
                    OpenDeviceOnWorkerThread(sessionContext);
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Finds the device named by the endpoint's ConfigDeviceBehavior, opens it and attaches the
        /// four device events that DisposeDevice detaches. Runs on the session's worker thread.
        /// </summary>
        protected virtual void OpenDeviceOnWorkerThread(ISessionContext sessionContext)
        {
            // A new PosExplorer is created for each open rather than shared between sessions.
            var posExplorer = new PosExplorer();
            // Looks up a Micr device by the session's DeviceName, taken from ConfigDeviceBehavior
            // or left at the session default.
            var deviceInfo = posExplorer.GetDevice(DeviceType.Micr, sessionContext.DeviceName);
            // The instance is stored before Open is called. If Open throws, the session keeps a
            // device in the Closed state, which DisposeDevice treats as nothing to close.
            sessionContext.Device = posExplorer.CreateInstance(deviceInfo);
            var device = ConcretizationDevice(sessionContext.Device);
            // Open is the only step here that brings the device out of the Closed state, and
            // DisposeDevice's state check depends on that.
            device.Open();
            // These four delegates come from the session context, and DisposeDevice removes the
            // same four properties, so both must name the same handlers.
            device.DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
            device.ErrorEvent += sessionContext.DeviceErrorEventHandler;
            device.StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
            device.DataEvent += sessionContext.DeviceDataEventHandler;
        }

        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                // The session stays registered after this call, so OpenDevice can be called again
                // on the same ID.
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // DisposeDevice runs on the worker thread because it freezes, closes and
                    // detaches the device.
                    DisposeDevice(sessionContext);
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Resources are released before the ID is removed, so the device is closed and its
        /// handlers detached while the session can still be found.
        /// </summary>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                // The context is fetched first, so an unknown ID fails before any resource is
                // touched.
                var sessionContext = GetSessionContext(ConsumerID);

                // If this throws, the next line is skipped and the session stays registered.
                CloseSessionResources(sessionContext);
                // Runs only after the resources were released without an exception.
                RemoveSessionContext(ConsumerID);
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Asks the device to drop buffered input, with no arguments and no conversion.
        /// </summary>
        public virtual void ClearInput(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).ClearInput();
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Asks the device to clear its input properties. The data event handlers also call this
        /// when the consumer's response asks for it.
        /// </summary>
        public virtual void ClearInputProperties(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Starts check insertion. Timeout goes to the device unchanged, with the units and special
        /// values the device defines.
        /// </summary>
        public virtual void BeginInsertion(string ConsumerID, int Timeout)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // A PosControlException here, for example from a timeout raised by the device,
                    // becomes a UposException fault with the mapped code.
                    ConcretizationDevice(sessionContext.Device).BeginInsertion(Timeout);
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Starts check removal, passing Timeout unchanged.
        /// </summary>
        public virtual void BeginRemoval(string ConsumerID, int Timeout)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).BeginRemoval(Timeout);
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Ends the insertion started by BeginInsertion.
        /// </summary>
        public virtual void EndInsertion(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).EndInsertion();
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Ends the removal started by BeginRemoval.
        /// </summary>
        public virtual void EndRemoval(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).EndRemoval();
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Runs the device health check at the requested level; the resulting text is read later
        /// through GetCheckHealthText.
        /// </summary>
        public virtual void CheckHealth(string ConsumerID, HealthCheckLevel Level)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The level is mapped from the contract enum to the library enum before the
                    // call.
                    ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Claims the device for this session with Timeout passed unchanged.
        /// GetEncryptedClaimedConsumerID later finds the claimed session through the device's
        /// Claimed flag.
        /// </summary>
        public virtual void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The claim belongs to this session's device instance, so GetClaimed on this
                    // session reports it.
                    ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Obj is expected to be a string and is converted both ways using the session's legacy
        /// flag and code-page setting. For example, the consumer's string becomes the device's
        /// string form on the way in, and the returned Object goes back through the opposite
        /// conversion.
        /// </summary>
        public virtual DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            DirectIOData result;
            try
            {
                // A placeholder so ret is assigned; the device's result replaces it inside the
                // lambda.
                var ret = new Microsoft.PointOfService.DirectIOData();
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // A non-string Obj makes this cast throw InvalidCastException, while a null
                    // Obj casts to a null string.
                    var artsBinaryObj = (string)Obj;
                    // The consumer's ARTS binary text becomes the device's string before the call,
                    // using this session's IsLegacySO flag and code page.
                    var deviceObj = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion,artsBinaryObj);
                    // Command and Data go to the device unchanged; only Obj is converted.
                    ret = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, deviceObj);
                });
                // The result is built after the worker thread returns, from the value captured in
                // ret.
                result = new DirectIOData() { Data = ret.Data, Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion,(string)ret.Object) };
            }
            catch (PosControlException pe)
            {
                // A PosControlException from the DirectIO call becomes a fault before any result
                // is built.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Release runs with events frozen: the current freeze state is saved, events are frozen,
        /// running handlers are waited out, the device is released, temporary files are deleted,
        /// and the saved state is restored. Freezing first keeps a handler from touching the device
        /// while it is being released.
        /// </summary>
        public virtual void Release(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Read first so that the finally block puts back the client's own FreezeEvents
                    // setting.
                    var freezeEventsValue = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
                    WaitForEventHandlerReturned(sessionContext);
                    try
                    {
                        // If Release throws, the temporary files are not deleted here, but the
                        // finally block still restores FreezeEvents.
                        ConcretizationDevice(sessionContext.Device).Release();
                        // Deletes the files recorded by CompareFirmwareVersion and UpdateFirmware.
                        // Release is one of the two points where they are cleaned up.
                        DeleteAsyncTemporaryFiles(sessionContext);
                    }
                    finally
                    {
                        // Runs even when Release or the deletion throws. If this assignment throws
                        // too, its exception replaces the earlier one.
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = freezeEventsValue;
                    }
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Statistic names select the call. An empty buffer resets all statistics. A single name of
        /// "" means all, "M_" means manufacturer statistics, "U_" means UPOS statistics, and any
        /// other single name resets that one statistic. Two or more names are passed as a list, and
        /// there the category markers are not special-cased.
        /// </summary>
        public virtual void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Obtained inside the lambda, so a closed session faults on the worker thread
                    // before any name is read.
                    var device = ConcretizationDevice(sessionContext.Device);
                    var nameList = new List<string>();
                    // A null StatisticsBuffer makes this foreach throw before any reset is done.
                    foreach (var statistic in StatisticsBuffer)
                    {
                        // Only the names are kept; any Value in the entries is ignored for a
                        // reset.
                        nameList.Add(statistic.Name);
                    }
                    // For example, M_ alone resets manufacturer statistics, a single name such as
                    // Jams resets that statistic, and the two names M_ and U_ go as a two-element
                    // array with no category handling.
                    switch (nameList.Count)
                    {
                        case 0:
                            device.ResetStatistics();
                            break;
                        case 1:
                            // The single name is compared with exact, case-sensitive string
                            // matching, so m_ is treated as an ordinary statistic name.
                            var stat = nameList[0];
                            switch (stat)
                            {
                                case "":
                                    device.ResetStatistics(StatisticCategories.All);
                                    break;
                                case "M_":
                                    device.ResetStatistics(StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    device.ResetStatistics(StatisticCategories.Upos);
                                    break;
                                default:
                                    device.ResetStatistic(stat);
                                    break;
                            }
                            break;
                        default:
                            // ToArray keeps the names in the order the buffer supplied them.
                            device.ResetStatistics(nameList.ToArray());
                            break;
                    }
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Uses the same name rules as ResetStatistics. The string the device returns is passed
        /// through unchanged.
        /// </summary>
        public virtual string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            string result;
            try
            {
                // The captured local is assigned by whichever device overload the switch picks.
                string res = null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    var nameList = new List<string>();
                    // As in ResetStatistics, a null buffer throws here before any device call.
                    foreach (var statistic in StatisticsBuffer)
                    {
                        nameList.Add(statistic.Name);
                    }
                    switch (nameList.Count)
                    {
                        case 0:
                            // An empty buffer uses the device overload with no arguments.
                            res = device.RetrieveStatistics();
                            break;
                        case 1:
                            var stat = nameList[0];
                            switch (stat)
                            {
                                case "":
                                    res = device.RetrieveStatistics(StatisticCategories.All);
                                    break;
                                case "M_":
                                    res = device.RetrieveStatistics(StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    res = device.RetrieveStatistics(StatisticCategories.Upos);
                                    break;
                                default:
                                    // Any name other than the three markers is treated as one
                                    // statistic name and sent to RetrieveStatistic.
                                    res = device.RetrieveStatistic(stat);
                                    break;
                            }
                            break;
                        default:
                            res = device.RetrieveStatistics(nameList.ToArray());
                            break;
                    }
                });
                // The returned string is not parsed, checked or converted here.
                result = res;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Same selection rules as ResetStatistics, but each entry also carries a value. An empty
        /// buffer is passed to UpdateStatistics as an empty array rather than mapped to a category.
        /// </summary>
        public virtual void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    // Built as library Statistic objects because every UpdateStatistics overload
                    // used below needs a name and a value.
                    var statisticList = new List<Microsoft.PointOfService.Statistic>();
                    foreach (var statistic in StatisticsBuffer)
                    {
                        // Each contract entry is copied with its Name and Value unchanged.
                        statisticList.Add(new Microsoft.PointOfService.Statistic(statistic.Name, statistic.Value));
                    }
                    switch (statisticList.Count)
                    {
                        case 0:
                            // An empty buffer is sent as an empty array, unlike ResetStatistics
                            // and RetrieveStatistics, which call the overload with no arguments in
                            // that case.
                            device.UpdateStatistics(statisticList.ToArray());
                            break;
                        case 1:
                            Microsoft.PointOfService.Statistic stat = statisticList[0];
                            switch (stat.Name)
                            {
                                case "":
                                    // A single entry with an empty name applies its Value to the
                                    // All category.
                                    device.UpdateStatistics(StatisticCategories.All, stat.Value);
                                    break;
                                case "M_":
                                    device.UpdateStatistics(StatisticCategories.Manufacturer, stat.Value);
                                    break;
                                case "U_":
                                    device.UpdateStatistics(StatisticCategories.Upos, stat.Value);
                                    break;
                                default:
                                    // Any other single name updates just that statistic with the
                                    // entry's Value.
                                    device.UpdateStatistic(stat.Name, stat.Value);
                                    break;
                            }
                            break;
                        default:
                            // With two or more entries, a marker such as M_ is sent as an ordinary
                            // name inside the array.
                            device.UpdateStatistics(statisticList.ToArray());
                            break;
                    }
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The firmware name goes through UriToTempFileHelper, and the device sees only the
        /// resulting temporary file name. That name is recorded so the file is deleted when the
        /// device is closed or released.
        /// </summary>
        public virtual CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            CompareFirmwareResult result;
            try
            {
                // Unknown stays the result if the helper returns without invoking the callback.
                CompareFirmwareResult tempResult = CompareFirmwareResult.Unknown;
                // Everything that touches the session happens inside the helper's callback, which
                // receives the temporary file name.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, (tempFileName) =>
                {
                    // The session is looked up inside the callback, so an invalid ID is detected
                    // only after the helper has handled the firmware name.
                    var sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    {
                        // Recorded before the device call, so the file is queued for deletion even
                        // if the comparison throws.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // All five CompareFirmwareResult values have table entries, so any library
                        // result maps to the contract value of the same name.
                        tempResult = (CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                    });
                });
                // Copied after the helper returns, so the result is the value written on the
                // worker thread.
                result = tempResult;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Same temporary-file handling as CompareFirmwareVersion, with the helper's flag set to
        /// false instead of true.
        /// </summary>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // The helper's second argument is false here and true in CompareFirmwareVersion;
                // what that flag does is decided inside UriToTempFileHelper.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, (tempFileName) =>
                {
                    // As in CompareFirmwareVersion, the session is checked only once the helper
                    // reaches the callback.
                    var sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    {
                        // Recorded before the update starts, so the file is queued for deletion
                        // even if UpdateFirmware throws.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // The device gets only the temporary file name, never the name the client
                        // sent.
                        ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                    });
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Needs no session, so it can be called before OpenSession.
        /// </summary>
        public virtual UposVersion GetWSPOSVersion()
        {
            // Returns the constructor value with no logging or exception mapping, since nothing
            // here can fail.
            return _wsposVersion;
        }
        /// <summary>
        /// Forwards a device data event to the consumer. With an event port it pushes the event, on
        /// a separate thread that this handler joins; without one it hands the event to
        /// PollForUPOSEvent and waits for SetEventResponse. Either way the device's event thread is
        /// blocked until delivery finishes.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
        {
            try
            {
                // The sender is the session context that raised the event, which gives the handler
                // that session's port, device and wait objects.
                var sessionContext = sender as ISessionContext;
                // Raised for the duration of the handler and cleared in finally. Release and
                // DisposeDevice wait on event handlers through WaitForEventHandlerReturned.
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    // The push runs on a new thread, and this handler stays blocked in Join until
                    // that thread ends.
                    var thread = new System.Threading.Thread(() =>
                    {
                        // Casts the stored port object back to the event contract before each
                        // delivery.
                        var targetPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        // Delivery retries indefinitely on TimeoutException or
                        // EndpointNotFoundException and stops only when the session is closed. Any
                        // other exception drops the event after one attempt.
                        var isKeepTrying = false;
                        do
                        {
                            try
                            {
                                // Reset at the start of every attempt, so only a new timeout or
                                // missing endpoint leads to another pass.
                                isKeepTrying = false;
                                // When the consumer asked for properties, each named property is
                                // read by reflection at event time and sent with the event. The
                                // names were checked in SetEventRequestProperties, so GetProperty
                                // is expected to succeed here.
                                if (sessionContext.EventRequestProperties != null)
                                {
                                    // The device is read here on the push thread, not on the
                                    // session worker thread.
                                    var device = ConcretizationDevice(sessionContext.Device);
                                    var type = device.GetType();
                                    var parameters = new UnifiedPOS.MICREvents.V1_4.ParameterList();
                                    foreach (var s in sessionContext.EventRequestProperties)
                                    {
                                        // Values are read at push time, so they reflect the device
                                        // after the data event, such as the fields of the check
                                        // just read.
                                        var val = type.GetProperty(s).GetValue(device, null);
                                        parameters.Add(s, val);
                                    }
                                    // Device.ToString() is sent as the event source, the same
                                    // string PollForUPOSEvent puts into Source.
                                    var eventResult = targetPort.DataContainedEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                        e.EventId, e.TimeStamp, e.Status, parameters);
                                    // The consumer's reply decides whether input properties are
                                    // cleared and whether data events are re-enabled. Both actions
                                    // run on this thread, right after the reply returns.
                                    if (eventResult.CallClearInputProperties) { device.ClearInputProperties(); }
                                    // The device's DataEventEnabled is set to true only when the
                                    // consumer asks for it; otherwise it is left as it was.
                                    if (eventResult.SetDataEventEnabled) { device.DataEventEnabled = true; }
                                }
                                else
                                {
                                    // A plain DataEvent returns nothing, so no follow-up action
                                    // runs in this branch.
                                    targetPort.DataEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                        e.EventId, e.TimeStamp, e.Status);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only these two exception types count as passing failures. For
                                // them the whole attempt is repeated, including the property reads
                                // and the follow-up actions.
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    isKeepTrying = true;
                                    // A closed session ends the retry loop, so a vanished consumer
                                    // cannot keep the device's event thread blocked forever.
                                    if (sessionContext.IsClosed) { LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed."); break; }
                                    LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    // Any other exception ends delivery at once, and the event is
                                    // treated as handled.
                                    break;
                                }
                            }
                        } while (isKeepTrying);
                    });
                    // The push thread is started and joined at once, so each data event is
                    // delivered before the next one can reach this handler.
                    thread.Start();
                    // Joining makes the push synchronous, so the device sees the event as handled
                    // only after the consumer has answered or delivery has been given up.
                    thread.Join();
                }
                else
                {
                    // Stores the event before signalling, so a woken PollForUPOSEvent always finds
                    // the arguments in place.
                    sessionContext.DeviceEventArgs = e;
                    // Wakes a PollForUPOSEvent that is waiting on DeviceEventHappened, with the
                    // event arguments already stored.
                    sessionContext.DeviceEventHappened.Signal();
                    // If the wait times out, no follow-up action is taken, and the event counts as
                    // handled with no consumer reply.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // The two flags come from the data-contained branch of SetEventResponse. A
                        // plain DataEventResponse does not write them, so they keep the values
                        // from the last data-contained response.
                        if (sessionContext.EventRequestProperties != null)
                        {
                            if (sessionContext.CallClearInputProperties) { ConcretizationDevice(sessionContext.Device).ClearInputProperties(); }
                            if (sessionContext.SetDataEventEnabled) { ConcretizationDevice(sessionContext.Device).DataEventEnabled = true; }
                        }
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                // ObjectDisposedException is only logged, like every other exception, so no
                // exception from the delivery steps reaches the device's event-raising code.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                // Re-cast here because the try block's variable is out of scope in finally.
                var sessionContext = sender as ISessionContext;
                // Cleared in finally, so the flag drops even when delivery failed or the wait
                // timed out.
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        /// <summary>
        /// Forwards DirectIO events. The consumer may change Data and Object, and the handler
        /// writes those values back into the event arguments so the device receives them.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e)
        {
            try
            {
                // Same flow as the data handler, except that the consumer's reply changes the
                // event arguments.
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    var thread = new System.Threading.Thread(() =>
                    {
                        var targetPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        var isKeepTrying = false;
                        do
                        {
                            try
                            {
                                isKeepTrying = false;
                                // Object is always cast to string, so a device that raises a
                                // non-string Object makes the cast throw. Outside the retry
                                // conditions, that exception ends delivery.
                                var deviceObj = (string)e.Object;
                                // The device's string is re-encoded with the session's legacy flag
                                // and code page before it is sent, the reverse of DirectIO.
                                var artsBinaryObj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, deviceObj);
                                // The reply carries the Data and Obj values the consumer wants the
                                // device to see.
                                var ret = targetPort.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, artsBinaryObj);
                                // Written into the shared event arguments, which is how a DirectIO
                                // event returns values to the service object.
                                e.Data = ret.Data;
                                // The consumer's Obj is decoded back into the device's string form
                                // with the same settings used to encode it.
                                e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)ret.Obj);
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    isKeepTrying = true;
                                    if (sessionContext.IsClosed) { LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed."); break; }
                                    LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (isKeepTrying);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Stored for the waiting poll, which reads Data and Object from these same
                    // arguments.
                    sessionContext.DeviceEventArgs = e;
                    // Signalled after the arguments are stored, so the poll builds its
                    // DirectIOEvent from this event and not an earlier one.
                    sessionContext.DeviceEventHappened.Signal();
                    // On timeout the event arguments stay as the device raised them.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // Reads the response stored by SetEventResponse; its Obj is converted back
                        // into the device's string form.
                        var response = sessionContext.DeviceEventResponse as DirectIOData;
                        // The response was stored by SetEventResponse's DirectIO branch after its
                        // EventID matched this event.
                        e.Data = response.Data;
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)response.Obj);
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                // Logged and swallowed, so the device does not see an exception from a failed
                // reply.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        /// <summary>
        /// Forwards error events and sets ErrorResponse from the consumer's choice. Codes are
        /// mapped through EventConvert in both directions, because the event contract has its own
        /// ErrorCode, ErrorLocus and ErrorResponse types.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e)
        {
            try
            {
                // Error events follow the same push-or-poll split, but the device's ErrorResponse
                // is also changed.
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    var thread = new System.Threading.Thread(() =>
                    {
                        var targetPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        var isKeepTrying = false;
                        do
                        {
                            try
                            {
                                isKeepTrying = false;
                                // The code, locus and response are all mapped through
                                // EventConvert. A value with no entry throws KeyNotFoundException,
                                // which ends delivery without a retry.
                                var response = targetPort.ErrorEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp,
                                    (UnifiedPOS.MICREvents.V1_4.ErrorCode)EventConvert[e.ErrorCode], e.ErrorCodeExtended, (UnifiedPOS.MICREvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus],
                                    (UnifiedPOS.MICREvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                // For example, a consumer reply of Retry is looked up and written
                                // back as the library's ErrorResponse.Retry.
                                e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[response];
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    isKeepTrying = true;
                                    // If the session is found closed during retries, the response
                                    // is forced to Clear, so the device is not left waiting on a
                                    // retry or continue that no one requested.
                                    if (sessionContext.IsClosed) { LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed."); e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear; break; }
                                    LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    // For any other failure, e.ErrorResponse keeps whatever value
                                    // the device put in it.
                                    break;
                                }
                            }
                        } while (isKeepTrying);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Stored so that PollForUPOSEvent can report the error code, extended code,
                    // locus and current response.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // Here ErrorResponse is the MICR contract type, which is what
                        // SetEventResponse's error branch stored, and EventConvert holds matching
                        // entries for it.
                        var response = (ErrorResponse)sessionContext.DeviceEventResponse;
                        e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[response];
                    }
                    else
                    {
                        // A polling consumer that does not answer within EventResponseTimeout also
                        // gets Clear.
                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                // Logged only; whatever ErrorResponse was in place at that moment goes back to the
                // device.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        /// <summary>
        /// Output-complete events reach polling consumers, where the handler waits for
        /// SetEventResponse. In bi-directional mode the event is not sent to the port.
        /// </summary>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, OutputCompleteEventArgs e)
        {
            try
            {
                // Output-complete events use the same flag and the same push-or-poll choice as the
                // other handlers.
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    var thread = new System.Threading.Thread(() =>
                    {
                        var targetPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        var isKeepTrying = false;
                        do
                        {
                            try
                            {
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    isKeepTrying = true;
                                    if (sessionContext.IsClosed) { LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed."); break; }
                                    LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (isKeepTrying);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Stored in the same slot as the other event kinds, so the poll tells them
                    // apart by runtime type.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The result of the wait is ignored; the handler only blocks until
                    // SetEventResponse or the timeout, whichever comes first.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                // Logged and swallowed like the other handlers' exceptions.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        /// <summary>
        /// Status updates carry no consumer response; the push or poll only delays the device's
        /// event thread until the consumer acknowledges.
        /// </summary>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e)
        {
            try
            {
                // Status updates use the same push-or-poll pattern, with nothing written back to
                // the event arguments.
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    var thread = new System.Threading.Thread(() =>
                    {
                        var targetPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        var isKeepTrying = false;
                        do
                        {
                            try
                            {
                                isKeepTrying = false;
                                // Status is sent as the raw integer from the event arguments, with
                                // no table mapping.
                                targetPort.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    isKeepTrying = true;
                                    if (sessionContext.IsClosed) { LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed."); break; }
                                    LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    // Any failure other than a timeout or missing endpoint drops
                                    // the status update after one attempt.
                                    break;
                                }
                            }
                        } while (isKeepTrying);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Stored for the poll, which returns it as a StatusUpdateEvent carrying the
                    // same integer status.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The device's event thread is held until the consumer acknowledges or
                    // EventResponseTimeout passes; nothing depends on which one happens.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                // Logged like any other exception, so the device never sees a failure from this
                // handler.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        /// <summary>
        /// Long-poll used only by sessions opened without an event endpoint. The return value is
        /// the pending event, or null when the wait ends by timeout or because a newer poll on the
        /// same session took over.
        /// </summary>
        public virtual MICREvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                // The session is looked up before the bi-directional check, so an invalid ID
                // faults before the mode is considered.
                var sessionContext = GetSessionContext(ConsumerID);
                // In bi-directional mode, events are pushed to the consumer's port, so polling is
                // refused with Illegal.
                if (sessionContext.ConsumerEventPort != null) { throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server")); }
                // Only one poll per session waits at a time. A new poll signals the running one to
                // give up, then waits, up to EventPollingTimeout, for it to end. The lock keeps
                // two new polls from both seeing IsPollingNow and racing through this hand-over.
                lock (sessionContext)
                {
                    // For example, if poll A is waiting and poll B arrives, B signals
                    // OtherPollForUPOSEventCalled, A wakes with index 1 and returns null, A
                    // signals PreviousPollForUPOSEventEnded in its finally, and B goes on.
                    if (sessionContext.IsPollingNow) { sessionContext.OtherPollForUPOSEventCalled.Signal(); sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout); }
                }
                // Set after the hand-over and outside the lock; the next poll reads this flag to
                // decide whether to take over.
                sessionContext.IsPollingNow = true;
                // Index 0 means a device event arrived; index 1 means another poll pre-empted this
                // one; any other value is treated as timeout. Only index 0 goes on to build an
                // event.
                var ret = sessionContext.DeviceEventHappened.WaitForAny(new IEventWait[] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled }, sessionContext.EventPollingTimeout);
                try
                {
                    // A null return, not a fault, tells the caller that nothing arrived in time.
                    if (ret != 0) { LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call."); return null; }
                    // The result is chosen by the runtime type of the stored event arguments.
                    // Exactly one member of MICREvent is filled, the one matching the event kind.
                    if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DirectIOEventArgs)
                    {
                        // The type checks follow a fixed order, and the first matching type
                        // decides which member of MICREvent is filled.
                        var target = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                        var result = new MICREvent();
                        result.DirectIOEvent = new DirectIOEvent();
                        result.DirectIOEvent.Source = sessionContext.Device.ToString();
                        result.DirectIOEvent.EventID = target.EventId;
                        result.DirectIOEvent.TimeStamp = target.TimeStamp;
                        result.DirectIOEvent.EventNumber = target.EventNumber;
                        // Data is copied as the integer the device raised, with no conversion.
                        result.DirectIOEvent.Data = target.Data;
                        // Object travels as a string and is re-encoded with the same legacy and
                        // code-page settings used in DirectIO, so both paths agree on the wire
                        // form.
                        result.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)target.Object);
                        return result;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DataEventArgs)
                    {
                        var target = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                        var result = new MICREvent();
                        result.DataEvent = new DataEvent();
                        result.DataEvent.Source = sessionContext.Device.ToString();
                        result.DataEvent.EventID = target.EventId;
                        result.DataEvent.TimeStamp = target.TimeStamp;
                        // Status is copied as a raw integer, the same value a pushed DataEvent
                        // would carry.
                        result.DataEvent.Status = target.Status;
                        return result;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DeviceErrorEventArgs)
                    {
                        var target = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                        var result = new MICREvent();
                        result.ErrorEvent = new ErrorEvent();
                        result.ErrorEvent.Source = sessionContext.Device.ToString();
                        result.ErrorEvent.EventID = target.EventId;
                        result.ErrorEvent.TimeStamp = target.TimeStamp;
                        result.ErrorEvent.ErrorCode = (ErrorCode)EventConvert[target.ErrorCode];
                        result.ErrorEvent.ErrorCodeExtended = target.ErrorCodeExtended;
                        result.ErrorEvent.ErrorLocus = (ErrorLocus)EventConvert[target.ErrorLocus];
                        result.ErrorEvent.ErrorResponse = (ErrorResponse)EventConvert[target.ErrorResponse];
                        return result;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.OutputCompleteEventArgs)
                    {
                        var target = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;
                        var result = new MICREvent();
                        return result;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.StatusUpdateEventArgs)
                    {
                        var target = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                        var result = new MICREvent();
                        result.StatusUpdateEvent = new StatusUpdateEvent();
                        result.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        result.StatusUpdateEvent.EventID = target.EventId;
                        result.StatusUpdateEvent.TimeStamp = target.TimeStamp;
                        result.StatusUpdateEvent.Status = target.Status;
                        return result;
                    }
                    else
                    {
                        // Reached only if DeviceEventArgs holds some other type, or nothing at
                        // all.
                        throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Failure }, "Invalid Device Event type.", new FaultCode("Server"));
                    }
                }
                finally
                {
                    // Cleared on every exit: after returning an event, after returning null, or
                    // after a fault.
                    sessionContext.IsPollingNow = false;
                    // A pre-empted poll signals here, which releases the newer poll waiting in the
                    // lock above. So does one that a newer poll signalled after it had already
                    // ended by event or timeout; Wait(0) also clears that takeover signal.
                    if (ret == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0)) { sessionContext.PreviousPollForUPOSEventEnded.Signal(); }
                }
            }
            catch (Exception ex)
            {
                // Every exception, including the faults thrown above, is logged and rethrown
                // unchanged, with no mapping.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Completes the pending event for a polling session. The response kind must match the
        /// stored event's type, and its EventID must match that event's EventId; otherwise Illegal
        /// is thrown and the device-side handler keeps waiting until EventResponseTimeout.
        /// </summary>
        public virtual void SetEventResponse(string ConsumerID, MICREventResponse Response)
        {
            try
            {
                // Looked up first, so an invalid ID faults before the mode or response is checked.
                var sessionContext = GetSessionContext(ConsumerID);
                // Same bi-directional guard as PollForUPOSEvent; pushed events get their response
                // from the port's return value instead.
                if (sessionContext.ConsumerEventPort != null) { throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server")); }
                // The response members are checked in this order, so if more than one is set, only
                // the first non-null one is used.
                if (Response.DirectIOEventResponse != null)
                {
                    var dde = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                    // Refused when the stored event is of another kind, for example a DirectIO
                    // response while a data event is pending.
                    if (dde == null) { throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server")); }
                    // For example, a DirectIO response with EventID 7 while the stored event has
                    // EventId 8 is refused with Illegal.
                    if (Response.DirectIOEventResponse.EventID != dde.EventId) { throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server")); }
                    // Stored as the contract's DirectIOData. The DirectIO handler then reads Data
                    // and Obj back from it and converts Obj into the device's form.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.DataEventResponse != null)
                {
                    // A plain data response is only validated; it stores nothing and simply
                    // releases the waiting handler.
                    var dde = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                    if (dde == null) { throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server")); }
                    if (Response.DataEventResponse.EventID != dde.EventId) { throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server")); }
                }
                else if (Response.DataContainedEventResponse != null)
                {
                    // A data-contained response shares DataEventArgs with a plain data response.
                    // Only this kind carries the two follow-up flags, and the data handler applies
                    // them only when EventRequestProperties is set.
                    var dde = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                    if (dde == null) { throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server")); }
                    if (Response.DataContainedEventResponse.EventID != dde.EventId) { throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server")); }
                    // These two flags are kept in the session and read by the data handler once it
                    // wakes.
                    sessionContext.CallClearInputProperties = Response.DataContainedEventResponse.CallClearInputProperties;
                    sessionContext.SetDataEventEnabled = Response.DataContainedEventResponse.SetDataEventEnabled;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    // Error responses require a stored DeviceErrorEventArgs; any other pending
                    // kind is Illegal.
                    var dee = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                    if (dee == null) { throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server")); }
                    if (Response.ErrorEventResponse.EventID != dee.EventId) { throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server")); }
                    // Stored as the MICR contract's ErrorResponse. The error handler maps it
                    // through EventConvert, which is why that table also has entries keyed by
                    // UnifiedPOS.MICR.V1_4.ErrorResponse.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    // A status response, like a plain data response, only validates and releases
                    // the waiting handler.
                    var sue = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                    if (sue == null) { throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server")); }
                    if (Response.StatusUpdateEventResponse.EventID != sue.EventId) { throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server")); }

                }
                else
                {
                    // Reached when every response member is null, so an empty response never
                    // signals the handler.
                    throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid EventResponse argument.", new FaultCode("Server"));
                }
                // Signalled only after validation has passed, so a rejected response never wakes
                // the device-side handler.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        public override void Dispose()
        {
            // Only forwards to the base class; nothing else is released here.
            base.Dispose();
        }

        #endregion

        #region Implement Abstract Method

        /// <summary>
        /// When throwWhenExistId is true, as for a new session, an ID already in use is rejected.
        /// When it is false, as for calls on an open session, the ID must already exist. The format
        /// check applies in both cases.
        /// </summary>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            // The format check comes first, so a badly formed ID is reported as invalid even
            // before its existence is looked up.
            if (!IsValidSessionID(consumerID))
            {
                // All three rejections use ErrorCode.Illegal and differ only in the message text.
                throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Invalid sessionID.", new FaultCode("Server"));
            }
            if (throwWhenExistId)
            {
                // Used when the ID must be new, so a second OpenSession with the same ID is
                // refused.
                if (IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Duplicated sessionID.", new FaultCode("Server"));
                }
            }
            else
            {
                // Used when the ID must already be registered, so calls on an ID that was never
                // opened or was already closed are refused.
                if (!IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal }, "Not Active sessionID.", new FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// The device is disposed first, with events frozen and handlers waited out, before the
        /// base class tears down the session's event wiring.
        /// </summary>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            // DisposeDevice returns at once when there is no open device, so a session that never
            // opened one can still be closed.
            DisposeDevice(sessionContext);
            CloseSessionBase(sessionContext, null, SessionContext_ServiceDirectIOEvent, SessionContext_ServiceErrorEvent, SessionContext_ServiceOutputCompleteEvent, SessionContext_ServiceStatusUpdateEvent);
        }

        /// <summary>
        /// Safe to call repeatedly: a missing device or a device already in the Closed state
        /// returns at once.
        /// </summary>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            // Without a device there is nothing to freeze or close, which makes CloseDevice
            // followed by CloseSession harmless.
            if (sessionContext.Device == null) { return; }

            var device = ConcretizationDevice(sessionContext.Device);
            // A device left in the Closed state, such as one whose Open failed, returns here with
            // its reference still stored.
            if (device.State == Microsoft.PointOfService.ControlState.Closed) { return; }

            // Freezing before the wait stops new events from starting while the running handlers
            // finish.
            device.FreezeEvents = true;

            // Waits while event handlers still run, so no handler uses the device while Close
            // runs.
            WaitForEventHandlerReturned(sessionContext);

            // Closed before the handlers are detached; the frozen events keep new handler calls
            // from starting meanwhile.
            device.Close();
            device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
            device.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
            device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;
            device.DataEvent -= sessionContext.DeviceDataEventHandler;
            // Clearing the reference makes every later device call on this session fail in
            // ConcretizationDevice with a Closed fault.
            sessionContext.Device = null;

            // Runs last, after the device is closed, so the device no longer holds the temporary
            // firmware files when they are deleted.
            DeleteAsyncTemporaryFiles(sessionContext);
        }

        /// <summary>
        /// A null device means the session's device is not open, and this is reported to the client
        /// as UPOS Closed. A device that is not a Micr yields null.
        /// </summary>
        protected virtual Micr ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
        {
            // Only a null device is reported as Closed; a device that exists but is of another
            // type is not checked here.
            if (device == null) { throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Closed }, "Closed", new FaultCode("Server")); }
            // The as-cast gives null rather than throwing when the device is not a Micr.
            return device as Micr;
        }

        /// <summary>
        /// Casts the port object stored with the session back to the event contract, giving null
        /// for any other type.
        /// </summary>
        protected virtual UnifiedPOS.MICREvents.V1_4.MICREvent ConcretizationConsumerEventPort(System.Object deviceEvent)
        {
            return deviceEvent as UnifiedPOS.MICREvents.V1_4.MICREvent;
        }
        #endregion

        #region Internal Field
        /// <summary>
        /// One table maps in both directions between the library's enums and the MICR contract's
        /// enums. Keys are boxed enums, so equal numeric values of different enum types do not
        /// collide. A value with no entry makes the lookup throw KeyNotFoundException.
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
                {Microsoft.PointOfService.PowerState.Unknown, PowerState.Unknown},
                {Microsoft.PointOfService.PowerState.Online, PowerState.Online},
                {Microsoft.PointOfService.PowerState.Off, PowerState.Off},
                {Microsoft.PointOfService.PowerState.Offline, PowerState.Offline},
                {Microsoft.PointOfService.PowerState.OffOffline, PowerState.OffOffline},
                {PowerState.Online, Microsoft.PointOfService.PowerState.Online},
                {PowerState.Off, Microsoft.PointOfService.PowerState.Off},
                {PowerState.Offline, Microsoft.PointOfService.PowerState.Offline},
                {PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline},
                {PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown},
                {Microsoft.PointOfService.ControlState.Idle,  ControlState.Idle},
                {Microsoft.PointOfService.ControlState.Busy,  ControlState.Busy},
                {Microsoft.PointOfService.ControlState.Closed,  ControlState.Closed},
                {Microsoft.PointOfService.ControlState.Error,  ControlState.Error},
                {ControlState.Idle,Microsoft.PointOfService.ControlState.Idle},
                {ControlState.Busy,Microsoft.PointOfService.ControlState.Busy},
                {ControlState.Closed,Microsoft.PointOfService.ControlState.Closed},
                {ControlState.Error,Microsoft.PointOfService.ControlState.Error},
                {Microsoft.PointOfService.HealthCheckLevel.External,HealthCheckLevel.External},
                {Microsoft.PointOfService.HealthCheckLevel.Interactive,HealthCheckLevel.Interactive},
                {Microsoft.PointOfService.HealthCheckLevel.Internal,HealthCheckLevel.Internal},
                {HealthCheckLevel.External,Microsoft.PointOfService.HealthCheckLevel.External},
                {HealthCheckLevel.Interactive,Microsoft.PointOfService.HealthCheckLevel.Interactive},
                {HealthCheckLevel.Internal,Microsoft.PointOfService.HealthCheckLevel.Internal},
                {Microsoft.PointOfService.CompareFirmwareResult.Older,CompareFirmwareResult.Older},
                {Microsoft.PointOfService.CompareFirmwareResult.Same,CompareFirmwareResult.Same},
                {Microsoft.PointOfService.CompareFirmwareResult.Different,CompareFirmwareResult.Different},
                {Microsoft.PointOfService.CompareFirmwareResult.Unknown,CompareFirmwareResult.Unknown},
                {Microsoft.PointOfService.CompareFirmwareResult.Newer,CompareFirmwareResult.Newer},
                {CompareFirmwareResult.Newer,Microsoft.PointOfService.CompareFirmwareResult.Newer},
                {CompareFirmwareResult.Older,Microsoft.PointOfService.CompareFirmwareResult.Older},
                {CompareFirmwareResult.Same,Microsoft.PointOfService.CompareFirmwareResult.Same},
                {CompareFirmwareResult.Unknown,Microsoft.PointOfService.CompareFirmwareResult.Unknown},
                {CompareFirmwareResult.Different,Microsoft.PointOfService.CompareFirmwareResult.Different},
                {Microsoft.PointOfService.ErrorCode.Busy,ErrorCode.Busy},
                {Microsoft.PointOfService.ErrorCode.Claimed,ErrorCode.Claimed},
                {Microsoft.PointOfService.ErrorCode.Closed,ErrorCode.Closed},
                {Microsoft.PointOfService.ErrorCode.Deprecated,ErrorCode.Deprecated},
                {Microsoft.PointOfService.ErrorCode.Disabled,ErrorCode.Disabled},
                {Microsoft.PointOfService.ErrorCode.Exists,ErrorCode.Exists},
                {Microsoft.PointOfService.ErrorCode.Extended,ErrorCode.Extended},
                {Microsoft.PointOfService.ErrorCode.Failure,ErrorCode.Failure},
                {Microsoft.PointOfService.ErrorCode.Illegal,ErrorCode.Illegal},
                {Microsoft.PointOfService.ErrorCode.NoExist,ErrorCode.NoExist},
                {Microsoft.PointOfService.ErrorCode.NoHardware,ErrorCode.NoHardware},
                {Microsoft.PointOfService.ErrorCode.NoService,ErrorCode.NoService},
                {Microsoft.PointOfService.ErrorCode.NotClaimed,ErrorCode.NotClaimed},
                {Microsoft.PointOfService.ErrorCode.Offline,ErrorCode.Offline},
                {Microsoft.PointOfService.ErrorCode.Timeout,ErrorCode.Timeout},
                {ErrorCode.Busy,Microsoft.PointOfService.ErrorCode.Busy},
                {ErrorCode.Claimed,Microsoft.PointOfService.ErrorCode.Claimed},
                {ErrorCode.Closed,Microsoft.PointOfService.ErrorCode.Closed},
                {ErrorCode.Deprecated,Microsoft.PointOfService.ErrorCode.Deprecated},
                {ErrorCode.Disabled,Microsoft.PointOfService.ErrorCode.Disabled},
                {ErrorCode.Exists,Microsoft.PointOfService.ErrorCode.Exists},
                {ErrorCode.Extended,Microsoft.PointOfService.ErrorCode.Extended},
                {ErrorCode.Failure,Microsoft.PointOfService.ErrorCode.Failure},
                {ErrorCode.Illegal,Microsoft.PointOfService.ErrorCode.Illegal},
                {ErrorCode.NoExist,Microsoft.PointOfService.ErrorCode.NoExist},
                {ErrorCode.NoHardware,Microsoft.PointOfService.ErrorCode.NoHardware},
                {ErrorCode.NoService,Microsoft.PointOfService.ErrorCode.NoService},
                {ErrorCode.NotClaimed,Microsoft.PointOfService.ErrorCode.NotClaimed},
                {ErrorCode.Offline,Microsoft.PointOfService.ErrorCode.Offline},
                {ErrorCode.Timeout,Microsoft.PointOfService.ErrorCode.Timeout},
                {Microsoft.PointOfService.CheckCountryCode.Canada,CheckCountryCode.Canada},
                {Microsoft.PointOfService.CheckCountryCode.Mexico,CheckCountryCode.Mexico},
                {Microsoft.PointOfService.CheckCountryCode.Unknown,CheckCountryCode.Unknown},
                {Microsoft.PointOfService.CheckCountryCode.Usa,CheckCountryCode.Usa},
                {CheckCountryCode.Canada,Microsoft.PointOfService.CheckCountryCode.Canada},
                {CheckCountryCode.Mexico,Microsoft.PointOfService.CheckCountryCode.Mexico},
                {CheckCountryCode.Unknown,Microsoft.PointOfService.CheckCountryCode.Unknown},
                {CheckCountryCode.Usa,Microsoft.PointOfService.CheckCountryCode.Usa},
                {Microsoft.PointOfService.CheckType.Business,CheckType.Business},
                {Microsoft.PointOfService.CheckType.Personal,CheckType.Personal},
                {Microsoft.PointOfService.CheckType.Unknown,CheckType.Unknown},
                {CheckType.Business,Microsoft.PointOfService.CheckType.Business},
                {CheckType.Personal,Microsoft.PointOfService.CheckType.Personal},
                {CheckType.Unknown,Microsoft.PointOfService.CheckType.Unknown}
            };
        /// <summary>
        /// Kept separate because the event contract declares its own ErrorCode, ErrorLocus and
        /// ErrorResponse types, distinct from those in Convert.
        /// </summary>
        private static Dictionary<Enum, Enum> EventConvert = new Dictionary<Enum, Enum>
            {
                {Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.MICREvents.V1_4.ErrorCode.Busy},
                {Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.MICREvents.V1_4.ErrorCode.Claimed},
                {Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.MICREvents.V1_4.ErrorCode.Closed},
                {Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.MICREvents.V1_4.ErrorCode.Deprecated},
                {Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.MICREvents.V1_4.ErrorCode.Disabled},
                {Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.MICREvents.V1_4.ErrorCode.Exists},
                {Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.MICREvents.V1_4.ErrorCode.Extended},
                {Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.MICREvents.V1_4.ErrorCode.Failure},
                {Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.MICREvents.V1_4.ErrorCode.Illegal},
                {Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.MICREvents.V1_4.ErrorCode.NoExist},
                {Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.MICREvents.V1_4.ErrorCode.NoHardware},
                {Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.MICREvents.V1_4.ErrorCode.NoService},
                {Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.MICREvents.V1_4.ErrorCode.NotClaimed},
                {Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.MICREvents.V1_4.ErrorCode.Offline},
                {Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.MICREvents.V1_4.ErrorCode.Timeout},
                {UnifiedPOS.MICREvents.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
                {UnifiedPOS.MICREvents.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
                {UnifiedPOS.MICREvents.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
                {UnifiedPOS.MICREvents.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
                {UnifiedPOS.MICREvents.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
                {UnifiedPOS.MICREvents.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists},
                {UnifiedPOS.MICREvents.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
                {UnifiedPOS.MICREvents.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
                {UnifiedPOS.MICREvents.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
                {UnifiedPOS.MICREvents.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
                {UnifiedPOS.MICREvents.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
                {UnifiedPOS.MICREvents.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
                {UnifiedPOS.MICREvents.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
                {UnifiedPOS.MICREvents.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
                {UnifiedPOS.MICREvents.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},
                {Microsoft.PointOfService.ErrorLocus.Input, UnifiedPOS.MICREvents.V1_4.ErrorLocus.Input},
                {Microsoft.PointOfService.ErrorLocus.InputData, UnifiedPOS.MICREvents.V1_4.ErrorLocus.InputData},
                {Microsoft.PointOfService.ErrorLocus.Output, UnifiedPOS.MICREvents.V1_4.ErrorLocus.Output},
                {UnifiedPOS.MICREvents.V1_4.ErrorLocus.Input, Microsoft.PointOfService.ErrorLocus.Input},
                {UnifiedPOS.MICREvents.V1_4.ErrorLocus.InputData, Microsoft.PointOfService.ErrorLocus.InputData},
                {UnifiedPOS.MICREvents.V1_4.ErrorLocus.Output, Microsoft.PointOfService.ErrorLocus.Output},
                {Microsoft.PointOfService.ErrorResponse.Clear, UnifiedPOS.MICREvents.V1_4.ErrorResponse.Clear},
                {Microsoft.PointOfService.ErrorResponse.ContinueInput, UnifiedPOS.MICREvents.V1_4.ErrorResponse.ContinueInput},
                {Microsoft.PointOfService.ErrorResponse.Retry, UnifiedPOS.MICREvents.V1_4.ErrorResponse.Retry},
                {UnifiedPOS.MICREvents.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear},
                {UnifiedPOS.MICREvents.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput},
                {UnifiedPOS.MICREvents.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry},
                {UnifiedPOS.MICR.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear},
                {UnifiedPOS.MICR.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput},
                {UnifiedPOS.MICR.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry}
            };
        #endregion
    }
    #endregion
}
