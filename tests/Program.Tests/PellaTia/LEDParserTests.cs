/*
 * Tests CLEDParser's static list of LED parts. The list is built from a LEDPartTable.cfg that the
 * static constructor writes into a new temporary folder and assigns to CBaseData.CurrentWorkPath.
 * Every instance refills CBaseData.Dictionary_Style with the enum names, which StyleText is later
 * expected to match. VerifySupportDevice with Init rebuilds List_PartItem from a comma-separated
 * device list, and AddDevice and RemoveDevice change it one device at a time. Because the list is
 * static, the PellaTia collection keeps these tests from running in parallel with the other
 * classes that use it.
 */
using System;
using System.IO;
using System.Linq;
using PellaTia;
using SyncData;
using Xunit;

namespace Program.Tests.PellaTia
{
    /// <summary>
    /// The LED device model built from a device table, as 002 and the phone remote use it. The
    /// registry is absent here, so nothing is loaded from it.
    /// </summary>
    [Collection("PellaTia")]
    public class LEDParserTests
    {
        /// <summary>
        /// These strings are section names in the test table: one board, one graphics card and one
        /// keyboard.
        /// </summary>
        private const string Board = "Z370-A PRO", Card = "10DE1B0636011462", Keyboard = "VID_0D22&PID_2871";

        static LEDParserTests()
        {
            // The table is read once, from the program's folder.
            string Folder = Path.Combine(Path.GetTempPath(), "PellaTiaTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // Each row under a section becomes one part, so the board gives two parts and the card
            // and keyboard one each. The semicolon line and the headers give no part, which is why
            // Init finds 4.
            File.WriteAllLines(Path.Combine(Folder, "LEDPartTable.cfg"), new[] {
                "; test table", "[Z370-A PRO]",
                "M01|Mystic Light|12|0103|13151B1C1E1F43|5+3|10+10|+1343|00+01",
                "M01|JRGB|18|01|13151B1C1E|5+3|10+10|+13|00+01",
                "[10DE1B0636011462]", "V01|VGA|72+70|30|13151B1C1E43|3+2|5+5|+1343|00+00",
                "[VID_0D22&PID_2871]", "T06|Keyboard|B0|60|13151B1C43|5+3|10+10|+1343|00+00" });
            // Set once for the test run, so LocalServerTests, which builds parts from the same
            // board, reads this table too.
            CBaseData.CurrentWorkPath = Folder + Path.DirectorySeparatorChar;
        }

        public LEDParserTests()
        {
            // Init_Dictionary needs WPF's Application; the style names it would read are put in directly.
            foreach (EnumStyle Style in Enum.GetValues(typeof(EnumStyle)))
                CBaseData.Dictionary_Style[(int)Style] = Style.ToString();
        }

        [Fact]
        public void Init_BuildsThePartsOfTheSupportedDevicesInTableOrder()
        {
            // The unknown entry is skipped. Parts follow the table's section order (board, card,
            // keyboard), not the order of the list, and the result is the part count, 2 + 1 + 1 =
            // 4.
            Assert.Equal(4, CLEDParser.VerifySupportDevice(EnumDeviceAction.Init, "VID_0D22&PID_2871, UNKNOWN,Z370-A PRO,10DE1B0636011462"));

            var Parts = CLEDParser.List_PartItem;
            Assert.Equal(new[] { Board, Board, Card, Keyboard }, Parts.Select(x => x.MainDevice));
            Assert.Equal(new[] { 0, 1, 2, 3 }, Parts.Select(x => x.Index));
            Assert.Equal("M01", Parts[0].ItemType);
            // The first board row gives two chips, GPIO then I2C. The card row gives two device
            // names, and the keyboard row gives speeds 5 and 3 from its "5+3" field.
            Assert.Equal(new[] { EnumChipest.GPIO, EnumChipest.I2C }, Parts[0].Chipest);
            Assert.Equal(new[] { EnumDeviceName.Front, EnumDeviceName.Back }, Parts[2].DeviceName);
            Assert.Equal(EnumStyle.Breathing, Parts[3].Style[2]);
            Assert.Equal("Breathing", Parts[3].StyleText[2]);
            Assert.Equal(new[] { 5, 3 }, Parts[3].Speed);
            Assert.Equal(1, Parts[3].Filter_Device);
            Assert.Equal(new[] { 0x13, 0x43 }, Parts[3].Filter_Style);
            Assert.Equal(new[] { 0, 1 }, Parts[0].ExtendParameter1);

            // A list with no known device returns a negative value and also empties the list left
            // by the previous Init.
            Assert.True(CLEDParser.VerifySupportDevice(EnumDeviceAction.Init, "UNKNOWN") < 0);
            Assert.Empty(CLEDParser.List_PartItem);
        }

        [Fact]
        public void AddAndRemoveDevice_AppendOnceAndReIndex()
        {
            // Starts from the card alone, as part 0.
            CLEDParser.VerifySupportDevice(EnumDeviceAction.Init, Card);

            // AddDevice returns the Index of the first part it appends, so the keyboard lands at
            // 1. Adding it again, or adding a device with no table section, returns -1 and appends
            // nothing.
            Assert.Equal(1, CLEDParser.VerifySupportDevice(EnumDeviceAction.AddDevice, Keyboard));
            Assert.Equal(-1, CLEDParser.VerifySupportDevice(EnumDeviceAction.AddDevice, Keyboard));
            Assert.Equal(-1, CLEDParser.VerifySupportDevice(EnumDeviceAction.AddDevice, "VID_FFFF&PID_FFFF"));
            // The board's two rows take Index 2 and 3, and the first of these, 2, is returned.
            Assert.Equal(2, CLEDParser.VerifySupportDevice(EnumDeviceAction.AddDevice, Board));

            // The two parts of the board behind the keyboard both stay.
            Assert.Equal(1, CLEDParser.VerifySupportDevice(EnumDeviceAction.RemoveDevice, Keyboard));
            // RemoveDevice returns the Index the removed part had (1). A device no longer in the
            // list gives -1.
            Assert.Equal(-1, CLEDParser.VerifySupportDevice(EnumDeviceAction.RemoveDevice, Keyboard));
            Assert.Equal(new[] { Card, Board, Board }, CLEDParser.List_PartItem.Select(x => x.MainDevice));
            // After the removal the board parts move down to Index 1 and 2.
            Assert.Equal(2, CLEDParser.List_PartItem[2].Index);
        }

        [Fact]
        public void CheckSupportDevice_GivesTheTypeOfTheDevice()
        {
            // Returns the first field of the device's row, and an empty string for a device with
            // no section.
            Assert.Equal("T06", CLEDParser.CheckSupportDevice(Keyboard));
            Assert.Equal("", CLEDParser.CheckSupportDevice("MS-0000"));
        }

        [Fact]
        public void MobileSettings_AreAppliedToTheNamedPartsAndReportedBack()
        {
            // Gives the board parts Index 0 and 1 and the keyboard part Index 2.
            CLEDParser.VerifySupportDevice(EnumDeviceAction.Init, Board + "," + Keyboard);

            // Zone 1 of the board: off, Flashing, a colour, brightness above its maximum of 10.
            // The second group names a zone the board lacks and the third does not parse.
            CLEDParser.SaveMobileData(new[] { "Z370-A PRO,1,0,1C,1,2,3,1,99,4", "Z370-A PRO,5,1,15,0,0,0,0,1,1", "VID_0D22&PID_2871,0,x" });

            // Zone 1 in the request is the part with Index 1, the board's second row.
            PartItem Zone1 = CLEDParser.List_PartItem[1];
            Assert.False(Zone1.LEDEffect);
            Assert.Equal(EnumStyle.Flashing, Zone1.Style[Zone1.StyleSelectIndex]);
            Assert.Equal(new byte[] { 1, 2, 3 }, Zone1.RGBValue);
            Assert.Equal(new[] { 10, 10 }, Zone1.Brightness);
            Assert.Equal(new[] { 5, 4 }, Zone1.Speed);
            // One group is reported per part, joined by '|', in the same field order as the input.
            // Parts the request left alone, including the keyboard with its unparsable group, show
            // their table defaults. Zone 1 reports brightness 10 instead of the 99 that was sent.
            Assert.Equal("Z370-A PRO,0,1,13,0,0,0,0,10,3|Z370-A PRO,1,0,1C,1,2,3,1,10,4|VID_0D22&PID_2871,0,1,13,0,0,0,0,10,3", CCLED.EMSettingData);
        }

        [Fact]
        public void SyncDataEnums_AreIntBasedOneByteCodesWithTheOldValuesKept()
        {
            foreach (Type EnumType in new[] { typeof(EnumStyle), typeof(EnumDeviceName), typeof(EnumChipest) })
            {
                // CBaseData.Init_Dictionary unboxes every value with (int).
                var Values = Enum.GetValues(EnumType).Cast<object>().Select(x => (int)x).ToList();
                // Each code must fit in one byte, and no two members may share a code.
                Assert.All(Values, x => Assert.InRange(x, 0, 255));
                Assert.Equal(Values.Count, Values.Distinct().Count());
            }
            // These checks pin existing codes so that adding members cannot shift them.
            Assert.Equal(0x34, (int)EnumChipest.ENE4);
            Assert.Equal(0x45, (int)EnumChipest.ITE2);
            Assert.Equal(0x21, (int)EnumDeviceName.MB_Mystic_Light_NoIcon);
            Assert.Equal(0x1E, (int)EnumStyle.Doubleflashing);
            Assert.Equal(0x8C, (int)EnumStyle.Aurora);
        }
    }
}
