/*
 * Chooses a WPF data template for each item by looking up a resource on the owning control, keyed
 * by the item's runtime class name; failed lookups are logged and leave no template.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DorriRo.Core.Selector
{
    public class MarkerDataTemplateSelector : DataTemplateSelector
    {
        private UserControl parent;

        public MarkerDataTemplateSelector(UserControl parent)
        {
            this.parent = parent;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate tmpl = null;
            try
            {
                var type = item.GetType();
                // Only the short class name is used as the key.
                tmpl = parent.FindResource(type.Name) as DataTemplate;
            }
            catch (Exception ex)
            {
                Log.Logger.Add("获取数据模板错误",ex);
            }
            return tmpl;
        }
    }
}
