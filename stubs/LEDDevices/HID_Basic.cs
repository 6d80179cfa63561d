// Stand-in for the HID library (MsiHid.dll): devices named in LEDDevices.ini, each with a feature-report memory that a read request (SetFeature 0x04 0xA1) and its reply (GetFeature) reach.
using System;
using System.Collections.Generic;
using System.IO;

namespace PelravelHid
{
    public static class HID_Basic
    {
        /// <summary>
        /// Memory of each opened device, by vendor and product ID. It starts from the file
        /// "VVVV_PPPP.bin" beside the program when there is one, else zeroed.
        /// </summary>
        private static Dictionary<uint, byte[]> DeviceMemory = new Dictionary<uint, byte[]>();
        private static List<uint> Handles = new List<uint>();
        /// <summary>
        /// The address and length of the last read request of each device; any handle of the
        /// device may read the reply.
        /// </summary>
        private static Dictionary<uint, int[]> PendingRead = new Dictionary<uint, int[]>();

        /// <summary>
        /// 1 when the device is present, 0 when not.
        /// </summary>
        public static int IsDeviceConnect(ushort VID, ushort PID, ushort MI, ushort COL)
        {
            return MysticLight2.LEDDeviceSettings.HasHID(VID, PID) ? 1 : 0;
        }

        /// <summary>
        /// A handle of the device, IntPtr.Zero when it is not present.
        /// </summary>
        public static IntPtr openMyDevice(ushort VID, ushort PID, int MI, int COL, int Index)
        {
            if (IsDeviceConnect(VID, PID, (ushort)MI, (ushort)COL) != 1)
                return IntPtr.Zero;
            uint key = ((uint)VID << 16) | PID;
            if (!DeviceMemory.ContainsKey(key))
            {
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, String.Format("{0:X4}_{1:X4}.bin", VID, PID));
                byte[] memory = new byte[0x10100];
                if (File.Exists(file))
                {
                    byte[] content = File.ReadAllBytes(file);
                    Array.Copy(content, memory, Math.Min(content.Length, memory.Length));
                }
                DeviceMemory[key] = memory;
            }
            Handles.Add(key);
            return new IntPtr(Handles.Count);
        }

        /// <summary>
        /// Report 0x04 0xA1: bytes 2-3 give the address (low, high), byte 4 the length of the next
        /// read.
        /// </summary>
        public static bool SetFeature(IntPtr Handle, byte[] Data, int Length)
        {
            int h = Handle.ToInt32();
            if (h < 1 || h > Handles.Count || Data == null || Length < 5)
                return false;
            if (Data[0] != 0x04 || Data[1] != 0xA1)
                return false;
            PendingRead[Handles[h - 1]] = new int[] { Data[2] | (Data[3] << 8), Data[4] };
            return true;
        }

        /// <summary>
        /// Answers the last read request of the device: the memory from its address follows the
        /// 8-byte header.
        /// </summary>
        public static bool GetFeature(IntPtr Handle, byte[] Data, int Length)
        {
            int h = Handle.ToInt32();
            if (h < 1 || h > Handles.Count || Data == null || !PendingRead.ContainsKey(Handles[h - 1]))
                return false;
            byte[] memory = DeviceMemory[Handles[h - 1]];
            int[] request = PendingRead[Handles[h - 1]];
            int count = Math.Min(request[1], Math.Min(Length, Data.Length) - 8);
            Array.Copy(memory, request[0], Data, 8, Math.Max(0, count));
            return true;
        }
    }
}
