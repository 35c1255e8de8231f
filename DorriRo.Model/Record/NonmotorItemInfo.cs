/*
 * Flat stored record of one non-motor-vehicle capture. It matches the face record by field name,
 * except that ride and url_nonmotor replace smile, url_body and url_face. The tests show Convert
 * on NonmotorInfoViemModel filling it, with devicename from the channel's ChanName, timestamp from
 * TimeFormatString, and ride and url_nonmotor copied by name.
 */
namespace DorriRo.Model.Record
{
    /// <summary>
    /// 非机动车抓拍保存模型
    /// </summary>
    public class NonmotorItemInfo
    {
        public string agegroup { get; set; }
        public string bag { get; set; }
        public string deviceid { get; set; }
        public string devicename { get; set; }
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
        public string ride { get; set; }
        public string things { get; set; }
        public string timestamp { get; set; }
        public string trouserscolor { get; set; }
        public string trouserstype { get; set; }
        public string url_nonmotor { get; set; }
        public string url_panoramas { get; set; }
        public string uuid { get; set; }
    }
}
