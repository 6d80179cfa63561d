using System;
using System.IO;
using CfosSpeedStub;
using Xunit;

namespace Program.Tests.Cfos
{
    /// <summary>
    /// Tests on port 1487 share this collection so that they never run at the same time, and run
    /// apart from the other tests: cfos_obj gives each request only 500 ms.
    /// </summary>
    [CollectionDefinition("cfosspeed", DisableParallelization = true)]
    public class CfosSpeedCollection
    {
    }

    /// <summary>
    /// Starts stubs/cfosspeed in-process on localhost with the given input and stops it on Dispose.
    /// </summary>
    public sealed class CfosStub : IDisposable
    {
        public readonly string sInputPath = Path.GetTempFileName();
        private readonly CfosSpeedServer server;

        public CfosStub(string sInputJson)
        {
            File.WriteAllText(sInputPath, sInputJson);
            server = new CfosSpeedServer(sInputPath);
            server.Start();
            // cfos_obj waits 500 ms for an answer; the first request of a process takes longer
            // than that on a loaded machine, so one untimed request warms the client up.
#pragma warning disable SYSLIB0014
            System.Net.WebRequest warmUp = System.Net.WebRequest.Create(CfosSpeedServer.Prefix + "gset");
#pragma warning restore SYSLIB0014
            warmUp.Method = "POST";
            warmUp.ContentLength = 0;
            warmUp.GetResponse().Close();
        }

        public void Dispose()
        {
            server.Stop();
            File.Delete(sInputPath);
        }
    }
}
