/*
 * Console sample that parses four arguments as the latitude and longitude of two points and prints
 * their distance in metres, to one decimal, from both MapHelper formulas; bad input prints the
 * usage line and exits with 1.
 */
using System;
using DorriRo.Core.UtilityMethod;

namespace DorriRo.Example
{
    /// <summary>
    /// 示例：计算两点距离（纬度 经度 纬度 经度）
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            double[] v = new double[4];
            bool ok = args.Length == 4;
            for (int i = 0; ok && i < 4; i++)
            {
                // Parsing uses the current culture, so the decimal separator follows the system
                // locale.
                ok = double.TryParse(args[i], out v[i]);
            }
            if (!ok)
            {
                Console.WriteLine("用法: DorriRo.Example.exe 纬度1 经度1 纬度2 经度2");
                return 1;
            }
            Console.WriteLine("GetDistance:   {0:F1} m", MapHelper.GetDistance(v[0], v[1], v[2], v[3]));
            Console.WriteLine("GetDistanceEx: {0:F1} m", MapHelper.GetDistanceEx(v[0], v[1], v[2], v[3]));
            return 0;
        }
    }
}
