/*
 * Holds two converters. One wraps a Window in a VisualBrush that paints a live copy of it, and the
 * other picks alternating row backgrounds for ListView items and DataGrid rows by their index.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System;

namespace DorriRo.Core.Convert
{
    /// <summary>
    /// 视频显示内容
    /// </summary>
    [ValueConversion(typeof(Window), typeof(System.Windows.Media.Brush))]
    public class VisualBrushConverter : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a Window becomes null here, giving a brush with no visual, which
            // paints nothing.
            Window win = value as Window;
            try
            {
                VisualBrush visualBrush = new VisualBrush();
                visualBrush.Visual = win;
                return visualBrush;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns an empty string for any value, so writing back to the source does not throw.
            return string.Empty;
        }

        #endregion
    }

    /// <summary>
    /// 计算ListViewItem或DataGridRow的索引值，以实现换行背景样式
    /// </summary>
    public class ListViewItemBgConverter : IValueConverter
    {
        private static GradientStop gradientStop1 = new GradientStop(Color.FromArgb(255, 78, 162, 201), 0.5);
        private static GradientStop gradientStop2 = new GradientStop(Color.FromArgb(0, 78, 162, 201), 1);
        private static GradientStopCollection gradientStops = new GradientStopCollection() { gradientStop1, gradientStop2 };
        /// <summary>
        /// An instance field built from the shared static stops: a diagonal gradient from an opaque
        /// colour at the midpoint to the same colour fully transparent at the bottom-right corner.
        /// </summary>
        private LinearGradientBrush gradientBrush = new LinearGradientBrush(gradientStops, new Point(0.0, 0.0), new Point(1, 1));
        private static ImageBrush ImageBrush = new ImageBrush(new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/DorriRo.Skin;component/Images/AlarmHistory/rowbg.png")));
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int index = 0;
            if (value is ListViewItem)
            {
                ListViewItem item = (ListViewItem)value;
                ListView listView = ItemsControl.ItemsControlFromItemContainer(item) as ListView;
                // This is a zero-based index. A value that is neither a ListViewItem nor a
                // DataGridRow keeps index 0 and so gets the gradient.
                index = listView.ItemContainerGenerator.IndexFromContainer(item);
            }

            else if (value is DataGridRow)
            {
                DataGridRow dataGridRow = (DataGridRow)value;
                index = dataGridRow.GetIndex();
            }

            // Counting from zero, even rows get the gradient and odd rows are transparent, so rows
            // 0, 2 and 4 are striped.
            if (index % 2 == 0)
            {
                return gradientBrush;
            }
            else
            {
                return Brushes.Transparent;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
