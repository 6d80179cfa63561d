/*
 * Talks to a local HTTP control endpoint and edits a line-based INI file, and exposes the results
 * as simple properties. The base class cfos sends one command string per call as an empty POST. It
 * keeps the escaped URL, the HTML-decoded reply and a status name in fields that the derived
 * classes read next. It also offers whole-file INI read and rewrite helpers, JSON helpers and an
 * XML log writer. cfos_gset and cfos_set send a query or set command and then parse the reply text
 * into properties. Because each request overwrites sResponseData, CheckResponse must run right
 * after the request whose reply it parses. cfos_iplist finds its INI path in the registry, edits
 * one section, asks the endpoint to reload and then re-reads the file.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Collections.Generic;
using System.Xml.Linq;
using Microsoft.Win32;

namespace cfos_obj
{
    public class cfos
    {
        /// <summary>
        /// Holds the escaped full URL of the last request. It and sResponseData are reset at the
        /// start of every cfos_webserver call, so a failed call leaves the response empty rather
        /// than stale.
        /// </summary>
        protected string sRequestData = "";
        protected string sResponseData = "";
        /// <summary>
        /// Set to "OK" after a successful reply, or to the WebExceptionStatus name after a caught
        /// WebException. It stays empty for statuses the switch does not list. Only the XML
        /// cfos_log overload reads it.
        /// </summary>
        string sWebException = "";

        public static readonly string cTX = "tx";
        public static readonly string cRX = "rx";

        /// <summary>
        /// These are static readonly rather than const, so assemblies that use them read the
        /// current value at run time instead of copying it at build time.
        /// </summary>
        public static readonly string cType_PROG = "prog";
        public static readonly string cType_L7PROT = "l7-prot";
        public static readonly string cType_GAMES = "Games";
        public static readonly string cType_FILE_SHARING = "File Sharing";
        public static readonly string cType_OTHER = "Other";
        public static readonly string cType_MISC_HIGH = "Misc_High";
        public static readonly string cType_MULTIMEDIA = "Multimedia";
        public static readonly string cType_VOICE = "Voice over IP";

        public static readonly string cLevel_HIGHERPROGS = "higherprogs";
        public static readonly string cLevel_HIGHPROGS = "highprogs";
        public static readonly string cLevel_NORMALPROGS = "normalprogs";
        public static readonly string cLevel_LOWPROGS = "lowprogs";
        public static readonly string cLevel_LOWESTPROGS = "lowestprogs";


        public cfos()
        {
            sRequestData = "";
            sResponseData = "";
        }
        /// <summary>
        /// Appends the command to a fixed loopback base URL and sends it as a POST with no body.
        /// The reply is stored HTML-decoded. The method returns true whatever happens: callers
        /// learn the outcome only from sWebException and from sResponseData being empty. Only
        /// WebException is caught, so any other exception leaves the method.
        /// </summary>
        protected bool cfos_webserver(string sConnectString)
        {
            sRequestData = "";
            sResponseData = "";
            // EscapeUriString keeps '?' and percent-encodes spaces. For example, "spd?gset shape 1
            // -save" becomes "spd?gset%20shape%201%20-save" after the base path, which is how the
            // command's arguments reach the endpoint.
            sRequestData = Uri.EscapeUriString("http://localhost:1487/cfosspeed/"+sConnectString);
            sWebException = "";
            try
            {
                WebRequest myRequest = WebRequest.Create(sRequestData);
                // The 500 ms limit applies to getting the request stream and the response. A slow
                // endpoint therefore ends in a WebException with status Timeout.
                myRequest.Timeout = 500;
                myRequest.Method = "POST";
                // The body is empty, so ContentLength is 0. The stream is still opened and closed,
                // which completes the POST before GetResponse is called.
                String postData = "";
                byte[] send = Encoding.UTF8.GetBytes(postData);

                myRequest.ContentType = "application/x-www-form-urlencoded";
                myRequest.ContentLength = send.Length;
                Stream dataStream = myRequest.GetRequestStream();
                dataStream.Write(send, 0, send.Length);
                dataStream.Close();

                // For HTTP requests, a non-success status code surfaces here as a WebException
                // with status ProtocolError. sResponseData then stays empty.
                WebResponse webResp = myRequest.GetResponse();
                dataStream = webResp.GetResponseStream();
                StreamReader respReader = new StreamReader(dataStream);
                string responseData = respReader.ReadToEnd();
                respReader.Close();
                dataStream.Close();
                webResp.Close();
                // Decoding entities such as "&amp;" back to characters happens before any
                // CheckResponse splits the text into lines.
                sResponseData = WebUtility.HtmlDecode(responseData);
                sWebException = "OK";
                responseData = "";
            }
            catch(WebException err)
            {
                // Maps the status to its enum name. A status not listed here leaves sWebException
                // as the empty string set before the try.
                switch (err.Status)
                {
                    case WebExceptionStatus.CacheEntryNotFound:
                        sWebException = "CacheEntryNotFound";
                        break;
                    case WebExceptionStatus.ConnectFailure:
                        sWebException = "ConnectFailure";
                        break;
                    case WebExceptionStatus.ConnectionClosed:
                        sWebException = "ConnectionClosed";
                        break;
                    case WebExceptionStatus.KeepAliveFailure:
                        sWebException = "KeepAliveFailure";
                        break;
                    case WebExceptionStatus.MessageLengthLimitExceeded:
                        sWebException = "MessageLengthLimitExceeded";
                        break; 
                    case WebExceptionStatus.NameResolutionFailure:
                        sWebException = "NameResolutionFailure";
                        break;
                    case WebExceptionStatus.Pending:
                        sWebException = "Pending";
                        break;
                    case WebExceptionStatus.PipelineFailure:
                        sWebException = "PipelineFailure";
                        break;
                    case WebExceptionStatus.ProtocolError:
                        sWebException = "ProtocolError";
                        break;
                    case WebExceptionStatus.ProxyNameResolutionFailure:
                        sWebException = "ProxyNameResolutionFailure";
                        break;
                    case WebExceptionStatus.ReceiveFailure:
                        sWebException = "ReceiveFailure";
                        break;
                    case WebExceptionStatus.RequestCanceled:
                        sWebException = "RequestCanceled";
                        break;
                    case WebExceptionStatus.RequestProhibitedByCachePolicy:
                        sWebException = "RequestProhibitedByCachePolicy";
                        break;
                    case WebExceptionStatus.RequestProhibitedByProxy:
                        sWebException = "RequestProhibitedByProxy";
                        break;
                    case WebExceptionStatus.SecureChannelFailure:
                        sWebException = "SecureChannelFailure";
                        break;
                    case WebExceptionStatus.SendFailure:
                        sWebException = "SendFailure";
                        break;
                    case WebExceptionStatus.ServerProtocolViolation:
                        sWebException = "ServerProtocolViolation";
                        break;
                    case WebExceptionStatus.Success:
                        sWebException = "Success";
                        break;
                    case WebExceptionStatus.Timeout:
                        sWebException = "Timeout";
                        break;
                    case WebExceptionStatus.TrustFailure:
                        sWebException = "TrustFailure";
                        break;
                    case WebExceptionStatus.UnknownError:
                        sWebException = "UnknownError";
                        break;


                }
            }
            // This calls the parameterless overload, whose body is empty, so no log file is
            // written per request. The XML overload has to be called with explicit arguments.
            cfos_log();
            return true;
        }

        /// <summary>
        /// Writes t as UTF-8 JSON into memory and decodes the bytes back to a string. T must be a
        /// type DataContractJsonSerializer can handle, or WriteObject throws.
        /// </summary>
        protected static string JsonSerializer<T>(T t)
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            MemoryStream ms = new MemoryStream();
            ser.WriteObject(ms, t);
            string jsonString = Encoding.UTF8.GetString(ms.ToArray());
            ms.Close();
            return jsonString;
        }

        /// <summary>
        /// Reverse of JsonSerializer. Malformed JSON, or JSON that does not fit T, makes ReadObject
        /// throw a SerializationException.
        /// </summary>
        protected static T JsonDeserialize<T>(string jsonString)
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            MemoryStream stream1 = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
            T obj = (T)ser.ReadObject(stream1);
            return obj;
        }

        /// <summary>
        /// Returns the text after the first '=' of every key line inside sSection, whatever the key
        /// name. An "a=b=c" line gives "b=c". If the file is missing or the path does not end in
        /// ".ini" in any case, the result is an empty list. A path shorter than four characters
        /// that exists makes Substring throw.
        /// </summary>
        protected List<string> getKeyEX(string sSection, string sKey, string sPath)
        {
            List<string> sValues = new List<string>();
            if (File.Exists(sPath))
            {
                if (sPath.Substring(sPath.Length - 4).ToUpperInvariant().IndexOf(".INI", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    string[] content = File.ReadAllLines(sPath);
                    bool bFind = false;
                    sValues.Clear();
                    for (int i = 0; i < content.Length; i++)
                    {
                        // A header is a line that starts with '[' and ends with ']'. "[iplist]"
                        // qualifies, but "[iplist] " with a trailing space does not. It is then
                        // treated as an ordinary line and does not switch sections. Lines before
                        // the first header never match.
                        if (content[i].IndexOf("[", StringComparison.InvariantCultureIgnoreCase) == 0 &&
                            content[i].IndexOf("]", StringComparison.InvariantCultureIgnoreCase) == content[i].Length - 1)
                        {
                            // Every bracket is stripped, and the remaining name is compared to
                            // sSection ignoring case, so "[IPList]" matches "iplist". A later
                            // header with a different name ends the match.
                            if (String.Compare(content[i].Replace("[", "").Replace("]", ""), sSection, StringComparison.InvariantCultureIgnoreCase) == 0)
                                bFind = true;
                            else bFind = false;
                        }
                        // "> 0" needs at least one character before the '=', so "=x" and lines
                        // without '=' are skipped. Header lines contain no '=' and so are not
                        // returned.
                        if (bFind && content[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase) > 0)
                        {
                            sValues.Add(content[i].Substring(content[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase) + 1));
                        }
                    }
                    return sValues;
                }
                else
                {
                    sValues.Clear();
                    return sValues;
                }
            }
            else
            {
                sValues.Clear();
                return sValues;
            }
        }

        /// <summary>
        /// Uses the same scan and returns the same result as getKeyEX: the values of every key line
        /// in the section, whatever the key name.
        /// </summary>
        protected List<string> getKeyValueEX(string sSection, string sKey, string sPath)
        {
            List<string> sValues = new List<string>();
            if (File.Exists(sPath))
            {
                if (sPath.Substring(sPath.Length - 4).ToUpperInvariant().IndexOf(".INI", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    string[] content = File.ReadAllLines(sPath);
                    bool bFind = false;
                    sValues.Clear();
                    for (int i = 0; i < content.Length; i++)
                    {
                        if (content[i].IndexOf("[", StringComparison.InvariantCultureIgnoreCase) == 0 &&
                            content[i].IndexOf("]", StringComparison.InvariantCultureIgnoreCase) == content[i].Length - 1)
                        {
                            if (String.Compare(content[i].Replace("[", "").Replace("]", ""), sSection, StringComparison.InvariantCultureIgnoreCase) == 0)
                                bFind = true;
                            else bFind = false;
                        }
                        if (bFind && content[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase) > 0)
                        {
                            sValues.Add(content[i].Substring(content[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase) + 1));
                        }
                    }
                    return sValues;
                }
                else
                {
                    sValues.Clear();
                    return sValues;
                }
            }
            else
            {
                sValues.Clear();
                return sValues;
            }
        }

        /// <summary>
        /// Uses the same section scan as getKeyEX but returns whole lines such as "k=v" instead of
        /// only the text after '='.
        /// </summary>
        protected List<string> getSectionAllKey(string sSection, string sPath)
        {
            List<string> sValues = new List<string>();
            if (File.Exists(sPath))
            {
                if (sPath.Substring(sPath.Length - 4).ToUpperInvariant().IndexOf(".INI", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    string[] content = File.ReadAllLines(sPath);
                    bool bFind = false;
                    sValues.Clear();
                    for (int i = 0; i < content.Length; i++)
                    {
                        if (content[i].IndexOf("[", StringComparison.InvariantCultureIgnoreCase) == 0 &&
                            content[i].IndexOf("]", StringComparison.InvariantCultureIgnoreCase) == content[i].Length - 1)
                        {
                            if (String.Compare(content[i].Replace("[", "").Replace("]", ""), sSection, StringComparison.InvariantCultureIgnoreCase) == 0)                            
                                bFind = true;
                            else bFind = false;
                        }
                        if (bFind && content[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase) > 0)
                        {
                            sValues.Add(content[i]);
                        }
                    }
                    return sValues;
                }
                else
                {
                    sValues.Clear();
                    return sValues;
                }
            }
            else
            {
                sValues.Clear();
                return sValues;
            }
        }

        /// <summary>
        /// Rebuilds the file text line by line and writes "sKey=sValue" right after the first
        /// header that matches. Later headers with the same name get nothing. Existing keys are
        /// never replaced, so repeated calls add duplicate lines. If no header matches, a new
        /// section is appended at the end. Returns false without writing when the file is missing
        /// or not ".ini".
        /// </summary>
        protected bool addKeyEX(string sSection, string sKey, string sValue, string sPath)
        {
            if (File.Exists(sPath))
            {
                if (sPath.Substring(sPath.Length - 4).ToUpperInvariant().IndexOf(".INI", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    string[] content = File.ReadAllLines(sPath);
                    string sAddString = "";
                    bool bFind = false;

                    for (int i = 0; i < content.Length; i++)
                    {
                        // The line is copied before the header check, so the new key lands
                        // directly below the header. For example, "[s]", "x=1" plus k=v becomes
                        // "[s]", "k=v", "x=1".
                        sAddString += content[i] + System.Environment.NewLine;
                        if (content[i].IndexOf("[", StringComparison.InvariantCultureIgnoreCase) == 0 &&
                            content[i].IndexOf("]", StringComparison.InvariantCultureIgnoreCase) == content[i].Length - 1)
                        {
                            if (String.Compare(content[i].Replace("[", "").Replace("]", ""), sSection, StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                if (!bFind)
                                {
                                    // bFind stops a second header of the same name from getting
                                    // another copy. It also tells the code after the loop whether
                                    // to append a new section.
                                    sAddString += sKey + "=" + sValue + System.Environment.NewLine;
                                    bFind = true;
                                }
                            }
                        }
                    }
                    if (!bFind)
                    {
                        sAddString += "[" + sSection + "]" + System.Environment.NewLine;
                        sAddString += sKey + "=" + sValue + System.Environment.NewLine;
                    }
                    File.WriteAllText(sPath, sAddString);
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }


        /// <summary>
        /// Removes every line in sSection whose text after the first '=' equals sValue, ignoring
        /// case. The key name is not compared, so with sValue "ON", both "a=On" and "b=on" are
        /// dropped. The whole file is rewritten using Environment.NewLine line ends.
        /// </summary>
        protected bool removeKeybyValue(string sSection, string sKey, string sValue, string sPath)
        {
            if (File.Exists(sPath))
            {
                if (sPath.Substring(sPath.Length - 4).ToUpperInvariant().IndexOf(".INI", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    string[] content = File.ReadAllLines(sPath);
                    string sAddString = "";
                    bool bFind = false;
                    bool bRemove = false;

                    for (int i = 0; i < content.Length; i++)
                    {
                        if (content[i].IndexOf("[", StringComparison.InvariantCultureIgnoreCase) == 0 &&
                            content[i].IndexOf("]", StringComparison.InvariantCultureIgnoreCase) == content[i].Length - 1)
                        {
                            if (String.Compare(content[i].Replace("[", "").Replace("]", ""), sSection, StringComparison.InvariantCultureIgnoreCase) == 0)
                                bFind = true;
                            else bFind = false;
                        }
                        if (bFind &&
                            content[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase) > 0 &&
                            String.Compare(content[i].Substring(content[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase) + 1), sValue, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            bRemove = true;
                        }
                        else { bRemove = false; }
                        // Headers and lines outside the section always take this path and are
                        // copied unchanged.
                        if (!bRemove)
                        {
                            sAddString += content[i] + System.Environment.NewLine;
                        }
                    }
                    File.WriteAllText(sPath, sAddString);
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Removes lines in sSection whose text before the first '=' equals sKey, ignoring case.
        /// Nothing is trimmed, so "ipfilter =x" has the key "ipfilter " and does not match
        /// "ipfilter".
        /// </summary>
        protected bool removeKey(string sSection, string sKey, string sPath)
        {
            if (File.Exists(sPath))
            {
                if (sPath.Substring(sPath.Length - 4).ToUpperInvariant().IndexOf(".INI", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    string[] content = File.ReadAllLines(sPath);
                    string sAddString = "";
                    bool bFind = false;
                    bool bRemove = false;

                    for (int i = 0; i < content.Length; i++)
                    {
                        if (content[i].IndexOf("[", StringComparison.InvariantCultureIgnoreCase) == 0 &&
                            content[i].IndexOf("]", StringComparison.InvariantCultureIgnoreCase) == content[i].Length - 1)
                        {
                            if (String.Compare(content[i].Replace("[", "").Replace("]", ""), sSection, StringComparison.InvariantCultureIgnoreCase) == 0)
                                bFind = true;
                            else bFind = false;
                        }
                        if (bFind &&
                            content[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase) > 0 &&
                            String.Compare(content[i].Substring(0, content[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase)), sKey, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            bRemove = true;
                        }
                        else { bRemove = false; }
                        if (!bRemove)
                        {
                            sAddString += content[i] + System.Environment.NewLine;
                        }
                    }
                    File.WriteAllText(sPath, sAddString);
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Empties a section but keeps its header. The header is copied once at 427. After that,
        /// bFind is true, so its non-empty lines are skipped until the next header. For example,
        /// "[s]", "a=1", "", "[t]" becomes "[s]", "", "[t]". Blank lines inside the section are
        /// kept.
        /// </summary>
        protected bool removeSectionAllKey(string sSection, string sPath)
        {
            if (File.Exists(sPath))
            {
                if (sPath.Substring(sPath.Length - 4).ToUpperInvariant().IndexOf(".INI", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    string[] content = File.ReadAllLines(sPath);
                    string sAddString = "";
                    bool bFind = false;

                    for (int i = 0; i < content.Length; i++)
                    {
                        if (content[i].IndexOf("[", StringComparison.InvariantCultureIgnoreCase) == 0 &&
                            content[i].IndexOf("]", StringComparison.InvariantCultureIgnoreCase) == content[i].Length - 1)
                        {
                            if (String.Compare(content[i].Replace("[", "").Replace("]", ""), sSection, StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                sAddString += content[i] + System.Environment.NewLine;
                                bFind = true;
                            }
                            else bFind = false;
                        }
                        // An empty line passes even inside the section, which keeps the file's
                        // spacing.
                        if (!bFind || content[i] == String.Empty)
                        {
                            sAddString += content[i] + System.Environment.NewLine;
                        }
                    }
                    File.WriteAllText(sPath, sAddString);
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Has no body. It is called at the end of every cfos_webserver call, so requests leave no
        /// log.
        /// </summary>
        private void cfos_log()
        {
        }

        /// <summary>
        /// Writes one XML report per call to the temp folder as
        /// PELRAVEL_MMddyyyy_hhmmssfff_LogData.xml. Both arguments must be non-null.
        /// </summary>
        protected void cfos_log(string sStackTrace,string sMessage)
        {
            // Despite its name, sPath holds the timestamp text for the <time> element. "hh" is the
            // 12-hour clock without an AM/PM marker, so 1 AM and 1 PM look the same.
            string sPath = "";
            string xml = "";
            DateTime dtNow = DateTime.Now;
            sPath = dtNow.ToString("MM-dd-yyyy hh:mm:ss.fff");
            xml = "";
            xml += "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + System.Environment.NewLine;
            xml += "<cfos>" + System.Environment.NewLine;
            xml += "<time>" + sPath + "</time>" + System.Environment.NewLine;
            // '&' is replaced first so the entities added after it are not escaped a second time.
            // For example, "a<b&c" becomes "a&lt;b&amp;c". sWebException is inserted without
            // escaping because it only ever holds enum names, "OK" or an empty string.
            xml += "<exception>" + sMessage.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("\'", "&apos;") + "</exception>" + System.Environment.NewLine;
            xml += "<stacktrace>" + sStackTrace.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("\'", "&apos;") + "</stacktrace>" + System.Environment.NewLine;
            xml += "<web_status>" + sWebException + "</web_status>" + System.Environment.NewLine;
            xml += "<request>" + sRequestData.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("\'", "&apos;") + "</request>" + System.Environment.NewLine;
            xml += "<response>" + sResponseData.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("\'", "&apos;") + "</response>" + System.Environment.NewLine;
            xml += "</cfos>";
            // Parsing the built text checks that it is well-formed before saving. The file name
            // reads DateTime.Now again, so its time can differ slightly from <time>. Two calls in
            // the same millisecond would target the same file name.
            XDocument doc = XDocument.Parse(xml);
            doc.Save(System.IO.Path.Combine(Path.GetTempPath(), "PELRAVEL_" + DateTime.Now.ToString("MMddyyyy_hhmmssfff") + "_LogData.xml"));
        }
    }
    /// <summary>
    /// Reads three on/off switches from the endpoint. Each setter sends a command with "-save" and
    /// then re-parses the reply, so the properties show what the endpoint reported rather than what
    /// was asked for.
    /// </summary>
    public class cfos_gset : cfos
    {
        public bool expand_rwin { get; protected set; }
        public bool shape { get; protected set; }
        public bool user1 { get; protected set; }
        /// <summary>
        /// Construction makes a network call. If the endpoint is unreachable, the reply is empty
        /// and all three properties stay false.
        /// </summary>
        public cfos_gset()
        {
            expand_rwin = false;
            shape = false;
            user1 = false;
            refresh();
        }
        public void refresh()
        {
            cfos_webserver("spd?gset");
            CheckResponse();
        }
        /// <summary>
        /// Always returns true. The effective state is read from expand_rwin afterwards. Passing
        /// true sends "spd?gset expand_rwin 1 -save".
        /// </summary>
        public bool c_expand_rwin(bool bEanble)
        {
            if (bEanble)
            {
                cfos_webserver("spd?gset expand_rwin 1 -save");
            }
            else
            {
                cfos_webserver("spd?gset expand_rwin 0 -save");
            }
            CheckResponse();
            return true;
        }
        public bool c_shape(bool bEanble)
        {
            if (bEanble)
            {
                cfos_webserver("spd?gset shape 1 -save");
            }
            else
            {
                cfos_webserver("spd?gset shape 0 -save");
            }
            CheckResponse();
            return true;
        }
        public bool c_user1(bool bEanble)
        {
            if (bEanble)
            {
                cfos_webserver("spd?gset user1 1 -save");
            }
            else
            {
                cfos_webserver("spd?gset user1 0 -save");
            }
            CheckResponse();
            return true;
        }
        /// <summary>
        /// Matches lines that start with "name ", ignoring case. The value is the text from the
        /// first '=', with all spaces and '=' removed, so "shape = 1" gives "1" and sets true. Any
        /// other value sets false. A property whose line is absent keeps its previous value. A
        /// matching line without '=' makes Substring throw. Lines are split on '\n' only, so a
        /// trailing '\r' makes the value differ from "1".
        /// </summary>
        protected void CheckResponse()
        {
            string[] sRespArray = sResponseData.Split('\n');
            string s1, s2, s3;
           
            foreach (string sLine in sRespArray)
            {
                if (sLine.IndexOf("expand_rwin ", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    s1 = sLine.Substring(sLine.IndexOf("=", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace("=", "");
                    if (s1 == "1") expand_rwin = true; else expand_rwin = false;
                }
                // Lines are handled in reply order. The user1 check below compares against shape
                // as updated so far, so a user1 line that comes before the shape line sees the
                // older shape value.
                if (sLine.IndexOf("shape ", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    s2 = sLine.Substring(sLine.IndexOf("=", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace("=", "");
                    if (s2 == "1") shape = true; else shape = false;
                }
                if (sLine.IndexOf("user1 ", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    s3 = sLine.Substring(sLine.IndexOf("=", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace("=", "");
                    // Keeps user1 equal to shape. When they differ, c_user1 sends another command,
                    // which replaces sResponseData and runs CheckResponse again on the new reply.
                    // The outer loop then carries on over its own array, which was already split
                    // from the earlier reply.
                    if (s3 == "1")
                    {
                        user1 = true;
                        if (!shape)
                        {
                            c_user1(false);
                        }
                    }
                    else
                    {
                        user1 = false;
                        if (shape)
                        {
                            c_user1(true);
                        }
                    }
                }
            }
        }

    }
    /// <summary>
    /// Manages the entries of the [iplist] section in user.ini. Writes go to the file first, then
    /// the endpoint is told to reload, and then the file is read back into sIplists.
    /// </summary>
    public class cfos_iplist : cfos
    {
        /// <summary>
        /// Replaced by each refresh with the values of every key line in [iplist]. It is empty if
        /// the file is missing.
        /// </summary>
        public List<string> sIplists;
        private string sfilepath = "";

        public cfos_iplist()
        {
            string sCfos_progData_dir = "";
            string sSubKey = @"SOFTWARE\cFos\cFosSpeed";

            RegistryKey subKey;
            RegistryKey rk = Registry.LocalMachine;

            // OpenSubKey returns null when the key is absent, and GetValue returns null when the
            // value is absent. Both cases fall through to the current-directory path. A value that
            // is not a string makes the cast throw.
            subKey = rk.OpenSubKey(sSubKey);
            if (subKey != null)
            {
                sCfos_progData_dir = (string)subKey.GetValue("program_data_dir");
            }
            if (sCfos_progData_dir != ""&& sCfos_progData_dir!=null)
            {
                // The directory is joined directly to "user.ini" with no separator, so the
                // registry value must already end in a path separator.
                sfilepath = string.Format("{0}user.ini", sCfos_progData_dir);
            }
            else
            {
                sfilepath = string.Format("{0}\\user.ini", Directory.GetCurrentDirectory());
            }
            refesh();
        }
        /// <summary>
        /// Must run after the file edit so that both the endpoint and sIplists see the new content.
        /// The command is escaped the same way as the others, with the space becoming %20.
        /// </summary>
        void c_reload_iplist()
        {
            cfos_webserver("reload -iplist");
            refesh();
        }
        void refesh()
        {
            sIplists=getKeyEX("iplist", "ipfilter", sfilepath);
        }
        /// <summary>
        /// Adds each string as "ipfilter=&lt;value&gt;". The file is rewritten once per item, and
        /// each insert goes right below the header, so ["a","b"] ends up as "ipfilter=b" above
        /// "ipfilter=a". Existing entries stay and duplicates are not checked. A null list throws
        /// at value.Count.
        /// </summary>
        public List<string> iplist_ex
        {
            set
            {
                for (int i = 0; i < value.Count; i++)
                {
                    addKeyEX("iplist", "ipfilter", value[i].ToString(), sfilepath);
                }
                c_reload_iplist();
            }
        }
        /// <summary>
        /// Assigning to this property has no effect. Entries are added through iplist_ex.
        /// </summary>
        public List<string> iplist
        {
            set
            {
                return;
            }
        }
        /// <summary>
        /// Removes every non-empty line of [iplist] but keeps the header and blank lines, then
        /// reloads so the endpoint and sIplists both reflect the emptied section.
        /// </summary>
        public void clear()
        {
            removeSectionAllKey("iplist", sfilepath);
            c_reload_iplist();
        }

    }
    /// <summary>
    /// Reads speed limits and maximum rates from the endpoint. A limit of -1 means "inf". A maximum
    /// of 0 means the endpoint reported "inf" or no reply was parsed.
    /// </summary>
    public class cfos_set : cfos
    {
        public long rx_limit { get; protected set; }
        public long tx_limit { get; protected set; }
        public long max_rx { get; protected set; }
        public long max_tx { get; protected set; }
        public cfos_set()
        {
            rx_limit = -1;
            tx_limit = -1;
            max_rx = 0;
            max_tx = 0;
            refresh();
        }
        public void refresh()
        {
            cfos_webserver("spd?set");
            CheckResponse();
        }
        /// <summary>
        /// A negative argument sends "inf", and 0 or more sends the number, so 0 sends "spd?set
        /// rx_limit 0". Unlike the switch setters in cfos_gset, no "-save" is added. Always returns
        /// true, and rx_limit holds the reported result.
        /// </summary>
        public bool c_rx_limit(long iRx_limit)
        {
            if (iRx_limit >= 0)
            {
                cfos_webserver("spd?set rx_limit " + iRx_limit); 
            }
            else
            {
                cfos_webserver("spd?set rx_limit inf"); 
            }
            CheckResponse();
            return true;
        }
        public bool c_tx_limit(long iTx_limit)
        {
            if (iTx_limit >= 0)
            {
                cfos_webserver("spd?set tx_limit " + iTx_limit);
            }
            else
            {
                cfos_webserver("spd?set tx_limit inf");
            }
            CheckResponse();
            return true;
        }
        /// <summary>
        /// Each name is matched anywhere in the line, not only at its start. The value is the text
        /// after the first '=', with spaces removed. "inf" in any case maps to the sentinel.
        /// Otherwise Convert.ToInt64 parses the value and throws FormatException for non-numeric
        /// text and OverflowException outside the long range. A line with no '=' passes the whole
        /// line to the parser, which then throws.
        /// </summary>
        protected void CheckResponse()
        {
            string[] sRespArray = sResponseData.Split('\n');
            string s1, s2,s3,s4;

            foreach (string sLine in sRespArray)
            {
                if (sLine.IndexOf("rx_limit ", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    s1 = sLine.Substring(sLine.IndexOf("=", StringComparison.InvariantCultureIgnoreCase) + 1).Replace(" ", string.Empty);
                    s1.ToLowerInvariant();
                    if (String.Compare(s1.ToUpperInvariant(), "INF", StringComparison.InvariantCultureIgnoreCase) != 0)
                        rx_limit = System.Convert.ToInt64(s1);
                    else rx_limit = -1;

                }
                if (sLine.IndexOf("tx_limit ", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    s2 =sLine.Substring(sLine.IndexOf("=", StringComparison.InvariantCultureIgnoreCase) + 1).Replace(" ", string.Empty);
                    if (String.Compare(s2.ToUpperInvariant(), "INF", StringComparison.InvariantCultureIgnoreCase) != 0)
                        tx_limit = System.Convert.ToInt64(s2);
                    else tx_limit = -1;
                }
                // "maxrx" and "maxtxraw" feed max_rx and max_tx. Their "inf" maps to 0, not -1, so
                // the two pairs of properties use different sentinels.
                if (sLine.IndexOf("maxrx ", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    s3 = sLine.Substring(sLine.IndexOf("=", StringComparison.InvariantCultureIgnoreCase) + 1).Replace(" ", string.Empty);
                    if (String.Compare(s3.ToUpperInvariant(), "INF", StringComparison.InvariantCultureIgnoreCase) != 0)
                        max_rx = System.Convert.ToInt64(s3);
                    else max_rx = 0;
                }
                if (sLine.IndexOf("maxtxraw ", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    s4 = sLine.Substring(sLine.IndexOf("=", StringComparison.InvariantCultureIgnoreCase) + 1).Replace(" ", string.Empty);
                    if (String.Compare(s4.ToUpperInvariant(), "INF", StringComparison.InvariantCultureIgnoreCase) != 0)
                        max_tx = System.Convert.ToInt64(s4);
                    else max_tx = 0;
                }
            }
        }      
    }
}
