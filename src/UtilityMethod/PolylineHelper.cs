/*
 * Geometry on lists of WPF Points: the bounding rectangle of a polygon, and an even-odd ray test
 * of whether a point lies inside it, with X as longitude and Y as latitude. The ray runs east from
 * the point, and each polygon edge it crosses flips the inside state.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace DorriRo.Core.UtilityMethod
{
    /// <summary>
    /// 多边形辅助类
    /// </summary>
    public class PolylineHelper
    {
        /// <summary>
        /// 获取多边形矩形范围
        /// </summary>
        /// <param name="plPoints">多边形点数组</param>
        /// <returns>多边形的外接矩形</returns>
        public static Rect GetPolylineRect(List<Point> plPoints)
        {
            // The list must hold at least one point; a single point gives a zero-size Rect at that
            // point.
            Point pt = plPoints[0];
            double minX = pt.X;
            double minY = pt.Y;
            double maxX = pt.X;
            double maxY = pt.Y;

            for (int ix = 1; ix < plPoints.Count; ix++)
            {
                pt = plPoints[ix];

                if (pt.X < minX) minX = pt.X;

                if (pt.X > maxX) maxX = pt.X;

                if (pt.Y < minY) minY = pt.Y;

                if (pt.Y > maxY) maxY = pt.Y;
            }

            // The two-corner Rect spans from minimum to maximum: points (2,5), (8,1) and (4,9)
            // give X 2, Y 1, width 6 and height 8.
            Rect plRect = new Rect(new Point(minX, minY), new Point(maxX, maxY));
            return plRect;
        }

        /// <summary>
        /// 判断经纬度点是否在所选的区域内的方法，射线法判断点是否在多边形内
        /// </summary>
        /// <param name="Alon">经度</param>
        /// <param name="Alat">纬度</param>
        /// <param name="points">区域经纬度集合</param>
        /// <returns></returns>
        public static bool PointInPolygon(double Alon, double Alat, List<Point> points)
        {
            int iSum = 0;
            int iCount = points.Count;
            // Fewer than three points cannot enclose an area, so the point counts as outside.
            if (iCount < 3)
            {
                return false;
            }
            double lon1, lat1, lon2, lat2;
            for (int i = 0; i < iCount; i++)
            {
                // The last edge closes the ring back to the first point, so the list need not
                // repeat its start.
                if (i == iCount - 1)
                {
                    lon1 = points[i].X;
                    lat1 = points[i].Y;
                    lon2 = points[0].X;
                    lat2 = points[0].Y;
                }
                else
                {
                    lon1 = points[i].X;
                    lat1 = points[i].Y;
                    lon2 = points[i + 1].X;
                    lat2 = points[i + 1].Y;
                }
                // The edge spans the point's latitude. An end on it counts only for the edge that
                // goes above it, so a vertex shared by two edges is crossed once.
                if ((lat1 > Alat) != (lat2 > Alat))
                {
                    bool xb = false;
                    // xb marks an edge whose longitude and latitude rise together, a positive
                    // slope; it only sets the sign of kx below.
                    if ((lon1 > lon2 && lat1 > lat2) || (lon1 < lon2 && lat1 < lat2))
                    {
                        xb = true;
                    }
                    // A vertical edge, with equal longitudes, is crossed at lon1 and counts when
                    // it lies east of the point.
                    if ((lon1 - lon2) == 0 || (lat1 - lat2) == 0)
                    {
                        if ((lat1 - lat2) == 0)
                        {
                        }
                        else
                        {
                            if (lon1 > Alon)
                            {
                                iSum++;
                            }
                        }
                    }
                    else
                    {
                        double kx;
                        if (xb)
                        {
                            kx = Math.Abs((lat1 - lat2) / (lon1 - lon2));
                        }
                        else
                        {
                            kx = -1 * Math.Abs((lat1 - lat2) / (lon1 - lon2));
                        }
                        // kx works out to the edge's slope (lat1−lat2)/(lon1−lon2), and xch is the
                        // edge's longitude at the point's latitude; the crossing counts only when
                        // it lies east of the point.
                        double xch = ((Alat - lat1) / kx + lon1);
                        if (xch > Alon)
                        {
                            iSum++;
                        }
                    }
                }
            }
            // An odd count means inside. For the square (0,0), (10,0), (10,10), (0,10) and the
            // point (5,5), only the edge at longitude 10 counts, giving 1 and so true.
            if (iSum % 2 != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
