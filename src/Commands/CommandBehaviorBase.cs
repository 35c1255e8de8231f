/*
 * Holds the command and parameter that each event-to-command behavior shares. Subclasses call
 * ExecuteCommand from their event handlers.
 */
using System.Windows.Input;

namespace DorriRo.Core.Commands
{
    public class CommandBehaviorBase<T>
    {
        private ICommand command;
        public ICommand Command { get => command; set => command = value; }

        /// <summary>
        /// 传递给Command的参数
        /// </summary>
        public object CommandParameter { get; set; }

        /// <summary>
        /// 执行Command命令操作
        /// </summary>
        protected virtual void ExecuteCommand(CommandDataContext dataContext)
        {
            // CanExecute is not consulted; the only guard is a null Command, which makes the event
            // do nothing.
            if (Command != null)
            {
                Command.Execute(dataContext);
            }
        }
    }
}
