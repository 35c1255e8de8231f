/*
 * Code-behind for the drag preview of a channel group tree node, with helpers that size the
 * control to fit the group name it shows.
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
    /// DragChanGrounpTreeItem.xaml 的交互逻辑
    /// </summary>
    public partial class DragChanGrounpTreeItem : UserControl
    {

        public DragChanGrounpTreeItem()
        {
            InitializeComponent();
        }
        public double GetTextDisplayWidth(System.Windows.Controls.TextBlock label, String txt)
        {
            return GetTextDisplayWidth(txt, label.FontFamily, label.FontStyle, label.FontWeight, label.FontStretch, label.FontSize);
        }

        /// <summary>
        /// Measures the text as a single left-to-right line in the current UI culture. The brush
        /// only satisfies the FormattedText constructor and does not affect the width.
        /// </summary>
        public double GetTextDisplayWidth(String str, FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight, FontStretch fontStretch, double FontSize)
        {
            var formattedText = new FormattedText(
             str,
             CultureInfo.CurrentUICulture,
             FlowDirection.LeftToRight,
             new Typeface(fontFamily, fontStyle, fontWeight, fontStretch),
             FontSize,
             Brushes.White);
            return formattedText.Width;
        }
        public double GetControlWidth(string txt)
        {
            // Adds 24 units of fixed padding to the measured name width. DragDropAdorner uses the
            // result as the width of the preview rectangle.
            return this.GetTextDisplayWidth(this.lblChanName, txt) + 20+4;
        }
    }
}
