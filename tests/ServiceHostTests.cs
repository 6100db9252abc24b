/*
 * Runs the service host executable under mono-service and checks a full start, serve and stop
 * cycle. Mono's event log is redirected to a private directory, and the test polls it until every
 * startService element in the host's config has logged a start entry. It then checks the HTTP
 * endpoint answers, stops the daemon through the process ID that mono-service writes to its lock
 * file, and checks the endpoint no longer answers.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using Xunit;

namespace WSPOS.Tests
{
    /// <summary>The Windows-service host (TorteRo.Common.ServiceHost), run by mono-service; not at once with the console host.</summary>
    [Collection("service host")]
    public class ServiceHostTests
    {
        [Fact]
        public void MonoServiceStartsLogsAndStopsTheConfiguredServices()
        {
            // The event log directory and lock file are named after this test process's ID, so
            // separate runs never share them.
            string eventLog = Path.Combine(Path.GetTempPath(), "wspos-eventlog-" + Process.GetCurrentProcess().Id);
            string lockFile = eventLog + ".lock";
            ProcessStartInfo start = new ProcessStartInfo("mono-service", "--debug -l:" + lockFile + " TorteRo.Common.ServiceHost.exe")
            {
                WorkingDirectory = HostFixture.BinFolder,
                UseShellExecute = false,
            };
            // The local: prefix makes Mono's EventLog write entries as files under the given
            // directory, and the polling loop below scans those files.
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + eventLog;
            start.EnvironmentVariables["MONO_THREADS_PER_CPU"] = HostFixture.ThreadsPerCpu;
            Process service = Process.Start(start);
            using (HttpClient client = new HttpClient { Timeout = System.TimeSpan.FromSeconds(120) })
            {
                try
                {
                    string config = File.ReadAllText(Path.Combine(HostFixture.BinFolder, "TorteRo.Common.ServiceHost.exe.config"));
                    // Splitting on the element prefix gives one more piece than there are matches,
                    // so a config with three startService elements splits into 4 pieces and yields
                    // 3.
                    int services = config.Split(new[] { "<startService " }, System.StringSplitOptions.None).Length - 1;
                    int started = 0;
                    // Makes up to 240 polls 500 ms apart, about two minutes, and stops early once
                    // every service has started. The count is rebuilt on each pass, and a log file
                    // counts once however often it contains the marker.
                    for (int i = 0; i < 240 && started < services; i++)
                    {
                        Thread.Sleep(500);
                        started = Directory.Exists(eventLog) ? Directory.GetFiles(eventLog, "*.log", SearchOption.AllDirectories)
                            .Select(File.ReadAllText).Count(entry => entry.Contains("Start WS-POS Service Provider")) : 0;
                    }
                    Assert.Equal(services, started);
                    Assert.Equal(HttpStatusCode.OK, client.GetAsync("http://localhost:8080/clientaccesspolicy.xml").Result.StatusCode);
                }
                finally
                {
                    // This is in finally so the daemon is killed even when an assertion fails. The
                    // default kill signal goes to the process ID read from the lock file.
                    Process.Start("kill", File.ReadAllText(lockFile).Trim()).WaitForExit();
                    service.WaitForExit(10000);
                }
                // ThrowsAny is used because .Result wraps the refused or timed-out request in an
                // AggregateException.
                Assert.ThrowsAny<System.Exception>(() => client.GetAsync("http://localhost:8080/clientaccesspolicy.xml").Result);
            }
        }
    }
}
