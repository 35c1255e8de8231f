/*
 * Adds attached Command and CommandParameter properties that run a command when the left mouse
 * button is released over a UIElement. The first assignment of either property creates a
 * MouseLeftButtonUpCommandBehavior, which subscribes in its constructor, and stores it in a
 * private attached property. Both callbacks then update that stored instance. On release, the
 * behavior wraps the sender, the current parameter and the mouse args in a CommandDataContext for
 * the command.
 */
using System.Windows;
using System.Windows.Input;

namespace DorriRo.Core.Commands
{
    public static class MouseLeftButtonUp
    {
        /// <summary>
        /// Holds the per-element behavior, so repeated property changes reuse one subscription
        /// instead of stacking release handlers.
        /// </summary>
        private static readonly DependencyProperty MouseLeftButtonUpCommandBehaviorProperty =
                    DependencyProperty.RegisterAttached("MouseLeftButtonUpCommandBehavior", typeof(MouseLeftButtonUpCommandBehavior), typeof(MouseLeftButtonUp), null);

        public static readonly DependencyProperty CommandProperty =
                    DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(MouseLeftButtonUp), new PropertyMetadata(OnSetCommandCallback));


        public static readonly DependencyProperty CommandParameterProperty =
                    DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(MouseLeftButtonUp),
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
            // Only UIElements can host the behavior; other DependencyObjects are ignored.
            if (element != null)
            {
                MouseLeftButtonUpCommandBehavior behavior = GetOrCreateBehavior(element);
                // A non-ICommand value becomes null, so releases keep arriving but ExecuteCommand
                // skips them.
                behavior.Command = e.NewValue as ICommand;
            }
        }

        private static void OnSetCommandParameterCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = dependencyObject as UIElement;
            if (element != null)
            {
                MouseLeftButtonUpCommandBehavior behavior = GetOrCreateBehavior(element);
                // The parameter is stored as given, including null, and is read again at each
                // release.
                behavior.CommandParameter = e.NewValue;
            }
        }

        private static MouseLeftButtonUpCommandBehavior GetOrCreateBehavior(UIElement element)
        {
            MouseLeftButtonUpCommandBehavior behavior =
                                element.GetValue(MouseLeftButtonUpCommandBehaviorProperty) as MouseLeftButtonUpCommandBehavior;
            // No cached behavior yet, so this element is being wired for the first time.
            if (behavior == null)
            {
                behavior = new MouseLeftButtonUpCommandBehavior(element);
                element.SetValue(MouseLeftButtonUpCommandBehaviorProperty, behavior);
            }

            return behavior;
        }
    }

    public class MouseLeftButtonUpCommandBehavior : CommandBehaviorBase<UIElement>
    {
        public MouseLeftButtonUpCommandBehavior(UIElement clickableObject)
        {
            // Registering with handledEventsToo set to true lets the command run even when an
            // earlier handler marked the release as handled.
            clickableObject.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(OnMouseLeftButtonUp), true);
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ExecuteCommand(new CommandDataContext(sender, CommandParameter, e));
        }
    }
}
