namespace DorriRo.Model.Video
{
    /// <summary>
    /// 通道分组信息
    /// </summary>
    public class ChanGroupInfo
    {
        /// <summary>
        /// 分组名称
        /// </summary>
        public string NodeName { get; set; }
    }
}
