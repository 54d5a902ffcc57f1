/*
 * Shows performance data in a read-only grid. A caller first hands over a MonitorParamCollection
 * with BindParamCollection, then calls BindData, which binds only when at least one entry is
 * selected, sorts newest first, replaces object ids with names, then sets captions and column
 * alignment. Errors are caught, written to the console and kept as text read through GetLastError.
 * ResizeCols spreads spare width over visible columns, and the Graphics made at construction is
 * shared with the CellNoteManager and disposed with the control.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using ObvarelCommonSupport;
using DevExpress.XtraEditors;

namespace TelvaTor
{
    public partial class UCTableData : UserControl
    {
        /// <summary>
        /// Must be set through BindParamCollection before BindData; if it is null the loop throws
        /// and BindData returns false.
        /// </summary>
        private MonitorParamCollection monitorParamCollection;

        /// <summary>
        /// Holds the last error text; successful calls do not reset it.
        /// </summary>
        private string strError = "";

        public string GetLastError()
        {
            return strError;
        }

        public UCTableData()
        {
            InitializeComponent();
            // Created before the CellNoteManager, which receives it.
            g = this.CreateGraphics();

            cellManager = new CellNoteManager(C1PerfData, toolTipController, g);
        }

        /// <summary>
        /// 给表格控件绑定数据。
        /// </summary>
        /// <param name="dtPerfData"></param>
        /// <returns></returns>
        public bool BindData(DataTable dtPerfData)
        {
            try
            {
                int i = 0;
                foreach (System.Collections.DictionaryEntry param in monitorParamCollection.PerfEntrys)
                {
                    MonitorParamEntry entry = param.Value as MonitorParamEntry;
                    if (entry.Selected)
                        i++;
                }
                // With no entry selected the grid is left untouched and the method still returns
                // true, so earlier data stays shown.
                if (i > 0)
                {
                    // Sorting needs a start_time column; without one the view throws and BindData
                    // returns false.
                    dtPerfData.DefaultView.Sort = "start_time desc";
                    C1PerfData.DataSource = dtPerfData.DefaultView;
                    // Object names are translated before captions and alignment are set; the three
                    // helpers' results are ignored, so their failures only set strError while
                    // BindData still returns true.
                    ObjectIdParse();
                    SetColumnName();
                    SetColumnProperty();
                }
                return true;
            }
            catch (Exception exp)
            {
                strError = "绑定性能数据出现错误";
                Console.WriteLine(exp.ToString());
                return false;
            }
        }

        public void BindParamCollection(MonitorParamCollection monitorParamCollection)
        {
            this.monitorParamCollection = monitorParamCollection;
        }
        /// <summary>
        /// 设置列的属性
        /// </summary>
        /// <returns></returns>
        private bool SetColumnProperty()
        {
            try
            {
                for (int i = 0; i < C1PerfData.Cols.Count; i++)
                {
                    C1PerfData.Cols[i].AllowEditing = false;
                    C1PerfData.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
                    C1PerfData.Cols[i].TextAlign = TextAlignEnum.LeftCenter;
                }
                return true;
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.ToString());
                strError = "设置列属性时出现错误";
                return false;
            }
        }

        private bool SetColumnName()
        {
            try
            {
                C1PerfData.Cols.Fixed = 1;
                C1PerfData.Rows.Fixed = 1;
                // Column 0 is the fixed header column, kept 10 pixels wide.
                C1PerfData.Cols[0].Width = 10;

                foreach (System.Collections.DictionaryEntry param in monitorParamCollection.PerfEntrys)
                {
                    MonitorParamEntry entry = param.Value as MonitorParamEntry;
                    if(entry.Selected)
                        C1PerfData.Cols[entry.Name].Caption = entry.Caption + "[" + entry.Unit + "]";
                }

                if (C1PerfData.Cols.Contains("start_time"))
                {
                    C1PerfData.Cols["start_time"].Caption = "采集时间";
                    C1PerfData.Cols["start_time"].Format = "yyyy-MM-dd HH:mm:ss";
                }
                if (C1PerfData.Cols.Contains("obj_id"))
                {
                    C1PerfData.Cols["obj_id"].Caption = "对象名称";
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.ToString());
                strError = "设置性能数据列表显示属性时出现错误";
                return false;
            }
            return true;
        }

        private bool ObjectIdParse()
        {
            try
            {
                string strObjectId = "";
                // Starts after the fixed header row so only data rows are translated.
                for (int i = C1PerfData.Rows.Fixed; i < C1PerfData.Rows.Count; i++)
                {
                    // A failing row stops the loop; rows before it keep their translated names.
                    strObjectId = C1PerfData[i, "obj_id"].ToString();
                    C1PerfData[i, "obj_id"] = monitorParamCollection.SelectedObjList[strObjectId];
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.ToString());
                strError = "翻译对象名称时出现错误";
                return false;
            }
            return true;
        }

        public void ResizeCols()
        {
            C1PerfData.AutoSizeCols();
            int nWidth = C1PerfData.Width - 2; //外围边距   
            int colWitdh = 0;//各列的宽度和
            int visibleCols = 0;//可见的列数
            // Estimates 20 pixels per row; when taller than the grid it reserves 20 pixels for a
            // vertical scrollbar, so 30 rows (600) in a 498-high grid leave 656 - 20 = 636.
            if (C1PerfData.Rows.Count * 20 > C1PerfData.Height)
            {
                nWidth = C1PerfData.Width - 20;
            }
            for (int i = 0; i < C1PerfData.Cols.Count; i++)
            {
                if (C1PerfData.Cols[i].Visible)
                {
                    visibleCols++;
                    colWitdh += C1PerfData.Cols[i].Width;
                }
            }
            // Columns are only widened, never shrunk, when they already fill the width.
            if (colWitdh < nWidth && visibleCols > 0)
            {
                // Integer division drops the remainder: 100 spare pixels over 3 columns add 33
                // each and leave 1 unused.
                int dWidth = (nWidth - colWitdh) / visibleCols;
                for (int i = 0; i < C1PerfData.Cols.Count; i++)
                {
                    if (C1PerfData.Cols[i].Visible)
                    {
                        C1PerfData.Cols[i].Width = C1PerfData.Cols[i].Width + dWidth;
                    }
                }
            }
        }
    }
}
