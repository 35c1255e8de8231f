/*
 * Converts a Path shape into its geometry flattened to line segments.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Shapes;

namespace DorriRo.Core.Convert
{
    [ValueConversion(typeof(Path), typeof(System.Windows.Media.PathGeometry))]
    public class PathToPathGeometry : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type TargetType, object parameter, CultureInfo culture)
        {
            // The cast throws for anything other than a Path, and a Path with null Data throws on
            // the next line. Curves come back approximated by straight segments.
            Path path = (Path)value;

            return path.Data.GetFlattenedPathGeometry();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
