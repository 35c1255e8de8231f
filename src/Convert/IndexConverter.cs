/*
 * Turns a ListViewItem into its 1-based row number as a string by asking the owning ListView's
 * container generator where that container sits.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;

namespace DorriRo.Core.Convert
{
    public class IndexConverter:IValueConverter
    {
        public object Convert(object value, Type TargetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ListViewItem item = (ListViewItem)value;
            ListView listView = ItemsControl.ItemsControlFromItemContainer(item) as ListView;
            // IndexFromContainer is zero-based, hence the +1, so the first row shows "1". The
            // value must be a ListViewItem hosted in a ListView.
            return (listView.ItemContainerGenerator.IndexFromContainer(item) + 1).ToString();
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    

}
