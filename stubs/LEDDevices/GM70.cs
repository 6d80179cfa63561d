// Stand-in for the GM70/GM60 mouse dongle probe: a dongle is present when LEDDevices.ini names it.
namespace MysticLight2
{
    public static class GM70
    {
        public static bool activatingGM70()
        {
            return LEDDeviceSettings.HasDongle("GM70");
        }

        public static bool activatingGM70Wireless()
        {
            return LEDDeviceSettings.HasDongle("GM70Wireless");
        }

        public static bool activatingGM60()
        {
            return LEDDeviceSettings.HasDongle("GM60");
        }
    }
}
