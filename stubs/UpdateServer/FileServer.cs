// Stand-in for the update server: serves the files of one folder over HTTP on this machine (Versions.xml, the patch files, the installer).
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace UpdateServer
{
    public class FileServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string rootDirectory;

        /// <param name="prefix">e.g. http://localhost:8087/</param>
        public FileServer(string rootDirectory, string prefix)
        {
            this.rootDirectory = Path.GetFullPath(rootDirectory);
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            Task.Run(serve);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private async Task serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException)
                {
                    return;
                }

                string path = Path.GetFullPath(Path.Combine(rootDirectory, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
                if (path.StartsWith(rootDirectory + Path.DirectorySeparatorChar) && File.Exists(path))
                {
                    context.Response.ContentLength64 = new FileInfo(path).Length;
                    using (FileStream file = File.OpenRead(path))
                    {
                        await file.CopyToAsync(context.Response.OutputStream);
                    }
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
                Console.WriteLine(context.Response.StatusCode + " " + context.Request.Url.AbsolutePath);
            }
        }
    }
}
