/*
 * Bundles what a behavior passes to ICommand.Execute: the sending control, the bound
 * CommandParameter and the raw routed event args, so a command can inspect all three.
 */
namespace DorriRo.Core.Commands
{
    public class CommandDataContext
    {
        public object SourceControl { get; set; }//消息发送者
        public object Parameter { get; set; }//绑定参数
        public object EventArgs { get; set; }//消息体

        public CommandDataContext()
        { }

        public CommandDataContext(object srcCtrl, object parameter, object eventArgs)
        {
            SourceControl = srcCtrl;
            Parameter = parameter;
            EventArgs = eventArgs;
        }
    }
}
