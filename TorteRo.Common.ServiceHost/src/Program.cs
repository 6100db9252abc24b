/*
 * Process entry point. It sets the working directory to the folder that holds the executing
 * assembly, so relative paths such as the policy file and the assemblies in the configuration
 * resolve there. It then gives one `WSPOSHostService` to the service control manager.
 */
using System;
using System.IO;
using System.Reflection;
using TorteRo.Common;
using System.ServiceProcess;

namespace TorteRo.Common
{
#pragma warning disable 1591  // Missing XML Comment Warning
    static class Program
#pragma warning restore 1591  // Missing XML Comment Warning
    {
        /// <summary>
        /// Initialize Service Component
        /// </summary>
        static void Main()
        {
            // Make Service Root Directory to working directory
            var baseDirectory = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath); // DLL's Location
            Uri uri = new Uri(baseDirectory);
            Directory.SetCurrentDirectory(uri.LocalPath);

            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new WSPOSHostService() 
			};
            // Blocks while the service control manager drives `OnStart` and `OnStop`, and returns
            // once the service has stopped.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
