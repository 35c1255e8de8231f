/*
 * Gives the 1-based position of a bound item within the view of a CollectionViewSource passed as
 * the converter parameter, so that rows can show numbers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DorriRo.Core.Convert
{
    /// <summary>
    /// 用來顯示 Row Number 的 Converter
    /// </summary>
    public class ItemToIndexConverter : IValueConverter
    {
        public object Convert(object value, Type TargetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int index = 0;
            CollectionViewSource groupCollection = parameter as CollectionViewSource;
            if (groupCollection != null)
            {
                CollectionView view = (CollectionView)groupCollection.View;
                // IndexOf returns -1 for an item that is not in the view, which becomes 0 here.
                // For example, the third item yields 3.
                index = view.IndexOf(value) + 1;
            }
            // Anything not positive, including a missing or wrong parameter, yields UnsetValue so
            // the binding falls back instead of showing 0.
            return index > 0 ? index : DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
