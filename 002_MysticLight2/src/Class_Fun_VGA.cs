using System.Collections.Generic;

namespace MysticLight2
{
    /// <summary>
    /// 顯卡: the supported graphics cards and the state that Class_ADL_FN and Class_NDA_FN share.
    /// </summary>
    public class Class_Fun_VGA
    {
        /// <summary>
        /// Settings of the supported cards; Init_ADL_Fn/Init_NDA_Fn replace it with the matched
        /// ones.
        /// </summary>
        public List<VGA_AdapterSettings> List_VGA_AdapterSettings = new List<VGA_AdapterSettings>();

        public bool Init_VGA_AMD_Status = false;
        public bool Init_VGA_NVIDIA_Status = false;
        public bool Init_AMD_Illumination = false;
        public bool Init_NVIDIA_Illumination = false;
        public bool Init_NVIDIA_SLI_Illumination = false;
        public bool VR_VGA_Support = false;
        public bool Color_VGA_Mode = false;
        public bool Fan_VeryCool_Status = false;
        public bool Fan_Snow = false;

        /// <summary>
        /// Display name of the card that drives the main display.
        /// </summary>
        public string Main_Display = "";
    }
}
