/*
 * Loads Support.cfg from a folder given at construction and splits its usable lines into three
 * public string lists, one for each section headed [Motherboard], [Graphics] and [GraphicsNumber].
 * The caller creates the object with the folder, calls ParseCfgFile, and reads the lists only when
 * it returns true. A false result leaves the lists as they were before the call.
 */
using System;
using System.Collections.Generic;

using Microsoft.Win32;

using System.IO;

namespace MysticLight2
{
    class Class_ParseCfg
    {
        /// <summary>
        /// ParseCfgFile joins this prefix directly to "Support.cfg", so it must end with a path
        /// separator: "cfg\" gives "cfg\Support.cfg", while "cfg" gives "cfgSupport.cfg".
        /// </summary>
        private string CurrentWorkPath = "";

        public List<string> List_Motherboard = new List<string>();

        public List<string> List_Graphics = new List<string>();

        public List<string> List_GraphicsNumber = new List<string>();

        public Class_ParseCfg(string Path)
        {
            #region 构造函数

            CurrentWorkPath = Path;
            #endregion
        }

        public bool ParseCfgFile()
        {
            #region 解析 Cfg 配置文件

            string ConfigFile = CurrentWorkPath + @"Support.cfg";
            if (File.Exists(ConfigFile))
            {
                List<string> MainList = new List<string>();
                using (StreamReader sr = new StreamReader(ConfigFile))
                {
                    string singalline = "";
                    //一行一行读
                    while ((singalline = sr.ReadLine()) != null)
                    {
                        // A line containing ";" anywhere is dropped whole, but a line of only
                        // spaces is kept, and a header with stray spaces no longer matches
                        // exactly.
                        if (singalline.Length > 0&& singalline.IndexOf(";")==-1 )
                            MainList.Add(singalline);
                    }
                }

                if (MainList.Count > 0)
                {
                    int Motherboard = -1;
                    int Graphics = -1;
                    int GraphicsNumber = -1;

                    Motherboard = MainList.FindIndex(delegate(String Content) { return Content.Equals(@"[Motherboard]"); });
                    Graphics = MainList.FindIndex(delegate(String Content) { return Content.Equals(@"[Graphics]"); });
                    GraphicsNumber = MainList.FindIndex(delegate(String Content) { return Content.Equals(@"[GraphicsNumber]"); });
                    // All three headers must be present and in this order. FindIndex takes the
                    // first copy of each, so a repeated header is kept as an ordinary line of
                    // whichever section it falls in.
                    if (Motherboard != -1 && Graphics != -1 && GraphicsNumber != -1 && Motherboard < Graphics && Graphics < GraphicsNumber)
                    {
                        List_Motherboard.Clear();
                        List_Graphics.Clear();
                        List_GraphicsNumber.Clear();

                        for (int i = Motherboard + 1; i < Graphics; i++)
                        {
                            List_Motherboard.Add(MainList[i]);
                        }
                        for (int i = Graphics + 1; i < GraphicsNumber; i++)
                        {
                            List_Graphics.Add(MainList[i]);
                        }
                        for (int i = GraphicsNumber + 1; i < MainList.Count; i++)
                        {
                            List_GraphicsNumber.Add(MainList[i]);
                        }

                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
            #endregion
        }
    }
}
