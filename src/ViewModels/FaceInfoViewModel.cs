/*
 * Display model for one face capture. It carries the stored face record's fields except devicename
 * and timestamp, holding a ChannelInfo and a preformatted time string in their place. The tests
 * show Convert building the record from it, with devicename from ChanInfo.ChanName and timestamp
 * from TimeFormatString.
 */
using DorriRo.Model.Video;

namespace DorriRo.Core.ViewModels
{
    /// <summary>
    /// 人脸抓拍显示模型
    /// </summary>
    public class FaceInfoViewModel
    {
        public ChannelInfo ChanInfo { get; set; }
        /// <summary>
        /// Copied verbatim into the record's timestamp, so this text becomes the stored time
        /// format.
        /// </summary>
        public string TimeFormatString { get; set; }
        public string agegroup { get; set; }
        public string bag { get; set; }
        public string deviceid { get; set; }
        public string gender { get; set; }
        public string glass { get; set; }
        public string hair { get; set; }
        public string hat { get; set; }
        public string jacketcolor { get; set; }
        public string jackettype { get; set; }
        public string mask { get; set; }
        public int rect_height { get; set; }
        public int rect_width { get; set; }
        public int rect_x { get; set; }
        public int rect_y { get; set; }
        public string smile { get; set; }
        public string things { get; set; }
        public string trouserscolor { get; set; }
        public string trouserstype { get; set; }
        public string url_body { get; set; }
        public string url_face { get; set; }
        public string url_panoramas { get; set; }
        public string uuid { get; set; }
    }
}
