/*
 * Uses the same reflection lookup as the Click behavior, but for a public event named DoubleClick;
 * element types without that event are left unhooked.
 */
using System;
using System.Reflection;
using System.Windows;

namespace DorriRo.Core.Commands
{
    public class DoubleClickCommandBehavior : CommandBehaviorBase<UIElement>
    {
        public DoubleClickCommandBehavior(UIElement clickableObject)
        {
            Type type = clickableObject.GetType();
            EventInfo eventInfo = type.GetEvent("DoubleClick");
            if (null != eventInfo)
            {
                eventInfo.AddEventHandler(clickableObject, new RoutedEventHandler(OnDoubleClick));
            }
        }

        private void OnDoubleClick(object sender, RoutedEventArgs e)
        {
            // CommandParameter is read when the event fires, so a later change to it applies to
            // the next double click.
            ExecuteCommand(new CommandDataContext(sender, this.CommandParameter, e));
        }
    }
}
