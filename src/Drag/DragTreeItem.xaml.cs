/*
 * Code-behind for the drag preview of a single channel tree node, with helpers that size the
 * control to fit the channel name.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DorriRo.Model.Video;

namespace DorriRo.Core.Drag
{
    /// <summary>
    /// DragTreeItem.xaml 的交互逻辑
    /// </summary>
    public partial class DragTreeItem : UserControl
    {

        public DragTreeItem()
        {
            InitializeComponent();
        }
        public double GetTextDisplayWidth(System.Windows.Controls.TextBlock label, String txt)
        {
            return GetTextDisplayWidth(txt, label.FontFamily, label.FontStyle, label.FontWeight, label.FontStretch, label.FontSize);
        }

        /// <summary>
        /// The width comes from FormattedText laid out as one line in the current UI culture. Font
        /// family, style, weight, stretch and size all change the result.
        /// </summary>
        public double GetTextDisplayWidth(String str, FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight, FontStretch fontStretch, double FontSize)
        {
            var formattedText = new FormattedText(
             str,
             CultureInfo.CurrentUICulture,
             FlowDirection.LeftToRight,
             new Typeface(fontFamily, fontStyle, fontWeight, fontStretch),
             FontSize,
             Brushes.Black);
            return formattedText.Width;
        }

        public double GetControlWidth(string txt)
        {
            // Returns the measured width of the name in lblChanName's font plus 24 units of
            // padding, so a 60-unit name gives 84.
            return this.GetTextDisplayWidth(this.lblChanName, txt)+20 + 4;
        }
    }
}
