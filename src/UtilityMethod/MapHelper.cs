/*
 * Measures great-circle distances in meters on a sphere of radius EARTH_RADIUS, and filters lists
 * of items to those within a radius of a center point. GetDistance first turns both points from
 * GCJ-02 into WGS-84 with CoordTransform, then applies the haversine formula. GetRoundItems reads
 * each item's coordinates by reflection through ObjectHelper.GetFieldValue and keeps the items
 * that GetDistance places within the radius.
 */
using System;
using System.Collections.Generic;
using DorriRo.Core.ViewModels;

namespace DorriRo.Core.UtilityMethod
{
    public class MapHelper
    {
        /// <summary>
        /// WGS-84 equatorial radius in meters; both distance methods scale their central angle by
        /// it.
        /// </summary>
        private const double EARTH_RADIUS = 6378137;

        /// <summary>
        /// 计算两点位置的距离，返回两点的距离，单位 米
        /// 该公式为GOOGLE提供，误差小于0.2米
        /// </summary>
        /// <param name="lat1">第一点纬度</param>
        /// <param name="lng1">第一点经度</param>
        /// <param name="lat2">第二点纬度</param>
        /// <param name="lng2">第二点经度</param>
        /// <returns></returns>
        public static double GetDistance(double lat1, double lng1, double lat2, double lng2)
        {
            MapPoint points1 = CoordTransform.Gcj02_To_Gps84(lat1, lng1);
            MapPoint points2 = CoordTransform.Gcj02_To_Gps84(lat2, lng2);
            double radLat1 = Rad(points1.Lat);
            double radLng1 = Rad(points1.Lon);
            double radLat2 = Rad(points2.Lat);
            double radLng2 = Rad(points2.Lon);
            double a = radLat1 - radLat2;
            double b = radLng1 - radLng2;

            // Haversine: 2·asin(√(sin²(Δlat/2) + cos lat1·cos lat2·sin²(Δlng/2))) is the central
            // angle. On the equator, longitudes 0.001° apart give 1.745e-5 rad, about 111.3 m;
            // such points lie outside CoordTransform's China box and pass through unchanged.
            double result = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(a / 2), 2) + Math.Cos(radLat1) * Math.Cos(radLat2) * Math.Pow(Math.Sin(b / 2), 2))) * EARTH_RADIUS;

            return result;
        }

        /// <summary>
        /// 计算两点位置的距离，返回两点的距离，单位 米
        /// </summary>
        /// <param name="lat1">第一点纬度</param>
        /// <param name="lon1">第一点经度</param>
        /// <param name="lat2">第二点纬度</param>
        /// <param name="lon2">第二点经度</param>
        /// <returns></returns>
        public static double GetDistanceEx(double lat1,double lon1,double lat2,double lon2)
        {
            // Takes the coordinates as given, with no datum conversion.
            //此公式仅适用于东半球、西半球

            double dlng = Math.Abs(lon2 - lon1) * Math.PI / 180;//经度差值
            double dlat = Math.Abs(lat2 - lat1) * Math.PI / 180;//纬度差值

            // h is the same haversine term; the absolute differences make no difference because
            // the sines are squared. 2·atan(√h/√(1−h)) equals 2·asin(√h), and an h of exactly 1,
            // for two opposite points, is set to π directly since √(1−h) would be zero.
            double h = Math.Sin(dlat / 2) * Math.Sin(dlat / 2) + Math.Cos(lat1 * Math.PI / 180) * Math.Cos(lat2 * Math.PI / 180) * (Math.Sin(dlng / 2) * Math.Sin(dlng / 2));
            double dist;
            if (h == 1)
                dist = Math.PI;
            else
                dist = 2 * Math.Atan(Math.Sqrt(h) / Math.Sqrt(1 - h));

            double result = EARTH_RADIUS * dist;

            return result;
        }

        private static double Rad(double d)
        {
            return d * Math.PI / 180.0;
        }
    }

    public class MapCommandMethod
    {
        /// <summary>
        /// 按照圆形规则过滤车辆
        /// </summary>
        /// <typeparam name="T">类型名称</typeparam>
        /// <param name="center">圆心</param>
        /// <param name="source">数据源</param>
        /// <param name="radius">圆半径</param>
        /// <param name="lonlatName">经纬度属性名称</param>
        /// <returns></returns>
        public static List<T> GetRoundItems<T>(MapPoint center, List<T> source, double radius, string lonlatName = "")
        {
            List<T> result = new List<T>();
            foreach (T item in source)
            {
                // 属性值为"经度,纬度"文本，读不出坐标的项不保留
                string[] lonlat = System.Convert.ToString(ObjectHelper.GetFieldValue(lonlatName, item)).Split(',');
                double lon, lat;
                // The text holds longitude first but GetDistance takes latitude first, so the pair
                // is swapped in the call; the radius is in meters, and a distance equal to it is
                // kept.
                if (lonlat.Length == 2 && double.TryParse(lonlat[0], out lon) && double.TryParse(lonlat[1], out lat)
                    && MapHelper.GetDistance(center.Lat, center.Lon, lat, lon) <= radius)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// 按照圆形规则过滤坐标点
        /// </summary>
        /// <typeparam name="T">类型名称</typeparam>
        /// <param name="center">圆心</param>
        /// <param name="source">数据源</param>
        /// <param name="radius">圆半径</param>
        /// <param name="xName">经度属性名称</param>
        /// <param name="yName">纬度属性名称</param>
        /// <returns></returns>
        public static List<T> GetRoundItems<T>(MapPoint center, List<T> source, double radius, string xName = "", string yName = "")
        {
            List<T> result = new List<T>();
            foreach (T item in source)
            {
                double lon, lat;
                // Same test, with longitude and latitude read from two separate properties.
                if (double.TryParse(System.Convert.ToString(ObjectHelper.GetFieldValue(xName, item)), out lon)
                    && double.TryParse(System.Convert.ToString(ObjectHelper.GetFieldValue(yName, item)), out lat)
                    && MapHelper.GetDistance(center.Lat, center.Lon, lat, lon) <= radius)
                {
                    result.Add(item);
                }
            }
            return result;
        }
    }
}
