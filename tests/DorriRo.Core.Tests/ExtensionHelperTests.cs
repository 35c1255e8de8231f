/*
 * Tests three extension helpers. Convert runs on each capture view model, and each resulting
 * record is checked for the channel name, the time string and a few copied fields. TakeLast is
 * tried on a List and an ObservableCollection, with counts below and above the size. IsEmpty is
 * tried on null, empty and one-item lists.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DorriRo.Core.UtilityMethod;
using DorriRo.Core.ViewModels;
using DorriRo.Model.Video;
using Xunit;

namespace DorriRo.Core.Tests
{
    public class ExtensionHelperTests
    {
        /// <summary>
        /// One shared channel, so every converted record's devicename should read its ChanName.
        /// </summary>
        private static readonly ChannelInfo channel = new ChannelInfo { ChanName = "大门" };

        [Fact]
        public void Convert_CopiesViewModelsIntoRecords()
        {
            var face = new FaceInfoViewModel { ChanInfo = channel, TimeFormatString = "2026-12-14 10:00:00", uuid = "f1", rect_x = 4, url_face = "face.jpg" }.Convert();
            Assert.Equal(new object[] { "大门", "2026-12-14 10:00:00", "f1", 4, "face.jpg" },
                new object[] { face.devicename, face.timestamp, face.uuid, face.rect_x, face.url_face });

            var nonmotor = new NonmotorInfoViemModel { ChanInfo = channel, TimeFormatString = "t2", ride = "1", url_nonmotor = "n.jpg" }.Convert();
            Assert.Equal(new object[] { "大门", "t2", "1", "n.jpg" },
                new object[] { nonmotor.devicename, nonmotor.timestamp, nonmotor.ride, nonmotor.url_nonmotor });

            // 车辆的全景图地址保存在 url_nonmotor
            var vehicle = new VehicleInfoViewModel { ChanInfo = channel, TimeFormatString = "t3", url_panoramas = "p.jpg", plate_no = "京A1" }.Convert();
            Assert.Equal(new object[] { "大门", "t3", "p.jpg", "京A1" },
                new object[] { vehicle.devicename, vehicle.timestamp, vehicle.url_nonmotor, vehicle.plate_no });
        }

        [Fact]
        public void TakeLast_GivesLastItems_OrAllWhenFewer()
        {
            var list = new List<int> { 1, 2, 3, 4, 5 };
            // From five items the last two are 4 and 5; a count of 9 yields all five in order
            // instead of failing.
            Assert.Equal(new[] { 4, 5 }, list.TakeLast(2));
            Assert.Equal(list, list.TakeLast(9));

            var collection = new ObservableCollection<int>(list);
            Assert.Equal(new[] { 3, 4, 5 }, collection.TakeLast(3));
            Assert.Equal(list, collection.TakeLast(9).ToList());
        }

        [Fact]
        public void IsEmpty_NullAndEmptyListsAreEmpty()
        {
            // Called on a null reference, which an extension method allows because it is a static
            // call, so IsEmpty has to treat null as empty.
            Assert.True(((List<int>)null).IsEmpty());
            Assert.True(new List<int>().IsEmpty());
            Assert.False(new List<int> { 1 }.IsEmpty());
        }
    }
}
