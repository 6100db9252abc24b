/*
 * Forwards remote order display calls from a service contract, each identified by a ConsumerID, to
 * a POS for .NET RemoteOrderDisplay device held in that consumer's session context. Each method
 * looks up the context with GetSessionContext and hands the device work to the context's
 * DeviceThread.ExecuteOnWorkerThread, so device access for a session goes through that one worker.
 * OpenDevice creates and opens the device and stores it in context.Device, which the other device
 * methods read back through ConcretizationDevice. Contract enum arguments are mapped through the
 * Convert lookup, while Units and Attribute integers are cast straight to library enums. Every
 * method logs an exception that reaches it: a PosControlException becomes a
 * FaultException<UposException> carrying the mapped error code, and anything else is rethrown
 * unchanged.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Resources;
using System.ServiceModel;

using TorteRo.Common;
using POSCommon = Microsoft.PointOfService.PosCommon;
using PosControlException = Microsoft.PointOfService.PosControlException;
//  NOTE:  The UnifiedPOS namespace is defined in the implicit WSPOSContract service contract assembly.
using ErrorCode = UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode;
using UposException = UnifiedPOS.RemoteOrderDisplay.V1_4.UposException;
using RemoteOrderDisplay = Microsoft.PointOfService.RemoteOrderDisplay;
using RemoteOrderDisplayControl = UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplay;

namespace TorteRo.RemoteOrderDisplay
{
    public partial class RemoteOrderDisplayServiceProviderBehaviorCore: ServiceProviderBehavior, RemoteOrderDisplayControl, IDisposable
    {
        #region Standard UCL device services

        /// <summary>
        /// Opens the device named by the endpoint's ConfigDeviceBehavior, as the Scanner service
        /// does: it is created, opened and wired to the session's event handlers on the session's
        /// device thread.
        /// </summary>
        public virtual void OpenDevice(String ConsumerID)
        {
            try
            {
                // The session context is fetched outside the worker delegate but inside the try,
                // so a failing lookup for this ConsumerID is caught and logged by the handlers
                // below just like a device error.
                ISessionContext context = GetSessionContext(ConsumerID);
                // The whole create, open and subscribe sequence runs as one delegate on the
                // session's device thread, the same dispatcher every later call for this session
                // uses.
                context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    Microsoft.PointOfService.PosExplorer posExplorer = new Microsoft.PointOfService.PosExplorer();
                    // The device is found by type and by the logical name kept in
                    // context.DeviceName; GetDevice returns the DeviceInfo PosExplorer holds for a
                    // RemoteOrderDisplay with that name.
                    Microsoft.PointOfService.DeviceInfo deviceInfo = posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.RemoteOrderDisplay, context.DeviceName);
                    // The created instance is stored in the context before Open, so context.Device
                    // already holds it while Open runs, and it is this stored object that each
                    // later method in this class reads back.
                    context.Device = posExplorer.CreateInstance(deviceInfo);
                    // CreateInstance returns the PosCommon base type; ConcretizationDevice gives
                    // the RemoteOrderDisplay view needed for Open and for the device-specific
                    // events attached below.
                    Microsoft.PointOfService.RemoteOrderDisplay device = ConcretizationDevice(context.Device);
                    device.Open();
                    // The five handlers are attached only after Open returns, and they are the
                    // context's own delegates, so device events are routed into the session that
                    // owns this consumer; if Open throws, none of them is attached.
                    device.DirectIOEvent += context.DeviceDirectIOEventHandler;
                    device.ErrorEvent += context.DeviceErrorEventHandler;
                    device.OutputCompleteEvent += context.DeviceOutputCompleteEventHandler;
                    device.StatusUpdateEvent += context.DeviceStatusUpdateEventHandler;
                    device.DataEvent += context.DeviceDataEventHandler;
                });
            }
            catch (PosControlException posex)
            {
                // MethodInfo.GetCurrentMethod runs in the catch block, outside the anonymous
                // delegate, so the log names OpenDevice itself rather than the compiler-made
                // delegate method.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                // The library error code is looked up through Convert and the result cast to the
                // contract's ErrorCode, so the client sees the contract's numbering; the extended
                // code is copied as is.
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                // Wrapping the detail in FaultException<UposException> makes WCF send a typed
                // fault that a client can catch with the UposException detail attached; the
                // library message becomes the fault reason.
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                // Bare throw keeps the original stack trace; no error code mapping is applied to
                // exceptions other than PosControlException.
                throw;
            }
        }

        /// <summary>
        /// Ends the device for one consumer but, unlike CloseSession, does not remove the session
        /// context.
        /// </summary>
        public virtual void CloseDevice(String ConsumerID)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                // DisposeDevice receives the whole context and is run through the same
                // DeviceThread that OpenDevice used to create and open the device.
                context.DeviceThread.ExecuteOnWorkerThread(delegate { DisposeDevice(context); });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Tears down a whole session: unlike CloseDevice, this works on the calling thread rather
        /// than the device thread and ends by dropping the context.
        /// </summary>
        public virtual void CloseSession(String ConsumerID)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                // Resources are closed while the context is still registered; RemoveSessionContext
                // runs only after CloseSessionResources returns, so if that call throws the
                // context stays registered and the error is logged and passed on.
                CloseSessionResources(context);
                RemoveSessionContext(ConsumerID);
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// ClearInput takes no arguments beyond the consumer, so any exception here comes from the
        /// context lookup, the worker dispatch, ConcretizationDevice or the device's own
        /// ClearInput.
        /// </summary>
        public virtual void ClearInput(String ConsumerID)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                // ConcretizationDevice is called inside the delegate, so context.Device is read
                // when the worker runs the delegate, not when the request arrives.
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                { ConcretizationDevice(context.Device).ClearInput(); });

            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Same path as ClearInput, ending in the device's ClearOutput instead.
        /// </summary>
        public virtual void ClearOutput(String ConsumerID)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                { ConcretizationDevice(context.Device).ClearOutput(); });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Units and Attribute arrive from the contract as plain integers rather than enums.
        /// </summary>
        public virtual void ClearVideo(String ConsumerID, int Units, int Attribute)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                // Casting an int to an enum in C# keeps its numeric value and does no range check,
                // so for example Units 3 reaches the library as DeviceUnits with value 3 and
                // Attribute bits pass as given; checking is left to the device.
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                { ConcretizationDevice(context.Device).ClearVideo(
                        (Microsoft.PointOfService.DeviceUnits)Units,
                        (Microsoft.PointOfService.VideoAttributes)Attribute ); });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Clears a rectangle given by Row, Column, Height and Width; these four ints are handed to
        /// the device unchanged.
        /// </summary>
        public virtual void ClearVideoRegion(String ConsumerID, int Units, int Row, int Column, int Height, int Width, int Attribute)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                // Only Units and Attribute are converted, by direct cast as in ClearVideo; this
                // call needs no Convert lookup.
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                    { ConcretizationDevice(context.Device).ClearVideoRegion(
                            (Microsoft.PointOfService.DeviceUnits)Units,
                            Row,
                            Column,
                            Height,
                            Width,
                            (Microsoft.PointOfService.VideoAttributes)Attribute); });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Mixes both conversion styles: ClockFunction and Mode are contract enums mapped through
        /// Convert, while Units and Attribute are cast directly.
        /// </summary>
        public virtual void ControlClock(String ConsumerID, int Units, UnifiedPOS.RemoteOrderDisplay.V1_4.ClockFunction ClockFunction, int ClockId, int Hours, int Minutes, int Seconds, int Row, int Column, int Attribute, UnifiedPOS.RemoteOrderDisplay.V1_4.ClockMode Mode)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // Arguments keep the contract's order; ClockId, the three time values, Row and
                    // Column pass through unchanged.
                    ConcretizationDevice(context.Device).ControlClock(
                        (Microsoft.PointOfService.DeviceUnits)Units,
                        (Microsoft.PointOfService.ClockFunction)Convert[ClockFunction],
                        ClockId,
                        Hours,
                        Minutes,
                        Seconds,
                        Row,
                        Column,
                        (Microsoft.PointOfService.VideoAttributes)Attribute,
                        (Microsoft.PointOfService.ClockMode)Convert[Mode]);
                });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// The cursor type is a contract enum, so unlike Units it must pass through the Convert
        /// lookup before being cast to the library's VideoCursorType.
        /// </summary>
        public virtual void ControlCursor(String ConsumerID, int Units, UnifiedPOS.RemoteOrderDisplay.V1_4.VideoCursorType CursorType)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ConcretizationDevice(context.Device).ControlCursor(
                        (Microsoft.PointOfService.DeviceUnits)Units,
                        (Microsoft.PointOfService.VideoCursorType)Convert[CursorType]);
                });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Copies one rectangle to a new top-left corner; the source rectangle and TargetRow,
        /// TargetColumn go through unchanged and only Units is cast.
        /// </summary>
        public virtual void CopyVideoRegion(String ConsumerID, int Units, int Row, int Column, int Height, int Width, int TargetRow, int TargetColumn)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ConcretizationDevice(context.Device).CopyVideoRegion(
                        (Microsoft.PointOfService.DeviceUnits)Units,
                        Row,
                        Column,
                        Height,
                        Width,
                        TargetRow,
                        TargetColumn);
                });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Data is the only string argument in this class, and the only argument that is re-encoded
        /// before reaching the device.
        /// </summary>
        public virtual void DisplayData(String ConsumerID, int Units, int Row, int Column, int Attribute, String Data)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // The text makes a round trip on the device thread. ConvertStringToARTSBinary
                    // applies the session's legacy flag and code page conversion setting, and
                    // ConvertUnicodeARTSBinaryToUnicodeString turns the resulting block back into
                    // the string the device receives.
                    String block = ConvertStringToARTSBinary(context.IsLegacySO, context.CodePageConversion, Data);
                    // Units and Attribute are cast as in the other video calls; Row and Column are
                    // passed unchanged.
                    ConcretizationDevice(context.Device).DisplayData(
                        (Microsoft.PointOfService.DeviceUnits)Units,
                        Row,
                        Column,
                        (Microsoft.PointOfService.VideoAttributes)Attribute,
                        BinaryConversionHelper.ConvertUnicodeARTSBinaryToUnicodeString(block));
                });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Like ControlClock, the box uses both conversions: Attribute by direct cast, BorderType
        /// through Convert.
        /// </summary>
        public virtual void DrawBox(String ConsumerID, int Units, int Row, int Column, int Height, int Width, int Attribute, UnifiedPOS.RemoteOrderDisplay.V1_4.BorderType BorderType)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ConcretizationDevice(context.Device).DrawBox(
                        (Microsoft.PointOfService.DeviceUnits)Units,
                        Row,
                        Column,
                        Height,
                        Width,
                        (Microsoft.PointOfService.VideoAttributes)Attribute,
                        (Microsoft.PointOfService.BorderType)Convert[BorderType]);
                });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// BufferId is passed through unchanged, so the number a client used in SaveVideoRegion is
        /// the same number the device sees here; this class keeps no record of which buffers exist.
        /// </summary>
        public virtual void FreeVideoRegion(String ConsumerID, int Units, int BufferId)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ConcretizationDevice(context.Device).FreeVideoRegion(
                        (Microsoft.PointOfService.DeviceUnits)Units,
                        BufferId);
                });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// ResetVideo takes only Units, so the device call has a single cast argument.
        /// </summary>
        public virtual void ResetVideo(String ConsumerID, int Units)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ConcretizationDevice(context.Device).ResetVideo(
                        (Microsoft.PointOfService.DeviceUnits)Units);
                });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Puts a buffer saved by SaveVideoRegion back at a new position; TargetRow, TargetColumn
        /// and BufferId go to the device as given.
        /// </summary>
        public virtual void RestoreVideoRegion(String ConsumerID, int Units, int TargetRow, int TargetColumn, int BufferId)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ConcretizationDevice(context.Device).RestoreVideoRegion(
                        (Microsoft.PointOfService.DeviceUnits)Units,
                        TargetRow,
                        TargetColumn,
                        BufferId);
                });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Saves the rectangle under the caller's BufferId; no bookkeeping of saved buffers is done
        /// here, so pairing with RestoreVideoRegion and FreeVideoRegion rests on the client and the
        /// device.
        /// </summary>
        public virtual void SaveVideoRegion(String ConsumerID, int Units, int Row, int Column, int Height, int Width, int BufferId)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ConcretizationDevice(context.Device).SaveVideoRegion(
                        (Microsoft.PointOfService.DeviceUnits)Units,
                        Row,
                        Column,
                        Height,
                        Width,
                        BufferId);
                });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CharacterSet is an int forwarded unchanged, not an enum, so it skips both the cast and
        /// the Convert lookup.
        /// </summary>
        public virtual void SelectCharacterSet(String ConsumerID, int Units, int CharacterSet)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ConcretizationDevice(context.Device).SelectCharacterSet(
                        (Microsoft.PointOfService.DeviceUnits)Units,
                        CharacterSet);
                });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Row and Column go to the device as given; only Units is cast.
        /// </summary>
        public virtual void SetCursor(String ConsumerID, int Units, int Row, int Column)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ConcretizationDevice(context.Device).SetCursor(
                        (Microsoft.PointOfService.DeviceUnits)Units,
                        Row,
                        Column);
                });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// TransactionFunction is a contract enum and is mapped through Convert to the library's
        /// RemoteOrderDisplayTransaction before the call.
        /// </summary>
        public virtual void TransactionDisplay(string ConsumerID, int Units, UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplayTransaction TransactionFunction)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ConcretizationDevice(context.Device).TransactionDisplay(
                        (Microsoft.PointOfService.DeviceUnits)Units,
                        (Microsoft.PointOfService.RemoteOrderDisplayTransaction)Convert[TransactionFunction]);
                });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// AttributeFunction goes through Convert while Attribute is cast directly, so the command
        /// and the attribute bits follow different conversion paths.
        /// </summary>
        public virtual void UpdateVideoRegionAttribute(String ConsumerID, int Units, UnifiedPOS.RemoteOrderDisplay.V1_4.VideoAttributeCommand AttributeFunction, int Row, int Column, int Height, int Width, int Attribute)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ConcretizationDevice(context.Device).UpdateVideoRegionAttribute(
                        (Microsoft.PointOfService.DeviceUnits)Units,
                        (Microsoft.PointOfService.VideoAttributeCommand)Convert[AttributeFunction],
                        Row,
                        Column,
                        Height,
                        Width,
                        (Microsoft.PointOfService.VideoAttributes)Attribute);
                });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// All four sound parameters are ints handed to the device unchanged; no unit conversion or
        /// range check happens here.
        /// </summary>
        public virtual void VideoSound(String ConsumerID, int Units, int Frequency, int Duration, int NumberOfCycles, int InterSoundWait)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ConcretizationDevice(context.Device).VideoSound(
                        (Microsoft.PointOfService.DeviceUnits)Units,
                        Frequency,
                        Duration,
                        NumberOfCycles,
                        InterSoundWait);
                });
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CheckHealth is a member of the PosCommon base type, so the device is held as POSCommon
        /// rather than as RemoteOrderDisplay.
        /// </summary>
        public virtual void CheckHealth(String ConsumerID, UnifiedPOS.RemoteOrderDisplay.V1_4.HealthCheckLevel Level)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // Assigning the RemoteOrderDisplay from ConcretizationDevice to POSCommon is a
                    // plain upcast; the call still reaches the same device instance stored in
                    // context.Device.
                    POSCommon concDevice = ConcretizationDevice(context.Device);
                    // Level is a contract enum mapped through Convert and cast to the library's
                    // HealthCheckLevel, as for the other contract enums in this class.
                    concDevice.CheckHealth(
                        (Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                });
            }
            catch (PosControlException posex)
            {
                // The same fault mapping as every other method here, so a health check failure
                // reported by the device reaches the client as a typed UposException.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), posex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                fault.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion
    }
}
