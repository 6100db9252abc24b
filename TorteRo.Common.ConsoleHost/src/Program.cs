/*
 * Hosts WCF services named in configuration inside a console process. It makes the executable
 * folder the current directory, empties or creates the temporary directory, then loads each
 * configured assembly and type and opens a ServiceHost for it. Hosts that open are kept and closed
 * after Enter is pressed. Any startup failure is printed and does not stop the process.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace TorteRo.Common
{
    class Program
    {

        static void Main(string[] args)
        {
            string exeCurrentPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            Uri cwd = new Uri(exeCurrentPath);
            // Relative paths used later, such as the policy file opened by FileHostService,
            // resolve against this folder.
            Directory.SetCurrentDirectory(cwd.LocalPath);

            Console.WriteLine("Service Current Directory:" + System.Environment.CurrentDirectory);

            IList<ServiceHost> serviceHosts = new List<ServiceHost>();

            try
            {
                string tempFolder = UriToTempFileHelper.GetTemporaryDirectory();
                if (Directory.Exists(tempFolder))
                {
                    // Only files directly in the folder are deleted; a file that cannot be deleted
                    // is reported and the loop goes on.
                    string[] fileNames = Directory.GetFiles(tempFolder);
                    foreach (string fileName in fileNames)
                    {
                        try
                        {
                            File.Delete(fileName);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(string.Format("Can't Delete Temporary File:{0}\n{1}", fileName, ex));
                        }
                    }
                }
                else
                {
                    try
                    {
                        Directory.CreateDirectory(tempFolder);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(string.Format("Can't Create Temporary File Directory:{0}\n{1}", tempFolder, ex));
                    }
                }




                // If the section is missing or is not a wsposInfoSection, the cast or member
                // access below throws, and the outer handler skips every service.
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                ConfigurationSection infoSection = config.GetSection("wsposInfoSection");
                startServiceElementCollection collection = ((wsposInfoSection)infoSection).startServiceCollection;


                foreach (startServiceElement element in collection)
                {
                    System.Reflection.Assembly targetAssembly = null;
                    System.Type serviceType = null;
                    try
                    {
                        targetAssembly = Assembly.LoadFrom(element.assembly);
                        serviceType = targetAssembly.GetType(element.type);
                        // Any exception from loading, type lookup, construction or Open is caught
                        // below, so only hosts whose Open returned are added for later closing.
                        ServiceHost serviceHost = new ServiceHost(serviceType);
                        serviceHost.Open();
                        serviceHosts.Add(serviceHost);
                        Console.WriteLine(serviceType.FullName + " Ready.");
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            Console.WriteLine("Press Enter to End.");
            Console.ReadLine();
            // Closing happens only after Enter, in the order the hosts were opened.
            foreach (ServiceHost serviceHost in serviceHosts)
            {
                serviceHost.Close();
            }
        }
    }
}
