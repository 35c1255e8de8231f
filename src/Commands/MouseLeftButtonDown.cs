/*
 * Adds attached Command and CommandParameter properties that run a command when the left mouse
 * button is pressed on a UIElement. Setting either property creates one
 * MouseLeftButtonDownCommandBehavior per element through GetOrCreateBehavior and caches it in a
 * private attached property. Later changes update that same instance, so an element never gets a
 * second handler. The behavior passes the sender, the current parameter and the
 * MouseButtonEventArgs to the command.
 */
using System.Windows;
using System.Windows.Input;

namespace DorriRo.Core.Commands
{
    public static class MouseLeftButtonDown
    {
        /// <summary>
        /// The cached behavior lives here; looking it up before creating a new one keeps exactly
        /// one press handler per element.
        /// </summary>
        private static readonly DependencyProperty MouseLeftButtonDownCommandBehaviorProperty =
                    DependencyProperty.RegisterAttached("MouseLeftButtonDownCommandBehavior", typeof(MouseLeftButtonDownCommandBehavior), typeof(MouseLeftButtonDown), null);

        public static readonly DependencyProperty CommandProperty =
                    DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(MouseLeftButtonDown), new PropertyMetadata(OnSetCommandCallback));


        public static readonly DependencyProperty CommandParameterProperty =
                    DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(MouseLeftButtonDown),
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
            if (element != null)
            {
                // For example, setting Command and then CommandParameter reaches this lookup twice
                // but creates the behavior only on the first call.
                MouseLeftButtonDownCommandBehavior behavior = GetOrCreateBehavior(element);
                // Anything that is not an ICommand is stored as null, leaving the handler in place
                // but inert.
                behavior.Command = e.NewValue as ICommand;
            }
        }

        private static void OnSetCommandParameterCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = dependencyObject as UIElement;
            // Non-UIElement targets are skipped silently, so the attached property has no effect
            // on them.
            if (element != null)
            {
                MouseLeftButtonDownCommandBehavior behavior = GetOrCreateBehavior(element);
                behavior.CommandParameter = e.NewValue;
            }
        }

        private static MouseLeftButtonDownCommandBehavior GetOrCreateBehavior(UIElement element)
        {
            MouseLeftButtonDownCommandBehavior behavior =
                                element.GetValue(MouseLeftButtonDownCommandBehaviorProperty) as MouseLeftButtonDownCommandBehavior;
            // A missing behavior means neither attached property has been set on this element yet.
            if (behavior == null)
            {
                behavior = new MouseLeftButtonDownCommandBehavior(element);
                element.SetValue(MouseLeftButtonDownCommandBehaviorProperty, behavior);
            }

            return behavior;
        }
    }

    public class MouseLeftButtonDownCommandBehavior : CommandBehaviorBase<UIElement>
    {
        public MouseLeftButtonDownCommandBehavior(UIElement clickableObject)
        {
            // Handled presses are included, so controls that mark the mouse press handled
            // themselves still trigger the command.
            clickableObject.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnMouseLeftButtonDown), true);
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The MouseButtonEventArgs are passed through unchanged, so a command can read
            // ClickCount or the pointer position from them.
            ExecuteCommand(new CommandDataContext(sender, CommandParameter, e));
        }
    }
}
