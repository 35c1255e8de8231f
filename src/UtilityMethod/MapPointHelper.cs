/*
 * Converts coordinates between WGS-84 (called Gps84 here), GCJ-02 and BD-09, and defines the
 * MapPoint type these conversions pass around. WGS-84 to GCJ-02 adds offsets from TransformLat and
 * TransformLon, scaled from meters to degrees on the Krasovsky ellipsoid, and only inside the
 * OutOfChina box; GCJ-02 to WGS-84 inverts that in one step. BD-09 converts through GCJ-02 with a
 * small polar-coordinate shift. The public conversions and MapPoint's constructor take latitude
 * before longitude, while the string parser reads longitude first.
 */
using System;

namespace DorriRo.Core.UtilityMethod
{
    public class CoordTransform
    {
        public static double pi = 3.14159265358979324;
        //
        //        Krasovsky 1940
        //
        //        a = 6378245.0, 1/f = 298.3
        //        b = a * (1 - f)
        //        ee = (a^2 - b^2) / a^2; 
        public static double a = 6378245.0;
        public static double ee = 0.00669342162296594323;//偏心率的平方

        //将 GPS84 坐标转换成 GCJ-02 坐标
        public static MapPoint Gps84_To_Gcj02(double lat, double lon)
        {
            // Outside the box this returns null, whereas Transform, which computes the same shift,
            // returns the point unchanged.
            if (OutOfChina(lat, lon))
            {
                return null;
            }
            double dLat = TransformLat(lon - 105.0, lat - 35.0);
            double dLon = TransformLon(lon - 105.0, lat - 35.0);
            //radLat 弧度纬度
            double radLat = lat / 180.0 * pi;
            double magic = Math.Sin(radLat);
            magic = 1 - ee * magic * magic;
            double sqrtMagic = Math.Sqrt(magic);
            // The offsets come out in meters and are turned into degrees. dLat is divided by the
            // meridian radius of curvature a(1−ee)/(1−ee·sin²lat)^1.5, and dLon by the parallel's
            // radius a/√(1−ee·sin²lat)·cos lat, each times π/180.
            dLat = (dLat * 180.0) / ((a * (1 - ee)) / (magic * sqrtMagic) * pi);
            dLon = (dLon * 180.0) / (a / sqrtMagic * Math.Cos(radLat) * pi);
            double mgLat = lat + dLat;
            double mgLon = lon + dLon;
            return new MapPoint(mgLat, mgLon);
        }

        //将 GCJ-02 坐标转换成 GPS84 坐标
        public static MapPoint Gcj02_To_Gps84(double lat, double lon)
        {
            MapPoint gps = Transform(lat, lon);
            // Applies the forward shift at the GCJ-02 point itself and subtracts it: 2·p −
            // Transform(p) = p − (Transform(p) − p). This single step is approximate because the
            // shift is measured at p and not at the unknown WGS-84 point; outside the box
            // Transform returns p, so the point comes back unchanged.
            double longitude = lon * 2 - gps.Lon;
            double latitude = lat * 2 - gps.Lat;
            return new MapPoint(latitude, longitude);
        }

        /// <summary>
        /// 将gcj-02坐标转换成gps84
        /// 坐标格式为经度,纬度
        /// </summary>
        /// <param name="xy">坐标字符串</param>
        /// <returns></returns>
        public static MapPoint Gcj02_To_Gps84Str(string xy)
        {
            // Expects "longitude,latitude", so index 0 is longitude and index 1 latitude. Any
            // other count of parts, or a part that is not a number, returns null.
            string[] lonlat = xy.Split(new char[] { ',' });
            double lat = 0;
            double lon = 0;
            //判断只有数组中只有一组经纬度即两个数时，才进行转换
            if (lonlat != null && lonlat.Length == 2)
            {
                if (double.TryParse(lonlat[1], out lat) && double.TryParse(lonlat[0], out lon))
                {
                    return Gcj02_To_Gps84(lat, lon);
                }
            }
            return null;
        }


        /// <summary>
        /// 将 GCJ-02 坐标转换成 BD-09 坐标
        /// </summary>
        /// <param name="gg_lat"></param>
        /// <param name="gg_lon"></param>
        /// <returns></returns>
        public static MapPoint Gcj02_To_Bd09(double gg_lat, double gg_lon)
        {
            double x = gg_lon, y = gg_lat;
            // Treats the point as polar coordinates around the origin, nudges the radius and angle
            // by small terms, then adds fixed offsets to longitude and latitude.
            double z = Math.Sqrt(x * x + y * y) + 0.00002 * Math.Sin(y * pi);
            double theta = Math.Atan2(y, x) + 0.000003 * Math.Cos(x * pi);
            double bd_lon = z * Math.Cos(theta) + 0.0065;
            double bd_lat = z * Math.Sin(theta) + 0.006;
            return new MapPoint(bd_lat, bd_lon);
        }


        /// <summary>
        /// 将 BD-09 坐标转换成 GCJ-02 坐标
        /// </summary>
        /// <param name="bd_lat"></param>
        /// <param name="bd_lon"></param>
        /// <returns></returns>
        public static MapPoint Bd09_To_Gcj02(double bd_lat, double bd_lon)
        {
            // Undoes Gcj02_To_Bd09 in reverse order, offsets first and then the polar nudges; the
            // nudges are computed from the shifted point, so the round trip is close but not
            // exact.
            double x = bd_lon - 0.0065, y = bd_lat - 0.006;
            double z = Math.Sqrt(x * x + y * y) - 0.00002 * Math.Sin(y * pi);
            double theta = Math.Atan2(y, x) - 0.000003 * Math.Cos(x * pi);
            double gg_lon = z * Math.Cos(theta);
            double gg_lat = z * Math.Sin(theta);
            return new MapPoint(gg_lat, gg_lon);
        }


        /// <summary>
        /// BD-09 坐标转换成 GPS84 坐标系算法
        /// </summary>
        /// <param name="bd_lat"></param>
        /// <param name="bd_lon"></param>
        /// <returns></returns>
        public static MapPoint Bd09_To_Gps84(double bd_lat, double bd_lon)
        {
            // Chains two steps, so the result carries the approximation of Gcj02_To_Gps84.
            MapPoint gcj02 = Bd09_To_Gcj02(bd_lat, bd_lon);
            MapPoint map84 = Gcj02_To_Gps84(gcj02.Lat, gcj02.Lon);

            return map84;
        }


        public static bool OutOfChina(double lat, double lon)
        {

            // A rough rectangle of longitude and latitude; points exactly on its edges count as
            // inside.
            if (lon < 72.004 || lon > 137.8347)
                return true;
            if (lat < 0.8293 || lat > 55.8271)
                return true;
            return false;
        }

        public static MapPoint Transform(double lat, double lon)
        {
            if (OutOfChina(lat, lon))
            {
                // Returns a new MapPoint with the same values and never null, so Gcj02_To_Gps84
                // can use the result without a check.
                return new MapPoint(lat, lon);
            }
            double dLat = TransformLat(lon - 105.0, lat - 35.0);
            double dLon = TransformLon(lon - 105.0, lat - 35.0);
            //radLat 弧度纬度
            double radLat = lat / 180.0 * pi;
            double magic = Math.Sin(radLat);
            magic = 1 - ee * magic * magic;
            double sqrtMagic = Math.Sqrt(magic);
            dLat = (dLat * 180.0) / ((a * (1 - ee)) / (magic * sqrtMagic) * pi);
            dLon = (dLon * 180.0) / (a / sqrtMagic * Math.Cos(radLat) * pi);
            double mgLat = lat + dLat;
            double mgLon = lon + dLon;
            return new MapPoint(mgLat, mgLon);

        }

        /// <summary>
        /// x and y are the longitude and latitude offsets from 105°E, 35°N, in that order, unlike
        /// the latitude-first public methods. The result is the latitude shift in meters, before
        /// Transform scales it to degrees.
        /// </summary>
        public static double TransformLat(double x, double y)
        {
            double ret = -100.0 + 2.0 * x + 3.0 * y + 0.2 * y * y + 0.1 * x * y + 0.2 * Math.Sqrt(Math.Abs(x));
            ret += (20.0 * Math.Sin(6.0 * x * pi) + 20.0 * Math.Sin(2.0 * x * pi)) * 2.0 / 3.0;
            ret += (20.0 * Math.Sin(y * pi) + 40.0 * Math.Sin(y / 3.0 * pi)) * 2.0 / 3.0;
            ret += (160.0 * Math.Sin(y / 12.0 * pi) + 320 * Math.Sin(y * pi / 30.0)) * 2.0 / 3.0;
            return ret;
        }

        /// <summary>
        /// Longitude counterpart of TransformLat, with the same argument order.
        /// </summary>
        public static double TransformLon(double x, double y)
        {
            double ret = 300.0 + x + 2.0 * y + 0.1 * x * x + 0.1 * x * y + 0.1 * Math.Sqrt(Math.Abs(x));
            ret += (20.0 * Math.Sin(6.0 * x * pi) + 20.0 * Math.Sin(2.0 * x * pi)) * 2.0 / 3.0;
            ret += (20.0 * Math.Sin(x * pi) + 40.0 * Math.Sin(x / 3.0 * pi)) * 2.0 / 3.0;
            ret += (150.0 * Math.Sin(x / 12.0 * pi) + 300.0 * Math.Sin(x / 30.0 * pi)) * 2.0 / 3.0;
            return ret;
        }
    }

    public class MapPoint
    {
        public double Lon { get; set; }
        public double Lat { get; set; }

        /// <summary>
        /// Latitude comes first here, the reverse of the order in which the Lon and Lat properties
        /// are declared.
        /// </summary>
        public MapPoint(double lat, double lon)
        {
            Lat = lat;
            Lon = lon;
        }
    }

}
