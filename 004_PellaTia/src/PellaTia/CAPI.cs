/*
 * Helper routines used by the rest of the program: hashing a string to hex, making a random
 * session ID, sizing and placing a WPF window against the desktop work area, and reading the
 * signed-in user's account picture as JPEG bytes. The methods are static and share no state beyond
 * the class name passed to the log.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Media.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace PellaTia
{
    public static class CAPI
    {
        private static string ClassName = "CAPI";

        /// <summary>
        /// Native shell32 export bound by ordinal; it writes the picture path into PicPath, up to
        /// MaxLength characters, and PreserveSig false turns a failing HRESULT into a thrown
        /// exception.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode, PreserveSig = false, EntryPoint = "#261")]
        private static extern void GetUserTilePath(string UserName, UInt32 flags, StringBuilder PicPath, int MaxLength);

        /// <summary>
        /// Returns the 32-character lowercase hex MD5 of the UTF-8 bytes; null or empty input
        /// returns an empty string instead.
        /// </summary>
        internal static string GetMD5(string In_String)
        {
            if (!string.IsNullOrEmpty(In_String))
            {
                using (var md5 = MD5.Create()) {
                    byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(In_String));
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < hash.Length; i++)
                        sb.Append(hash[i].ToString("x2"));
                    return sb.ToString();
                }
            }
            else
                return "";
        }

        /// <summary>
        /// Turns 16 cryptographically random bytes into 32 lowercase hex characters, the session ID
        /// shape sent back in A201 replies.
        /// </summary>
        internal static string GetRandomID()
        {
            byte[] _Bytes = new byte[16];
            using (var rng = new RNGCryptoServiceProvider())
                rng.GetBytes(_Bytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < _Bytes.Length; i++)
                sb.Append(_Bytes[i].ToString("x2"));
            return sb.ToString();
        }

        internal static void TransferScreenSize(Window In_Window, double In_Scale, double In_Ratio)
        {
            if (In_Window != null) {
                var DPI_Scale = PresentationSource.FromVisual(In_Window).CompositionTarget.TransformToDevice.M11;
                // Maps the device scale to a smaller factor: 1.0 stays, 1.25 becomes 1.09, 1.5 or
                // more becomes 1.18, and other values such as 1.1 pass through unchanged.
                if (DPI_Scale == 1.0)
                    DPI_Scale = 1.0;
                else if (DPI_Scale == 1.25)
                    DPI_Scale = 1.09;
                else if (DPI_Scale >= 1.5)
                    DPI_Scale = 1.18;

                // Example: work area 1040 high and 1920 wide, scale 0.8, factor 1.09 and ratio 2.5
                // give height 906.88 and width 2267.2; that exceeds 1920, so the clamp sets width
                // 1920 and height 768, keeping the ratio.
                In_Window.Height = SystemParameters.WorkArea.Height * In_Scale * DPI_Scale;
                In_Window.Width = In_Window.Height * In_Ratio;
                if (In_Window.Width > SystemParameters.WorkArea.Width)
                {
                    var _Ratio = SystemParameters.WorkArea.Width / In_Window.Width;
                    In_Window.Width *= _Ratio;
                    In_Window.Height = In_Window.Width / In_Ratio;
                }
            }
        }

        internal static void TransferWindowPostion(Window In_Window, double In_Left, double In_Top)
        {
            if (In_Window != null)
            {
                In_Window.WindowStartupLocation = WindowStartupLocation.Manual;
                // Zero for both coordinates centers the window within the work area size using its
                // current actual size; any other pair is applied as given.
                if (In_Left == 0 && In_Top == 0)
                {
                    if (!double.IsNaN(In_Window.ActualWidth) && !double.IsNaN(In_Window.ActualHeight))
                    {
                        In_Window.Left = (SystemParameters.WorkArea.Width - In_Window.ActualWidth) / 2;
                        In_Window.Top = (SystemParameters.WorkArea.Height - In_Window.ActualHeight) / 2;
                    }
                }
                else
                {
                    In_Window.Left = In_Left;
                    In_Window.Top = In_Top;
                }
            }
        }

        internal static byte[] GetUserTileRAW()
        {
            try
            {
                var _Sb = new StringBuilder(1000);

                GetUserTilePath(null, 0x80000000, _Sb, _Sb.Capacity);

                var bitmapImage = new BitmapImage();
                using (var ms = new MemoryStream())
                {
                    ms.Position = 0;
                    using (var f = new FileStream(_Sb.ToString(), FileMode.Open, FileAccess.Read))
                    {
                        f.CopyTo(ms);
                    }
                    ms.Position = 0;

                    bitmapImage.BeginInit();
                    bitmapImage.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                    // OnLoad decodes the whole image during EndInit, so the memory stream may be
                    // disposed right after; the decode size scales it to 256 by 256 pixels.
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.DecodePixelWidth = 256;
                    bitmapImage.DecodePixelHeight = 256;
                    bitmapImage.StreamSource = ms;
                    bitmapImage.EndInit();
                }

                var encoder = new JpegBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmapImage));

                byte[] myPhoto;
                using (var ms = new MemoryStream())
                {
                    encoder.Save(ms);
                    myPhoto = ms.ToArray();
                }

                return myPhoto;
            }
            catch (Exception)
            {
                // Any failure, such as a missing path or unreadable file, is logged and reported
                // as null, which Init logs and A102 checks before sending.
                CLog.PrintLog(LogType.ERROR, ClassName, "GetUserTileRAW()", "Null", 90010099);
                return null;
            }
        }
    }
}
