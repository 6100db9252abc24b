/*
 * Exposes Electronic Journal operations as WCF service calls keyed by a consumer ID, with each
 * call backed by a per-session context. Most methods look up the session with GetSessionContext,
 * run the device access as a delegate on that session's DeviceThread through
 * ExecuteOnWorkerThread, and map values between the service-contract enums and the
 * Microsoft.PointOfService enums with the Convert indexer. A PosControlException is logged and
 * turned into a FaultException that carries a UposException; any other exception is logged and
 * rethrown. OpenSession registers the context, and OpenDevice sets its Device, which the
 * device-access methods read. CloseDevice disposes that device, and CloseSession releases the
 * context's resources and unregisters it.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.ServiceModel;
using Microsoft.PointOfService;

namespace TorteRo.ElectronicJournal
{
	public partial class ElectronicJournalServiceProviderBehaviorCore : TorteRo.Common.ServiceProviderBehavior, UnifiedPOS.ElectronicJournal.V1_4.ElectronicJournal, IDisposable
	{		
		
		#region ElectronicJournal Methods
		
		/// <summary>
		/// Reads the device's PowerNotify setting and maps it to the contract enum. The delegate
		/// writes into the captured local, and the method returns that local after
		/// ExecuteOnWorkerThread returns. The local starts at 0, so 0 is what the method returns if
		/// the delegate never assigns it.
		/// </summary>
		public virtual UnifiedPOS.ElectronicJournal.V1_4.PowerNotification GetPowerNotify(string ConsumerID) {
			try {
				UnifiedPOS.ElectronicJournal.V1_4.PowerNotification value = 0;
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate { value = (UnifiedPOS.ElectronicJournal.V1_4.PowerNotification)Convert[ConcretizationDevice(sessionContext.Device).PowerNotify]; } );
				return value;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Maps the incoming contract value to Microsoft.PointOfService.PowerNotification before
		/// assigning it. This is the reverse of the conversion that GetPowerNotify performs, and
		/// the assignment runs on the session's worker thread like every other device access.
		/// </summary>
		public virtual void SetPowerNotify(string ConsumerID, UnifiedPOS.ElectronicJournal.V1_4.PowerNotification PowerNotify) {
			try {
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate { ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify]; } );
				return;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Reads PowerState on the worker thread and converts it to the contract's PowerState. The
		/// local starts at 0, which is what gets returned if the delegate never assigns it.
		/// </summary>
		public virtual UnifiedPOS.ElectronicJournal.V1_4.PowerState GetPowerState(string ConsumerID) {
			try {
				UnifiedPOS.ElectronicJournal.V1_4.PowerState value = 0;
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate { value = (UnifiedPOS.ElectronicJournal.V1_4.PowerState)Convert[ConcretizationDevice(sessionContext.Device).PowerState]; } );
				return value;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Maps the device's State property to the contract's ControlState. The property names
		/// differ between the two sides, but the flow is the same as for the other getters.
		/// </summary>
		public virtual UnifiedPOS.ElectronicJournal.V1_4.ControlState GetState(string ConsumerID) {
			try {
				UnifiedPOS.ElectronicJournal.V1_4.ControlState value = 0;
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate { value = (UnifiedPOS.ElectronicJournal.V1_4.ControlState)Convert[ConcretizationDevice(sessionContext.Device).State]; } );
				return value;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Capability flags are plain booleans, so no Convert mapping is needed here. The local
		/// starts at false and is returned after ExecuteOnWorkerThread returns.
		/// </summary>
		public virtual bool GetCapCompareFirmwareVersion(string ConsumerID) {
			try {
				bool value = false;
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate { value = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion; } );
				return value;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Same flow as GetCapCompareFirmwareVersion, but it reads CapUpdateFirmware. The local
		/// starts at false if the delegate does not assign it.
		/// </summary>
		public virtual bool GetCapUpdateFirmware(string ConsumerID) {
			try {
				bool value = false;
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate { value = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware; } );
				return value;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns a field held by this object and does not touch the device. The session lookup
		/// runs first and its result is discarded. Unlike most methods here, this one has no
		/// try/catch, so an exception from the lookup is neither logged nor translated into a
		/// UposException fault.
		/// </summary>
		public virtual string GetDeviceControlDescription(string ConsumerID) {
			GetSessionContext(ConsumerID);
			return _deviceControlDescription;
		}

		/// <summary>
		/// Like GetDeviceControlDescription, this returns a stored value after a session lookup
		/// whose result is discarded, with no logging or fault translation.
		/// </summary>
		public virtual UnifiedPOS.ElectronicJournal.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID) {
			GetSessionContext(ConsumerID);
			return _deviceControlVersion;
		}

		/// <summary>
		/// Reads the service object's description string from the device. The local starts at null
		/// if the delegate does not assign it.
		/// </summary>
		public virtual string GetDeviceServiceDescription(string ConsumerID) {
			try {
				string value = null;
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate { value = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription; } );
				return value;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Copies only Major, Minor and Build from the device's System.Version into the contract
		/// type, and the Revision component is dropped. For example, a ServiceObjectVersion of
		/// 1.14.2 becomes Major 1, Minor 14, Build 2. The initial Version(0, 0, 0) gives 0.0.0 if
		/// the delegate never assigns it.
		/// </summary>
		public virtual UnifiedPOS.ElectronicJournal.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID) {
			try {
				Version value = new Version(0, 0, 0);
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate { value = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion; } );
				return new UnifiedPOS.ElectronicJournal.V1_4.UposVersion() { Build = value.Build, Major = value.Major, Minor = value.Minor };
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the device's DeviceDescription as reported by the device instance, read on the
		/// worker thread.
		/// </summary>
		public virtual string GetPhysicalDeviceDescription(string ConsumerID) {
			try {
				string value = null;
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate { value = ConcretizationDevice(sessionContext.Device).DeviceDescription; } );
				return value;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the device's DeviceName, read on the worker thread. The local starts at null if
		/// the delegate does not assign it.
		/// </summary>
		public virtual string GetPhysicalDeviceName(string ConsumerID) {
			try {
				string value = null;
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate { value = ConcretizationDevice(sessionContext.Device).DeviceName; } );
				return value;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Chooses which device properties the session reports with its events. A null list clears
		/// the selection without touching the device. Otherwise each name is checked by reflection
		/// against the device's runtime type and collected into a fresh list. An empty list
		/// therefore yields an empty, non-null selection, and a name given twice is stored twice.
		/// </summary>
		public void SetEventRequestProperties(string ConsumerID, UnifiedPOS.ElectronicJournal.V1_4.PropertyNameList list) {
			try {
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				// The null case is handled on the calling thread because it needs no device
				// access.
				if (null == list) {
					sessionContext.EventRequestProperties = null;
				} else {
					sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
						Microsoft.PointOfService.ElectronicJournal device = ConcretizationDevice(sessionContext.Device);
						Type deviceType = device.GetType();
						// The new list is assigned to the session before validation starts, so
						// valid names are appended directly to the session's own list as they are
						// checked.
						sessionContext.EventRequestProperties = new List<string>();
						foreach (string propertyName in ((List<string>)list)) {
							PropertyInfo propertyInfo = deviceType.GetProperty(propertyName);
							// An unknown name resets the selection to null, so a partly built list
							// is never left behind. For example, ["Claimed", "Foo"] adds
							// "Claimed", then fails on "Foo", leaving null. The ArgumentException
							// is not a PosControlException, so it reaches the general catch and is
							// rethrown rather than turned into a UposException fault.
							if (null == propertyInfo) {
								sessionContext.EventRequestProperties = null;
								throw new ArgumentException("Device does not have the specified property:" + propertyName);
							}
							sessionContext.EventRequestProperties.Add(propertyName);
						}
					} );
				}
				return;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Scans every open session for one whose device reports Claimed, and returns that
		/// session's ID encrypted, or null if none is found. Per-session failures are tolerated so
		/// that one broken session does not fail the whole query. The scan restarts when the
		/// session set changes underneath it.
		/// </summary>
		public virtual string GetEncryptedClaimedConsumerID() {
			try {
				ICollection<string> sessionIDs = GetAllSessionIDs();
				string claimedConsumerID = null;
				bool restart = true;
				var failedIDs = new HashSet<string>();
				// Each pass walks the ID collection from the beginning. A pass ends early either
				// when a claimed session is found or when an InvalidOperationException requests a
				// restart.
				while (restart) {
					restart = false;
					foreach(string itSessionID in sessionIDs) {
						// IDs that raised InvalidOperationException on an earlier pass are
						// skipped, so a restarted pass does not stop at the same session again.
						if (failedIDs.Contains(itSessionID)) continue;
						try {
							// Once a claimed session has been found, the foreach stops. Because
							// restart is still false, the while loop exits as well, so only the
							// first claimed session is returned.
							if (null != claimedConsumerID) break;
							TorteRo.Common.ISessionContext itSessionContext = GetSessionContext(itSessionID);
							itSessionContext.DeviceThread.ExecuteOnWorkerThread(
								delegate {
									if (ConcretizationDevice(itSessionContext.Device).Claimed) {
										claimedConsumerID = itSessionID;
									}
								} );
						} catch(KeyNotFoundException) {
							// Means that session has been removed or not completly constructed.
							continue;
						} catch (InvalidOperationException) {
							// Means that session been removed when operation in foreach loop.
							failedIDs.Add(itSessionID);
							// The ID is recorded in failedIDs before the scan starts over from the
							// first ID, so this session is skipped on the new pass.
							restart = true;
							break;
						} catch(PosControlException) {
							// Ignore
						} catch(FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>) {
						}
					}
				}
				// Encryption is applied only to an ID that was found. When no session is claimed,
				// or every lookup failed or was ignored, the method returns a plain null.
				return (null != claimedConsumerID) ? EncryptConsumerID(claimedConsumerID) : null;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Creates and registers the session for ConsumerID. When EndpointAddress is non-null, a
		/// callback channel is built from the "ElectronicJournalEventPort" endpoint configuration,
		/// pointed at the supplied address. When it is null, the session is created without an
		/// event channel.
		/// </summary>
		public virtual void OpenSession(string ConsumerID, string EndpointAddress) {
			try {
				UnifiedPOS.ElectronicJournalEvents.V1_4.ElectronicJournalEvent eventChannel = null;
				if (null != EndpointAddress) {
					ChannelFactory<UnifiedPOS.ElectronicJournalEvents.V1_4.ElectronicJournalEvent> channelFactory = new ChannelFactory<UnifiedPOS.ElectronicJournalEvents.V1_4.ElectronicJournalEvent>("ElectronicJournalEventPort", new EndpointAddress(EndpointAddress));
					eventChannel = channelFactory.CreateChannel();
				}
				TorteRo.Common.ISessionContext sessionContext = CreateSessionContext(ConsumerID, eventChannel);
				// Subscribes this object's handlers to the session's service-level events. Each
				// event raised by the session context is then routed through this class.
				sessionContext.ServiceDirectIOEvent += SessionContext_ServiceDirectIOEvent;
				sessionContext.ServiceDataEvent += SessionContext_ServiceDataEvent;
				sessionContext.ServiceErrorEvent += SessionContext_ServiceErrorEvent;
				sessionContext.ServiceOutputCompleteEvent += SessionContext_ServiceOutputCompleteEvent;
				sessionContext.ServiceStatusUpdateEvent += SessionContext_ServiceStatusUpdateEvent;
				// Finds the host endpoint whose address matches the address this call arrived on,
				// then copies device settings from its ConfigDeviceBehavior.
				// OperationContext.Current is only set while a WCF operation is running, so this
				// method depends on being called as a service operation.
				foreach(var endpoint in System.ServiceModel.OperationContext.Current.Host.Description.Endpoints) {
					if (endpoint.Address.Equals(System.ServiceModel.OperationContext.Current.Channel.LocalAddress)) {
						TorteRo.Common.ConfigDeviceBehavior configDeviceBehavior = endpoint.Behaviors.Find<TorteRo.Common.ConfigDeviceBehavior>();
						if (null != configDeviceBehavior) {
							sessionContext.DeviceName = configDeviceBehavior.deviceName;
							sessionContext.ProviderSessionTimeout = configDeviceBehavior.providerSessionTimeout;
							// Positive timeouts are scaled by 1000, while zero or negative values
							// pass through unchanged. For example, a configured 30 becomes 30000,
							// and -1 stays -1.
							sessionContext.EventPollingTimeout = configDeviceBehavior.eventPollingTimeout > 0 ? configDeviceBehavior.eventPollingTimeout * 1000 : configDeviceBehavior.eventPollingTimeout;
							sessionContext.EventResponseTimeout = configDeviceBehavior.eventResponseTimeout > 0 ? configDeviceBehavior.eventResponseTimeout * 1000 : configDeviceBehavior.eventResponseTimeout;
							sessionContext.CodePageConversion = configDeviceBehavior.codePageConversion;
						}
						// The search stops at the first matching endpoint even if that endpoint
						// has no ConfigDeviceBehavior. In that case the session keeps the defaults
						// that CreateSessionContext gave it.
						break;
					}
				}
				// The session is registered last. If anything earlier throws, GetSessionContext
				// cannot find this ConsumerID afterwards.
				AddSession(ConsumerID, sessionContext);
				return;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Creates the device on the session's worker thread. PosExplorer looks up the Electronic
		/// Journal device by the DeviceName that OpenSession read from configuration. The new
		/// instance is stored on the session before Open is called, so the context holds the
		/// instance even when Open throws.
		/// </summary>
		public virtual void OpenDevice(string ConsumerID) {
			try {
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
					PosExplorer posExplorer = new PosExplorer();
					DeviceInfo deviceInfo = posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.ElectronicJournal, sessionContext.DeviceName);
					sessionContext.Device = posExplorer.CreateInstance(deviceInfo);
					Microsoft.PointOfService.ElectronicJournal device = ConcretizationDevice(sessionContext.Device);
					device.Open();
					// The device events are wired to the session's handlers only after Open has
					// succeeded. A device whose Open fails has no handlers attached.
					device.DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
					device.DataEvent += sessionContext.DeviceDataEventHandler;
					device.ErrorEvent += sessionContext.DeviceErrorEventHandler;
					device.OutputCompleteEvent += sessionContext.DeviceOutputCompleteEventHandler;
					device.StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
				} );
				return;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Disposes the session's device through DisposeDevice, run on the worker thread like the
		/// other device calls. The session itself stays registered until CloseSession is called.
		/// </summary>
		public virtual void CloseDevice(string ConsumerID) {
			try {
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate { DisposeDevice(sessionContext); } );
				return;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Releases the session's resources first and unregisters it afterwards, so the context can
		/// still be looked up while it is being closed. Unlike the device calls, this work runs on
		/// the calling thread.
		/// </summary>
		public virtual void CloseSession(string ConsumerID) {
			try {
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				CloseSessionResources(sessionContext);
				RemoveSessionContext(ConsumerID);
				return;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Forwards ClearInput to the device on the session's worker thread; errors go through the
		/// same translation as in the other methods.
		/// </summary>
		public virtual void ClearInput(string ConsumerID) {
			try {
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate { ConcretizationDevice(sessionContext.Device).ClearInput(); } );
				return;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Forwards ClearOutput to the device on the worker thread, with the same error
		/// translation.
		/// </summary>
		public virtual void ClearOutput(string ConsumerID) {
			try {
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate { ConcretizationDevice(sessionContext.Device).ClearOutput(); } );
				return;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Passes the Marker string to the device unchanged, on the worker thread. This layer does
		/// not check or convert the value.
		/// </summary>
		public virtual void AddMarker(string ConsumerID, string Marker) {
			try {
				TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate { ConcretizationDevice(sessionContext.Device).AddMarker(Marker); } );
				return;
			} catch(PosControlException ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.ElectronicJournal.V1_4.UposException uposException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
				uposException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(uposException, ex.Message);
			} catch(Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		#endregion ElectronicJournal Methods

	}
}
