/*
 * Holds the per-device page's state and its setup. The fields keep the chosen colour, sync and
 * effect flags, and the five-step speed and brightness check boxes. They also hold a colour
 * palette control and one slot for each preview panel type. The constructor fills the profile box,
 * gathers the XAML check boxes and colour paths into lists by index, disables every level box and
 * loads the rainbow image brush. The Loaded handler then puts the palette into the visual tree and
 * links it to the preview rectangle and the R, G and B text boxes.
 */
using PellaTia;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Xml.Serialization;

namespace MysticLight2
{
    /// <summary>
    /// UserControl_Device.xaml 的互動邏輯
    /// </summary>
    public partial class UserControl_Device : UserControl
    {
        /// <summary>
        /// Filled in the constructor in order, so index i is SpeedLevel i (0 to 4); listBrightLevel
        /// follows the same pattern with BrightLevel0 to BrightLevel4.
        /// </summary>
        public List<CheckBox> listSpeedLevel = new List<CheckBox>();
        public List<CheckBox> listBrightLevel = new List<CheckBox>();
        private List<Path> listColor = new List<Path>();
        public List<PartItem> tempList = new List<PartItem>();

        /// <summary>
        /// With G and B left at the byte default of 0, the starting colour is (255, 0, 0), pure
        /// red.
        /// </summary>
        public byte iColorR = 255;
        public byte iColorG;
        public byte iColorB;
        public bool bAllSync;
        public bool bSevenColor;
        public bool bRainbowColor;

        /// <summary>
        /// Stays false until the constructor's last line, so it reads false while
        /// InitializeComponent, the profile selection and the list setup run.
        /// </summary>
        private bool bInited;
        private bool bParse;
        private bool bInitialProfile;
        private int iAllSwitchIndex;

        private bool bSpeedChecked;
        private bool bBrightChecked;
        private bool bSpeedUnChecked;
        private bool bBrightUnChecked;

        /// <summary>
        /// Created with the control but only added to the visual tree in UserControl_Loaded_1.
        /// </summary>
        private PellaTia.UC_ColorPalette uc_color = new UC_ColorPalette();
        /// <summary>
        /// Gets its image source in the constructor, from the RainbowColor.png resource.
        /// </summary>
        private ImageBrush imgRainbow = new ImageBrush();

        // One preview panel per device kind; InitialDevicePage creates the one the device needs.
        private UC_Panel_1080Ti_Gaming_Back Panel_1080Ti_Gaming_Back;
        private UC_Panel_1080Ti_Gaming_Back2 Panel_1080Ti_Gaming_Back2;
        private UC_Panel_1080Ti_Gaming_Front Panel_1080Ti_Gaming_Front;
        private UC_Panel_1080Ti_Lightning_Back Panel_1080Ti_Lightning_Back;
        private UC_Panel_1080Ti_Lightning_Front Panel_1080Ti_Lightning_Front;
        private UC_Panel_1080Ti_TRIO_Back Panel_1080Ti_TRIO_Back;
        private UC_Panel_1080Ti_TRIO_Front Panel_1080Ti_TRIO_Front;
        private UC_Panel_7A90_1 Panel_7A90_1;
        private UC_Panel_7A91_1 Panel_7A91_1;
        private UC_Panel_7A93_1 Panel_7A93_1;
        private UC_Panel_7A94_1 Panel_7A94_1;
        private UC_Panel_7A95_1 Panel_7A95_1;
        private UC_Panel_7A98_1 Panel_7A98_1;
        private UC_Panel_7B05_1 Panel_7B05_1;
        private UC_Panel_7B05_2 Panel_7B05_2;
        private UC_Panel_7B06_1 Panel_7B06_1;
        private UC_Panel_7B09_1 Panel_7B09_1;
        private UC_Panel_7B09_2 Panel_7B09_2;
        private UC_Panel_7B16_1_B360 Panel_7B16_1_B360;
        private UC_Panel_7B19_1_B360M Panel_7B19_1_B360M;
        private UC_Panel_7B22_2_H370 Panel_7B22_2_H370;
        private UC_Panel_7B22_3_B360 Panel_7B22_3_B360;
        private UC_Panel_7B23_1_B360M Panel_7B23_1_B360M;
        private UC_Panel_7B23_2_B360M Panel_7B23_2_B360M;
        private UC_Panel_7B23_3_B360M Panel_7B23_3_B360M;
        private UC_Panel_7B24_1_B360M Panel_7B24_1_B360M;
        private UC_Panel_7B24_2_B360M Panel_7B24_2_B360M;
        private UC_Panel_7B27_1_H310M Panel_7B27_1_H310M;
        private UC_Panel_7B28_1_H310 Panel_7B28_1_H310;
        private UC_Panel_7B28_3_H310 Panel_7B28_3_H310;
        private UC_Panel_7B30_1_B360M Panel_7B30_1_B360M;
        private UC_Panel_7B31_1_B360I Panel_7B31_1_B360I;
        private UC_Panel_7B33_1_H310M Panel_7B33_1_H310M;
        private UC_Panel_7B33_1_H310M_D Panel_7B33_1_H310M_D;
        private UC_Panel_7B33_1_H310M_NANO Panel_7B33_1_H310M_NANO;
        private UC_Panel_7B33_1_H310M_VD Panel_7B33_1_H310M_VD;
        private UC_Panel_7B40_1 Panel_7B40_1;
        private UC_Panel_7B43_1 Panel_7B43_1;
        private UC_Panel_7B44_1 Panel_7B44_1;
        private UC_Panel_7B45_1 Panel_7B45_1;
        private UC_Panel_7B45_2 Panel_7B45_2;
        private UC_Panel_7B46_1 Panel_7B46_1;
        private UC_Panel_7B46_2 Panel_7B46_2;
        private UC_Panel_7B47_1 Panel_7B47_1;
        private UC_Panel_7B48_1 Panel_7B48_1;
        private UC_Panel_7B48_1OC Panel_7B48_1OC;
        private UC_Panel_7B48_1S Panel_7B48_1S;
        private UC_Panel_7B49_1 Panel_7B49_1;
        private UC_Panel_7B53_1_B360M Panel_7B53_1_B360M;
        private UC_Panel_7B53_1_B360M_VH Panel_7B53_1_B360M_VH;
        private UC_Panel_7B53_1_B360M_WIND Panel_7B53_1_B360M_WIND;
        private UC_Panel_7B54_1 Panel_7B54_1;
        private UC_Panel_7B58_1 Panel_7B58_1;
        private UC_Panel_7B61_1 Panel_7B61_1;
        private UC_Panel_7B73_1 Panel_7B73_1;
        private UC_Panel_7B75_1_H310M Panel_7B75_1_H310M;
        private UC_Panel_B916_1 Panel_B916_1;
        private UC_Panel_B917_1 Panel_B917_1;
        private UC_Panel_B918_1 Panel_B918_1;
        private UC_Panel_B919_1 Panel_B919_1;
        private UC_Panel_B920_1 Panel_B920_1;
        private UC_Panel_DRAM Panel_DRAM;
        private UC_Panel_Duke_Front Panel_Duke_Front;
        private UC_Panel_Earphone Panel_Earphone;
        private UC_Panel_EarphoneStand Panel_EarphoneStand;
        private UC_Panel_Fan Panel_Fan;
        private UC_Panel_GH Panel_GH;
        private UC_Panel_GK40 Panel_GK40;
        private UC_Panel_GK50 Panel_GK50;
        private UC_Panel_GK70 Panel_GK70;
        private UC_Panel_GK80 Panel_GK80;
        private UC_Panel_GM Panel_GM;
        private UC_Panel_GM20 Panel_GM20;
        private UC_Panel_KeyBoard Panel_KeyBoard;
        private UC_Panel_Mouse Panel_Mouse;
        private UC_Panel_Mousemat Panel_Mousemat;
        private UC_Panel_SLI Panel_SLI;
        private UC_Panel_SSD Panel_SSD;

        public UserControl_Device()
        {
            InitializeComponent();
            // Three fixed profile entries; index 0 selects "Profile 01". If a SelectionChanged
            // handler is attached, it runs on this assignment while bInited is still false.
            ComboBox_Profile.Items.Add("Profile 01");
            ComboBox_Profile.Items.Add("Profile 02");
            ComboBox_Profile.Items.Add("Profile 03");
            ComboBox_Profile.SelectedIndex = 0;

            listSpeedLevel.Add(SpeedLevel0);
            listSpeedLevel.Add(SpeedLevel1);
            listSpeedLevel.Add(SpeedLevel2);
            listSpeedLevel.Add(SpeedLevel3);
            listSpeedLevel.Add(SpeedLevel4);

            listBrightLevel.Add(BrightLevel0);
            listBrightLevel.Add(BrightLevel1);
            listBrightLevel.Add(BrightLevel2);
            listBrightLevel.Add(BrightLevel3);
            listBrightLevel.Add(BrightLevel4);
            // The bound comes from listBrightLevel but also indexes listSpeedLevel. Both lists
            // must keep the same length: a sixth brightness box with no matching speed box would
            // throw ArgumentOutOfRangeException here.
            for (int i = 0; i < listBrightLevel.Count; i++)
            {
                // Every speed and brightness box starts disabled, so none can be clicked until
                // other code enables them.
                listSpeedLevel[i].IsEnabled = false;
                listBrightLevel[i].IsEnabled = false;
            }

            // Seven colour paths, indices 0 to 6, in the same order as their XAML names pathColor0
            // to pathColor6.
            listColor.Add(pathColor0);
            listColor.Add(pathColor1);
            listColor.Add(pathColor2);
            listColor.Add(pathColor3);
            listColor.Add(pathColor4);
            listColor.Add(pathColor5);
            listColor.Add(pathColor6);

            // A pack URI with the application authority loads the image from the assembly's
            // resources, not from disk.
            imgRainbow.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Images/RainbowColor.png"));

            // Set last, so bInited becomes true only once all lists, the profile box and the brush
            // are ready.
            bInited = true;
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control is re-added to a visual tree. Adding uc_color
            // a second time then throws, because it already has a parent. The empty catch swallows
            // that and any other exception, so the palette stays where it was first placed.
            try
            {
                ColorPalette.Children.Add(uc_color);
                // Passes the palette the original-colour rectangle and the three channel text
                // boxes, in R, G, B order.
                uc_color.SetFeedBackUI(Rectangle_Original, TextBox_ColorR, TextBox_ColorG, TextBox_ColorB);
            }
            catch { }
        }
    }
}
