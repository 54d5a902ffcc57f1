// The plug-in's three-point interpolation used by PerfDynamicView between database samples, written from its callers.
namespace TelvaTor
{
    /// <summary>
    /// 二次插值：the parabola through the last three samples (x as OLE dates), used to place live points
    /// every nT seconds until the next real sample arrives.
    /// </summary>
    public class BinaryInsert
    {
        /// <summary>
        /// 插值步长（秒）。
        /// </summary>
        public static double nT = 15;

        private double x1, y1, x2, y2, x3, y3;

        public void SetValues(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            this.x1 = x1; this.y1 = y1;
            this.x2 = x2; this.y2 = y2;
            this.x3 = x3; this.y3 = y3;
        }

        /// <summary>
        /// Lagrange form through the three points; the last value when two x coincide.
        /// </summary>
        public double GetValue(double x)
        {
            if (x1 == x2 || x2 == x3 || x1 == x3) return y3;
            return y1 * (x - x2) * (x - x3) / ((x1 - x2) * (x1 - x3))
                 + y2 * (x - x1) * (x - x3) / ((x2 - x1) * (x2 - x3))
                 + y3 * (x - x1) * (x - x2) / ((x3 - x1) * (x3 - x2));
        }
    }
}
