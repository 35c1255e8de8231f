/*
 * Places windows according to the monitor count and captures a screen region. cutScreen presses
 * Print Screen through keybd_event and waits for the capture to reach the clipboard. It then crops
 * the image with cutPicture, saves the crop as a timestamped JPEG and opens it in an image viewer
 * on the WPF dispatcher.
 */
using HandyControl.Controls;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Controls;
using DorriRo.Log;
using DorriRo.Model.Sys;

namespace DorriRo.Core.UtilityMethod
{
    public class ScreenHelper
    {
        //截屏函数  
        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, IntPtr dwExtraInfo);
        private const int VK_SNAPSHOT = 0x2C;  //截屏键（Print Screen SysRq）  
        public static int ScreenCount { get => Screen.AllScreens.Length; }
        /// <summary>
        /// One monitor centers the window. Two put it at the top, starting at the primary monitor's
        /// width, which is the left edge of a monitor placed to its right. Three only switch to
        /// manual placement and keep the current Top and Left. Any other count changes nothing.
        /// </summary>
        public static void SetWindowScreen(System.Windows.Window win)
        {
            if(ScreenCount == 1)
            {
                win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            else if(ScreenCount == 2)
            {
                win.WindowStartupLocation = WindowStartupLocation.Manual;
                win.Top = 0;
                win.Left = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            }
            else if(ScreenCount == 3)
            {
                win.WindowStartupLocation = WindowStartupLocation.Manual;
            }

        }
        //键盘按下及弹起  
        private static void PrintScreen()
        {
            //执行按下PrintScreen键动作  
            keybd_event(VK_SNAPSHOT, 0, 0, IntPtr.Zero);
            // Pumping messages between the down event and the up event (flag 2) lets the key press
            // be handled before the key is released.
            System.Windows.Forms.Application.DoEvents();
            //执行弹起PrintScreen键动作  
            keybd_event(VK_SNAPSHOT, 0, 2, IntPtr.Zero);
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary> 
        /// 图片剪切 
        /// </summary> 
        /// <param name="image"></param> 
        /// <param name="rect"></param>
        /// <returns></returns> 
        private static System.Drawing.Image cutPicture(System.Drawing.Image image, Int32Rect rect)
        {
            if (image != null)
            {
                // Clamps the size so the rectangle stops at the image edge: for an image 1920
                // wide, X 1800 and Width 300 give Width 120.
                if (rect.X + rect.Width > image.Width)
                    rect.Width = image.Width - rect.X;
                if (rect.Y + rect.Height > image.Height)
                    rect.Height = image.Height - rect.Y;
                System.Drawing.Image cropBitmap = new System.Drawing.Bitmap(rect.Width, rect.Height);
                System.Drawing.Graphics cropGraphics = System.Drawing.Graphics.FromImage(cropBitmap);
                //画布清空为透明背景   
                cropGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                cropGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                cropGraphics.Clear(System.Drawing.Color.Transparent);
                //把原始图像的指定区域绘制到新画布上   
                cropGraphics.DrawImage(image,
             new System.Drawing.Rectangle(0, 0, rect.Width, rect.Height),
             new System.Drawing.Rectangle(rect.X, rect.Y, rect.Width, rect.Height),
             System.Drawing.GraphicsUnit.Pixel);
                // The crop is a new bitmap that the caller owns; a null source returns null.
                cropGraphics.Dispose();
                return cropBitmap;
            }
            return null;
        }

        /// <summary> 
        /// 自定义截图 
        /// </summary> 
        /// <param name="rect"></param> 
        public static  System.Drawing.Image cutScreen (Int32Rect rect)
        {
            PrintScreen();
            // The one-second wait gives the system time to put the capture on the clipboard before
            // it is read.
            Thread.Sleep(1000);
            if (System.Windows.Forms.Clipboard.ContainsImage())
            {
                System.Drawing.Image image;
                // The full screenshot is disposed once cropped, since the crop draws into its own
                // bitmap.
                using (System.Drawing.Image screen = System.Windows.Forms.Clipboard.GetImage())
                    image = cutPicture(screen, rect);  //原始图像
                if (image == null)
                {
                    Console.WriteLine("clipboard doesn't contain picture");
                    return null;
                }
                // The name has one-second resolution, so two captures in the same second write the
                // same file.
                string ImagePath = SysConsts.DefaultImagePath + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".jpg";//加载路径 
                image.Save(ImagePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                //储存图片
                Thread.Sleep(500);
                if (File.Exists(ImagePath))
                {
                    // The viewer window is created through the application dispatcher so that it
                    // lives on the WPF UI thread.
                    System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        System.Windows.Window win = new ImageBrowser(new Uri(ImagePath)); //显示图片 
                        win.Show();
                    }));
                }

                return image;
            }
            Console.WriteLine("clipboard doesn't contain picture");
            return null;
        }
    }
}
