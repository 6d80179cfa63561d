using System;
using System.IO;
using System.Net;

namespace VersionApp
{
    /// <summary>
    /// Fetches one file over HTTP for the update check. The outcome of the HTTP part is read from
    /// sWebException, as with cfos: "OK" when the server answered, otherwise the status name.
    /// </summary>
    public class WebDownload
    {
        public string sWebException = "";

        /// <summary>
        /// Saves the reply body to sPath, creating its folder first. True only when the whole file
        /// was written.
        /// </summary>
        public bool DownloadFile(string sUrl, string sPath)
        {
            sWebException = "";
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(sPath));
                WebRequest myRequest = WebRequest.Create(sUrl);
                using (WebResponse webResp = myRequest.GetResponse())
                {
                    sWebException = "OK";
                    using (Stream dataStream = webResp.GetResponseStream())
                    using (FileStream fileStream = File.Create(sPath))
                    {
                        dataStream.CopyTo(fileStream);
                    }
                }
                return true;
            }
            catch (WebException err)
            {
                sWebException = err.Status.ToString();
                return false;
            }
            catch (Exception)
            {
                // The URL or the folder is unusable, or the file could not be written.
                return false;
            }
        }
    }
}
