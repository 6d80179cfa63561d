using System;
using System.IO;
using CfosSpeedStub;
using Xunit;

namespace Program.Tests.Cfos
{
    /// <summary>
    /// Tests on port 1487 share this collection so that they never run at the same time.
    /// </summary>
    [CollectionDefinition("cfosspeed")]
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
        }

        public void Dispose()
        {
            server.Stop();
            File.Delete(sInputPath);
        }
    }
}
