/*
 * Exposes the UnifiedPOS common properties of a POS printer to remote consumers, and opens the
 * sessions and devices those consumers act on. Each property call looks up the caller's session by
 * ConsumerID and reads or writes the POS for .NET device inside a delegate run on that session's
 * DeviceThread. The value is carried in and out through a captured local. A PosControlException is
 * logged and turned into a FaultException<UposException> with a mapped error code, and any other
 * exception is logged and rethrown. OpenSession builds and registers the session, and OpenDevice
 * then creates and opens its device from the configured name, so property calls reach a device
 * only after both have run.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using Microsoft.PointOfService;
using PosCommon = Microsoft.PointOfService.PosCommon;
using UnifiedPOS.POSPrinter.V1_4;
using TorteRo.Common;
using POSPrinterEvent = UnifiedPOS.POSPrinterEvents.V1_4.POSPrinterEvent;
using ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode;
using PowerNotification = UnifiedPOS.POSPrinter.V1_4.PowerNotification;
using PowerState = UnifiedPOS.POSPrinter.V1_4.PowerState;
using ControlState = UnifiedPOS.POSPrinter.V1_4.ControlState;

namespace TorteRo.POSPrinter
{
    /// <summary>
    /// Provides an generic service provider interface to Microsoft POS devices.
    /// </summary>
    public partial class POSPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.POSPrinter.V1_4.POSPrinter, IDisposable
    {
#region Native UnifiedPOS Methods

		/// <summary> 
        /// UnifiedPOS property: CheckHealthText
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 5
		/// </summary>  
		public virtual string GetCheckHealthText(string ConsumerID)
		{
			// Assigned only on the success path, because both catch blocks leave by throwing, so
			// the return below always sees a value.
			string check_health_text;

			try
			{
                // Starts as null so the delegate has a definite variable to overwrite with the
                // device's CheckHealthText.
                string local_check_health_text = null;
                // The session lookup sits inside the try, so anything it throws is logged by the
                // same handlers as device errors.
                ISessionContext session_context = GetSessionContext(ConsumerID);
                // The device is touched only inside this delegate on the session's DeviceThread.
                // ConcretizationDevice yields the object that is cast to PosCommon, the common
                // base of the POS for .NET device classes.
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             local_check_health_text = ((PosCommon)ConcretizationDevice(session_context.Device)).CheckHealthText;
                         });

                // The captured value is copied out only after ExecuteOnWorkerThread has returned.
                check_health_text = local_check_health_text;
            }
			catch (PosControlException e)
			{
				// MethodBase.GetCurrentMethod names this getter in the log entry.
				LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				// The fault keeps the device exception's message and ErrorCodeExtended unchanged,
				// while its ErrorCode goes through the Convert table into the V1_4 contract
				// ErrorCode.
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				// A bare throw keeps the original stack trace, so the caller gets the exception as
				// raised.
				throw;
			}

			return check_health_text;
		}


		/// <summary> 
        /// UnifiedPOS property: Claimed
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 5
		/// </summary>  
		public virtual bool GetClaimed(string ConsumerID)
		{
			bool claimed;

			try
			{
                // default(bool) is false, and the delegate replaces it with the device's Claimed
                // flag.
                bool local_claimed = default(bool);
                ISessionContext session_context = GetSessionContext(ConsumerID);
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             // Reports the claim as seen by the device object held by this
                             // session. GetEncryptedClaimedConsumerID applies the same test across
                             // all sessions.
                             local_claimed = ((PosCommon)ConcretizationDevice(session_context.Device)).Claimed;
                         });

                claimed = local_claimed;
            }
			catch (PosControlException e)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw;
			}

			return claimed;
		}


		/// <summary> 
        /// UnifiedPOS property: DeviceEnabled
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 5
		/// </summary>  
		public virtual bool GetDeviceEnabled(string ConsumerID)
		{
			bool device_enabled;

			try
			{
                // Same capture pattern as the other getters, for the device's DeviceEnabled flag.
                bool local_device_enabled = default(bool);
                ISessionContext session_context = GetSessionContext(ConsumerID);
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             // Read on the worker thread, like every other access to the session's
                             // device in this class.
                             local_device_enabled = ((PosCommon)ConcretizationDevice(session_context.Device)).DeviceEnabled;
                         });

                device_enabled = local_device_enabled;
            }
			catch (PosControlException e)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw;
			}

			return device_enabled;
		}


		/// <summary> 
        /// UnifiedPOS property: DeviceEnabled
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 5
		/// </summary>  
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
		{
			try
			{
                // The parameter is copied into a local that the delegate captures, so the value
                // travels into the worker thread the opposite way from the getters.
                bool local_device_enabled = DeviceEnabled;
                ISessionContext session_context = GetSessionContext(ConsumerID);
                // Nothing is returned. If the assignment raises PosControlException, the caller
                // receives it as a fault through the handler below.
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             ((PosCommon)ConcretizationDevice(session_context.Device)).DeviceEnabled = local_device_enabled;
                         });
            }
			catch (PosControlException e)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw;
			}
		}


		/// <summary> 
        /// UnifiedPOS property: FreezeEvents
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 6
		/// </summary>  
		public virtual bool GetFreezeEvents(string ConsumerID)
		{
			bool freeze_events;

			try
			{
                // Starts false until the delegate overwrites it with the device's FreezeEvents
                // flag.
                bool local_freeze_events = default(bool);
                ISessionContext session_context = GetSessionContext(ConsumerID);
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             // FreezeEvents is read straight from the device with no conversion,
                             // since both sides use bool.
                             local_freeze_events = ((PosCommon)ConcretizationDevice(session_context.Device)).FreezeEvents;
                         });

                freeze_events = local_freeze_events;
            }
			catch (PosControlException e)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw;
			}

			return freeze_events;
		}


		/// <summary> 
        /// UnifiedPOS property: FreezeEvents
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 6
		/// </summary>  
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
		{
			try
			{
                // Copied into a captured local before the session lookup, as in SetDeviceEnabled.
                bool local_freeze_events = FreezeEvents;
                ISessionContext session_context = GetSessionContext(ConsumerID);
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             ((PosCommon)ConcretizationDevice(session_context.Device)).FreezeEvents = local_freeze_events;
                         });
            }
			catch (PosControlException e)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw;
			}
		}


		/// <summary> 
        /// UnifiedPOS property: PowerNotify
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 6
		/// </summary>  
		public virtual PowerNotification GetPowerNotify(string ConsumerID)
		{
			PowerNotification power_notify;

			try
			{
                // default(PowerNotification) here is the V1_4 contract enum, because the alias at
                // the top of the file binds the unqualified name to that type.
                PowerNotification local_power_notify = default(PowerNotification);
                ISessionContext session_context = GetSessionContext(ConsumerID);
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             // Convert maps the POS for .NET PowerNotify value to the contract
                             // enum of the same name, and the cast takes the entry it returns as
                             // that type.
                             local_power_notify = (PowerNotification)Convert[((PosCommon)ConcretizationDevice(session_context.Device)).PowerNotify];
                         });

                power_notify = local_power_notify;
            }
			catch (PosControlException e)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw;
			}

			return power_notify;
		}


		/// <summary> 
        /// UnifiedPOS property: PowerNotify
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 6
		/// </summary>  
        public virtual void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify)
		{
			try
			{
                // Holds the contract-side value, which is converted only inside the delegate.
                PowerNotification local_power_notify = PowerNotify;
                ISessionContext session_context = GetSessionContext(ConsumerID);
                // The mapping runs the other way here: the contract value goes through Convert to
                // Microsoft.PointOfService.PowerNotification before it is assigned to the device.
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             ((PosCommon)ConcretizationDevice(session_context.Device)).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[local_power_notify];
                         });
            }
			catch (PosControlException e)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw;
			}
		}


		/// <summary> 
        /// UnifiedPOS property: PowerState
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 6
		/// </summary>  
		public virtual PowerState GetPowerState(string ConsumerID)
		{
			PowerState power_state;

			try
			{
                // Power state can only be read in this class, so there is no matching setter.
                PowerState local_power_state = default(PowerState);
                ISessionContext session_context = GetSessionContext(ConsumerID);
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             // The device's PowerState is passed through Convert and cast to the
                             // contract PowerState alias.
                             local_power_state = (PowerState)Convert[((PosCommon)ConcretizationDevice(session_context.Device)).PowerState];
                         });

                power_state = local_power_state;
            }
			catch (PosControlException e)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw;
			}

			return power_state;
		}


		/// <summary> 
        /// UnifiedPOS property: State
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 6
		/// </summary>  
		public virtual ControlState GetState(string ConsumerID)
		{
			ControlState state;

			try
			{
                // ControlState is the V1_4 contract enum through the alias, not the POS for .NET
                // type.
                ControlState local_state = default(ControlState);
                ISessionContext session_context = GetSessionContext(ConsumerID);
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             // The device's State is mapped through the same Convert table before
                             // the cast.
                             local_state = (ControlState)Convert[((PosCommon)ConcretizationDevice(session_context.Device)).State];
                         });

                state = local_state;
            }
			catch (PosControlException e)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw;
			}

			return state;
		}


		/// <summary> 
        /// UnifiedPOS property: CapCompareFirmwareVersion
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 7
		/// </summary>  
		public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
		{
			bool cap_compare_firmware_version;

			try
			{
                // Capability flags use the same worker-thread read as the state properties, even
                // though they are plain booleans.
                bool local_cap_compare_firmware_version = default(bool);
                ISessionContext session_context = GetSessionContext(ConsumerID);
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             // Passed through as the device reports it, with no mapping.
                             local_cap_compare_firmware_version = ((PosCommon)ConcretizationDevice(session_context.Device)).CapCompareFirmwareVersion;
                         });

                cap_compare_firmware_version = local_cap_compare_firmware_version;
            }
			catch (PosControlException e)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw;
			}

			return cap_compare_firmware_version;
		}


		/// <summary> 
        /// UnifiedPOS property: CapUpdateFirmware
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 7
		/// </summary>  
		public virtual bool GetCapUpdateFirmware(string ConsumerID)
		{
			bool cap_update_firmware;

			try
			{
                // Starts false until the device's CapUpdateFirmware value is written into it.
                bool local_cap_update_firmware = default(bool);
                ISessionContext session_context = GetSessionContext(ConsumerID);
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             local_cap_update_firmware = ((PosCommon)ConcretizationDevice(session_context.Device)).CapUpdateFirmware;
                         });

                cap_update_firmware = local_cap_update_firmware;
            }
			catch (PosControlException e)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw;
			}

			return cap_update_firmware;
		}


		/// <summary> 
        /// UnifiedPOS property: DeviceControlDescription
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 7
		/// </summary>  
		public virtual string GetDeviceControlDescription(string ConsumerID)
		{
            // Called only for its effect, and its result is discarded. This method has no
            // try/catch, so anything the lookup throws reaches the caller without logging or
            // conversion.
            GetSessionContext(ConsumerID);
			// Comes from _deviceControlDescription instead of the session's device, so no worker
			// thread is involved.
			return _deviceControlDescription;
		}

		/// <summary> 
        /// UnifiedPOS property: DeviceControlVersion
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 7
		/// </summary>  
		public virtual UposVersion GetDeviceControlVersion(string ConsumerID)
		{
            // Same lookup-only call as in GetDeviceControlDescription, with the same lack of
            // exception handling.
            GetSessionContext(ConsumerID);
            // Returned from _deviceControlVersion, not read from the device.
            return _deviceControlVersion;
		}

		/// <summary> 
        /// UnifiedPOS property: DeviceServiceDescription
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 8
		/// </summary>  
		public virtual string GetDeviceServiceDescription(string ConsumerID)
		{
			string device_service_description;

			try
			{
                string local_device_service_description = null;
                ISessionContext session_context = GetSessionContext(ConsumerID);
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             // The device's ServiceObjectDescription backs the UnifiedPOS
                             // DeviceServiceDescription, because the two models name this property
                             // differently.
                             local_device_service_description = ((PosCommon)ConcretizationDevice(session_context.Device)).ServiceObjectDescription;
                         });

                device_service_description = local_device_service_description;
            }
			catch (PosControlException e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw;
			}

			return device_service_description;
		}


		/// <summary> 
        /// UnifiedPOS property: DeviceServiceVersion
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 8
		/// </summary>  
		public virtual UposVersion GetDeviceServiceVersion(string ConsumerID)
		{
			UposVersion device_service_version;

			try
			{
                // Typed System.Version because that is the type of ServiceObjectVersion. It is
                // converted to the contract's UposVersion after the worker call returns.
                Version local_device_service_version = null;
                ISessionContext session_context = GetSessionContext(ConsumerID);
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             local_device_service_version = ((PosCommon)ConcretizationDevice(session_context.Device)).ServiceObjectVersion;
                         });

                // Only Major, Minor and Build are copied. For example, a service object version
                // 1.14.2 gives Major 1, Minor 14 and Build 2.
                device_service_version = new UposVersion() { Build = local_device_service_version.Build, Major = local_device_service_version.Major, Minor = local_device_service_version.Minor };
            }
			catch (PosControlException e)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw;
			}

			return device_service_version;
		}


		/// <summary> 
        /// UnifiedPOS property: PhysicalDeviceDescription
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 8
		/// </summary>  
		public virtual string GetPhysicalDeviceDescription(string ConsumerID)
		{
			string physical_device_description;

			try
			{
                string local_physical_device_description = null;
                ISessionContext session_context = GetSessionContext(ConsumerID);
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             // The device's DeviceDescription backs the UnifiedPOS
                             // PhysicalDeviceDescription.
                             local_physical_device_description = ((PosCommon)ConcretizationDevice(session_context.Device)).DeviceDescription;
                         });

                physical_device_description = local_physical_device_description;
            }
			catch (PosControlException e)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw;
			}

			return physical_device_description;
		}


		/// <summary> 
        /// UnifiedPOS property: PhysicalDeviceName
        /// For a complete description of this property, please see 
        /// <i>UnifiedPOS</i> specification version 1.4, section 6.2, page 9
		/// </summary>  
		public virtual string GetPhysicalDeviceName(string ConsumerID)
		{
			string physical_device_name;

			try
			{
                string local_physical_device_name = null;
                ISessionContext session_context = GetSessionContext(ConsumerID);
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             // The device's DeviceName backs the UnifiedPOS PhysicalDeviceName.
                             local_physical_device_name = ((PosCommon)ConcretizationDevice(session_context.Device)).DeviceName;
                         });

                physical_device_name = local_physical_device_name;
            }
			catch (PosControlException e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
			}
			catch (Exception e)
			{
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
				throw;
			}

			return physical_device_name;
		}

		#endregion
		
#region CCO extensions:

        /// <summary>
        /// Encrypts the consumer id of the client that has claimed the device.
        /// </summary>
        /// <returns>Encrypted consumer id.</returns>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            try
            {
                // The ID collection is fetched once, and every pass of the loop below enumerates
                // this same collection.
                ICollection<string> all_session_ids = GetAllSessionIDs();
                // Set from inside the worker delegate to the first session, in enumeration order,
                // whose device reports Claimed.
                string claimed_consumer_id = null;
                // Holds IDs whose lookup or device query raised InvalidOperationException, and
                // these IDs are skipped in every later pass.
                HashSet<string> failedIDs = new HashSet<string>();
                // Starts true only so that the while loop runs at least once.
                bool restart = true;
                while (restart)
                {
                    // Cleared at the start of each pass so that only a new collection change
                    // triggers another pass. A session that raised InvalidOperationException is
                    // skipped on later passes, so the loop ends.
                    restart = false;
                    // Example with sessions A, B and C where B raises InvalidOperationException:
                    // pass one checks A, adds B to failedIDs and restarts, then pass two checks A
                    // again, skips B and checks C. With n IDs in an unchanging collection there
                    // are at most n+1 passes, since each restart adds an ID not yet in failedIDs.
                    foreach (string session_id in all_session_ids)
                    {
                        if (failedIDs.Contains(session_id)) continue;
                        try
                        {
                            // The test comes before the lookup, so once a claimed session is found
                            // no further session is queried, and none can trigger a restart.
                            if (claimed_consumer_id != null)
                            {
                                // found the claimed_consumer_id, no need to search any further.
                                break;
                            }
                            // Each session's device is queried on that session's own DeviceThread,
                            // as in the property getters.
                            ISessionContext session_context = GetSessionContext(session_id);
                            session_context.DeviceThread.ExecuteOnWorkerThread
                                (delegate()
                                     {
                                         // Only a true Claimed flag writes claimed_consumer_id. An
                                         // unclaimed device leaves it null, and the search goes
                                         // on.
                                         if (((PosCommon)ConcretizationDevice(session_context.Device)).Claimed)
                                         {
                                             claimed_consumer_id = session_id;
                                         }
                                     });
                        }
                        catch (KeyNotFoundException)
                        {
                            // ignore & continue: session deleted after loop started
                        }
                        catch (InvalidOperationException)
                        {
                            // some session was added/removed during the loop
                            // simply try again
                            failedIDs.Add(session_id);
                            // Together with the break below, this abandons the current pass and
                            // starts a new one over the same IDs.
                            restart = true;
                            break;
                        }
                        catch (PosControlException)
                        {
                            // ignore & continue
                        }
                        catch (FaultException<UposException>)
                        {
                        }
                    }
                }

                // A session whose query threw PosControlException or FaultException<UposException>
                // counts as not claimed. Null is therefore returned when no queried device reports
                // Claimed, including when there are no sessions.
                if (claimed_consumer_id != null)
                {
                    // The raw consumer ID is never returned. Only the result of EncryptConsumerID
                    // leaves this method.
                    return EncryptConsumerID(claimed_consumer_id);
                }
                return null;

            }
            catch (PosControlException e)
            {
                // Only exceptions raised outside the per-session try reach these outer handlers,
                // for example from GetAllSessionIDs or EncryptConsumerID.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
#region WSPOS additions:

        /// <summary>
        /// Creates the session for ConsumerID, wires its event routing and per-endpoint settings,
        /// and registers it with AddSession as the last step. It must run before OpenDevice, which
        /// reads the DeviceName that is set here.
        /// </summary>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                POSPrinterEvent posPrinterEvent = null;
                // A null EndpointAddress means there is no callback channel, and the session is
                // created with a null POSPrinterEvent proxy.
                if (EndpointAddress != null)
                {
                    // Client endpoint settings come from the configuration entry named
                    // POSPrinterEventPort, while the address comes from the caller, so each
                    // session can call back to its own consumer.
                    ChannelFactory<POSPrinterEvent> channel_factory = new ChannelFactory<POSPrinterEvent>("POSPrinterEventPort", new EndpointAddress(EndpointAddress));
                    posPrinterEvent = channel_factory.CreateChannel();
                }
                ISessionContext session_context = CreateSessionContext(ConsumerID, posPrinterEvent);
                // Five session events are routed to this class's handlers before the session is
                // registered.
                session_context.ServiceDirectIOEvent += SessionContext_ServiceDirectIOEvent;
                session_context.ServiceDataEvent += SessionContext_ServiceDataEvent;
                session_context.ServiceErrorEvent += SessionContext_ServiceErrorEvent;
                session_context.ServiceOutputCompleteEvent += SessionContext_ServiceOutputCompleteEvent;
                session_context.ServiceStatusUpdateEvent += SessionContext_ServiceStatusUpdateEvent;
                // OperationContext.Current is only set while a WCF operation runs, so this method
                // relies on being called as a service operation. The endpoint whose address equals
                // the channel's local address, the one the request arrived on, supplies the device
                // settings.
                foreach (var endpoint in OperationContext.Current.Host.Description.Endpoints)
                {
                    if (endpoint.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        // If no endpoint matches, or the matching one has no ConfigDeviceBehavior,
                        // the session keeps whatever settings CreateSessionContext gave it.
                        var configDeviceBehavior = endpoint.Behaviors.Find<ConfigDeviceBehavior>();
                        if (configDeviceBehavior != null)
                        {
                            session_context.DeviceName = configDeviceBehavior.deviceName;
                            // ProviderSessionTimeout is copied as configured, with no unit
                            // conversion.
                            session_context.ProviderSessionTimeout = configDeviceBehavior.providerSessionTimeout;
                            // Positive values are multiplied by 1000, so 5 becomes 5000 ms. Zero
                            // and negative values pass through unchanged, so 0 stays 0 and -1
                            // stays -1.
                            session_context.EventPollingTimeout = configDeviceBehavior.eventPollingTimeout > 0 ? configDeviceBehavior.eventPollingTimeout * 1000 : configDeviceBehavior.eventPollingTimeout; // msec
                            session_context.EventResponseTimeout = configDeviceBehavior.eventResponseTimeout > 0 ? configDeviceBehavior.eventResponseTimeout * 1000 : configDeviceBehavior.eventResponseTimeout; // msec
                            session_context.CodePageConversion = configDeviceBehavior.codePageConversion;
                        }
                    }
                }

                // Registered under the caller's ConsumerID. Property calls and OpenDevice find the
                // session through GetSessionContext with that same ID.
                AddSession(ConsumerID, session_context);

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// <see cref="OpenSession" />
        /// </summary>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                // The device is created from the DeviceName of the endpoint configuration and
                // opened; the client claims and enables it with its own calls.
                ISessionContext session_context = GetSessionContext(ConsumerID);
                // All device work, from lookup to event wiring, runs in one delegate on the
                // session's DeviceThread, the same thread that later property calls use for this
                // device.
                session_context.DeviceThread.ExecuteOnWorkerThread
                    (delegate()
                         {
                             PosExplorer posExplorer = new PosExplorer();
                             // GetDevice looks up a POS printer by the logical name in DeviceName.
                             // CreateInstance then builds the device object that is stored on the
                             // session for every later call.
                             DeviceInfo deviceInfo = posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.PosPrinter, session_context.DeviceName);
                             session_context.Device = posExplorer.CreateInstance(deviceInfo);
                             ((PosCommon)ConcretizationDevice(session_context.Device)).Open();
                             // The handlers are attached only after Open returns. If Open throws,
                             // no handler is attached, but the created device stays stored in
                             // session_context.Device.
                             ConcretizationDevice(session_context.Device).DirectIOEvent += session_context.DeviceDirectIOEventHandler;
                             ConcretizationDevice(session_context.Device).ErrorEvent += session_context.DeviceErrorEventHandler;
                             ConcretizationDevice(session_context.Device).OutputCompleteEvent += session_context.DeviceOutputCompleteEventHandler;
                             ConcretizationDevice(session_context.Device).StatusUpdateEvent += session_context.DeviceStatusUpdateEventHandler;
                         });
            }
            catch (PosControlException e)
            {
                // If lookup, creation or Open raises PosControlException, it reaches the caller as
                // a fault, as in the property methods.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw new FaultException<UposException>(new UposException() { ErrorCode = (ErrorCode)Convert[e.ErrorCode], ErrorCodeExtended = e.ErrorCodeExtended }, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
#endregion
#endregion
    }
}
