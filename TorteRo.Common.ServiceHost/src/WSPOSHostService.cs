/*
 * Windows service that hosts WCF services named in configuration. On start it empties or creates a
 * temporary directory. It then opens one `ServiceHost` for each entry of the "wsposInfoSection"
 * section, loading the type by assembly path and type name. Each opened host is kept in a list
 * that `OnStop` closes. Any error while hosting is logged and rethrown, which makes the service
 * start fail; hosts opened before the failing entry stay in the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using TorteRo.Common;
using System.Reflection;
using System.ServiceProcess;

namespace TorteRo.Common
{
    /// <summary>
    /// WS-POS Hosting Service
    /// </summary>
    public class WSPOSHostService : ServiceBase
    {
        // The activated service instances are under hosting.
        private IList<ServiceHost> _activatedServiceList = new List<ServiceHost>();

        // Logging
        private ILog _log = new LogServiceEventLogImpl(/* Logging Settings */);

        /// <summary>
        /// `InitializeComponent` adds nothing to this container, so it stays null and `Dispose`
        /// skips it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public WSPOSHostService()
        {
            InitializeComponent();
        }

        /// <summary>On Start</summary>
        /// <param name="args">Startup Memo String</param>
        protected override void OnStart(string[] args)
        {
            try
            {
                string tempDir = UriToTempFileHelper.GetTemporaryDirectory();
                // An existing directory has only its top-level files deleted; `GetFiles` does not
                // list subdirectories, so those are left in place.
                if (Directory.Exists(tempDir))
                {
                    // Remove Temporary Files
                    var files = Directory.GetFiles(tempDir);

                    foreach (var file in files)
                    {
                        // Each delete is tried on its own, so one locked file is logged and
                        // skipped without stopping the start.
                        try
                        {
                            File.Delete(file);
                        }
                        catch (Exception e1)
                        {
                            this._log.LogWriteLineMessage(MethodBase.GetCurrentMethod(), string.Format("Can't Delete Temporary File:{0}\n{1}", file, e1));
                        }
                    }
                }
                else
                {
                    // A failure to create the directory is logged only, and start-up goes on to
                    // the services.
                    try
                    {
                        Directory.CreateDirectory(tempDir);
                    }
                    catch (Exception e2)
                    {
                        this._log.LogWriteLineMessage(MethodBase.GetCurrentMethod(), string.Format("Can't Create Temporary File Directory:{0}\n{1}", tempDir, e2));
                    }
                }

                Configuration appConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                ConfigurationSection appSection = appConfig.GetSection("wsposInfoSection");
                // If the section is missing, the cast of null succeeds and reading the collection
                // throws a `NullReferenceException`; a section of another type throws on the cast.
                // Either error reaches the outer catch.
                startServiceElementCollection startServiceCollection = ((wsposInfoSection)appSection).startServiceCollection;

                // Hosting multiple service
                foreach (startServiceElement startServiceElement in startServiceCollection)
                {
                    // Set for service container (locarion in the management OS)
                    Assembly serviceAssembly = null;
                    // Declared outside the try so the catch can report how far loading got,
                    // printing "(null)" for steps not reached.
                    Type serviceType = null;

                    try
                    {
                        // `LoadFrom` resolves a relative assembly path against the current
                        // directory that `Program.Main` set.
                        serviceAssembly = Assembly.LoadFrom(startServiceElement.assembly);
                        // An unknown type name makes `GetType` return null, the `ServiceHost`
                        // constructor then throws, and the log shows the assembly name with Type =
                        // "(null)".
                        serviceType = serviceAssembly.GetType(startServiceElement.type);
                        // Endpoints and addresses for the host come from the configuration entry
                        // for its service type.
                        ServiceHost serviceHost = new ServiceHost(serviceType); // NOTICE : Specify the AppSetting : with base address.

                        // Service for SOAP + Binary are set from config file
                        serviceHost.Open();

                        // Added only after `Open` succeeds, so `OnStop` only closes hosts that
                        // were opened.
                        this._activatedServiceList.Add(serviceHost);

                        // Log
                        this._log.LogWriteLineMessage(MethodBase.GetCurrentMethod(), string.Format("Start WS-POS Service Provider : Assembly = {0}, Type = {1}", serviceAssembly.FullName, serviceType.FullName));
                    }
                    catch (Exception e)
                    {
                        // The rethrow below also passes through the outer catch, so a provider
                        // failure yields two error entries.
                        this._log.LogWriteLineException(MethodBase.GetCurrentMethod(), e, string.Format("Start failed WS-POS Service Provider : Assembly = {0}, Type = {1}", (serviceAssembly != null) ? serviceAssembly.FullName : "(null)", (serviceType != null) ? serviceType.FullName : "(null)"));
                        // Re-thrown
                        throw;
                    }
                }
            }
            catch (Exception e)
            {
                // Covers temp-directory, configuration and provider errors alike; rethrowing makes
                // the service control manager see the start as failed.
                this._log.LogWriteLineException(MethodBase.GetCurrentMethod(), e, "Start failed WS-POS Service Provider.");
                // Re-thrown
                throw;
            }
        }

        /// <summary>
        /// On Stop
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                // Terminate all activated service
                foreach (ServiceHost serviceHost in this._activatedServiceList)
                {
                    // Hosts are closed in the order they were opened; an exception is logged and
                    // rethrown from here.
                    serviceHost.Close();
                }
            }
            catch (Exception e)
            {
                this._log.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                // re-thrown
                throw;
            }
        }

        #region Component Designer 
        /// <summary>
        /// Clean Used Resource
        /// </summary>
        /// <param name="disposing">ManagedResource is released.</param>
        protected override void Dispose(bool disposing)
        {
            // `components` is disposed only on an explicit dispose, and the base class is always
            // disposed afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Design Environment Supported Function 
        /// <summary>
        /// Initialize Service
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "WSPOSProviderHost35";
        }
        #endregion
        #endregion
    }
}
