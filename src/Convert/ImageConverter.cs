/*
 * Three value converters turn bound values into images or image paths from the DorriRo.Skin
 * assembly's resources. KindImageConverter builds a pack URI from the value's text under Images.
 * ImageConverter accepts either a ready pack URI or a corner keyword for the video marker borders.
 * WindowBackgroundConverter maps a border style number to a pack URI string. Only
 * KindImageConverter's ConvertBack returns a value, an empty string, while the other two throw.
 */
using System;
using System.Diagnostics;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace DorriRo.Core.Convert
{
    [ValueConversion(typeof(string), typeof(BitmapImage))]
    public class KindImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value throws here, outside the try; a value of Dog resolves to
            // Images/Dog.png.
            string str = value.ToString();
            // Any exception while building the URI or image makes the converter return null, so
            // the bound image is left empty.
            try
            {
                var userPicture = new BitmapImage(new Uri($"pack://application:,,,/DorriRo.Skin;component/Images/{str}.png", UriKind.Absolute));
                return userPicture;
            }
            catch (Exception)
            {
                return null;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// 图像类型转换器
    /// </summary>
    [ValueConversion(typeof(string), typeof(BitmapImage))]
    public class ImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value throws here too, while an empty string skips to the default left-bottom
            // image.
            var uri = value.ToString();
            BitmapImage userPicture = null;

            if (!string.IsNullOrEmpty(uri))
            {
                if (uri.StartsWith("pack://"))
                {
                    try
                    {
                        userPicture = new BitmapImage(new Uri(value.ToString(), UriKind.Absolute));
                    }
                    catch (Exception ex)
                    {
                        // A failed load is only written to debug output, and null is returned.
                        Debug.WriteLine(ex.Message.ToString());
                    }
                }
                else
                {
                    // Keywords are compared in lower case, so RightTop becomes righttop and
                    // selects MarkerBorder_RightTop.png.
                    if (uri.ToLower() == "leftbottom")
                    {
                        userPicture = new BitmapImage(new Uri("pack://application:,,,/DorriRo.Skin;component/VideoMarker/MarkerBorder_LeftBottom.png", UriKind.Absolute));
                    }
                    else if (uri.ToLower() == "lefttop")
                    {
                        userPicture = new BitmapImage(new Uri("pack://application:,,,/DorriRo.Skin;component/VideoMarker/MarkerBorder_LeftTop.png", UriKind.Absolute));
                    }
                    else if (uri.ToLower() == "rightbottom")
                    {
                        userPicture = new BitmapImage(new Uri("pack://application:,,,/DorriRo.Skin;component/VideoMarker/MarkerBorder_RightBottom.png", UriKind.Absolute));
                    }
                    else if (uri.ToLower() == "righttop")
                    {
                        userPicture = new BitmapImage(new Uri("pack://application:,,,/DorriRo.Skin;component/VideoMarker/MarkerBorder_RightTop.png", UriKind.Absolute));
                    }
                    else
                    {
                        // Any unrecognized keyword falls back to the left-bottom border, the same
                        // image used for empty input.
                        userPicture = new BitmapImage(new Uri("pack://application:,,,/DorriRo.Skin;component/VideoMarker/MarkerBorder_LeftBottom.png", UriKind.Absolute));
                    }
                }
            }
            else
            {
                userPicture = new BitmapImage(new Uri("pack://application:,,,/DorriRo.Skin;component/VideoMarker/MarkerBorder_LeftBottom.png", UriKind.Absolute));
            }

            return userPicture;
        }

        /// <summary>
        /// Only one-way bindings can use this converter, since ConvertBack throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// 图像类型转换器
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class WindowBackgroundConverter : IValueConverter
    {
        /// <summary>
        /// Returns a pack URI string rather than an image: 1 gives WindowBackground2.png, 2 gives
        /// WinBackground.png, and any other number gives PrilenorWindowBorder.png. Text that is not
        /// an integer makes int.Parse throw out of the converter.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Surrounding whitespace is accepted, so " 2 " parses to 2 and yields
            // WinBackground.png, while a null value throws on ToString.
            var borderStyle = int.Parse(value.ToString());

            var uri = "";
            if (borderStyle == 1)
            {
                uri = "pack://application:,,,/DorriRo.Skin;component/Window/WindowBackground2.png";
            }
            else if (borderStyle == 2)
            {
                uri = "pack://application:,,,/DorriRo.Skin;component/Window/WinBackground.png";
            }
            else
            {
                uri = "pack://application:,,,/DorriRo.Skin;component/Window/PrilenorWindowBorder.png";
            }

            return uri;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
