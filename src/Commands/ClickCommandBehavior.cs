/*
 * Hooks a command onto any element whose type exposes a public event named Click, found through
 * reflection. Each click then runs the inherited command with the sender, parameter and event
 * args.
 */
using System;
using System.Reflection;
using System.Windows;

namespace DorriRo.Core.Commands
{
    public class ClickCommandBehavior : CommandBehaviorBase<UIElement>
    {
        public ClickCommandBehavior(UIElement clickableObject)
        {
            Type type = clickableObject.GetType();
            EventInfo eventInfo = type.GetEvent("Click");
            // Elements without a Click event get no handler, so the behavior never fires for them.
            if (null != eventInfo)
            {
                eventInfo.AddEventHandler(clickableObject, new RoutedEventHandler(OnClick));
            }
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            ExecuteCommand(new CommandDataContext(sender, CommandParameter, e));
        }
    }
}
