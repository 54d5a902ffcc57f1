/*
 * Holds a fixed table of five colors that the real-time chart hands out in order, one per selected
 * object, restarting in each chart area.
 */
using System.Drawing;

namespace TelvaTor
{
    /// <summary>
    /// 图表颜色，用于实时图表对比展出
    /// </summary>
    class ChartColor
    {
        public ChartColor()
        {
        }
        /// <summary>
        /// 图表颜色列表
        /// </summary>
        public static Color[] ChartColorList = new Color[]
        {
            Color.FromArgb(102,51,51),
            Color.FromArgb(255,255,0,255),//紫红
            Color.FromArgb(255,102,204,255),
            Color.FromArgb(255,51,204,51), //绿色
            Color.FromArgb(255,255,153,153), 
        };
    }
}
