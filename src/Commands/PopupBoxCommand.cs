using System;
using System.Windows.Input;

namespace DorriRo.Core.Commands
{
    /// <summary>
    /// Delegate-backed ICommand: Execute and CanExecute call the supplied lambdas, and
    /// CanExecuteChanged is forwarded to CommandManager.RequerySuggested, so WPF requeries it as
    /// input changes.
    /// </summary>
    public class PopupBoxCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool> _canExecute;

        public PopupBoxCommand(Action<object> execute) : this(execute, null) { }

        public PopupBoxCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            // execute is required, so a null fails at construction rather than at the first
            // Execute.
            if (execute == null) throw new ArgumentNullException(nameof(execute));

            _execute = execute;
            // A missing predicate becomes one that always returns true, so the command is then
            // always enabled.
            _canExecute = canExecute ?? (x => true);
        }

        public bool CanExecute(object parameter) => _canExecute(parameter);
        public void Execute(object parameter) => _execute(parameter);

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        /// <summary>
        /// 外部调用以通知Command检查CanExecute
        /// Be sure to call this method on the UI thread!
        /// </summary>
        public void Refresh() => CommandManager.InvalidateRequerySuggested();
    }
}
