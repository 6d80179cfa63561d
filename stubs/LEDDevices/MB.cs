// Stand-in for the board LED driver (EC/SMBus and the ASUS Aura interface): keeps the board's LED registers in its own register map, as the driver would hand them to the controller.
using System.Collections.Generic;

namespace MysticLight2
{
    public static class MB
    {
        /// <summary>
        /// EC space by bank and offset; a register never written reads 0.
        /// </summary>
        private static Dictionary<int, int> ECSpace = new Dictionary<int, int>();
        /// <summary>
        /// The last Elmerex LED frame sent to each controller register (the seventh argument,
        /// e.g. 208 to 211, 244).
        /// </summary>
        public static Dictionary<int, byte[]> ElmerexRegisters = new Dictionary<int, byte[]>();
        /// <summary>
        /// The Aura effect in force: 0 static, 1 breathing, 2 flashing, with its colour.
        /// </summary>
        public static int AuraMode;
        public static byte[] AuraColor = new byte[3];

        public static bool GetECSpace(int Bank, int Offset, out int Value)
        {
            lock (ECSpace)
            {
                ECSpace.TryGetValue((Bank << 16) | Offset, out Value);
            }
            return true;
        }

        public static bool SetECSpace(int Bank, int Offset, int Value)
        {
            lock (ECSpace)
            {
                ECSpace[(Bank << 16) | Offset] = Value & 0xFF;
            }
            return true;
        }

        public static void ElmerexLEDControlV3(int a, int b, int c, int d, int e, int f, int g, int h, int i, int j, int k, int l, int m, int n, int o, int p)
        {
            int[] args = new int[] { a, b, c, d, e, f, g, h, i, j, k, l, m, n, o, p };
            byte[] frame = new byte[args.Length];
            for (int x = 0; x < args.Length; x++)
                frame[x] = (byte)args[x];
            lock (ElmerexRegisters)
            {
                ElmerexRegisters[g] = frame;
            }
        }

        public static void AuraNoanimation(byte r, byte g, byte b)
        {
            SetAura(0, r, g, b);
        }

        public static void AuraBreathing(byte r, byte g, byte b)
        {
            SetAura(1, r, g, b);
        }

        public static void AuraFlashing(byte r, byte g, byte b)
        {
            SetAura(2, r, g, b);
        }

        private static void SetAura(int Mode, byte r, byte g, byte b)
        {
            AuraMode = Mode;
            AuraColor = new byte[] { r, g, b };
        }
    }
}
