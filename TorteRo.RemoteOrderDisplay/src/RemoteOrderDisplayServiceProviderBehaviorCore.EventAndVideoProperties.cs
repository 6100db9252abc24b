using System;
using TorteRo.Common;
using UnifiedPOS.RemoteOrderDisplay.V1_4;
#if Support_CCO_POS
using System.ServiceModel.Channels;
#else
using System.ServiceModel;
#endif
using Microsoft.PointOfService;
#if Support_CCO_POS
using SxMethodInfo = System.Reflection.MethodInfo;
#else
using SxMethodInfo = System.Reflection.MethodBase;
#endif
using ErrorCode = UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode;
using PowerReporting = UnifiedPOS.RemoteOrderDisplay.V1_4.PowerReporting;

namespace TorteRo.RemoteOrderDisplay
{
    /// <summary>
    /// Class providing Unified POS Remote Order Display methods, properties, and event behavior.
    /// </summary>
    public partial class RemoteOrderDisplayServiceProviderBehaviorCore : Common.ServiceProviderBehavior, UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplay
    {
        /// <summary>
        /// Standard Event Property.<br />
        /// <br />
        /// This property returns the event string of the device.
        /// </summary>
        public virtual string GetEventString(string ConsumerID)
        {
            try
            {
                string returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(SessionContext.Device).EventString;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Standard Event Property.<br />
        /// <br />
        /// This property returns the event type as an integer value.
        /// </summary>
        public virtual int GetEventType(string ConsumerID)
        {
            try
            {
                int returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = (int)ConcretizationDevice(SessionContext.Device).EventType;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Standard Event Property.<br />
        /// <br />
        /// This property sets the event type as a RemoteOrderDisplayEventTypes value.
        /// </summary>
        public virtual void SetEventType(string ConsumerID, int EventType)
        {
            try
            {
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(SessionContext.Device).EventType = (RemoteOrderDisplayEventTypes)EventType;
                }));
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Standard Property.<br />
        /// <br />
        /// This property returns the unit ID of the most recent event.
        /// </summary>
        public virtual int GetEventUnitID(string ConsumerID)
        {
            try
            {
                int returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = (int)ConcretizationDevice(SessionContext.Device).EventUnitId;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Standard Property.<br />
        /// <br />
        /// This property returns the units of the most recent event.
        /// </summary>
        public virtual int GetEventUnits(string ConsumerID)
        {
            try
            {
                int returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = (int)ConcretizationDevice(SessionContext.Device).EventUnits;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Device Specific Property.<br />
        /// <br />
        /// This property returns whether character set mapping is enabled. Possible values are:<br />
        /// true and false.
        /// </summary>
        public virtual bool GetMapCharacterSet(string ConsumerID)
        {
            try
            {
                bool returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(SessionContext.Device).MapCharacterSet;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Device Specific Property.<br />
        /// <br />
        /// This property sets whether character set mapping is enabled. Possible values are:<br />
        /// true and false.
        /// </summary>
        public virtual void SetMapCharacterSet(string ConsumerID, bool MapCharacterSet)
        {
            try
            {
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(SessionContext.Device).MapCharacterSet = MapCharacterSet;
                }));
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Device Dependent Property.<br />
        /// <br />
        /// This property returns the number of system clocks of the device.
        /// </summary>
        public virtual int GetSystemClocks(string ConsumerID)
        {
            try
            {
                int returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(SessionContext.Device).SystemClocks;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Device Dependent Property.<br />
        /// <br />
        /// This property returns the number of system video save buffers of the device.
        /// </summary>
        public virtual int GetSystemVideoSaveBuffers(string ConsumerID)
        {
            try
            {
                int returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(SessionContext.Device).SystemVideoSaveBuffers;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Device Dependent Property.<br />
        /// <br />
        /// This property returns the timeout of the device in milliseconds.
        /// </summary>
        public virtual int GetTimeout(string ConsumerID)
        {
            try
            {
                int returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(SessionContext.Device).Timeout;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Device Dependent Property.<br />
        /// <br />
        /// This property sets the timeout of the device in milliseconds.
        /// </summary>
        public virtual void SetTimeout(string ConsumerID, int Timeout)
        {
            try
            {
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(SessionContext.Device).Timeout= Timeout;
                }));
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Device Specific Property.<br />
        /// <br />
        /// This property returns the units that are currently online, with one bit per unit.
        /// </summary>
        public virtual int GetUnitsOnline(string ConsumerID)
        {
            try
            {
                int returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = (int)ConcretizationDevice(SessionContext.Device).UnitsOnline;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Standard Property.<br />
        /// <br />
        /// This property returns the video data count of the device.
        /// </summary>
        public virtual int GetVideoDataCount(string ConsumerID)
        {
            try
            {
                int returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(SessionContext.Device).VideoDataCount;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Standard Property.<br />
        /// <br />
        /// This property returns the current video mode. The supported modes are given in the VideoModesList property.
        /// </summary>
        public virtual int GetVideoMode(string ConsumerID)
        {
            try
            {
                int returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(SessionContext.Device).VideoMode;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Standard Property.<br />
        /// <br />
        /// This property sets the current video mode. The supported modes are given in the VideoModesList property.
        /// </summary>
        public virtual void SetVideoMode(string ConsumerID, int VideoMode)
        {
            try
            {
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(SessionContext.Device).VideoMode = VideoMode;
                }));
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Standard Property.<br />
        /// <br />
        /// This property returns the video modes supported by the device, each with its mode ID, rows, columns, color support and number of colors.
        /// </summary>
        public virtual VideoModesList GetVideoModesList(string ConsumerID)
        {
            try
            {
                UnifiedPOS.RemoteOrderDisplay.V1_4.VideoModesList returnValue = new UnifiedPOS.RemoteOrderDisplay.V1_4.VideoModesList();
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    foreach (Microsoft.PointOfService.VideoMode videomode in ConcretizationDevice(SessionContext.Device).VideoModesList)
                    {
                        UnifiedPOS.RemoteOrderDisplay.V1_4.VideoMode vdmode = new UnifiedPOS.RemoteOrderDisplay.V1_4.VideoMode();
                        vdmode.Colors = videomode.Colors;
                        vdmode.Columns = videomode.Columns;
                        vdmode.IsColor = videomode.IsColor;
                        vdmode.ModeId = videomode.ModeId;
                        vdmode.Rows = videomode.Rows;
                        returnValue.Add(vdmode);
                    }
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Device Dependent Property.<br />
        /// <br />
        /// This property returns the number of video save buffers of the device.
        /// </summary>
        public virtual int GetVideoSaveBuffers(string ConsumerID)
        {
            try
            {
                int returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(SessionContext.Device).VideoSaveBuffers;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Common Property.<br />
        /// <br />
        /// This property indicates whether or not the device can report more detailed information on its state of health. Possible values are:<br />
        /// PowerReporting.None, PowerReporting.Standard, PowerReporting.Advanced.
        /// </summary>
        public virtual PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            try
            {
                PowerReporting returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = (PowerReporting)Convert[ConcretizationDevice(SessionContext.Device).CapPowerReporting];
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Common Property.<br />
        /// <br />
        /// This property indicates whether or not the Service reports on statistics. Possible values are:<br />
        /// true and false.
        /// </summary>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            try
            {
                bool returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(SessionContext.Device).CapStatisticsReporting;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Common Property.<br />
        /// <br />
        /// This property indicates whether or not the Service can update the device's statistics. Possible values are:<br />
        /// true and false.
        /// </summary>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            try
            {
                bool returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(SessionContext.Device).CapUpdateStatistics;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Common Property.<br />
        /// <br />
        /// This property returns a text summary of the device's health.
        /// </summary>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            try
            {
                string returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(SessionContext.Device).CheckHealthText;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Common Property.<br />
        /// <br />
        /// This property indicates the state of this device. When Claimed is false, the device is available to be claimed.<br />
        /// When Claimed is true, a claim to the device has been established.<br />
        /// Possible values are:<br />
        /// true and false.
        /// </summary>
        public virtual bool GetClaimed(string ConsumerID)
        {
            try
            {
                bool returnValue = default;
                Common.ISessionContext SessionContext = GetSessionContext(ConsumerID);

                SessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(SessionContext.Device).Claimed;
                }));

                return returnValue;
            }
            catch (PosControlException posex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), posex);
                UnifiedPOS.RemoteOrderDisplay.V1_4.UposException upe = new UnifiedPOS.RemoteOrderDisplay.V1_4.UposException();
                upe.ErrorCode = (ErrorCode)Convert[posex.ErrorCode];
                upe.ErrorCodeExtended = posex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.RemoteOrderDisplay.V1_4.UposException>(upe, posex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(SxMethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
    }
}
