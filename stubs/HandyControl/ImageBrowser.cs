// 替身（stand-in）：HandyControl 的 ImageBrowser。NuGet 不提供 HandyControl，这里只是一个显示图片的窗口。
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace HandyControl.Controls
{
    /// <summary>
    /// 图片浏览窗口，内容为该图片
    /// </summary>
    public class ImageBrowser : Window
    {
        public ImageBrowser(Uri uri)
        {
            // Only shows the image, without HandyControl's zoom and rotate toolbar.
            Content = new Image { Source = new BitmapImage(uri) };
        }
    }
}
