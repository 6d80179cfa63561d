using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using PellaTia;
using Xunit;

namespace Program.Tests.PellaTia
{
    /// <summary>
    /// The phone remote's replies (UDP 26822), with the phone on 127.0.0.1.
    /// </summary>
    [Collection("PellaTia")]
    public class MobileRemoteTests
    {
        private static string Request(string In_Data)
        {
            // The socket is bound before Run_FN runs, so a receiver is already waiting when the
            // reply is sent. The 3 s timeout makes Receive throw rather than hang if no reply
            // comes.
            using (UdpClient Phone = new UdpClient(new IPEndPoint(IPAddress.Loopback, CBaseData.CommunicationPort)))
            {
                Phone.Client.ReceiveTimeout = 3000;
                CBaseFN.Run_FN(new Struct_RequestData() { RemoteHostIP = "127.0.0.1", Data = In_Data });
                IPEndPoint From = null;
                return Encoding.UTF8.GetString(Phone.Receive(ref From));
            }
        }

        [Fact]
        public void Requests_AreAnsweredOrRefused()
        {
            // ID is reset because a pairing left by another test would otherwise carry over.
            CBaseData.ID = "";
            CBaseData.MachineName = "PC1";
            Assert.StartsWith("A101##", Request("A101#x#107"));
            // The app's version is checked against the mobile requirement (107).
            Assert.Equal("A901", Request("A101#x#106"));
            Assert.Equal("A901", Request("A1"));
            Assert.Equal("A902", Request("A999#x#107"));
            Assert.Equal("A903", Request("A101#x#abc"));
        }

        [Fact]
        public void Pairing_GivesAnIdThatTheKeepAliveAndUnpairUse()
        {
            CBaseData.ID = "";
            // The reply's second field is the new ID, which must be 32 hex digits.
            string[] Paired = Request("A201#x#107").Split('#');
            Assert.Equal("A201", Paired[0]);
            Assert.Matches("^[0-9A-Fa-f]{32}$", Paired[1]);
            Assert.StartsWith("A202#" + Paired[1] + "#", Request("A202#" + Paired[1] + "#107"));

            // Unpairing is sent without waiting for a reply. The check is that it clears the
            // stored ID.
            CBaseFN.Run_FN(new Struct_RequestData() { RemoteHostIP = "127.0.0.1", Data = "A203#" + Paired[1] + "#107" });
            Assert.Equal("", CBaseData.ID);
        }
    }
}
