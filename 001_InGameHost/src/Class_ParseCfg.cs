using System;
using System.Collections.Generic;
using System.IO;


namespace InGameHost
{
    /// <summary>
    /// Holds the hardware lists read from Support.cfg; the three public lists keep their contents
    /// until a parse succeeds.
    /// </summary>
    class Class_ParseCfg
    {
        private App App_Content;
        private String CurrentWorkPath = "";

        //宣告List作為暫時儲存搜尋到的硬體資訊
        public List<string> List_Motherboard = new List<string>();
        public List<string> List_Graphics = new List<string>();
        public List<string> List_GraphicsNumber = new List<string>();

        public Class_ParseCfg(App App_Content)
        {
            this.App_Content = App_Content; 
            CurrentWorkPath = this.App_Content.CurrentWorkPath;
        }

        /// <summary>讀取設定的支援設備檔案</summary>
        public bool ParseCfgFile()
        {
            
            // The file name is appended directly, so CurrentWorkPath must already end with a
            // directory separator.
            String path = CurrentWorkPath + "Support.cfg";
            if (File.Exists(path))
            {
                List<string> TempList = new List<string>();
                using (StreamReader sr = new StreamReader(path))
                {
                    string Content = "";
                    while ((Content = sr.ReadLine()) != null)
                    {
                        // Blank lines are dropped, but lines holding only spaces are kept as
                        // entries.
                        if (Content.Length > 0)
                        {
                            // A ';' anywhere drops the whole line, not just the text after it.
                            if (Content.IndexOf(";") == -1)//如果有註解則不讀取
                                TempList.Add(Content);
                        }
                    }
                    sr.Close();
                }

                // Every false return leaves the public lists exactly as the last successful parse
                // left them.
                if (TempList.Count > 0)
                {
                    // Each header must match the whole line exactly, case included; only its first
                    // occurrence counts.
                    int ListIndex_Motherboard = -1;
                    int ListIndex_Graphics = -1;
                    int ListIndex_GraphicsNumber = -1;

                    //取得主機板清單
                    ListIndex_Motherboard = TempList.FindIndex(
                        delegate(String Content) { return Content.Equals(@"[Motherboard]"); }
                    );

                    //取得顯示卡清單
                    ListIndex_Graphics = TempList.FindIndex(
                        delegate(String Content) { return Content.Equals(@"[Graphics]"); }
                    );

                    //取得顯示卡數量清單
                    ListIndex_GraphicsNumber = TempList.FindIndex(
                        delegate(String Content) { return Content.Equals(@"[GraphicsNumber]"); }
                    );
                    //確定主機板清單、顯示卡清單和編號的順序都為排列起來
                    if (ListIndex_Motherboard != -1 &&ListIndex_Graphics != -1 &&ListIndex_GraphicsNumber != -1 && ListIndex_Motherboard < ListIndex_Graphics && ListIndex_Graphics < ListIndex_GraphicsNumber)
                    {
                        //清空List內容
                        List_Motherboard.Clear();
                        List_Graphics.Clear();
                        List_GraphicsNumber.Clear();

                        //將內容存到List中
                        for (int i = ListIndex_Motherboard + 1; i < ListIndex_Graphics; i++)
                        {
                            // For lines [Motherboard], A, B, [Graphics], G1, [GraphicsNumber], 2,
                            // the lists become {A, B}, {G1} and {2}.
                            List_Motherboard.Add(TempList[i]);
                        }
                        for (int i = ListIndex_Graphics + 1; i < ListIndex_GraphicsNumber; i++)
                        {
                            List_Graphics.Add(TempList[i]);
                        }
                        // This section runs to the end of the file, so any later header line is
                        // stored here as data.
                        for (int i = ListIndex_GraphicsNumber + 1; i < TempList.Count; i++)
                        {
                            List_GraphicsNumber.Add(TempList[i]);
                        }

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }       
    }//end of class

    


    
}//end of namespace
