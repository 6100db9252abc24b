/*
 * Starts every service listed in the wsposInfoSection configuration section as a WCF ServiceHost,
 * keeps them open until Enter is pressed, then closes them. Before that it moves the working
 * directory to the executable's folder and empties or creates the temporary directory. A service
 * that fails to load or open is printed and skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.ServiceModel;


namespace TorteRo.Common
{
    class Program
    {

        private static void Main(string[] args)
        {

            // CodeBase is a file URI, so the folder part is turned back into a local path through
            // Uri; config assembly paths that are relative then resolve next to the executable.
            var codeBase = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase);
            var uriBase = new Uri(codeBase);

            Directory.SetCurrentDirectory(uriBase.LocalPath);

            Console.WriteLine("Service Current Directory:" + Environment.CurrentDirectory);

            IList<ServiceHost> hosts = new List<ServiceHost>();

            try
            {
                //remind me the temperory directory avoid it to make crash

                var tempDir = UriToTempFileHelper.GetTemporaryDirectory();

                if (Directory.Exists(tempDir))
                {
                    var files = Directory.GetFiles(tempDir);
                    // Each file is deleted on its own, so one locked file is reported without
                    // stopping the rest.
                    foreach (var file in files)
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch (Exception ex1)
                        {
                            Console.WriteLine(string.Format("Can't Delete Temporary File:{0}\n{1}", file, ex1));
                        }
                    }
                }
                else
                {
                    try
                    {
                        Directory.CreateDirectory(tempDir);
                    }
                    catch (Exception ex2)
                    {
                        Console.WriteLine(string.Format("Can't Create Temporary File Directory:{0}\n{1}", tempDir, ex2));
                    }
                }


                var config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
                // A missing or other-typed section makes the next line throw; the outer catch
                // reports it and no service starts, but the wait for Enter still runs.
                var section = config.GetSection("wsposInfoSection");

                var startServices = ((wsposInfoSection)section).startServiceCollection;
                foreach (startServiceElement startService in startServices)
                {
                    Assembly assembly = null; Type type = null;

                    try
                    {

                        assembly = Assembly.LoadFrom(startService.assembly);
                        // GetType returns null for an unknown type name, which makes the
                        // ServiceHost constructor throw into the per-service catch.
                        type = assembly.GetType(startService.type);

                        var host = new ServiceHost(type);
                        host.Open();
                        // Only hosts that opened are added, so the shutdown loop closes just
                        // those.
                        hosts.Add(host);

                        Console.WriteLine(type.FullName + " Ready.");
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

            foreach (var host in hosts)
            {
                host.Close();
            }
        }
    }
}
