/*
 * Finds serial ports through WMI whose PNP device id contains a fixed VID/PID string, opens one at
 * 9600 baud, and sends it short text commands that choose lighting effects or set the colour and
 * breathing of individual LEDs. Init must run first: it rescans the ports, fills the two parallel
 * id lists and stores the opened port in the single field that every command writes to. Each
 * command method checks that this port is open, writes its characters one Write call at a time,
 * ends with "\r", and stores its result code in LastError, which it also returns. GetErrorString
 * turns that code into text, and CloseDevice ends the session.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Management;

namespace MysticLight2
{
    class Elmerex_Fan
    {
        /// <summary>
        /// Error code
        /// </summary>
        public enum ErrorCode
        {
            UnknowError = 0,
            Success = 1,
            NoDeviceConnected = 2,
            OpenDeviceFail = 3,
            CloseDeviceFail = 4,
            DeviceIsNotOpen = 5,
            SearchDeviceError = 6,
            /// <summary>
            /// Not a result code: GetErrorString uses it as its default argument to mean "describe
            /// the current LastError".
            /// </summary>
            GetLastError = 7
        }

        #region GLOBAL variables

        /// <summary>
        /// Device's PNPDeviceID list
        /// </summary>
        public List<string> PNPDeviceID_List = new List<string>();

        /// <summary>
        /// Device's DeviceID list
        /// </summary>
        public List<string> DeviceID_List = new List<string>();

        /// <summary>
        /// SERIAL PORT INSTANCE
        /// </summary>
        SerialPort SerialPort_DCFAN = new SerialPort();

        /// <summary>
        /// Connect Baurd Rate
        /// </summary>
        public const int BaudRate = 9600;

        /// <summary>
        /// Device's VIDPID
        /// </summary>
        public static readonly string VIDPID = "VID_0DB0&PID_0537";

        /// <summary>
        /// The max led number
        /// </summary>
        public const int MaxLed = 16;

        /// <summary>
        /// The number of device has been connect pc
        /// </summary>
        private int DeviceCount = 0;

        /// <summary>
        /// The last error code
        /// After execute function
        /// Use this variable can get the execute result
        /// The value of this is ErrorCode
        /// </summary>
        public int LastError = (int)ErrorCode.Success;
        #endregion

        /// <summary>
        /// Get error message from error code(int)
        /// If error isn't setting
        /// It will return global variable's error message
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public string GetErrorString(int error = (int)ErrorCode.GetLastError)
        {
            #region GET ERROR STRING

            //Return global variable's error message
            if (error == (int)ErrorCode.GetLastError)
                error = LastError;

            // Codes outside 0 to 6 fall to the default text. Example: after a command on a closed
            // port, LastError is 5 and GetErrorString() returns "Device is not open.".
            switch (error)
            {
                case (int)ErrorCode.UnknowError:
                    return "Unknow error.";
                case (int)ErrorCode.Success:
                    return "Success.";
                case (int)ErrorCode.NoDeviceConnected:
                    return "No device connected.";
                case (int)ErrorCode.OpenDeviceFail:
                    return "Open device fail.";
                case (int)ErrorCode.CloseDeviceFail:
                    return "Close device fail.";
                case (int)ErrorCode.DeviceIsNotOpen:
                    return "Device is not open.";
                case (int)ErrorCode.SearchDeviceError:
                    return "Search device error.";
                default:
                    return "Unknow Error.";
            }
            #endregion
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Elmerex_Fan()
        {
            #region NEW MY CLASS

            #endregion
        }

        /// <summary>
        /// Init connect
        /// </summary>
        /// <param name="deviceNumber"></param>
        /// <returns></returns>
        public int Init(int deviceNumber = 0)
        {
            #region INIT DEVICE

            #region Step1 - find the device on computer device tree

            // Refreshes PNPDeviceID_List, DeviceID_List and DeviceCount. The return value is
            // ignored, so a WMI failure only shows as fewer entries, and the SearchDeviceError it
            // writes to LastError is overwritten by the branches below that set a result.
            TestConnectAndSetArray();
            
            // deviceNumber is a zero-based index into DeviceID_List. With two matching ports, 1
            // passes (2 >= 2) and 2 fails (2 >= 3 is false), giving OpenDeviceFail. A negative
            // number passes this check and then throws from the list indexer.
            if (DeviceCount > 0 && DeviceID_List.Count >= (deviceNumber + 1))
            { 
                // The WMI DeviceID of a Win32_SerialPort is its port name, such as "COM3". The
                // SerialPort constructor leaves the other settings at their defaults: 8 data bits,
                // no parity, one stop bit.
                SerialPort SP_Device = new SerialPort(DeviceID_List[deviceNumber], BaudRate);

                #region Step2 - if device is exist, open the device
                // Only UnauthorizedAccessException, raised when the port is denied or already open
                // elsewhere, is turned into OpenDeviceFail. Other exceptions from Open, such as
                // IOException, reach the caller.
                try
                {
                    SP_Device.Open();
                }
                catch (UnauthorizedAccessException)
                {
                    LastError = (int)ErrorCode.OpenDeviceFail;
                    return LastError;
                }

                if (SP_Device.IsOpen)
                {
                    // The shared field is replaced only after a successful open, so every command
                    // method from now on writes to this port.
                    SerialPort_DCFAN = SP_Device;
                    // Two lone "\r" characters, the same terminator every command ends with, go
                    // out before success is reported.
                    SerialPort_DCFAN.Write("\r");
                    SerialPort_DCFAN.Write("\r");
                    LastError = (int)ErrorCode.Success;
                    return LastError;//Success
                }
                #endregion
            }
            else
            {
                LastError = (int)ErrorCode.OpenDeviceFail;
            }

            #endregion

            // Reached when no port matched or the index was out of range (OpenDeviceFail), or when
            // Open returned without an exception but the port is not open, in which case LastError
            // keeps the value it held before.
            return LastError;

            #endregion
        }

        /// <summary>
        /// Close device
        /// </summary>
        /// <returns></returns>
        public int CloseDevice()
        {
            #region CLOSE DEVICE

            //If device has been open, Close device
            if (SerialPort_DCFAN.IsOpen)
            {
                // Close is followed by a second IsOpen check; only when the port really reports
                // closed is it disposed and Success recorded.
                SerialPort_DCFAN.Close();

                //If device is still open
                //Means close device fail
                if (SerialPort_DCFAN.IsOpen)
                {
                    LastError = (int)ErrorCode.CloseDeviceFail;
                }
                else
                {
                    // After disposal the field still holds this port, which now reports closed, so
                    // every command returns DeviceIsNotOpen until Init opens and stores a new one.
                    SerialPort_DCFAN.Dispose();
                    LastError = (int)ErrorCode.Success;
                }
            }
            else
            {
                // Calling CloseDevice twice, or before Init, gives DeviceIsNotOpen rather than an
                // exception.
                LastError = (int)ErrorCode.DeviceIsNotOpen;
            }

            return LastError;

            #endregion
        }

        /// <summary>
        /// Check that is device connect
        /// Return number is the count of device connects to pc
        /// </summary>
        /// <returns></returns>
        public static int IsDeviceConnect()
        {
            #region Check That Is Device Connect
            // Static count that uses the same matching rule as TestConnectAndSetArray but changes
            // no instance state: not the lists, not DeviceCount and not LastError. On a
            // ManagementException it returns the matches counted so far.
            int Vendor_Product_DeviceCount = 0;
            try
            {
                ManagementClass mcDevices = new ManagementClass("Win32_SerialPort");

                ManagementObjectCollection Devices = mcDevices.GetInstances();

                foreach (ManagementObject moDevice in Devices)
                {
                    string PNpDeviceID = moDevice["PNPDeviceID"].ToString();
                    // The match is a case-sensitive substring search for VIDPID anywhere in the
                    // PNP device id, so every port whose id contains that text is counted.
                    if (PNpDeviceID.IndexOf(VIDPID) >= 0)
                    {
                        Vendor_Product_DeviceCount++;
                    }
                }
            }
            catch (ManagementException)
            {
                return Vendor_Product_DeviceCount;
            }
            return Vendor_Product_DeviceCount;
            #endregion
        }

        #region Each coom type

        /// <summary>
        /// Test connect and get device id and device pnp id
        /// </summary>
        /// <returns></returns>
        private int TestConnectAndSetArray()
        {
            #region Check That Is Device Connect
            // Clearing both lists first makes them describe only this scan. They are filled
            // together, so index i in each refers to the same port, and Init uses that index.
            int Vendor_Product_DeviceCount = 0;
            PNPDeviceID_List.Clear();
            DeviceID_List.Clear();
            try
            {
                ManagementClass mcDevices = new ManagementClass("Win32_SerialPort");

                ManagementObjectCollection Devices = mcDevices.GetInstances();

                foreach (ManagementObject moDevice in Devices)
                {
                    string PNpDeviceID = moDevice["PNPDeviceID"].ToString();
                    // DeviceID is read for every port, matching or not, but is stored only for
                    // matching ones.
                    string DeviceID = moDevice["DeviceID"].ToString();
                    if (PNpDeviceID.IndexOf(VIDPID) >= 0)
                    {
                        PNPDeviceID_List.Add(PNpDeviceID);
                        DeviceID_List.Add(DeviceID);

                        Vendor_Product_DeviceCount++;
                    }
                }
            }
            catch (ManagementException)
            {
                // On a WMI failure the entries added before the exception stay in the lists, and
                // DeviceCount equals their number.
                DeviceCount = Vendor_Product_DeviceCount;
                LastError = (int)ErrorCode.SearchDeviceError;
                return LastError;
            }

            DeviceCount = Vendor_Product_DeviceCount;
            // Success is returned without writing LastError, so a successful scan leaves LastError
            // at its previous value.
            return (int)ErrorCode.Success;
            #endregion

        }
        #endregion

        #region DC FAN - Control

        #region RGB FAN 1 - Common

        #region COMMON - GE

        /// <summary>
        /// GE Demo
        /// </summary>
        /// <returns></returns>
        public int GE_Demo()
        {
            #region GE_DEMO
            // Sends the fixed command "99\r". Like every command method it writes nothing when the
            // port is closed and returns DeviceIsNotOpen (5), so calling it before Init or after
            // CloseDevice does not throw.
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            SerialPort_DCFAN.Write("9");
            SerialPort_DCFAN.Write("9");
            SerialPort_DCFAN.Write("\r");
            // Success means only that the characters were handed to the serial port; no reply from
            // the device is read.
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// GE Stop
        /// </summary>
        /// <returns></returns>
        public int GE_Stop()
        {
            #region GE_STOP
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // Writes the fixed seven-character frame "00F0000" and the terminator; with no
            // parameters, the frame never changes.
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("F");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// GE Fill Color
        /// </summary>
        /// <param name="speed">0=Fast, 1=Normal, 2=Slow</param>
        /// <param name="colorsSource">0=Earth, 1=Moon, 2=Mars</param>
        /// <param name="brightness">0=Light, 1=Medium, 2=Dark</param>
        /// <returns></returns>
        public int GE_FillColor(byte speed = 1, byte colorsSource = 0, byte brightness = 0)
        {
            #region GE_FILLCOLOR
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // Frame layout: positions 0 and 1 hold the code "01", position 2 the speed letter,
            // position 3 a fixed "0", position 4 the colour source digit and position 5 the
            // brightness letter. Example: GE_FillColor(0, 1, 2) sends "01F01D\r", and the defaults
            // (1, 0, 0) send "01N00L\r".
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("1");

            #region Value Setting
            // Out-of-range bytes are clamped to the last option instead of rejected, so speed 7 is
            // sent as "S". After clamping, each switch always matches one case, so exactly one
            // character is written for the field.
            if (speed > 2)
                speed = 2;

            switch (speed)
            {
                case 0:
                    SerialPort_DCFAN.Write("F");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("N");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("S");
                    break;
            }
            
            // This filler keeps colour source and brightness at positions 4 and 5, where
            // GE_MeteroShower also puts them after its direction letter at position 3.
            SerialPort_DCFAN.Write("0");
                
            if (colorsSource > 2)
                colorsSource = 2;

            switch (colorsSource)
            {
                case 0:
                    SerialPort_DCFAN.Write("0");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("1");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("2");
                    break;
            }

            if (brightness > 2)
                brightness = 2;

            switch (brightness)
            {
                case 0:
                    SerialPort_DCFAN.Write("L");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("M");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("D");
                    break;
            }
            #endregion

            SerialPort_DCFAN.Write("\r");
            // Unlike the other command methods, this one then discards any received bytes not yet
            // read and flushes the underlying stream after the terminator.
            SerialPort_DCFAN.DiscardInBuffer();
            SerialPort_DCFAN.BaseStream.Flush();
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// GE Risen
        /// </summary>
        /// <param name="speed">0=Fast, 1=Normal, 2=Slow</param>
        /// <param name="direction">0=Forward, 1=Reverse, 2=Bothway</param>
        /// <param name="repeatCount">The count of repeat, Range Is [0 ~ 15]</param>
        /// <returns></returns>
        public int GE_Risen(byte speed = 1, byte direction = 0, byte repeatCount = 0)
        {
            #region GE_Risen
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // Frame layout: "02", speed at position 2, direction at position 3, two fixed "0"s,
            // and the repeat count as one hex digit at position 6. Example: GE_Risen(1, 2, 12)
            // sends "02NB00C\r".
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("2");

            #region Value Setting
            if (speed > 2)
                speed = 2;

            switch (speed)
            {
                case 0:
                    SerialPort_DCFAN.Write("F");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("N");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("S");
                    break;
            }

            // The direction letters F, R and B share "F" with the Fast speed letter; only the
            // position in the frame, 3 instead of 2, tells them apart.
            if (direction > 2)
                direction = 2;

            switch (direction)
            {
                case 0:
                    SerialPort_DCFAN.Write("F");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("R");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("B");
                    break;
            }

            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            // Clamping to 15 keeps the hex form to one digit: 10 becomes "A", 15 becomes "F", and
            // 200 is sent as "F". Without the clamp, 16 would format as "10" and make the frame
            // one character longer.
            if (repeatCount > 15)
                repeatCount = 15;
            SerialPort_DCFAN.Write(repeatCount.ToString("X"));
            #endregion

            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// GE Laminating
        /// </summary>
        /// <param name="speed">0=Fast, 1=Normal, 2=Slow</param>
        /// <param name="repeatCount">The count of repeat, Range Is [0 ~ 15]</param>
        /// <returns></returns>
        public int GE_Laminating(byte speed = 1, byte repeatCount = 0)
        {
            #region GE_Laminating
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // Frame layout: "03", speed, three fixed "0"s and the hex repeat digit. Example:
            // GE_Laminating(2, 3) sends "03S0003\r".
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("3");

            #region Value Setting
            if (speed > 2)
                speed = 2;

            switch (speed)
            {
                case 0:
                    SerialPort_DCFAN.Write("F");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("N");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("S");
                    break;
            }
            
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            if (repeatCount > 15)
                repeatCount = 15;
            SerialPort_DCFAN.Write(repeatCount.ToString("X"));
            #endregion

            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// GE Extending
        /// </summary>
        /// <param name="speed">0=Fast, 1=Normal, 2=Slow</param>
        /// <param name="repeatCount">The count of repeat, Range Is [0 ~ 15]</param>
        /// <returns></returns>
        public int GE_Extending(byte speed = 1, byte repeatCount = 0)
        {
            #region GE_Extending
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // Same layout as GE_Laminating with code "04". The defaults send "04N0000\r".
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("4");

            #region Value Setting
            if (speed > 2)
                speed = 2;

            switch (speed)
            {
                case 0:
                    SerialPort_DCFAN.Write("F");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("N");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("S");
                    break;
            }
            
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            if (repeatCount > 15)
                repeatCount = 15;
            SerialPort_DCFAN.Write(repeatCount.ToString("X"));
            #endregion

            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// GE Dancing
        /// </summary>
        /// <param name="speed">0=Fast, 1=Normal, 2=Slow</param>
        /// <param name="repeatCount">The count of repeat, Range Is [0 ~ 15]</param>
        /// <returns></returns>
        public int GE_Dancing(byte speed = 1, byte repeatCount = 0)
        {
            #region GE_Dancing
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // Same layout with code "05". Example: GE_Dancing(0, 15) sends "05F000F\r".
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("5");

            #region Value Setting
            if (speed > 2)
                speed = 2;

            switch (speed)
            {
                case 0:
                    SerialPort_DCFAN.Write("F");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("N");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("S");
                    break;
            }

            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            if (repeatCount > 15)
                repeatCount = 15;
            SerialPort_DCFAN.Write(repeatCount.ToString("X"));
            #endregion

            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// GE Dancing Random
        /// </summary>
        /// <param name="repeatCount">The count of repeat, Range Is [0 ~ 15]</param>
        /// <returns></returns>
        public int GE_DancingRandom(byte repeatCount = 0)
        {
            #region GE_DancingRandom
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // No speed field: "06" and four fixed "0"s precede the repeat digit. Example:
            // GE_DancingRandom(20) is clamped to 15 and sends "060000F\r".
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("6");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");

            if (repeatCount > 15)
                repeatCount = 15;
            SerialPort_DCFAN.Write(repeatCount.ToString("X"));

            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// GE Metero Shower
        /// </summary>
        /// <param name="speed">0=Fast, 1=Normal, 2=Slow</param>
        /// <param name="direction">0=Forward, 1=Reverse, 2=Bothway</param>
        /// <param name="colorsSource">0=Earth, 1=Moon, 2=Mars</param>
        /// <param name="brightness">0=Light, 1=Medium, 2=Dark</param>
        /// <param name="repeatCount">The count of repeat, Range Is [0 ~ 15]</param>
        /// <returns></returns>
        public int GE_MeteroShower(byte speed = 1, byte direction = 0, byte colorsSource = 0, byte brightness = 0, byte repeatCount = 0)
        {
            #region GE_MeteroShower
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // Uses all five parameter positions: speed at 2, direction at 3, colour source at 4,
            // brightness at 5 and hex repeat at 6. Example: GE_MeteroShower(0, 1, 2, 1, 10) sends
            // "07FR2MA\r".
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("7");

            #region Value Setting
            if (speed > 2)
                speed = 2;

            switch (speed)
            {
                case 0:
                    SerialPort_DCFAN.Write("F");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("N");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("S");
                    break;
            }

            if (direction > 2)
                direction = 2;

            switch (direction)
            {
                case 0:
                    SerialPort_DCFAN.Write("F");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("R");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("B");
                    break;
            }

            if (colorsSource > 2)
                colorsSource = 2;

            switch (colorsSource)
            {
                case 0:
                    SerialPort_DCFAN.Write("0");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("1");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("2");
                    break;
            }

            if (brightness > 2)
                brightness = 2;

            switch (brightness)
            {
                case 0:
                    SerialPort_DCFAN.Write("L");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("M");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("D");
                    break;
            }
            if (repeatCount > 15)
                repeatCount = 15;
            SerialPort_DCFAN.Write(repeatCount.ToString("X"));
            #endregion

            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// GE Breath
        /// </summary>
        /// <param name="speed">0=Fast, 1=Normal, 2=Slow</param>
        /// <param name="colorsSource">0=Earth, 1=Moon, 2=Mars</param>
        /// <param name="brightness">0=Light, 1=Medium, 2=Dark</param>
        /// <param name="repeatCount">The count of repeat, Range Is [0 ~ 15]</param>
        /// <returns></returns>
        public int GE_Breath(byte speed = 1, byte colorsSource = 0, byte brightness = 0, byte repeatCount = 0)
        {
            #region GE_Breath
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // Frame layout: "08", speed, fixed "0" where GE_MeteroShower has its direction, colour
            // source, brightness and hex repeat. Example: GE_Breath(2, 1, 0, 4) sends "08S01L4\r".
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("8");

            #region Value Setting
            if (speed > 2)
                speed = 2;

            switch (speed)
            {
                case 0:
                    SerialPort_DCFAN.Write("F");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("N");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("S");
                    break;
            }

            SerialPort_DCFAN.Write("0");

            if (colorsSource > 2)
                colorsSource = 2;

            switch (colorsSource)
            {
                case 0:
                    SerialPort_DCFAN.Write("0");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("1");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("2");
                    break;
            }

            if (brightness > 2)
                brightness = 2;

            switch (brightness)
            {
                case 0:
                    SerialPort_DCFAN.Write("L");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("M");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("D");
                    break;
            }

            if (repeatCount > 15)
                repeatCount = 15;
            SerialPort_DCFAN.Write(repeatCount.ToString("X"));
            #endregion

            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// GE Breath Random
        /// </summary>
        /// <param name="brightness">0=Light, 1=Medium, 2=Dark</param>
        /// <param name="repeatCount">The count of repeat, Range Is [0 ~ 15]</param>
        /// <returns></returns>
        public int GE_BreathRandom(byte brightness = 0, byte repeatCount = 0)
        {
            #region GE_BreathRandom
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // "09" and three fixed "0"s fill positions 0 to 4, so brightness lands at position 5
            // and the repeat digit at 6. Example: GE_BreathRandom(1, 9) sends "09000M9\r".
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("9");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");


            #region Value Setting
            if (brightness > 2)
                brightness = 2;

            switch (brightness)
            {
                case 0:
                    SerialPort_DCFAN.Write("L");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("M");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("D");
                    break;
            }
            if (repeatCount > 15)
                repeatCount = 15;
            SerialPort_DCFAN.Write(repeatCount.ToString("X"));
            #endregion

            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// GE Blink
        /// </summary>
        /// <param name="speed">0=Fast, 1=Normal, 2=Slow</param>
        /// <param name="colorsSource">0=Earth, 1=Moon, 2=Mars</param>
        /// <param name="repeatCount">The count of repeat, Range Is [0 ~ 15]</param>
        /// <returns></returns>
        public int GE_Blink(byte speed = 1, byte colorsSource = 0, byte repeatCount = 0)
        {
            #region GE_Blink
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // Frame layout: "10", speed, fixed "0", colour source, then a fixed "0" at position 5
            // where other frames carry brightness, and the hex repeat. Example: GE_Blink(1, 2, 1)
            // sends "10N0201\r".
            SerialPort_DCFAN.Write("1");
            SerialPort_DCFAN.Write("0");

            #region Value Setting
            if (speed > 2)
                speed = 2;

            switch (speed)
            {
                case 0:
                    SerialPort_DCFAN.Write("F");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("N");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("S");
                    break;
            }

            SerialPort_DCFAN.Write("0");

            if (colorsSource > 2)
                colorsSource = 2;

            switch (colorsSource)
            {
                case 0:
                    SerialPort_DCFAN.Write("0");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("1");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("2");
                    break;
            }

            SerialPort_DCFAN.Write("0");
            if (repeatCount > 15)
                repeatCount = 15;
            SerialPort_DCFAN.Write(repeatCount.ToString("X"));
            #endregion

            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// GE Blink Double
        /// </summary>
        /// <param name="speed">0=Fast, 1=Normal, 2=Slow</param>
        /// <param name="colorsSource">0=Earth, 1=Moon, 2=Mars</param>
        /// <param name="repeatCount">The count of repeat, Range Is [0 ~ 15]</param>
        /// <returns></returns>
        public int GE_BlinkDouble(byte speed = 1, byte colorsSource = 0, byte repeatCount = 0)
        {
            #region GE_BlinkDouble
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // Same layout as GE_Blink with code "11". Example: GE_BlinkDouble(0, 0, 14) sends
            // "11F000E\r".
            SerialPort_DCFAN.Write("1");
            SerialPort_DCFAN.Write("1");

            #region Value Setting
            if (speed > 2)
                speed = 2;

            switch (speed)
            {
                case 0:
                    SerialPort_DCFAN.Write("F");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("N");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("S");
                    break;
            }

            SerialPort_DCFAN.Write("0");

            if (colorsSource > 2)
                colorsSource = 2;

            switch (colorsSource)
            {
                case 0:
                    SerialPort_DCFAN.Write("0");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("1");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("2");
                    break;
            }

            SerialPort_DCFAN.Write("0");
            if (repeatCount > 15)
                repeatCount = 15;
            SerialPort_DCFAN.Write(repeatCount.ToString("X"));
            #endregion

            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// GE Multi Blink Random
        /// </summary>
        /// <returns></returns>
        public int GE_MultiBlinkRandom()
        {
            #region GE_MultiBlinkRandom
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // Fixed three-character frame "12F" with no filler positions, then the terminator.
            SerialPort_DCFAN.Write("1");
            SerialPort_DCFAN.Write("2");

            SerialPort_DCFAN.Write("F");

            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// GE Flash Light
        /// </summary>
        /// <param name="speed">0=Fast, 1=Normal, 2=Slow</param>
        /// <param name="repeatCount">The count of repeat, Range Is [0 ~ 9]</param>
        /// <returns></returns>
        public int GE_FlashLight(byte speed = 1, byte repeatCount = 0)
        {
            #region GE_FlashLight
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // Frame layout: "13", speed, three fixed "0"s and the repeat digit. Example:
            // GE_FlashLight(1, 12) is clamped and sends "13N0009\r".
            SerialPort_DCFAN.Write("1");
            SerialPort_DCFAN.Write("3");

            #region Value Setting
            if (speed > 2)
                speed = 2;

            switch (speed)
            {
                case 0:
                    SerialPort_DCFAN.Write("F");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("N");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("S");
                    break;
            }

            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            // The limit here is 9, not 15, so the digit stays between 0 and 9, where its hex and
            // decimal forms are the same.
            if (repeatCount > 9)
                repeatCount = 9;
            SerialPort_DCFAN.Write(repeatCount.ToString("X"));
            #endregion

            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// GE Rainbow Flash Light
        /// </summary>
        /// <param name="brightness">0=Light, 1=Medium, 2=Dark</param>
        /// <returns></returns>
        public int GE_RainbowFlashLight(byte brightness = 0)
        {
            #region GE_RainbowFlashLight
            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // "14" and three fixed "0"s put brightness at position 5. There is no repeat field, so
            // the frame is six characters. Example: GE_RainbowFlashLight(2) sends "14000D\r".
            SerialPort_DCFAN.Write("1");
            SerialPort_DCFAN.Write("4");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");
            SerialPort_DCFAN.Write("0");


            #region Value Setting
            if (brightness > 2)
                brightness = 2;

            switch (brightness)
            {
                case 0:
                    SerialPort_DCFAN.Write("L");
                    break;
                case 1:
                    SerialPort_DCFAN.Write("M");
                    break;
                case 2:
                    SerialPort_DCFAN.Write("D");
                    break;
            }
            #endregion

            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// Set LED color
        /// </summary>
        /// <param name="ActiveLED">Use bit mask to set led active, when led no need changes color, set to zero.Ex. 00001001 => first and fourth led will change color</param>
        /// <param name="R">Specify Red, [0 ~ 255]</param>
        /// <param name="G">Specify Green, [0 ~ 255]</param>
        /// <param name="B">Specify Blue, [0 ~ 255]</param>
        /// <param name="Bright">Specify Bright, [0 ~ 63]</param>
        /// <returns></returns>
        public int SetLEDsColor(ushort ActiveLED, byte R, byte G, byte B, byte Bright = 32)
        {
            #region GE_SetLEDsColor

            // Adding 0x010000 sets bit 16, but the loop below reads only bits 15 down to 0, so the
            // mask that is sent equals ActiveLED. The & 0xffff keeps all 16 bits of the ushort.
            int LEDs = 0x010000 + (ActiveLED & 0xffff);

            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // Frame: "C", 16 mask characters, R, G and B as three decimal digits each, brightness
            // as two digits, then "\r", which is 28 characters before the terminator. Example:
            // SetLEDsColor(0x0009, 255, 0, 7) sends "C0000000000001001" + "255000007" + "32" +
            // "\r".
            SerialPort_DCFAN.Write("C");
            // Bits are sent from 15 down to 0, so the most significant LED comes first and LED 0
            // is the last mask character. There are 16 positions, matching MaxLed.
            for (int Count = 15; Count >= 0; Count--)
            {
                if (GetBitState(LEDs, Count))
                    SerialPort_DCFAN.Write("1");
                else
                    SerialPort_DCFAN.Write("0");
            }
            // "D3" pads each byte to exactly three characters, so 7 becomes "007" and 255 stays
            // "255". Each digit is written with its own Write call.
            SerialPort_DCFAN.Write(R.ToString("D3").Substring(0, 1));
            SerialPort_DCFAN.Write(R.ToString("D3").Substring(1, 1));
            SerialPort_DCFAN.Write(R.ToString("D3").Substring(2, 1));
            SerialPort_DCFAN.Write(G.ToString("D3").Substring(0, 1));
            SerialPort_DCFAN.Write(G.ToString("D3").Substring(1, 1));
            SerialPort_DCFAN.Write(G.ToString("D3").Substring(2, 1));
            SerialPort_DCFAN.Write(B.ToString("D3").Substring(0, 1));
            SerialPort_DCFAN.Write(B.ToString("D3").Substring(1, 1));
            SerialPort_DCFAN.Write(B.ToString("D3").Substring(2, 1));
            // "D2" pads 0 to 9 to two digits, so 5 becomes "05". The documented range 0 to 63
            // fits, but a value of 100 or more gives three digits and only the first two are sent,
            // so 150 goes out as "15".
            SerialPort_DCFAN.Write(Bright.ToString("D2").Substring(0, 1));
            SerialPort_DCFAN.Write(Bright.ToString("D2").Substring(1, 1));
            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }

        /// <summary>
        /// Set LED breath
        /// </summary>
        /// <param name="ActiveLED">Use bit mask to set led active, when led no need changes color, set to zero.Ex. 00001001 => first and fourth led will change color</param>
        /// <param name="RisingTime">Specify Rising Time, [0 ~ 255]</param>
        /// <param name="FallingTime">Specify Falling Time, [0 ~ 255]</param>
        /// <param name="PauseTime">Specify Pause Time, [0 ~ 255]</param>
        /// <param name="Repeat">Specify Repeat, [0 ~ 255]</param>
        /// <returns></returns>
        public int SetLEDsBreath(ushort ActiveLED, byte RisingTime, byte FallingTime, byte PauseTime, byte Repeat)
        {
            #region GE_SetLEDsBreath

            // Same mask handling as SetLEDsColor: only bits 15 to 0 reach the frame.
            int LEDs = 0x010000 + (ActiveLED & 0xffff);

            if (!SerialPort_DCFAN.IsOpen)
            {
                LastError = (int)ErrorCode.DeviceIsNotOpen;
                return LastError;
            }

            // Frame: "B", 16 mask characters, then rising, falling, pause and repeat as three
            // digits each, which is 29 characters before "\r". Example: SetLEDsBreath(0x8000, 10,
            // 20, 0, 255) sends "B1000000000000000" + "010020000255" + "\r".
            SerialPort_DCFAN.Write("B");
            for (int Count = 15; Count >= 0; Count--)
            {
                if (GetBitState(LEDs, Count))
                    SerialPort_DCFAN.Write("1");
                else
                    SerialPort_DCFAN.Write("0");
            }
            // A byte never exceeds 255, so "D3" always gives exactly three digits here and no
            // field is cut short.
            SerialPort_DCFAN.Write(RisingTime.ToString("D3").Substring(0, 1));
            SerialPort_DCFAN.Write(RisingTime.ToString("D3").Substring(1, 1));
            SerialPort_DCFAN.Write(RisingTime.ToString("D3").Substring(2, 1));
            SerialPort_DCFAN.Write(FallingTime.ToString("D3").Substring(0, 1));
            SerialPort_DCFAN.Write(FallingTime.ToString("D3").Substring(1, 1));
            SerialPort_DCFAN.Write(FallingTime.ToString("D3").Substring(2, 1));
            SerialPort_DCFAN.Write(PauseTime.ToString("D3").Substring(0, 1));
            SerialPort_DCFAN.Write(PauseTime.ToString("D3").Substring(1, 1));
            SerialPort_DCFAN.Write(PauseTime.ToString("D3").Substring(2, 1));
            SerialPort_DCFAN.Write(Repeat.ToString("D3").Substring(0, 1));
            SerialPort_DCFAN.Write(Repeat.ToString("D3").Substring(1, 1));
            SerialPort_DCFAN.Write(Repeat.ToString("D3").Substring(2, 1));
            SerialPort_DCFAN.Write("\r");
            LastError = (int)ErrorCode.Success;
            return LastError;
            #endregion
        }
        #endregion

         #endregion

        #region My Method

        /// <summary>
        /// Get value bit state [ 0 || 1]
        /// </summary>
        /// <param name="value"></param>
        /// <param name="idx"></param>
        /// <returns></returns>
        private bool GetBitState(int value, int idx)
        {
            #region GET BIT STATE
            // For idx 0 to 15 the shifted value fits a ushort. For idx 16 or more it exceeds 65535
            // and Convert.ToUInt16 throws OverflowException, which is why callers pass only 15
            // down to 0.
            ushort mask = System.Convert.ToUInt16(1 << idx);
            // The bit is set when masking leaves the mask unchanged. Example: value 9 (binary
            // 1001) and idx 3 give mask 8, and 8 & 9 = 8, so the result is true; idx 1 gives 2 & 9
            // = 0, so false.
            return (mask == (mask & value));
            #endregion
        }

        /// <summary>
        /// Get write buffer size
        /// </summary>
        /// <returns></returns>
        private int GetWriteBufferSize()
        {
            #region GetWriteBufferSize
            // Reads the buffer size of whichever port the shared field holds at the moment of the
            // call.
            return SerialPort_DCFAN.WriteBufferSize;
            #endregion
        }
        #endregion

        #endregion

    }
}
