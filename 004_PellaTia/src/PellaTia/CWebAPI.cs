/*
 * Runs a small HTTP API on a background thread that lets local clients read and change LED
 * settings held in CLEDParser.List_PartItem. StartHostServer prepares registry values and the
 * message table, then starts a thread running BindServer. BindServer listens on localhost and on
 * each address in CBaseData.LocalAddress, and hands each request to ParseRequest one at a time.
 * ParseRequest reads commands from the URL path and answers with JSON built by JSONSerializer
 * through one of the SendResponse overloads; after a Set request it saves the data and writes SDK
 * flags to the registry. StopHostServer clears the shared IsRunning flag and stops the listener to
 * end that loop, and CWebAPI_Log appends errors to a size-capped text file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

using System.Net;
using System.Net.NetworkInformation;

using System.Runtime.Serialization.Json;

using System.Threading;

using System.IO;

using Microsoft.Win32;
using SyncData;

namespace PellaTia
{
    /// <summary>
    /// All state is static, so there is one server per process; ServerPort, HostServer and
    /// IsRunning are shared between the caller of StartHostServer and StopHostServer and the
    /// listener thread.
    /// </summary>
    public static class CWebAPI
    {
        /// <summary>
        /// Written to the registry under WebAPI only when no version value exists there yet, so an
        /// existing value is left unchanged.
        /// </summary>
        private static string WebAPI_Version = "1.0.0.1";
        private static Thread Thread_HostServer = null;
        /// <summary>
        /// Created once and reused, so each StartHostServer call wraps the same BindServer delegate
        /// in a new Thread.
        /// </summary>
        private static ThreadStart ThreadStart_HostServer = null;
        /// <summary>
        /// Built by BindServer and replaced on every rebind after a port change; set to null by
        /// StopHostServer.
        /// </summary>
        private static HttpListener HostServer = null;
        /// <summary>
        /// Default port, used and saved to the registry only when the WebAPI key has no ServerPort
        /// value; SetServerPort can change it while running.
        /// </summary>
        private static int ServerPort = 26820;
        /// <summary>
        /// Keeps the BindServer loop going; cleared by StopHostServer or by any exception in the
        /// loop, and set again each time BindServer starts.
        /// </summary>
        internal static bool IsRunning = true;

        /// <summary>
        /// Maps each return code to its message text; filled in StartHostServer, and every code
        /// passed to the SendResponse overload must be a key here or the lookup throws.
        /// </summary>
        private static Dictionary<int, string> Dictionary_Message = new Dictionary<int, string>();
        /// <summary>
        /// Accepted DeviceType values; GetPartItemTypeInfo maps each one to a range of part items.
        /// </summary>
        private static List<string> SupportDeviceType = new List<string>() { "PELRAVEL_MB", "PELRAVEL_VGA", "PELRAVEL_KEYBOARD", "PELRAVEL_MOUSE", "PELRAVEL_HEADSET" };
        /// <summary>
        /// Every request key must be in this list; DeviceType and DeviceIndex pick the device,
        /// names starting with Get read data and names starting with Set change it.
        /// </summary>
        private static List<string> SupportAction = new List<string>() { "DeviceType", "DeviceIndex", "GetDeviceInfo", "GetStyleInfo", "SetStyleID", "SetColor", "SetBright", "SetSpeed", "SetPW", "SetServerPort" };

        /// <summary>
        /// Must run before the listener starts, because it loads ServerPort and fills
        /// Dictionary_Message, and the listener thread reads both.
        /// </summary>
        public static void StartHostServer()
        {
            // Registry initialization
            if (!CRegistry.IsKeyExist(@"WebAPI"))
                CRegistry.CreateSubKey(@"", "WebAPI");

            if (!CRegistry.IsKeyNameExist(@"WebAPI", @"WebAPI Version"))
                CRegistry.SetKeyValue(@"WebAPI", @"WebAPI Version", WebAPI_Version, RegistryValueKind.String);

            // A stored port takes priority over the default; if none is stored, the default is
            // saved so later runs read the same value.
            if (CRegistry.IsKeyNameExist(@"WebAPI", @"ServerPort"))
                ServerPort = CRegistry.GetKeyIntValue(@"WebAPI", @"ServerPort");
            else
                CRegistry.SetKeyValue(@"WebAPI", @"ServerPort", ServerPort, RegistryValueKind.DWord);

            // The thread starts only for ports 1 to 65534 that no active TCP connection is using;
            // otherwise the port is just logged.
            if (ServerPort > 0 && ServerPort < 65535 && CheckServerPort(ServerPort))
            {
                Dictionary_Message.Clear();
                Dictionary_Message.Add(-1, "Access denied.");
                Dictionary_Message.Add(0, "Request is completed.");
                // The %s is replaced by the text passed to SendResponse, e.g. code -101 with " :
                // Foo=1" reads "The parameter value is not valid : Foo=1"; with the default empty
                // text the marker simply disappears.
                Dictionary_Message.Add(-101, "The parameter value is not valid%s");
                Dictionary_Message.Add(-102, "The device is not found.");
                Dictionary_Message.Add(-103, "Requested feature is not supported in the selected LED.");

                if (ThreadStart_HostServer == null)
                    ThreadStart_HostServer = new ThreadStart(BindServer);
                // A new Thread is made on each start, because a Thread object that has finished
                // cannot be started again.
                Thread_HostServer = new Thread(ThreadStart_HostServer);
                Thread_HostServer.Start();
            }
            else
                CWebAPI_Log.PrintLog("Web API ServerPort : " + ServerPort + " (This Port is not availabled)");
        }
        /// <summary>
        /// Returns true when no active TCP connection reported by IPGlobalProperties has Port as
        /// its local port, e.g. 26820 is refused while any such connection uses it locally.
        /// </summary>
        private static bool CheckServerPort(int Port)
        {
            IPGlobalProperties iPGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();

            List<TcpConnectionInformation> List_TcpConnectionInformation = iPGlobalProperties.GetActiveTcpConnections().ToList();
            return (List_TcpConnectionInformation.FindIndex(x => x.LocalEndPoint.Port.Equals(Port)) > -1) ? false : true;
        }
        /// <summary>
        /// IsRunning is cleared first, so the listener loop ends rather than waiting for another
        /// request once the stop interrupts GetContext.
        /// </summary>
        public static void StopHostServer()
        {
            IsRunning = false;
            if (HostServer != null)
            {
                // The firewall rule for ServerPort is removed only when the listener was still
                // listening.
                if(HostServer.IsListening)
                {
                    // Stopping the listener makes a pending GetContext on the server thread throw,
                    // and the catch in BindServer turns that into the end of its loop.
                    HostServer.Stop();
                    HostServer.Close();
                    HostServer = null;

                    CNetwork.Firewall(false, "Mystic Light Web API Server", ServerPort, "tcp");
                }
            }

            if (Thread_HostServer != null && Thread_HostServer.IsAlive)
            {
                // Interrupt wakes the server thread if it is blocked in a wait, sleep or join; the
                // Join that follows is on the calling thread itself, so it just blocks the caller
                // for about a second.
                Thread_HostServer.Interrupt();
                Thread.CurrentThread.Join(1000);
            }
            Thread_HostServer = null;
        }
        /// <summary>
        /// Runs on the server thread, and runs again on that same thread after a SetServerPort
        /// change; it builds a new listener for the current ServerPort and serves requests until
        /// IsRunning turns false.
        /// </summary>
        internal static void BindServer()
        {
            IsRunning = true;

            HostServer = new HttpListener();
            HostServer.Prefixes.Clear();
            HostServer.Prefixes.Add("http://localhost:" + ServerPort + @"/");
            foreach(string LocalIP in CBaseData.LocalAddress)
                HostServer.Prefixes.Add(string.Format(@"http://{0}:{1}/", LocalIP, ServerPort));

            // The firewall rule always uses ServerPort; it is opened here before Start and closed
            // by StopHostServer or by the SetServerPort path.
            CNetwork.Firewall(true, "Mystic Light Web API Server", ServerPort, "tcp");

            HostServer.Start();
            HostServer.AuthenticationSchemes = AuthenticationSchemes.Anonymous;
            // Write errors to a client that has gone away are not raised, so one dropped client
            // does not end the loop through the catch below.
            HostServer.IgnoreWriteExceptions = true;

            HttpListenerContext context;
            // Requests are served one at a time: the next GetContext is called only after
            // ParseRequest has sent its reply.
            while (IsRunning)
            {
                try
                {
                    context = HostServer.GetContext();
                    ParseRequest(context.Request, context.Response);
                }
                catch(Exception e)
                {
                    // Any exception, including the one caused by stopping the listener, is logged
                    // and ends the loop, after which the thread exits.
                    Console.WriteLine(e.Message);
                    CWebAPI_Log.PrintLog(e.Message);
                    IsRunning = false;
                }
            }
        }
        /// <summary>
        /// Sends an already serialized body, such as a JSON list, as UTF-8 with its exact byte
        /// length, then closes the response.
        /// </summary>
        private static void SendResponse(HttpListenerResponse HttpResponse, string ResponseString)
        {
            using (Stream outputStream = HttpResponse.OutputStream)
            {
                byte[] ResponseByte = Encoding.UTF8.GetBytes(ResponseString);
                HttpResponse.ContentLength64 = ResponseByte.Length;
                outputStream.Write(ResponseByte, 0, ResponseByte.Length);
            }
            HttpResponse.Close();
        }
        /// <summary>
        /// Wraps ReturnCode and its message from the table, with %s replaced by ReplaceStr, in an
        /// SDK_Message, serializes it to JSON and sends it the same way as the other overload.
        /// </summary>
        private static void SendResponse(HttpListenerResponse HttpResponse, int ReturnCode, string ReplaceStr = "")
        {
            using (Stream outputStream = HttpResponse.OutputStream)
            {
                byte[] ResponseByte = Encoding.UTF8.GetBytes(JSONSerializer<SDK_Message>(new SDK_Message(ReturnCode, Dictionary_Message[ReturnCode].Replace("%s", ReplaceStr))));
                HttpResponse.ContentLength64 = ResponseByte.Length;
                outputStream.Write(ResponseByte, 0, ResponseByte.Length);
            }
            HttpResponse.Close();
        }
        /// <summary>
        /// Commands come from the URL path, not the query string: the leading slash is dropped and
        /// the rest is split on '&amp;' into key=value pairs, e.g.
        /// /DeviceType=PELRAVEL_MB&amp;DeviceIndex=0&amp;SetBright=5. Each path through the method
        /// sends exactly one reply, and most failures return right after sending it.
        /// </summary>
        private static void ParseRequest(HttpListenerRequest HttpRequest, HttpListenerResponse HttpResponse)
        {
            string URL = HttpRequest.Url.LocalPath;
            if (URL.IndexOf("/") == 0)
                URL = URL.Remove(0, 1);
            
            // An empty path or a favicon request gets -1 Access denied.
            if(string.IsNullOrWhiteSpace(URL) || URL.Equals("favicon.ico"))
            {
                SendResponse(HttpResponse, -1);
                return;
            }

            string[] URL_Actions = URL.Split('&');
            string[] URL_Action = null;

            List<string> List_Action = new List<string>();
            List<string> List_Data = new List<string>();

            string DeviceType = "";
            // DeviceIndex stays -1 when it is absent; FocusID becomes an absolute index into
            // CLEDParser.List_PartItem only when DeviceType is given together with a DeviceIndex
            // inside that type's range.
            int DeviceIndex = -1;
            int FocusID = -1;

            // Holds the start index, item count and end index from GetPartItemTypeInfo; -1 in the
            // first slot means no part was found.
            int[] ItemInfo = new int[] { -1, 0, 0 };            
            int iStyleCurID = -1;
            int iBright = 0;
            int iSpeed = 0;
            int iPortNum = 0;
            // 0 means success; once it becomes non-zero, the Set loop stops applying further
            // actions.
            int ReturnCode = 0;

            for (int i = 0; i < URL_Actions.Length; i++)
            {
                URL_Action = URL_Actions[i].Split('=');
                // Unknown keys fail with -101 and the offending pair in the message; the key is
                // the text before the first '=', and any text after a second '=' is ignored.
                if(SupportAction.FindIndex(x => x.Equals(URL_Action[0])) == -1)
                {
                    SendResponse(HttpResponse, -101, " : " + URL_Actions[i]);
                    return;
                }
                // A key given twice is rejected, so List_Action and List_Data hold each action
                // once, at matching positions.
                if(List_Action.FindIndex(x => x.Equals(URL_Action[0])) > -1)
                {
                    SendResponse(HttpResponse, -101, " : " + URL_Actions[i]);
                    return;
                }

                if(URL_Action[0].Equals("DeviceType"))
                {
                    // An unknown or missing device type is reported as -102 rather than -101.
                    if (URL_Action.Length > 1 && SupportDeviceType.IndexOf(URL_Action[1]) > -1)
                        DeviceType = URL_Action[1];
                    else
                    {
                        SendResponse(HttpResponse, -102);
                        return;
                    }
                }
                else if(URL_Action[0].Equals("DeviceIndex"))
                {
                    // DeviceIndex must be a non-negative integer; its upper bound is checked later
                    // against the type's range.
                    if (URL_Action.Length < 2 || !int.TryParse(URL_Action[1], NumberStyles.Integer, CBaseData.CultureInfoUS, out DeviceIndex) || DeviceIndex < 0)
                    {
                        SendResponse(HttpResponse, -102);
                        return;
                    }
                }

                // Keys without '=' get an empty value, and the Get actions require exactly that.
                List_Action.Add(URL_Action[0]);
                if (URL_Action.Length > 1)
                    List_Data.Add(URL_Action[1]);
                else
                    List_Data.Add("");
            }
            // && binds tighter than ||, so this refuses a mix of Get and Set actions, or more than
            // one Get; several Set actions in one request are allowed.
            if (List_Action.FindAll(x => x.IndexOf("Get") == 0).Count > 0 && List_Action.FindAll(x => x.IndexOf("Set") == 0).Count > 0 || List_Action.FindAll(x => x.IndexOf("Get") == 0).Count > 1)
                SendResponse(HttpResponse, -101);
            else
            {
                if(!string.IsNullOrWhiteSpace(DeviceType))
                {
                    // The type must have at least one part. FocusID is set only when the index
                    // fits, e.g. start 3 and count 2 give end 5, so DeviceIndex 1 gives FocusID 4
                    // while DeviceIndex 2 leaves it at -1.
                    ItemInfo = GetPartItemTypeInfo(DeviceType);
                    if (ItemInfo[0] > -1)
                    {
                        if (DeviceIndex > -1 && ItemInfo[0] + DeviceIndex < ItemInfo[2])
                            FocusID = ItemInfo[0] + DeviceIndex;
                    }
                    else
                    {
                        SendResponse(HttpResponse, -103);
                        return;
                    }
                }

                // At most one Get can be present here, and GetDeviceInfo is checked before
                // GetStyleInfo; Set actions are handled only when neither Get is present.
                int iGetDevice = List_Action.IndexOf("GetDeviceInfo");
                int iGetStyle = List_Action.IndexOf("GetStyleInfo");
                int iSetServerPort = List_Action.IndexOf("SetServerPort");
                

                if (iGetDevice > -1)
                {
                    // GetDeviceInfo must carry no value, as in GetDeviceInfo or GetDeviceInfo=;
                    // any value gets -101.
                    if(string.IsNullOrWhiteSpace(List_Data[iGetDevice]))
                    {
                        List<SDK_DeviceInfo> List_DeviceInfo = new List<SDK_DeviceInfo>();
                        // Without DeviceType, every supported type that has parts is listed, each
                        // item with its index inside its own type.
                        if (string.IsNullOrWhiteSpace(DeviceType))
                        {
                            for (int i = 0; i < SupportDeviceType.Count; i++)
                            {
                                ItemInfo = GetPartItemTypeInfo(SupportDeviceType[i]);

                                if (ItemInfo[0] > -1)
                                {
                                    for (int j = 0; j < ItemInfo[1]; j++)
                                        List_DeviceInfo.Add(GetDeviceInfo(SupportDeviceType[i], ItemInfo, j));
                                }
                            }
                        }
                        else
                        {
                            // With DeviceType but no DeviceIndex, all items of that type are
                            // returned; with an index, only that item is returned, or -102 if the
                            // index lies past the type's range.
                            if(DeviceIndex == -1)
                            {
                                for (int i = 0; i < ItemInfo[1]; i++)
                                    List_DeviceInfo.Add(GetDeviceInfo(DeviceType, ItemInfo, i));
                            }
                            else
                            {
                                if (ItemInfo[0] + DeviceIndex < ItemInfo[2])
                                    List_DeviceInfo.Add(GetDeviceInfo(DeviceType, ItemInfo, DeviceIndex));
                                else
                                {
                                    SendResponse(HttpResponse, -102);
                                    return;
                                }
                            }
                        }

                        // An empty result, e.g. when no supported type has parts, is reported as
                        // -102 instead of an empty JSON list.
                        if (List_DeviceInfo.Count > 0)
                        {
                            SendResponse(HttpResponse, JSONSerializer<List<SDK_DeviceInfo>>(List_DeviceInfo));

                        }
                        else
                        {
                            SendResponse(HttpResponse, -102);
                        }
                    }
                    else
                    {
                        SendResponse(HttpResponse, -101);
                    }
                }
                else if (iGetStyle > -1)
                {
                    if(string.IsNullOrWhiteSpace(List_Data[iGetStyle]))
                    {
                        List<SDK_StyleInfo> List_StyleInfo = new List<SDK_StyleInfo>();
                        // Styles come from the shared CBaseData.Dictionary_Style and not from any
                        // device, so DeviceType has no effect here.
                        foreach (KeyValuePair<int, string> Data in CBaseData.Dictionary_Style)
                            List_StyleInfo.Add(new SDK_StyleInfo(Data.Key, Data.Value));

                        if (List_StyleInfo.Count > 0)
                        {
                            // The emptiness test runs before style ID 0 is removed, so a
                            // dictionary holding only ID 0 yields an empty JSON list.
                            List_StyleInfo.RemoveAll(x => x.ID == 0);

                            SendResponse(HttpResponse, JSONSerializer<List<SDK_StyleInfo>>(List_StyleInfo));
                        }
                        else
                        {
                            SendResponse(HttpResponse, -103);
                        }
                    }
                    else
                    {
                        SendResponse(HttpResponse, -101);
                    }
                }
                else
                {
                    // When SetServerPort is present, no other Set action in the same request is
                    // applied.
                    if (iSetServerPort > -1)
                    {
                        if (int.TryParse(List_Data[iSetServerPort], NumberStyles.Integer, CBaseData.CultureInfoUS, out iPortNum))
                        {
                            // Asking for the current port succeeds without changing anything.
                            if (iPortNum == ServerPort)
                            {
                                ReturnCode = 0;
                            }
                            else
                            {
                                // The new port must be 1 to 65535 and must not be used by any
                                // active TCP connection, as judged by CheckServerPort.
                                if (iPortNum > 0 && iPortNum < 65536 && CheckServerPort(iPortNum))
                                {
                                    // The success reply is sent before the listener is closed,
                                    // because it goes out through this listener.
                                    SendResponse(HttpResponse, 0, ".");

                                    // The old port's firewall rule is removed, the new port is
                                    // saved for later starts, and the listener is closed.
                                    // BindServer then runs on this same thread with a new listener
                                    // and returns only when that loop ends, after which this
                                    // method returns without the save steps below.
                                    CNetwork.Firewall(false, "Mystic Light Web API Server", ServerPort, "tcp");

                                    ServerPort = iPortNum;
                                    CRegistry.SetKeyValue(@"WebAPI", @"ServerPort", ServerPort, RegistryValueKind.DWord);
                                    HostServer.Stop();
                                    HostServer.Close();
                                    Thread.CurrentThread.Join(500);
                                    BindServer();
                                    return;
                                }
                                else
                                    ReturnCode = -101;
                            }
                        }
                        else
                            ReturnCode = -101;
                    }
                    else
                    {
                        // Set actions need a valid target: DeviceType, DeviceIndex and an in-range
                        // FocusID, or the reply is -102.
                        if (!string.IsNullOrWhiteSpace(DeviceType) && DeviceIndex > -1 && FocusID > -1)
                        {

                            // Actions run in request order; after the first failure later ones are
                            // skipped, but changes already made stay, e.g. SetBright=5&SetSpeed=99
                            // keeps brightness 5 when 99 exceeds the speed maximum. Keys with no
                            // case below, such as DeviceType, pass through unchanged.
                            for (int i = 0; i < List_Action.Count; i++)
                            {
                                if (ReturnCode == 0)
                                {
                                    switch (List_Action[i])
                                    {
                                        case "SetColor":
                                            // Color is accepted only for parts whose Filter_Device
                                            // is 1 and whose first Chipest entry is not A_LED1;
                                            // other parts get -103.
                                            if (CLEDParser.List_PartItem[FocusID].Filter_Device == 1 && CLEDParser.List_PartItem[FocusID].Chipest[0] != EnumChipest.A_LED1)
                                            {
                                                // The value must be three comma-separated bytes,
                                                // e.g. SetColor=255,128,0; any other count, or a
                                                // channel outside 0 to 255, gives -103.
                                                string[] RGBStr = List_Data[i].Split(',');
                                                if (RGBStr.Length == 3)
                                                {
                                                    byte[] RGB = new byte[3];
                                                    for (int j = 0; j < 3; j++)
                                                    {
                                                        if (byte.TryParse(RGBStr[j], NumberStyles.Integer, CBaseData.CultureInfoUS, out byte iColor))
                                                        {
                                                            // For PELRAVEL_Cable1 parts each channel is forced
                                                            // to full or off, e.g. 10,0,200 becomes 255,0,255.
                                                            if (CLEDParser.List_PartItem[FocusID].DeviceName[0] == EnumDeviceName.PELRAVEL_Cable1)
                                                                RGB[j] = iColor > 0 ? byte.MaxValue : byte.MinValue;
                                                            else
                                                                RGB[j] = iColor;
                                                        }
                                                        else
                                                        {
                                                            ReturnCode = -103;
                                                            break;
                                                        }
                                                    }
                                                    // RGBValue is replaced only when all three channels
                                                    // parsed, so a bad channel leaves the old color in
                                                    // place.
                                                    if (ReturnCode == 0)
                                                        CLEDParser.List_PartItem[FocusID].RGBValue = new byte[] { RGB[0], RGB[1], RGB[2] };
                                                }
                                                else
                                                    ReturnCode = -103;
                                            }
                                            else
                                                ReturnCode = -103;
                                            break;
                                        case "SetStyleID":
                                            // The request gives a style ID, which is turned into
                                            // its position in the part's StyleID list, e.g. list
                                            // 0,5,9 and SetStyleID=9 give StyleSelectIndex 2; a
                                            // negative ID or one not in the list gives -103.
                                            if (int.TryParse(List_Data[i], NumberStyles.Integer, CBaseData.CultureInfoUS, out iStyleCurID))
                                            {
                                                if (iStyleCurID >= 0)
                                                    iStyleCurID = CLEDParser.List_PartItem[FocusID].StyleID.FindIndex(x => x == iStyleCurID);
                                                else
                                                    iStyleCurID = -1;

                                                if (iStyleCurID > -1)
                                                    CLEDParser.List_PartItem[FocusID].StyleSelectIndex = iStyleCurID;
                                                else
                                                    ReturnCode = -103;
                                            }
                                            else
                                                ReturnCode = -103;
                                            break;
                                        case "SetBright":
                                            if (int.TryParse(List_Data[i], NumberStyles.Integer, CBaseData.CultureInfoUS, out iBright))
                                            {
                                                // Brightness[0] holds the maximum and Brightness[1]
                                                // the current value; the new value must be from 1 up
                                                // to that maximum.
                                                if (iBright > 0 && iBright <= CLEDParser.List_PartItem[FocusID].Brightness[0])
                                                    CLEDParser.List_PartItem[FocusID].Brightness[1] = iBright;
                                                else
                                                    ReturnCode = -103;
                                            }
                                            else
                                                ReturnCode = -103;
                                            break;
                                        case "SetSpeed":
                                            if (int.TryParse(List_Data[i], NumberStyles.Integer, CBaseData.CultureInfoUS, out iSpeed))
                                            {
                                                // The same rule as brightness, with Speed[0] as the
                                                // maximum and Speed[1] as the current value.
                                                if (iSpeed > 0 && iSpeed <= CLEDParser.List_PartItem[FocusID].Speed[0])
                                                    CLEDParser.List_PartItem[FocusID].Speed[1] = iSpeed;
                                                else
                                                    ReturnCode = -103;
                                            }
                                            else
                                                ReturnCode = -103;
                                            break;
                                    }
                                }
                            }
                        }
                        else
                            ReturnCode = -102;
                    }

                    // The reply goes out first; the save steps below run whatever ReturnCode is,
                    // including -102 and failed actions.
                    SendResponse(HttpResponse, ReturnCode, ".");

                    // The focus list is reset to this request's FocusID, which is -1 when no
                    // device was targeted, before SaveData writes the part data.
                    CLEDParser.List_FocusIndex.Clear();
                    CLEDParser.List_FocusIndex.Add(FocusID);
                    CLEDParser.SaveData(true);
                    // SettingFlag and SettingInfo under SDK are written after every Set request
                    // that reaches this point.
                    CRegistry.SetKeyValue(@"SDK", @"SettingFlag", @"2", RegistryValueKind.String);
                    CRegistry.SetKeyValue(@"SDK", @"SettingInfo", @"1", RegistryValueKind.String);
                }
            }
        }
        // ItemType Index Max
        private static int[] GetPartItemTypeInfo(string ItemType)
        {
            // Returns the start index, item count and end index (start plus count) for ItemType in
            // CLEDParser.List_PartItem; callers treat start to end-1 as that type's items, so
            // those parts are expected to sit next to each other.
            int[] ValueBuffer = new int[3];
            switch (ItemType)
            {
                // The start is the first part whose ItemType begins with the type's code;
                // keyboard, mouse and headset also need PELRAVEL in the upper-cased ShowName. An
                // ItemType outside these cases leaves the start at 0, and ParseRequest passes only
                // SupportDeviceType values.
                case "PELRAVEL_MB":
                    ValueBuffer[0] = CLEDParser.List_PartItem.FindIndex(x => x.ItemType.IndexOf("M0") == 0);
                    break;
                case "PELRAVEL_VGA":
                    ValueBuffer[0] = CLEDParser.List_PartItem.FindIndex(x => x.ItemType.IndexOf("V0") == 0 || x.ItemType.IndexOf("SV") == 0);
                    break;
                case "PELRAVEL_KEYBOARD":
                    ValueBuffer[0] = CLEDParser.List_PartItem.FindIndex(x => x.ItemType.IndexOf("T06") == 0 && x.ShowName.ToUpper().IndexOf("PELRAVEL") > -1);
                    break;
                case "PELRAVEL_MOUSE":
                    ValueBuffer[0] = CLEDParser.List_PartItem.FindIndex(x => x.ItemType.IndexOf("T07") == 0 && x.ShowName.ToUpper().IndexOf("PELRAVEL") > -1);
                    break;
                case "PELRAVEL_HEADSET":
                    ValueBuffer[0] = CLEDParser.List_PartItem.FindIndex(x => x.ItemType.IndexOf("T08") == 0 && x.ShowName.ToUpper().IndexOf("PELRAVEL") > -1);
                    break;
            }

            // When nothing matched, the start is -1 and the count and end stay 0.
            if (ValueBuffer[0] > -1)
            {
                // For VGA the count covers every part whose ItemType contains V0 or SV anywhere;
                // other types count parts whose ItemType equals the first match's, e.g. start 3
                // with three equal items gives count 3 and end 6.
                if (ItemType.Equals("PELRAVEL_VGA"))
                    ValueBuffer[1] = CLEDParser.List_PartItem.FindAll(x => x.ItemType.IndexOf("V0")>-1 || x.ItemType.IndexOf("SV") > -1).Count;
                else
                    ValueBuffer[1] = CLEDParser.List_PartItem.FindAll(delegate (PartItem x) { return x.ItemType.Equals(CLEDParser.List_PartItem[ValueBuffer[0]].ItemType); }).Count;
                ValueBuffer[2] = ValueBuffer[0] + ValueBuffer[1];
            }
            return ValueBuffer;
        }

        /// <summary>
        /// Index is relative to the type's start, so CurIndex is ItemInfo[0] + Index, and the
        /// caller must keep it below ItemInfo[2]. The style IDs are copied into a new list,
        /// StyleCurID is the ID at StyleSelectIndex rather than the index itself, and DeviceCounts
        /// is the type's item count.
        /// </summary>
        public static SDK_DeviceInfo GetDeviceInfo(string DeviceType, int[] ItemInfo, int Index)
        {
            List<int> List_StyleID = new List<int>();
            int CurIndex = ItemInfo[0] + Index;
            for (int i = 0; i < CLEDParser.List_PartItem[CurIndex].StyleID.Count; i++)
                List_StyleID.Add(CLEDParser.List_PartItem[CurIndex].StyleID[i]);
            return new SDK_DeviceInfo(DeviceType, ItemInfo[1], new SDK_DeviceData(
                                                                 CLEDParser.List_PartItem[CurIndex].ShowName,
                                                                 Index,
                                                                 List_StyleID,
                                                                 CLEDParser.List_PartItem[CurIndex].StyleID[CLEDParser.List_PartItem[CurIndex].StyleSelectIndex],
                                                                 CLEDParser.List_PartItem[CurIndex].RGBValue,
                                                                 CLEDParser.List_PartItem[CurIndex].Brightness[0],
                                                                 CLEDParser.List_PartItem[CurIndex].Brightness[1],
                                                                 CLEDParser.List_PartItem[CurIndex].Speed[0],
                                                                 CLEDParser.List_PartItem[CurIndex].Speed[1]));
        }
        /// <summary>
        /// Serializes t with the DataContract JSON serializer for the declared type T and returns
        /// the UTF-8 text; every response body is built here.
        /// </summary>
        public static string JSONSerializer<T>(T t)
        {
            string ResultStr = "";
            using (MemoryStream memoryStream = new MemoryStream())
            {
                DataContractJsonSerializer dataContractJsonSerializer = new DataContractJsonSerializer(typeof(T));
                dataContractJsonSerializer.WriteObject(memoryStream, t);
                ResultStr = Encoding.UTF8.GetString(memoryStream.ToArray());
            }
            return ResultStr;
        }
        /// <summary>
        /// The inverse of JSONSerializer; input that is not valid JSON for T makes ReadObject
        /// throw, and this method does not catch it.
        /// </summary>
        public static T JSONDeSerializer<T>(string JSONString)
        {
            T ResultType;
            using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(JSONString)))
            {
                DataContractJsonSerializer dataContractJsonSerializer = new DataContractJsonSerializer(typeof(T));
                ResultType = (T)dataContractJsonSerializer.ReadObject(memoryStream);
            }
            return ResultType;
        }
    }

    /// <summary>
    /// Appends timestamped lines to a log file under CBaseData.CurrentWorkPath; CWebAPI writes
    /// start and listener errors here.
    /// </summary>
    internal static class CWebAPI_Log
    {
        /// <summary>
        /// The path is fixed when the class is first used.
        /// </summary>
        private static string Log_FilePath = CBaseData.CurrentWorkPath + @"Log\\WebAPI_Log.txt";
        // 5MB
        private static int Log_MaxSize = 5242880;

        /// <summary>
        /// A file over 5242880 bytes (5 × 1024 × 1024) is deleted before writing, so the log
        /// restarts from empty. The size is checked only before each write, so the file can pass
        /// the limit by one line. Any failure, such as a missing Log folder, is swallowed.
        /// </summary>
        internal static void PrintLog(string In_Content)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(Log_FilePath);
                if (fileInfo.Exists)
                {
                    if (fileInfo.Length > Log_MaxSize)
                        fileInfo.Delete();
                }

                using (StreamWriter StreamWriter = new StreamWriter(Log_FilePath, true, Encoding.UTF8))
                {
                    // Each line is the local time in the current culture's default format, six
                    // spaces, then the content.
                    StreamWriter.WriteLine(string.Format("{0}      {1}", DateTime.Now.ToLocalTime().ToString(), In_Content));
                    StreamWriter.Flush();
                }
            }
            catch { }
        }
    }
}
