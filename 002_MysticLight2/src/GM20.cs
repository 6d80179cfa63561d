namespace MysticLight2
{
    /// <summary>
    /// Buffers of the GM20 mouse's HID feature exchanges (256-byte reports) and the profile and
    /// LED block read from them.
    /// </summary>
    public class GM20
    {
        public byte[] GK50_profile_data = new byte[256];
        public byte[] LED_Data = new byte[256];
        public int ProfileIndex;
        public int LED_StartIndex;
        public byte LEDData_StartIndex_Low;
        public byte LEDData_StartIndex_High;
    }
}
