/*
 * Turns encoded text fields into settings on a PartItem, plus a list of address groups. Each
 * PartItem method replaces one or more members on the instance passed in and returns that same
 * instance, so results can be chained or assigned back. Device names and entry addresses use
 * '+'-separated hex tokens. Chipsets and styles are read as two-hex-digit pairs. Speed and
 * brightness are two '+'-separated decimal numbers, and filter data takes one ';'-separated
 * section by index. Malformed hex or decimal text throws from Convert.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;


namespace PellaTia
{
    internal static class CTransferFun
    {
        /// <summary>
        /// 機種名稱 轉換
        /// </summary>
        internal static PartItem DeviceName(PartItem In_PartItem, string In_Data)
        {
            // A new list replaces the old one, so values from an earlier call are dropped rather
            // than added to.
            In_PartItem.DeviceName = new List<SyncData.EnumDeviceName>();

            string tData = null;
            string[] tDevice = In_Data.Split('+');
            for (int i = 0; i < tDevice.Length; i++)
            {
                tData = tDevice[i];
                // Each token is read as hex and turned back into a decimal string so that
                // Enum.Parse matches by numeric value; for example, "1A+03" adds the members for
                // 26 and 3.
                In_PartItem.DeviceName.Add((SyncData.EnumDeviceName)
                    Enum.Parse(typeof(SyncData.EnumDeviceName), Convert.ToString(Convert.ToInt32(tData, 16))));

            }

            return In_PartItem;
        }

        /// <summary>
        /// 晶片組 轉換
        /// </summary>
        internal static PartItem Chipest(PartItem In_PartItem, string In_Data)
        {
            int tCheckLen = In_Data.Length / 2;
            In_PartItem.Chipest = new List<SyncData.EnumChipest>();
            // The count is the length divided by two, so an odd trailing character is ignored;
            // "0A0B1" yields 10 and 11.
            for (int i = 0; i < tCheckLen; i++)
            {
                In_PartItem.Chipest.Add((SyncData.EnumChipest)
                    Enum.Parse(typeof(SyncData.EnumChipest), Convert.ToString(Convert.ToInt32(In_Data.Substring(i * 2, 2), 16))));

            }

            return In_PartItem;
        }

        /// <summary>
        /// 設定模式 轉換
        /// </summary>
        internal static PartItem LEDStyle(PartItem In_PartItem, string In_Data)
        {
            int tCheckLen = In_Data.Length / 2;
            int tStyleID = 0;
            In_PartItem.Style = new List<SyncData.EnumStyle>();
            In_PartItem.StyleID = new List<int>();
            In_PartItem.StyleText = new List<string>();

            // The Style, StyleID and StyleText lists get one entry per pair, so the same index
            // refers to the same style in all three.
            for (int i = 0; i < tCheckLen; i++)
            {


                tStyleID = Convert.ToInt32(In_Data.Substring(i * 2, 2), 16);
                In_PartItem.Style.Add((SyncData.EnumStyle)
                    Enum.Parse(typeof(SyncData.EnumStyle), tStyleID.ToString()));
                In_PartItem.StyleID.Add(tStyleID);
                In_PartItem.StyleText.Add(CBaseData.Dictionary_Style[tStyleID]);

            }


            return In_PartItem;
        }

        /// <summary>
        /// 速度 轉換
        /// </summary>
        internal static PartItem Speed(PartItem In_PartItem, string In_Data)
        {
            string[] tData = In_Data.Split('+');
            // Split never returns null. With fewer than two parts both values become 0, and any
            // parts after the second are ignored; "10+50" gives {10, 50}.
            if (tData != null && tData.Length > 1)
                In_PartItem.Speed = new int[] { Convert.ToInt32(tData[0]), Convert.ToInt32(tData[1]) };
            else
                In_PartItem.Speed = new int[2];

            return In_PartItem;
        }

        /// <summary>
        /// 亮度 轉換
        /// </summary>
        internal static PartItem Brightness(PartItem In_PartItem, string In_Data)
        {
            string[] tData = In_Data.Split('+');
            if (tData != null && tData.Length > 1)
                In_PartItem.Brightness = new int[] { Convert.ToInt32(tData[0]), Convert.ToInt32(tData[1]) };
            else
                In_PartItem.Brightness = new int[2];

            return In_PartItem;
        }

        /// <summary>
        /// 過濾器 轉換
        /// </summary>
        internal static PartItem FilterData(PartItem In_PartItem, string In_Data, int In_Index = 0)
        {
            string tData = In_Data;
            string[] tSplitData = tData.Split(';');
            string[] tFilter = null;

            In_PartItem.Filter_Style = new List<int>();
            // If In_Index is past the last section, Filter_Style stays empty and Filter_Device
            // keeps its previous value.
            if (tSplitData != null && tSplitData.Length > In_Index)
            {

                tFilter = tSplitData[In_Index].Split('+');
                if (tFilter != null)
                {
                    // An empty device part before the '+' gives 1, and any other text gives 2.
                    In_PartItem.Filter_Device = tFilter[0].Length == 0 ? 1 : 2;
                    // A style string of odd length is skipped entirely rather than partly read;
                    // "+0102" gives device 1 and styles 1 and 2.
                    if (tFilter.Length > 1 && tFilter[1].Length % 2 == 0)
                    {
                        for (int i = 0; i < tFilter[1].Length; i += 2)
                            In_PartItem.Filter_Style.Add(Convert.ToInt32(tFilter[1].Substring(i, 2), 16));
                    }
                }
            }

            return In_PartItem;
        }

        /// <summary>
        /// 工廠測試指令 轉換
        /// </summary>
        internal static List<List<int>> EntryAddress(string In_Data)
        {
            List<List<int>> tEA = new List<List<int>>();
            List<int> tAddress = null;

            // Each ';' section becomes one inner list, and blank tokens are skipped, so
            // "01+02;;0A" gives [[1,2],[],[10]]. Null or blank input returns an empty outer list.
            if (!string.IsNullOrWhiteSpace(In_Data))
            {
                var tEANo = In_Data.Split(';');
                string[] tAN = null;
                if (tEANo != null && tEANo.Length > 0)
                {
                    foreach (var tNo in tEANo)
                    {
                        tAddress = new List<int>();
                        tAN = tNo.Split('+');
                        if (tAN != null && tAN.Length > 0)
                        {
                            foreach (var itmAN in tAN)
                            {
                                if (!string.IsNullOrWhiteSpace(itmAN))
                                    tAddress.Add(Convert.ToInt32(itmAN, 16));
                            }

                            tEA.Add(tAddress);
                        }
                    }
                }
            }

            return tEA;
        }



    }


}
