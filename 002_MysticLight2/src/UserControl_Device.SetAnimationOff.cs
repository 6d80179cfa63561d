using System.Windows.Controls;
using SyncData;

namespace MysticLight2
{
	/// <summary>
	/// UserControl_Device.xaml 的互動邏輯
	/// </summary>
	public partial class UserControl_Device : UserControl
	{
		/// <summary>
		/// Stops the animation on whichever panel matches the device on this page, passing the
		/// current colours from uc_color. Unknown devices are left alone.
		/// </summary>
		public void SetAnimationOff()
		{
			// A page whose opening failed before its panel was added holds no panel to turn off.
			if (this.bParse || this.Canvas_DevicePanel.Children.Count == 0)
			{
				return;
			}
			// The check above assumes tempList holds at least one item whenever the canvas has
			// children; an empty list throws here. An "S01" item type is tested before the switch
			// and always wins, so its MainDevice is never read.
			if (this.tempList[0].ItemType == "S01")
			{
				this.Panel_SLI.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			}
			// A C# string switch matches exactly and case-sensitively, so labels such as "Z370
			// Gaming Infinite X" must equal the stored MainDevice character for character. A label
			// may appear only once in a switch, so each ID reaches exactly one branch, and adding
			// an ID that is already listed will not compile.
			switch (this.tempList[0].MainDevice)
			{
			case "X299 GAMING M7 ACK":
				this.Panel_7A90_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "X299 XPOWER GAMING AC":
				// Only this board passes 5 as the third argument; every other flag-form call in
				// this method passes 0.
				this.Panel_7A91_1.SetStyleEffect(true, 0, 5, this.uc_color.Array_ColorValue);
				return;
			case "X299 SLI PLUS":
				this.Panel_7A93_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "X299-S01":
			case "X299 RAIDER":
				this.Panel_7A94_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "X299M-A PRO":
				this.Panel_7B40_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370 PC PRO":
				this.Panel_7B49_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370 GAMING PLUS":
				this.Panel_7B61_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370M MORTAR":
				this.Panel_7B54_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370M GAMING PRO AC":
				this.Panel_7B44_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370-S01":
				this.Panel_7B48_1S.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370-A PRO":
				this.Panel_7B48_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370-OC PRO":
				this.Panel_7B48_1OC.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370 OC GAMING":
				this.Panel_7B73_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "X299 GAMING PRO CARBON":
			case "X299 GAMING PRO CARBON AC":
				this.Panel_7A95_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z270 GODLIKE GAMING PRO CARBON":
			case "Z370 GODLIKE GAMING":
				this.Panel_7A98_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "X299 TOMAHAWK":
			case "X299 TOMAHAWK AC":
				this.Panel_7B05_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "X299 TOMAHAWK ARCTIC":
			case "X299 TOMAHAWK ARCTIC AC":
				this.Panel_7B05_2.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "X299M GAMING PRO CARBON AC":
				this.Panel_7B06_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "X399 GAMING PRO CARBON AC":
				this.Panel_7B09_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "X399 SLI PLUS":
				this.Panel_7B09_2.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370 GAMING M5":
				this.Panel_7B58_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370 KRAIT GAMING":
				this.Panel_7B46_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370 SLI PLUS":
				this.Panel_7B46_2.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370 TOMAHAWK":
				this.Panel_7B47_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370 GAMING CARBON":
				this.Panel_7B45_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370 GAMING PRO CARBON":
			case "Z370 GAMING PRO CARBON AC":
				this.Panel_7B45_2.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370I GAMING PRO CARBON AC":
				this.Panel_7B43_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370 Gaming Infinite X":
			case "B360 Gaming Infinite A":
				this.Panel_B916_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "Z370 Gaming Aegis Ti3":
				this.Panel_B917_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "B360 Gaming Aegis 3 8":
				this.Panel_B918_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "H310 Gaming Nightblade MI3 8":
				this.Panel_B919_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "H310 Gaming Trident3":
				this.Panel_B920_1.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "MS-7B22_2":
				this.Panel_7B22_2_H370.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "MS-7B22_3":
				this.Panel_7B22_3_B360.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "MS-7B53_1":
				// One ID covers several boards that differ only by market name. Names are compared
				// exactly, and any name not listed falls to the plain B360M panel.
				string market = App.mb_control.MB_Info.Market;
				if (market == "B360M PRO-VH" || market == "B360M FIRE")
				{
					this.Panel_7B53_1_B360M_VH.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				}
				else if (market == "B360M WIND")
				{
					this.Panel_7B53_1_B360M_WIND.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				}
				else
				{
					this.Panel_7B53_1_B360M.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				}
				return;
			case "MS-7B75_1":
				this.Panel_7B75_1_H310M.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "MS-7B28_1":
				this.Panel_7B28_1_H310.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "MS-7B28_3":
				this.Panel_7B28_3_H310.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "MS-7B23_1":
				this.Panel_7B23_1_B360M.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "MS-7B23_2":
				this.Panel_7B23_2_B360M.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "MS-7B23_3":
				this.Panel_7B23_3_B360M.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "MS-7B24_1":
				this.Panel_7B24_1_B360M.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "MS-7B24_2":
				this.Panel_7B24_2_B360M.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "MS-7B33_1":
				// Named market2 because all switch sections share one scope, so a second local
				// called market would not compile. Any market name not listed falls to the plain
				// H310M panel.
				string market2 = App.mb_control.MB_Info.Market;
				if (market2 == "H310M PRO-VD")
				{
					this.Panel_7B33_1_H310M_VD.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				}
				else if (market2 == "H310M PRO-D")
				{
					this.Panel_7B33_1_H310M_D.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				}
				else if (market2 == "H310M NANO" || market2 == "H310M WIND")
				{
					this.Panel_7B33_1_H310M_NANO.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				}
				else
				{
					this.Panel_7B33_1_H310M.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				}
				return;
			case "MS-7B19_1":
				this.Panel_7B19_1_B360M.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "MS-7B30_1":
				this.Panel_7B30_1_B360M.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "MS-7B27_1":
				this.Panel_7B27_1_H310M.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "MS-7B31_1":
				this.Panel_7B31_1_B360I.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "MS-7B16_1":
				this.Panel_7B16_1_B360.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "10DE1B0636011462":
			case "10DE1B0636021462":
			case "10DE1B0636031462":
			case "10DE1B8033621462":
			case "10DE1B8033631462":
			case "10DE1B8033651462":
			case "10DE1B8133061462":
			case "10DE1B8133021462":
			case "10DE1B8133041462":
			case "10DE1C0332801462":
			case "10DE1C0332811462":
			case "10DE1C0332821462":
			case "10DE1C0232841462":
			case "10DE1C0232851462":
			case "10DE1C0232861462":
			case "10DE1C8233501462":
			case "10DE1C8233511462":
			case "10DE1C8233521462":
			case "10DE1C8133531462":
			case "10DE1C8133541462":
			case "10DE1C8133551462":
			case "10DE1B0636051462":
			case "10DE1B82C3011462":
			case "10DE1B82C3021462":
			case "10DE1B82C3031462":
			case "10DE1B82330F1462":
			case "10DE1B82C3001462":
			case "10DE1B82C3051462":
			case "10DE1B82C3061462":
			case "10DE1C0632891462":
			case "10DE1C06328A1462":
			case "100267DF34171462MSV34113F0":
			case "100267DF34171462MSV34113F1":
			case "100267DF34171462MSV34113F2":
			case "100267DF34161462MSV34113F3":
			case "100267DF34161462MSV34113F4":
			case "100267DF34161462MSV34113F5":
			case "100267DF34191462MSV34130F0":
			case "100267DF34191462MSV34130F1":
			case "100267DF34191462MSV34130F2":
				// These cards light two panels, and both are set. Only the back call passes the
				// extra false.
				this.Panel_1080Ti_Gaming_Front.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				this.Panel_1080Ti_Gaming_Back.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue, false);
				return;
			case "10DE1C038C941462":
			case "10DE1C028C951462":
			case "10DE1C068C9A1462":
			case "10DE1C028C9B1462":
			case "10DE1C038C9B1462":
			case "10DE1C068C9B1462":
			case "10DE1B8033691462":
			case "10DE1B06360A1462":
			case "10DE1B8133091462":
			case "10DE1B82C3041462":
				// Only a front panel exists for these IDs, and it gets the extra false argument.
				this.Panel_Duke_Front.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue, false);
				return;
			case "10DE1B8033611462":
			case "10DE1B80336A1462":
			case "10DE1B8133031462":
			case "10DE1B8133051462":
			case "10DE1B81330C1462":
			case "10DE1B81330D1462":
				// Same front panel as the group above, but paired with Back2 instead of Back.
				this.Panel_1080Ti_Gaming_Front.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				this.Panel_1080Ti_Gaming_Back2.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue, false);
				return;
			case "10DE1B0636041462":
				// Only Back2 is set for this ID; its front panel is left untouched.
				this.Panel_1080Ti_Gaming_Back2.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue, false);
				return;
			case "10DE1B0636601462":
			case "10DE1B0636611462":
			case "10DE1B0636621462":
			case "10DE1B0636641462":
			case "10DE1B06120F10DE":
				// Unlike the Gaming and TRIO pairs, both Lightning calls pass false.
				this.Panel_1080Ti_Lightning_Front.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue, false);
				this.Panel_1080Ti_Lightning_Back.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue, false);
				return;
			case "10DE1B06360B1462":
			case "10DE1B06360C1462":
			case "10DE1B06360D1462":
				this.Panel_1080Ti_TRIO_Front.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				this.Panel_1080Ti_TRIO_Back.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue, false);
				return;
			case "VID_2516&PID_003B":
			case "VID_28DA&PID_1101":
			case "VID_1B1C&PID_1B20":
			case "VID_1532&PID_0221":
			case "VID_1B1C&PID_1B2D":
				// Peripheral panels use the other overload, which takes the device ID and
				// EnumStyle.FordDownFast instead of the flag and two numbers. One panel serves
				// several devices this way and is told which one it is by ID.
				this.Panel_KeyBoard.SetStyleEffect(this.tempList[0].MainDevice, EnumStyle.FordDownFast, this.uc_color.Array_ColorValue);
				return;
			case "VID_0D22&PID_0B70":
				this.Panel_GK70.SetStyleEffect(this.tempList[0].MainDevice, EnumStyle.FordDownFast, this.uc_color.Array_ColorValue);
				return;
			case "VID_0D22&PID_0B80":
				this.Panel_GK80.SetStyleEffect(this.tempList[0].MainDevice, EnumStyle.FordDownFast, this.uc_color.Array_ColorValue);
				return;
			case "VID_0DB0&PID_0B40":
				this.Panel_GK40.SetStyleEffect(this.tempList[0].MainDevice, EnumStyle.FordDownFast, this.uc_color.Array_ColorValue);
				return;
			case "VID_0DB0&PID_0B50":
				this.Panel_GK50.SetStyleEffect(this.tempList[0].MainDevice, EnumStyle.FordDownFast, this.uc_color.Array_ColorValue);
				return;
			case "VID_0DB0&PID_0D20":
				this.Panel_GM20.SetStyleEffect(this.tempList[0].MainDevice, EnumStyle.FordDownFast, this.uc_color.Array_ColorValue);
				return;
			case "VID_28DA&PID_3101":
			case "VID_1B1C&PID_1B1E":
			case "VID_1532&PID_0060":
			case "VID_1B1C&PID_1B34":
				this.Panel_Mouse.SetStyleEffect(this.tempList[0].MainDevice, EnumStyle.FordDownFast, this.uc_color.Array_ColorValue);
				return;
			case "VID_0D22&PID_0D60":
			case "VID_0D22&PID_0D7A":
			case "VID_0D22&PID_0D70":
				// These IDs share the VID_0D22 prefix with the GK keyboards above, but they use
				// the flag form the boards use, not the ID-and-style form.
				this.Panel_GM.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "ZADAK511 SHIELD RGB DDR4":
			case "HyperX DIMM":
			case "HyperX Pradator DDR4 RGB":
			case "CORSAIR VENGEANCE RGB":
			case "GALAX GAMER III Aurora RGB":
			case "Ballistix Tracer":
			case "DRAM":
				// The generic "DRAM" name and the branded names all share one panel, which
				// receives the ID to tell them apart.
				this.Panel_DRAM.SetStyleEffect(this.tempList[0].MainDevice, EnumStyle.FordDownFast, this.uc_color.Array_ColorValue);
				return;
			case "VID_0D22&PID_2871":
				this.Panel_GH.SetStyleEffect(true, 0, 0, this.uc_color.Array_ColorValue);
				return;
			case "VID_2516&PID_0053":
			case "VID_1FC9&PID_000B":
				this.Panel_Fan.SetStyleEffect(this.tempList[0].MainDevice, EnumStyle.FordDownFast, this.uc_color.Array_ColorValue);
				return;
			case "ZADAK511 SHIELD RGB Dual Interface SSD":
				this.Panel_SSD.SetStyleEffect(this.tempList[0].MainDevice, EnumStyle.FordDownFast, this.uc_color.Array_ColorValue);
				return;
			case "VID_1B1C&PID_1B3B":
			case "VID_1038&PID_1507":
			case "VID_1532&PID_0C00":
				this.Panel_Mousemat.SetStyleEffect(this.tempList[0].MainDevice, EnumStyle.FordDownFast, this.uc_color.Array_ColorValue);
				return;
			case "VID_1532&PID_0510":
			case "VID_1B1C&PID_0A17":
				this.Panel_Earphone.SetStyleEffect(this.tempList[0].MainDevice, EnumStyle.FordDownFast, this.uc_color.Array_ColorValue);
				return;
			case "VID_1B1C&PID_0A34":
				this.Panel_EarphoneStand.SetStyleEffect(this.tempList[0].MainDevice, EnumStyle.FordDownFast, this.uc_color.Array_ColorValue);
				return;
			// An ID not listed leaves every panel as it was and reports nothing.
			default:
				return;
			}
		}
	}
}
