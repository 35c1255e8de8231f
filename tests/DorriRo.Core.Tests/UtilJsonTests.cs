/*
 * Tests UtilJson's typed list mapping, its TypeName-driven MarkerInfo building, key lookups on a
 * JSON string, and DataSet serialisation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DorriRo.Core.UtilityMethod;
using DorriRo.Model.Marker;
using Xunit;

namespace DorriRo.Core.Tests
{
    /// <summary>
    /// UtilJson 从当前目录加载 DorriRo.Model.dll
    /// </summary>
    [Collection("CurrentDirectory")]
    public class UtilJsonTests
    {
        public class Device
        {
            public string Name { get; set; }
            public int Port { get; set; }
        }

        [Fact]
        public void ConvertToObjectList_FillsPropertiesByExactName()
        {
            // Extra keys are ignored and names match by exact case, so the second object still
            // yields an item but its lowercase name leaves Name null.
            List<Device> devices = UtilJson.ConvertToObjectList<Device>("[{\"Name\":\"nvr\",\"Port\":8000,\"Extra\":1},{\"name\":\"x\"}]");
            Assert.Equal(2, devices.Count);
            Assert.Equal(new object[] { "nvr", 8000 }, new object[] { devices[0].Name, devices[0].Port });
            Assert.Null(devices[1].Name);

            string bad = "[{\"Port\":\"abc\"}]";
            Exception ex = Assert.Throws<Exception>(() => UtilJson.ConvertToObjectList<Device>(bad));
            // A conversion failure throws a plain Exception whose message appends the whole input
            // JSON.
            Assert.Equal("转换JSON数据失败：" + bad, ex.Message);
        }

        [Fact]
        public void ConvertToObjectListEx_BuildsMarkersByTypeName()
        {
            // Lowercase markerinfo still resolves, so the TypeName lookup ignores case.
            List<MarkerInfo> markers = UtilJson.ConvertToObjectListEx<MarkerInfo>("[{\"TypeName\":\"markerinfo\"}]");
            Assert.IsType<MarkerInfo>(Assert.Single(markers));

            string json = UtilJson.ConvertToJson(new List<MarkerInfo> { new MarkerInfo(), new MarkerInfo() });
            // Two default markers serialise with their TypeName and read back as two items.
            Assert.Equal(2, UtilJson.ConvertToObjectListEx<MarkerInfo>(json).Count);

            // An unknown TypeName throws rather than being skipped.
            Assert.Throws<Exception>(() => UtilJson.ConvertToObjectListEx<MarkerInfo>("[{\"TypeName\":\"Nothing\"}]"));
        }

        [Fact]
        public void GetProperty_ReadsCompactJsonByKey()
        {
            string json = "{\"name\":\"abc\",\"id\":42,\"time\":1765700000000}";
            // Keys match ignoring case; a missing key gives an empty string here and -1 from the
            // Int and Long readers.
            Assert.Equal("abc", UtilJson.GetPropertyVal(json, "NAME"));
            Assert.Equal(42, UtilJson.GetPropertyInt(json, "id"));
            Assert.Equal(1765700000000, UtilJson.GetPropertyLong(json, "time"));
            Assert.Equal("", UtilJson.GetPropertyVal(json, "missing"));
            Assert.Equal(-1, UtilJson.GetPropertyInt(json, "missing"));
            Assert.Equal(-1, UtilJson.GetPropertyLong(json, "missing"));
        }

        [Fact]
        public void ConvertToJson_WritesDataSetTables()
        {
            var table = new DataTable("Channels");
            table.Columns.Add("Name");
            table.Rows.Add("大门");
            var ds = new DataSet();
            ds.Tables.Add(table);
            // Each table becomes a property named after it, holding its rows as objects keyed by
            // column.
            Assert.Equal("{\"Channels\":[{\"Name\":\"大门\"}]}", UtilJson.ConvertToJson(ds));
        }
    }
}
