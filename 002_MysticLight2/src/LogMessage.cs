/*
 * Appends timestamped entries, holding either an exception's full text or a plain string, to
 * Log\<project name>.txt below a work folder fixed at construction, and also wraps a message box
 * and an immediate process exit. Both logging overloads follow the same steps: create the Log
 * folder if it is missing, delete the file once it exceeds 5 MB, then open it, append one line and
 * close it, ignoring any failure of the delete or the write. PrintValueLog and PrintMonitor accept
 * text but do nothing with it.
 */
using System;
using System.IO;

using Windows = System.Windows;
using System.Windows;

namespace MysticLight2
{
    /// <summary>
    /// Class LogMessage
    /// 
    /// Handle Err Log And Info Debug Message
    /// </summary>
    public class Class_LogMessage
    {
        private string ProjectName = "";

        private string CurrentWorkPath = "";

        private string Log_File = "";

        public Class_LogMessage(string _ProjectName, string _CurrentWorkPath)
        {
            #region 构造函数

            ProjectName = _ProjectName;
            CurrentWorkPath = _CurrentWorkPath;
            // The work path is joined without a separator, so it must end with one: work path
            // "app\" and project "ML" give "app\Log\ML.txt".
            Log_File = CurrentWorkPath + @"Log\" + ProjectName + ".txt";
            #endregion
        }

        /// <summary>
        ///     写入异常错误日志
        /// </summary>
        /// <param name="ex">异常类</param>
        public void WriteErrLog(Exception ex)
        {
            #region Save Log To *.txt


            // 获取文件的路径,先判断文件的路径是否存在，若不存在就创建文件夹目录,否则在创建文件时会报错
            if (!Directory.Exists(Directory.GetParent(Log_File).FullName))
            {
                // Folder creation sits outside any try, so a failure here reaches the caller,
                // unlike the delete and the write below.
                Directory.CreateDirectory(Directory.GetParent(Log_File).FullName);
            }

            // 先判断文件是否存在，文件最大为5M,若文件大于5M自动删除
            if (File.Exists(Log_File))
            {
                // The limit is 1024 * 1024 * 5 = 5,242,880 bytes. It is checked before writing, so
                // the file can pass it by one entry; the next call then deletes the file and
                // starts a new one.
                if (new FileInfo(Log_File).Length > 1024 * 1024 * 5)
                {
                    try
                    {
                        File.Delete(Log_File);
                    }
                    catch (Exception)
                    {

                    }
                }
            }

            try
            {
                DateTime now = DateTime.Now;
                // 写入错误日志 
                using (StreamWriter sw = new StreamWriter(Log_File, true))
                {
                    // Exception.ToString() supplies the type, message and stack trace, so one
                    // entry can span several lines.
                    sw.WriteLine(now.ToLocalTime().ToString() + "        " + ex.ToString());
                }
            }
            catch (Exception)
            {
            }
            #endregion

        }

        /// <summary>
        ///     写入异常错误日志
        /// </summary>
        /// <param name="Content">写入内容</param>
        public void WriteErrLog(string Content)
        {
            #region Save Log To *.txt

            // 获取文件的路径,先判断文件的路径是否存在，若不存在就创建文件夹目录,否则在创建文件时会报错
            if (!Directory.Exists(Directory.GetParent(Log_File).FullName))
            {
                Directory.CreateDirectory(Directory.GetParent(Log_File).FullName);
            }

            // 先判断文件是否存在，文件最大为5M,若文件大于5M自动删除
            if (File.Exists(Log_File))
            {
                if (new FileInfo(Log_File).Length > 1024 * 1024 * 5)
                {
                    try
                    {
                        File.Delete(Log_File);
                    }
                    catch (Exception)
                    {

                    }
                }
            }

            try
            {
                DateTime now = DateTime.Now;
                // 写入错误日志 
                using (StreamWriter sw = new StreamWriter(Log_File, true))
                {
                    // WriteLine adds its own line break after the extra "\r", so each string entry
                    // ends with two carriage returns before the line feed.
                    sw.WriteLine(now.ToLocalTime().ToString() + "        " + Content + "\r");
                }
            }
            catch (Exception)
            {
            }
            #endregion

        }

        /// <summary>
        ///     PrintMessage
        /// </summary>
        /// <param name="Content">写入的内容</param>
        public void PrintValueLog(string Content)
        {
            #region Print Value :Content
            #endregion
        }

        /// <summary>
        ///     PrintMessage
        /// </summary>
        /// <param name="Content">写入的内容</param>
        public void PrintMonitor(string Content)
        {
            #region Print Value :Content
            #endregion
        }

        /// <summary>
        /// 检测消息弹出框
        /// </summary>
        /// <param name="Content">写入的内容</param>
        public void ShowMessageBox(string Content)
        {
            #region 检测消息弹出框
            System.Windows.MessageBox.Show(Content, "PELRAVEL MysticLight");
            #endregion

        }

        /// <summary>
        /// 程序关闭退出
        /// </summary>
        public void DebugCloseAPP()
        {
            #region 程序关闭退出
            // Ends the process at once with exit code 0; control never returns to the caller.
            System.Environment.Exit(0);
            #endregion
        }
    }
}
