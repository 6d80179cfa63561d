using PellaTia;
using MysticLight;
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
        public List<CheckBox> listSpeedLevel = new List<CheckBox>();
        public List<CheckBox> listBrightLevel = new List<CheckBox>();
        private List<Path> listColor = new List<Path>();
        public List<PartItem> tempList = new List<PartItem>();

        /// <summary>
        /// The starting colour is pure red: R=255, G=0, B=0.
        /// </summary>
        public byte iColorR = 255;
        public byte iColorG;
        public byte iColorB;
        public bool bAllSync;
        public bool bSevenColor;
        public bool bRainbowColor;

        private bool bInited;
        private bool bParse;
        private bool bInitialProfile;
        private int iAllSwitchIndex;

        private bool bSpeedChecked;
        private bool bBrightChecked;
        private bool bSpeedUnChecked;
        private bool bBrightUnChecked;

        private PellaTia.UC_ColorPalette uc_color = new UC_ColorPalette();
        private ImageBrush imgRainbow = new ImageBrush();

        public UserControl_Device()
        {
            InitializeComponent();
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
            // The loop bound comes from listBrightLevel but also indexes listSpeedLevel, so both
            // lists must keep the same length (five each).
            for (int i = 0; i < listBrightLevel.Count; i++)
            {
                listSpeedLevel[i].IsEnabled = false;
                listBrightLevel[i].IsEnabled = false;
            }

            listColor.Add(pathColor0);
            listColor.Add(pathColor1);
            listColor.Add(pathColor2);
            listColor.Add(pathColor3);
            listColor.Add(pathColor4);
            listColor.Add(pathColor5);
            listColor.Add(pathColor6);

            // The pack URI only resolves if RainbowColor.png is built as a resource of the
            // application assembly.
            imgRainbow.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Images/RainbowColor.png"));

            // Set last, once every list and the brush are filled.
            bInited = true;
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loaded can fire again when the control re-enters the visual tree. uc_color then
                // already has a parent and adding it again throws, and the empty catch absorbs
                // that.
                ColorPalette.Children.Add(uc_color);
                uc_color.SetFeedBackUI(Rectangle_Original, TextBox_ColorR, TextBox_ColorG, TextBox_ColorB);
            }
            catch { }
        }
    }
}
