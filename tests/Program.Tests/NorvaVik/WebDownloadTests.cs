/*
 * Exercises WebDownload.DownloadFile against an HttpListener on a loopback port chosen at
 * construction. Serve runs on a pool thread and answers /Config/LU_LMU.xml with Body and every
 * other path with 404. It stops when Dispose closes the listener, which makes the pending
 * GetContextAsync throw and the loop return. Dispose also removes the temporary folder the
 * downloads write into. The tests check the return value, the sWebException text and whether the
 * target file exists.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using VersionApp;
using Xunit;

namespace Program.Tests.NorvaVik
{
    /// <summary>
    /// The update check's download against a file server on 127.0.0.1 that the test starts.
    /// </summary>
    public class WebDownloadTests : IDisposable
    {
        private const string Body = "<root><Item><Version>1.0.0.1</Version></Item></root>";
        private readonly HttpListener listener = new HttpListener();
        private readonly string baseUrl;
        private readonly string tempDir = Path.Combine(Path.GetTempPath(), "norvavik-webdownload-" + Guid.NewGuid().ToString("N"));

        public WebDownloadTests()
        {
            baseUrl = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            Task.Run(Serve);
        }

        /// <summary>
        /// Binding port 0 lets the OS pick an unused port. Its number is read, and the probe is
        /// stopped so the port can be reused.
        /// </summary>
        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // After Dispose closes the listener this wait throws, and returning ends the loop
                // instead of faulting the task.
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                if (context.Request.Url.AbsolutePath == "/Config/LU_LMU.xml")
                {
                    byte[] data = Encoding.UTF8.GetBytes(Body);
                    // The length is set before the body is written, so the response carries a
                    // Content-Length header.
                    context.Response.ContentLength64 = data.Length;
                    context.Response.OutputStream.Write(data, 0, data.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
            if (Directory.Exists(tempDir)) Directory.Delete(tempDir, true);
        }

        [Fact]
        public void Hit_SavesFileInNewFolder()
        {
            // The Update folder does not exist yet, so a pass shows that DownloadFile creates
            // missing parent folders.
            string path = Path.Combine(tempDir, "Update", "LU5_LMU.xml");
            WebDownload download = new WebDownload();

            Assert.True(download.DownloadFile(baseUrl + "Config/LU_LMU.xml", path));
            Assert.Equal("OK", download.sWebException);
            Assert.Equal(Body, File.ReadAllText(path));
        }

        [Fact]
        public void MissingFile_FailsWithoutFile()
        {
            string path = Path.Combine(tempDir, "SUtility.exe");
            WebDownload download = new WebDownload();

            // A 404 from the server must give ProtocolError and leave no file at the target path.
            Assert.False(download.DownloadFile(baseUrl + "DVD/UTILITY/none/SUtility.exe", path));
            Assert.Equal("ProtocolError", download.sWebException);
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void NoServer_ReportsNetworkFailure()
        {
            string path = Path.Combine(tempDir, "LU5_LMU.xml");
            WebDownload download = new WebDownload();

            // Nothing listens on a freshly freed port, so the connection fails. Only "not OK" is
            // asserted, not a particular status.
            Assert.False(download.DownloadFile("http://127.0.0.1:" + FreePort() + "/Config/LU_LMU.xml", path));
            Assert.NotEqual("OK", download.sWebException);
            Assert.False(File.Exists(path));
        }
    }
}
