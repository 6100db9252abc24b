using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using Xunit;

namespace WSPOS.Tests
{
    /// <summary>
    /// The console host started as its built exe, from the shared output folder and its shipped
    /// config; every test of a served device runs against this one process.
    /// </summary>
    public sealed class HostFixture : IDisposable
    {
        public static readonly string BinFolder = FindBin();
        private readonly Process host;
        private readonly StringBuilder output = new StringBuilder();

        public HostFixture()
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "TorteRo.Common.ConsoleHost.exe")
            {
                WorkingDirectory = BinFolder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["MONO_THREADS_PER_CPU"] = ThreadsPerCpu;
            host = Process.Start(start);
            string line;
            while ((line = host.StandardOutput.ReadLine()) != null && line != "Press Enter to End.")
            {
                output.AppendLine(line);
            }
            // The rest is read on as well, so a host that keeps writing never blocks on a full pipe.
            new Thread(() => host.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
            WaitUntilServing();
        }

        /// <summary>
        /// Mono's thread pool grows slowly; every service of the host needs threads of its own, so
        /// the host and the service host start with a larger pool (as the README's commands do).
        /// </summary>
        public const string ThreadsPerCpu = "150";

        /// <summary>The services answer only some seconds after they are opened.</summary>
        public static void WaitUntilServing()
        {
            using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(120) })
            {
                client.GetAsync("http://localhost:8080/WSPOS/Scanner").Wait();
            }
        }

        /// <summary>What the host printed while it started its services.</summary>
        public string Output { get { return output.ToString(); } }

        /// <summary>The device stand-ins' folder of input and output files.</summary>
        public static string DevicePath(string fileName)
        {
            string folder = Path.Combine(BinFolder, "devices");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }

        public void Dispose()
        {
            host.StandardInput.WriteLine();
            if (!host.WaitForExit(10000))
            {
                host.Kill();
            }
        }

        private static string FindBin()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "bin", "TorteRo.Common.ConsoleHost.exe")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
            }
            return Path.Combine(dir, "bin");
        }
    }

    [CollectionDefinition("host")]
    public class HostCollection : ICollectionFixture<HostFixture>
    {
    }
}
