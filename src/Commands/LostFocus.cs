/*
 * Defines attached Command and CommandParameter properties for UIElements. Setting either one
 * lazily creates a single LostFocusCommandBehavior per element and keeps it in a private attached
 * property. The change callbacks push each new value into that behavior. The behavior listens for
 * LostFocus and runs the command with a CommandDataContext. Whichever property is set first
 * creates the behavior, and the other reuses it, so the order of setting them does not matter.
 */
using System.Windows;
using System.Windows.Input;

namespace DorriRo.Core.Commands
{
    public class LostFocus
    {
        /// <summary>
        /// This private attached slot caches the per-element behavior; without it, every property
        /// change would build another behavior and attach another LostFocus handler, running the
        /// command once per handler.
        /// </summary>
        private static readonly DependencyProperty LostFocusCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("LostFocusCommandBehavior", typeof(LostFocusCommandBehavior), typeof(LostFocus), null);

        public static readonly DependencyProperty CommandProperty =
                    DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(LostFocus)
                    , new PropertyMetadata(OnSetCommandCallback));


        public static readonly DependencyProperty CommandParameterProperty =
                    DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(LostFocus),
                                                new PropertyMetadata(OnSetCommandParameterCallback));

        public static void SetCommand(UIElement element, ICommand command)
        {
            element.SetValue(CommandProperty, command);
        }

        public static ICommand GetCommand(UIElement element)
        {
            return (element.GetValue(CommandProperty) as ICommand);
        }

        public static void SetCommandParameter(UIElement element, object commandParameter)
        {
            element.SetValue(CommandParameterProperty, commandParameter);
        }

        public static object GetCommandParameter(UIElement element)
        {
            return element.GetValue(CommandParameterProperty);
        }

        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = dependencyObject as UIElement;
            // Targets that are not UIElements are ignored, because the behavior needs AddHandler
            // on the element.
            if (element != null)
            {
                LostFocusCommandBehavior behavior = GetOrCreateBehavior(element);
                // A value that is not an ICommand becomes null here, which keeps the handler
                // attached but makes ExecuteCommand do nothing.
                behavior.Command = e.NewValue as ICommand;
            }
        }

        private static void OnSetCommandParameterCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = dependencyObject as UIElement;
            if (element != null)
            {
                LostFocusCommandBehavior behavior = GetOrCreateBehavior(element);
                behavior.CommandParameter = e.NewValue;
            }
        }

        private static LostFocusCommandBehavior GetOrCreateBehavior(UIElement element)
        {
            LostFocusCommandBehavior behavior =
                                element.GetValue(LostFocusCommandBehaviorProperty) as LostFocusCommandBehavior;
            // The first call for an element builds the behavior, whose constructor subscribes to
            // LostFocus, and then stores it so later calls return the same instance.
            if (behavior == null)
            {
                behavior = new LostFocusCommandBehavior(element);
                element.SetValue(LostFocusCommandBehaviorProperty, behavior);
            }

            return behavior;
        }
    }

    public class LostFocusCommandBehavior : CommandBehaviorBase<UIElement>
    {
        public LostFocusCommandBehavior(UIElement clickableObject)
        {
            // Passing true for handledEventsToo means the command still runs when another handler
            // has already marked LostFocus as handled.
            clickableObject.AddHandler(UIElement.LostFocusEvent, new RoutedEventHandler(this.ClickableObject_LostFocus), true);
        }

        private void ClickableObject_LostFocus(object sender, RoutedEventArgs e)
        {
            ExecuteCommand(new CommandDataContext(sender, CommandParameter, e));
        }
    }
}
