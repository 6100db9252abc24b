/*
 * Exposes a magnetic stripe reader's properties to web service clients. Each Get or Set method
 * looks up the caller's session by ConsumerID, runs the property access on that session's
 * DeviceThread, and returns or assigns the value. Byte track data passes through
 * ConvertDeviceBytesToWSPOSBytes using the session's IsLegacySO and CodePageConversion settings.
 * Enumeration values cross between the POS for .NET types and the web service contract types
 * through the shared Convert lookup. Every method shares one error path: a PosControlException is
 * logged and turned into a FaultException carrying a UposException, and any other exception is
 * logged and rethrown unchanged.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using TorteRo.Common;
using WPdt = Microsoft.PointOfService;
using WsMSR = UnifiedPOS.MSR.V1_4;

namespace TorteRo.MSR
{
    public partial class MSRServiceProviderBehaviorCore : ServiceProviderBehavior, WsMSR.MSR
    {
        #region Properties
        /// <summary>
        /// Reads Surname from the device behind the caller's session. The other getters in this
        /// region repeat this shape and differ only in the property read and any conversion applied
        /// to it, so a change to the flow here usually has to be repeated in each of them.
        /// </summary>
        public virtual string GetSurname(string ConsumerID)
        {
            try
            {
                // Starts as null so the local is definitely assigned before the lambda captures
                // it. If ExecuteOnWorkerThread returns without running the delegate, null is what
                // the client receives.
                string value = null;
                // Resolves the per-client session from ConsumerID. The device, its worker thread
                // and the conversion settings used by the track getters all come from this one
                // object, so every access in the method targets the same client's device.
                ISessionContext session_context = GetSessionContext(ConsumerID);

                // The device property is touched only inside this delegate, on the session's
                // DeviceThread, and not on the thread that received the service call. The lambda
                // writes into the captured local, and the method reads that local only after
                // ExecuteOnWorkerThread has returned.
                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // ConcretizationDevice turns the session's Device into the object that
                        // exposes the MSR properties. The string is passed through as read, with
                        // no code page conversion, unlike the byte track getters.
                        value = ConcretizationDevice(session_context.Device).Surname;
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                // GetCurrentMethod is called here, outside the lambda, so the log names GetSurname
                // itself rather than the anonymous delegate.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                // Translates the POS for .NET exception into the contract's fault detail, so a
                // remote client receives UPOS error codes and not a .NET exception type.
                WsMSR.UposException fault = new WsMSR.UposException();
                // Convert maps the POS for .NET ErrorCode to its web service counterpart. The
                // code is boxed to Enum for the Enum-keyed lookup, and the result is cast to the
                // contract type.
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                // The extended code is copied as a plain int, with no lookup, because it is device
                // specific and has no enum to map between.
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                // FaultException of UposException makes WCF send a typed SOAP fault whose detail
                // is the UposException and whose reason text is the original exception message.
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                // Anything that is not a PosControlException, such as a failed session lookup of
                // another type, is logged and rethrown without being converted to a UposException
                // fault.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                // The bare throw keeps the original stack trace, which throwing the caught
                // variable would reset.
                throw;
            }
        }
        /// <summary>
        /// Same flow as GetSurname, reading Title; the string also passes through without
        /// conversion.
        /// </summary>
        public virtual string GetTitle(string ConsumerID)
        {
            try
            {
                string value = null;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        value = ConcretizationDevice(session_context.Device).Title;
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Returns track 1 as bytes prepared for the web service client, not the raw bytes the
        /// device holds.
        /// </summary>
        public virtual byte[] GetTrack1Data(string ConsumerID)
        {
            try
            {
                byte[] value = null;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // original holds the bytes exactly as the device reports them, before any
                        // session-specific conversion.
                        var original = ConcretizationDevice(session_context.Device).Track1Data;
                        // The conversion is chosen per session: IsLegacySO and CodePageConversion
                        // both come from the session context, so two clients reading the same
                        // track through different sessions may receive different byte arrays.
                        // Doing the conversion inside the delegate keeps it on the device thread
                        // together with the read.
                        value = ConvertDeviceBytesToWSPOSBytes(session_context.IsLegacySO, session_context.CodePageConversion, original);
                    }
                );
                // A null result means either that the delegate did not assign anything or that
                // ConvertDeviceBytesToWSPOSBytes produced null; the caller cannot tell the two
                // apart.
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Track 1 discretionary data follows the Track1Data path exactly: read on the device
        /// thread, then converted with the session's legacy and code page settings.
        /// </summary>
        public virtual byte[] GetTrack1DiscretionaryData(string ConsumerID)
        {
            try
            {
                byte[] value = null;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        var original = ConcretizationDevice(session_context.Device).Track1DiscretionaryData;
                        value = ConvertDeviceBytesToWSPOSBytes(session_context.IsLegacySO, session_context.CodePageConversion, original);
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Track 2 uses the same read-then-convert sequence as track 1, with the same per-session
        /// settings.
        /// </summary>
        public virtual byte[] GetTrack2Data(string ConsumerID)
        {
            try
            {
                byte[] value = null;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        var original = ConcretizationDevice(session_context.Device).Track2Data;
                        value = ConvertDeviceBytesToWSPOSBytes(session_context.IsLegacySO, session_context.CodePageConversion, original);
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Discretionary data for track 2 is converted like the full track data, so both arrays
        /// reach the client in the same byte form.
        /// </summary>
        public virtual byte[] GetTrack2DiscretionaryData(string ConsumerID)
        {
            try
            {
                byte[] value = null;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        var original = ConcretizationDevice(session_context.Device).Track2DiscretionaryData;
                        value = ConvertDeviceBytesToWSPOSBytes(session_context.IsLegacySO, session_context.CodePageConversion, original);
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Track 3 follows the same sequence; the conversion call does not depend on which track
        /// was read.
        /// </summary>
        public virtual byte[] GetTrack3Data(string ConsumerID)
        {
            try
            {
                byte[] value = null;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        var original = ConcretizationDevice(session_context.Device).Track3Data;
                        value = ConvertDeviceBytesToWSPOSBytes(session_context.IsLegacySO, session_context.CodePageConversion, original);
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Track4Data is read and converted the same way as tracks 1 to 3; nothing in this method
        /// treats the fourth track differently.
        /// </summary>
        public virtual byte[] GetTrack4Data(string ConsumerID)
        {
            try
            {
                byte[] value = null;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        var original = ConcretizationDevice(session_context.Device).Track4Data;
                        value = ConvertDeviceBytesToWSPOSBytes(session_context.IsLegacySO, session_context.CodePageConversion, original);
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The track selection is an enumeration, so it is mapped between the two enum types rather
        /// than converted as bytes.
        /// </summary>
        public virtual WsMSR.MSRTracks GetTracksToRead(string ConsumerID)
        {
            try
            {
                // The literal 0 converts implicitly to any enum type, which is why this default
                // needs no cast; it is also what the client gets if the delegate stores nothing.
                WsMSR.MSRTracks value = 0;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // The device's WPdt.MsrTracks value is boxed into the Enum-keyed Convert
                        // lookup, in the direction from POS for .NET to the contract, and the
                        // returned object is cast to WsMSR.MSRTracks.
                        value = (WsMSR.MSRTracks)Convert[ConcretizationDevice(session_context.Device).TracksToRead];
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Writes the client's track selection to the device. Nothing is returned, so the client
        /// learns of success only by receiving no fault.
        /// </summary>
        public virtual void SetTracksToRead(string ConsumerID, WsMSR.MSRTracks TracksToRead)
        {
            try
            {
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // The mapping runs opposite to GetTracksToRead: the contract MSRTracks
                        // value is looked up in Convert and cast to WPdt.MsrTracks before
                        // assignment. The parameter is captured by the lambda, so the assigned
                        // value is the one the client sent.
                        ConcretizationDevice(session_context.Device).TracksToRead = (WPdt.MsrTracks)Convert[TracksToRead];
                    }
                );
            }
            catch (WPdt.PosControlException posEx)
            {
                // Setters use the same fault translation as the getters, so a PosControlException
                // reaching this frame from the assignment reaches the client as a UposException
                // fault.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// TransmitSentinels is a plain bool, so it moves between the device and the contract
        /// without a Convert lookup.
        /// </summary>
        public virtual bool GetTransmitSentinels(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        value = ConcretizationDevice(session_context.Device).TransmitSentinels;
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Assigns TransmitSentinels on the device thread; like the other setters, it returns
        /// nothing and reports problems only through the catch blocks.
        /// </summary>
        public virtual void SetTransmitSentinels(string ConsumerID, bool TransmitSentinels)
        {
            try
            {
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // The client's bool is assigned as sent, with no mapping.
                        ConcretizationDevice(session_context.Device).TransmitSentinels = TransmitSentinels;
                    }
                );
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Returns EncodingMaxLength as the device reports it. 0 is also the default when the
        /// delegate stores nothing, so a 0 result alone does not show which case happened.
        /// </summary>
        public virtual int GetEncodingMaxLength(string ConsumerID)
        {
            try
            {
                int value = 0;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        value = ConcretizationDevice(session_context.Device).EncodingMaxLength;
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// CapWritableTracks is a capability, so only a getter exists here. It uses the same
        /// Convert mapping to MSRTracks as GetTracksToRead.
        /// </summary>
        public virtual WsMSR.MSRTracks GetCapWritableTracks(string ConsumerID)
        {
            try
            {
                WsMSR.MSRTracks value = 0;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // Capability and selection share the MSRTracks type, so one lookup
                        // direction serves both.
                        value = (WsMSR.MSRTracks)Convert[ConcretizationDevice(session_context.Device).CapWritableTracks];
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Reads the tracks currently selected for writing; it pairs with SetTracksToWrite, which
        /// maps the value in the other direction.
        /// </summary>
        public virtual WsMSR.MSRTracks GetTracksToWrite(string ConsumerID)
        {
            try
            {
                WsMSR.MSRTracks value = 0;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        value = (WsMSR.MSRTracks)Convert[ConcretizationDevice(session_context.Device).TracksToWrite];
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Mirrors SetTracksToRead for the write selection, including its silent success and fault
        /// behavior.
        /// </summary>
        public virtual void SetTracksToWrite(string ConsumerID, WsMSR.MSRTracks TracksToWrite)
        {
            try
            {
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // Contract MSRTracks becomes WPdt.MsrTracks through Convert, the reverse
                        // of the lookup in GetTracksToWrite.
                        ConcretizationDevice(session_context.Device).TracksToWrite = (WPdt.MsrTracks)Convert[TracksToWrite];
                    }
                );
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Power reporting capability is another enum, so it follows the GetTracksToRead pattern
        /// with a different target type.
        /// </summary>
        public virtual WsMSR.PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            try
            {
                WsMSR.PowerReporting value = 0;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // The same Convert indexer serves every enum pair used in this file, keyed
                        // by the boxed source value; only the cast after the lookup changes, here
                        // to WsMSR.PowerReporting.
                        value = (WsMSR.PowerReporting)Convert[ConcretizationDevice(session_context.Device).CapPowerReporting];
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// A bool capability read directly from the device, with false as the default if the
        /// delegate stores nothing.
        /// </summary>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        value = ConcretizationDevice(session_context.Device).CapStatisticsReporting;
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Same as GetCapStatisticsReporting for the update capability; no mapping is needed for a
        /// bool.
        /// </summary>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        value = ConcretizationDevice(session_context.Device).CapUpdateStatistics;
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CheckHealthText string unchanged. This method only reads the text
        /// and does not start a health check.
        /// </summary>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            try
            {
                string value = null;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        value = ConcretizationDevice(session_context.Device).CheckHealthText;
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Reports the device's Claimed flag as the device object holds it; this method does not
        /// claim or release the device.
        /// </summary>
        public virtual bool GetClaimed(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        value = ConcretizationDevice(session_context.Device).Claimed;
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Reads DeviceEnabled on the device thread. No setter for this property appears among
        /// these methods, so it is only read here.
        /// </summary>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext session_context = GetSessionContext(ConsumerID);

                session_context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        value = ConcretizationDevice(session_context.Device).DeviceEnabled;
                    }
                );
                return value;
            }
            catch (WPdt.PosControlException posEx)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posEx);
                WsMSR.UposException fault = new WsMSR.UposException();
                fault.ErrorCode = (WsMSR.ErrorCode)Convert[posEx.ErrorCode];
                fault.ErrorCodeExtended = posEx.ErrorCodeExtended;
                throw new FaultException<WsMSR.UposException>(fault, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion Properties

    }
}
