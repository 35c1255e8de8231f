namespace DorriRo.Model.Video
{
    /// <summary>
    /// 通道信息
    /// </summary>
    public class ChannelInfo
    {
        /// <summary>
        /// 通道名称
        /// </summary>
        public string ChanName { get; set; }
    }
}
