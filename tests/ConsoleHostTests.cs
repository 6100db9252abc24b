/*
 * Checks the file-serving part of the console host. Its startup output must report the file host
 * service as ready, clientaccesspolicy.xml must be served as text/xml with an access-policy body,
 * and another name such as App.config must get no success status.
 */
using System.Net;
using System.Net.Http;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class ConsoleHostTests
    {
        private readonly HostFixture host;

        /// <summary>
        /// xUnit passes in the shared fixture of the "host" collection, so Output holds what that
        /// single host process printed while starting.
        /// </summary>
        public ConsoleHostTests(HostFixture host)
        {
            this.host = host;
        }

        [Fact]
        public void ServesThePolicyFileAndRefusesOtherNames()
        {
            Assert.Contains("TorteRo.Common.FileHostService Ready.", host.Output);
            using (HttpClient client = new HttpClient())
            {
                HttpResponseMessage policy = client.GetAsync("http://localhost:8080/clientaccesspolicy.xml").Result;
                Assert.Equal(HttpStatusCode.OK, policy.StatusCode);
                Assert.Equal("text/xml", policy.Content.Headers.ContentType.MediaType);
                Assert.Contains("<access-policy>", policy.Content.ReadAsStringAsync().Result);

                HttpResponseMessage other = client.GetAsync("http://localhost:8080/App.config").Result;
                Assert.False(other.IsSuccessStatusCode);
            }
        }
    }
}
