namespace DorriRo.Model.Marker
{
    /// <summary>
    /// 标记信息，TypeName 为其类名
    /// </summary>
    public class MarkerInfo
    {
        public string TypeName { get; set; } = nameof(MarkerInfo);
    }
}
