/*
 * Loads a PNG named after the bound value from a folder relative to the current working directory
 * and returns it as an ImageSource. A null or empty value, or a missing file, yields null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.IO;

namespace DorriRo.Core.Convert
{
    public class SecneCammerInfoConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null && !string.IsNullOrEmpty(value.ToString()))
            {
                try
                {
                    if (File.Exists("lableCatputure\\" + value.ToString() + ".png"))
                    {
                        // The whole file is read into memory and the stream is closed before
                        // decoding, so the image does not keep the file handle open.
                        FileStream fs = new FileStream("lableCatputure\\" + value.ToString() + ".png", FileMode.Open, FileAccess.Read);
                        byte[] bytes = new byte[fs.Length];
                        fs.Read(bytes, 0, bytes.Length);
                        fs.Close();

                        MemoryStream ms = new MemoryStream(bytes);

                        ImageSourceConverter imageConverter = new ImageSourceConverter();

                        // ImageSourceConverter decodes from the in-memory stream. Any read or
                        // decode exception is rethrown unchanged by the catch below, so it reaches
                        // the caller.
                        var imageSource = imageConverter.ConvertFrom(ms);
                        if (imageSource != null)
                        {
                            return imageSource as ImageSource;
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return null;

        }

        /// <summary>
        /// 控件回传数据到Path
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
