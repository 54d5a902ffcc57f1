/*
 * Declares chart view kinds and the contract a chart keeps: draw from a DataTable, refresh its
 * data, and sit in a WinForms Control.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelvaTor
{
    public enum ViewType
    {
        /// <summary>
        /// Explicit values 0 to 8 fix each member's integer.
        /// </summary>
        指示灯 = 0, 进度条 = 1, 饼图 = 2, 曲线图 = 3, 折线图 = 4, 柱状图 = 5, 表格 = 6, 仪表图 = 7, 区域图 = 8
    }

    public interface IMonitorChart
    {
        bool DrawPerfChart(DataTable dtPerfData, MonitorParamCollection monitorParamCollection, string strXAxisColumn);
        bool ReFreshData(DataTable dtPerfData, MonitorParamCollection monitorParamCollection);
        void SetContainor(Control control);

        ViewType viewType { get; set; }
        int T { get; set; }
        DateTime currentTime { set; }
    }
}
