/*
 * Tests the map helpers: radius filtering in GetRoundItems, point-in-polygon and bounding
 * rectangle in PolylineHelper, the two distances in MapHelper, and the coordinate conversions in
 * CoordTransform. Spot gives its position both as one lon,lat text and as two untyped values, so
 * GetRoundItems is tried with one property name and with two.
 */
using System.Collections.Generic;
using System.Windows;
using DorriRo.Core.UtilityMethod;
using Xunit;

namespace DorriRo.Core.Tests
{
    public class MapTests
    {
        public class Spot
        {
            public string Name { get; set; }
            public string LonLat { get; set; }
            public object Lon { get; set; }
            public object Lat { get; set; }
        }

        private static readonly MapPoint center = new MapPoint(30, 120);

        // 约 111 米、约 11 千米，以及读不出坐标的一项
        private static readonly List<Spot> spots = new List<Spot>
        {
            new Spot { Name = "near", LonLat = "120,30.001", Lon = 120.0, Lat = 30.001 },
            new Spot { Name = "far", LonLat = "120,30.1", Lon = "120", Lat = "30.1" },
            new Spot { Name = "bad", LonLat = "120;30", Lon = null, Lat = 30.0 },
        };

        [Fact]
        public void GetRoundItems_ByLonLatText_KeepsItemsWithinRadius()
        {
            // Radii of 50, 1000 and 20000 m give none, then near, then near and far; bad's
            // semicolon text is skipped rather than throwing.
            Assert.Equal(new[] { spots[0] }, MapCommandMethod.GetRoundItems(center, spots, 1000, "LonLat"));
            Assert.Equal(new[] { spots[0], spots[1] }, MapCommandMethod.GetRoundItems(center, spots, 20000, "LonLat"));
            Assert.Empty(MapCommandMethod.GetRoundItems(center, spots, 50, "LonLat"));
        }

        [Fact]
        public void GetRoundItems_ByLonAndLatProperties_KeepsItemsWithinRadius()
        {
            // Lon and Lat may be a double or a numeric string; bad's null Lon leaves it out.
            Assert.Equal(new[] { spots[0] }, MapCommandMethod.GetRoundItems(center, spots, 1000, "Lon", "Lat"));
            Assert.Equal(new[] { spots[0], spots[1] }, MapCommandMethod.GetRoundItems(center, spots, 20000, "Lon", "Lat"));
            // Swapped names read 30.001 as longitude and 120 as latitude, putting every spot far
            // away.
            Assert.Empty(MapCommandMethod.GetRoundItems(center, spots, 1000, "Lat", "Lon"));
        }

        [Fact]
        public void PointInPolygon_CountsCrossedEdges()
        {
            var square = new List<Point> { new Point(0, 0), new Point(10, 0), new Point(10, 10), new Point(0, 10) };
            Assert.True(PolylineHelper.PointInPolygon(5, 5, square));
            Assert.False(PolylineHelper.PointInPolygon(15, 5, square));
            Assert.False(PolylineHelper.PointInPolygon(-5, 5, square));

            var triangle = new List<Point> { new Point(0, 0), new Point(10, 0), new Point(5, 10) };
            Assert.True(PolylineHelper.PointInPolygon(5, 3, triangle));
            // (1,8) is inside the triangle's bounding box but left of the edge from (0,0) to
            // (5,10), which reaches x=4 at y=8.
            Assert.False(PolylineHelper.PointInPolygon(1, 8, triangle));

            // Two points enclose no area, so even a point on their segment counts as outside.
            Assert.False(PolylineHelper.PointInPolygon(5, 0, new List<Point> { new Point(0, 0), new Point(10, 0) }));
        }

        [Fact]
        public void GetPolylineRect_BoundsAllPoints()
        {
            var rect = PolylineHelper.GetPolylineRect(new List<Point> { new Point(1, 5), new Point(3, 2), new Point(2, 7) });
            // The corner is at the smallest x, 1, and the smallest y, 2; width is 3-1=2 and height
            // is 7-2=5.
            Assert.Equal(new Rect(1, 2, 2, 5), rect);
        }

        [Fact]
        public void GetDistance_MatchesKnownFigures()
        {
            // 一度纬度约 111319 米；中国以外不做坐标转换
            Assert.Equal(111319.49, MapHelper.GetDistanceEx(30, 120, 31, 120), 2);
            // Both figures equal 6378137 m times one degree in radians: 6378137 × π / 180 ≈
            // 111319.49.
            Assert.Equal(111319.49, MapHelper.GetDistance(10, 0, 11, 0), 2);
            // 对跖点走 π 的分支
            Assert.Equal(20037508.34, MapHelper.GetDistanceEx(0, 0, 0, 180), 2);
        }

        [Fact]
        public void CoordTransform_ConvertsInsideChinaOnly()
        {
            // 0.8293 N and 137.8347 E are still inside while 0.8292 N and 137.8348 E are not, so
            // those limits are inclusive.
            Assert.False(CoordTransform.OutOfChina(0.8293, 72.004));
            Assert.False(CoordTransform.OutOfChina(55.8271, 137.8347));
            Assert.True(CoordTransform.OutOfChina(0.8292, 100));
            Assert.True(CoordTransform.OutOfChina(30, 137.8348));

            // Outside China, Gps84_To_Gcj02 gives null, while Transform hands back the input
            // unchanged.
            Assert.Null(CoordTransform.Gps84_To_Gcj02(48.85, 2.35));
            MapPoint same = CoordTransform.Transform(48.85, 2.35);
            Assert.Equal(new[] { 48.85, 2.35 }, new[] { same.Lat, same.Lon });

            Assert.Null(CoordTransform.Gcj02_To_Gps84Str("abc"));
            // Non-numeric text and three comma-separated parts both give null; valid text is
            // longitude first.
            Assert.Null(CoordTransform.Gcj02_To_Gps84Str("116.4,39.9,1"));
            MapPoint gps = CoordTransform.Gcj02_To_Gps84Str("116.4,39.9");
            Assert.InRange(39.9 - gps.Lat, 0.0005, 0.005);
            Assert.InRange(116.4 - gps.Lon, 0.0005, 0.01);

            MapPoint bd = CoordTransform.Gcj02_To_Bd09(39.9, 116.4);
            MapPoint back = CoordTransform.Bd09_To_Gcj02(bd.Lat, bd.Lon);
            // Converting to BD-09 and back recovers the input to six decimal places.
            Assert.Equal(39.9, back.Lat, 6);
            Assert.Equal(116.4, back.Lon, 6);
        }
    }
}
