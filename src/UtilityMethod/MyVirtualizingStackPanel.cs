/*
 * Makes the protected BringIndexIntoView callable from outside so a caller can scroll an item
 * index into view.
 */
using System.Windows.Controls;

namespace DorriRo.Core.UtilityMethod
{
    public class MyVirtualizingStackPanel : VirtualizingStackPanel
    {
        public void BringIntoView(int index)
        {
            this.BringIndexIntoView(index);
        }
    }
}
