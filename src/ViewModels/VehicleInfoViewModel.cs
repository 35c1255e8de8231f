/*
 * Display model for one vehicle capture. It holds the stored record's fields, except that a
 * ChannelInfo and a preformatted time string stand in for devicename and timestamp, and
 * url_panoramas stands in for the record's url_nonmotor. The tests show Convert writing
 * ChanInfo.ChanName, TimeFormatString and url_panoramas into those three record fields.
 */
using DorriRo.Model.Video;

namespace DorriRo.Core.ViewModels
{
    /// <summary>
    /// 车辆抓拍显示模型
    /// </summary>
    public class VehicleInfoViewModel
    {
        public ChannelInfo ChanInfo { get; set; }
        public string TimeFormatString { get; set; }
        public string deviceid { get; set; }
        public string plate_color { get; set; }
        public string plate_no { get; set; }
        public int plate_rect_height { get; set; }
        public int plate_rect_width { get; set; }
        public int plate_rect_x { get; set; }
        public int plate_rect_y { get; set; }
        public string plate_type { get; set; }
        /// <summary>
        /// Its counterpart in the stored record is url_nonmotor, not a field of the same name.
        /// </summary>
        public string url_panoramas { get; set; }
        public string url_plate { get; set; }
        public string url_vehicle { get; set; }
        public string uuid { get; set; }
        public string vehicle_color { get; set; }
        public string vehicle_logo { get; set; }
        public string vehicle_model { get; set; }
        public int vehicle_rect_height { get; set; }
        public int vehicle_rect_width { get; set; }
        public int vehicle_rect_x { get; set; }
        public int vehicle_rect_y { get; set; }
        public string vehicle_sublogo { get; set; }
        public string vehicle_type { get; set; }
    }
}
