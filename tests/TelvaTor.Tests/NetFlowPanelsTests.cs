// NetFlowAnalyse (15), ConnToPorts (13), RouterPortsInfos, the white list (17) and FrmE2EMeasure (16) on rows of their own (router 10.18.0.1).
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using ObvarelCommonSupport;
using Xunit;

namespace TelvaTor.Tests
{
    public class NetFlowPanelsTests : IDisposable
    {
        /// <summary>
        /// Every row these tests insert carries this router id, so Dispose can delete by it;
        /// OpenAnalyse also looks for the tree node whose Tag equals it.
        /// </summary>
        const string Router = "10.18.0.1";
        /// <summary>
        /// The flow table stores addresses in this 32-character form rather than dotted text;
        /// ConnToPorts_ConvertsOddOctets checks that IPConversion turns Src back into dotted form.
        /// </summary>
        const string Src = "00001010000100100000000000000101";   // 10.18.0.5
        const string Dst = "00001010000100100000000000001001";   // 10.18.0.9

        /// <summary>Today's flow table with one flow 10.18.0.5 -> 10.18.0.9 of 4096 bytes at 01:00-01:05 on port 1.</summary>
        static void PutFlow()
        {
            // Called before the insert so that today's dated table, which the insert targets, is
            // in place.
            Host.Exec("call nf_create_table('1')");
            // A throwaway instance's Dispose deletes any rows of this router that are already in
            // today's table, so the test sees exactly the one flow inserted below.
            new NetFlowPanelsTests().Dispose();
            // There is one table per day, named from today's date in yyyyMMdd form; Dispose builds
            // the same name.
            string table = "nf_ip_" + DateTime.Today.ToString("yyyyMMdd");
            // Host.Db is called directly with its own parameter names, because Host.Exec only
            // produces p0, p1, and so on. The flow runs from 01:00 to 01:05 today, inside the
            // 00:30–07:00 window that OpenAnalyse sets.
            Host.Db.ExeNonQuery("insert into " + table + " (router_id,src_ip,dst_ip,src_port,dst_port,protocol,in_bytes,start_time,end_time,input_port,output_port)"
                + " values (:r,:s,:d,3000,80,6,4096,:t1,:t2,1,2)", new[] { "r", "s", "d", "t1", "t2" },
                new object[] { Router, Src, Dst, DateTime.Today.AddHours(1), DateTime.Today.AddHours(1).AddMinutes(5) });
            // The procedure is called a second time with the flow already present, so whatever it
            // does to today's table also happens to the test row.
            Host.Exec("call nf_create_table('1')");
        }

        /// <summary>Removes the rows the tests put in.</summary>
        public void Dispose()
        {
            // Each delete is limited to the tests' own prefixes or router id, so it leaves other
            // rows untouched.
            Host.Exec("delete from netflow_white where ip_address like '10.18.%'");
            Host.Exec("delete from conf_ne_router where id like 'T18%'");
            Host.Exec("delete from netflow_router_resource where router_id = :p0", Router);
            Host.Exec("delete from view_netflow_compressbyifindex where router_id = :p0", Router);
            // Today's table may not exist if no test has created it yet; checking with show tables
            // first keeps the delete from running against a missing table.
            if (Host.Query("show tables like :p0", "nf_ip_" + DateTime.Today.ToString("yyyyMMdd")).Rows.Count > 0)
                Host.Exec("delete from nf_ip_" + DateTime.Today.ToString("yyyyMMdd") + " where router_id = :p0", Router);
        }

        /// <summary>
        /// Reads a public property of a grid row whose type the tests do not reference; if no
        /// property has that name, GetProperty returns null and the call throws.
        /// </summary>
        static object Prop(object row, string name) { return row.GetType().GetProperty(name).GetValue(row); }

        /// <summary>
        /// Opens the analysis panel for objId under resource 'T18res' and drives it like a user:
        /// focus the router node, confirm the pop-up, set 00:30–07:00 today, then draw.
        /// </summary>
        static NetFlowAnalyse OpenAnalyse(string objId, Form host)
        {
            NetFlowAnalyse panel = (NetFlowAnalyse)Host.Call(15, "T18res$$" + objId);
            host.Controls.Add(panel);
            host.Show();
            var tree = Host.Field<DevExpress.XtraTreeList.TreeList>(panel, "trLstObj");
            // First throws if no node's Tag equals the router id, so a missing router row fails
            // here rather than later in the draw.
            tree.SetFocusedNode(tree.Nodes.First(n => Router.Equals(n.Tag)));
            Host.Invoke(panel, "popBtnOK_Click", null, EventArgs.Empty);
            // This 00:30–07:00 window covers PutFlow's 01:00–01:05 flow.
            Host.Field<DateTimePicker>(panel, "startdateEdit").Value = DateTime.Today.AddMinutes(30);
            Host.Field<DateTimePicker>(panel, "enddateEdit").Value = DateTime.Today.AddHours(7);
            Host.Invoke(panel, "btnDraw_Click", null, EventArgs.Empty);
            return panel;
        }

        // Also the mend NetFlowAnalyse.cs:246: a router label with "(" and no ")" after it threw.
        [Fact]
        public void NetFlowAnalyse_ShowsTheTrafficOfTheObjectsIp()
        {
            PutFlow();
            // The label contains an opening parenthesis with no closing one; the assertion below
            // expects the tree to show the label verbatim.
            Host.Exec("insert into conf_ne_router values ('T18R1','T18路由(甲',:p0)", Router);
            using (Form host = new Form())
            {
                NetFlowAnalyse panel = OpenAnalyse("10.18.0.5", host);
                Assert.Equal("T18路由(甲", Host.Field<DevExpress.XtraTreeList.TreeList>(panel, "trLstObj").Nodes.First(n => Router.Equals(n.Tag)).GetDisplayText(0));
                // Single requires the draw to have added exactly one detail view to the result
                // panel.
                var detail = Host.Field<PanelControl>(panel, "pnlAnalyseResult").Controls.OfType<FrmNetFlowDislpayByCondition>().Single();
                var dst = (IList)Host.Field<DevExpress.XtraGrid.GridControl>(detail, "gridCtrDST").DataSource;
                // The destination grid must hold the single flow's destination address.
                Assert.Equal("10.18.0.9", Prop(dst.Cast<object>().Single(), "DstIP"));
            }
        }

        [Fact]
        public void NetFlowAnalyse_SaysSoWhenTheObjectsIpHasNoTraffic()
        {
            PutFlow();
            ObvarelMessageBox.LastText = null;
            using (Form host = new Form())
            {
                NetFlowAnalyse panel = OpenAnalyse("10.18.0.6", host);
                Assert.Empty(Host.Field<PanelControl>(panel, "pnlAnalyseResult").Controls.OfType<FrmNetFlowDislpayByCondition>());
                Assert.Equal("未采集到该设备流量信息！", ObvarelMessageBox.LastText);
            }
        }

        // Mend NetFlowAnalyse.cs:165: after a failed refresh the buttons stayed disabled and the status showing.
        [Fact]
        public void NetFlowAnalyse_RefreshShowsADatabaseErrorAndGivesTheButtonsBack()
        {
            using (Form host = new Form())
            {
                NetFlowAnalyse panel = (NetFlowAnalyse)Host.Call(15, "T18res$$10.18.0.5");
                host.Controls.Add(panel);
                host.Show();
                // Renaming a table the refresh reads makes the refresh fail with a database error.
                // The finally block renames it back even if an assertion fails, so later tests
                // still find the table.
                Host.Exec("rename table conf_ne_ip2port to conf_ne_ip2port_off");
                try
                {
                    Host.Invoke(panel, "popBtnRefresh_Click", null, EventArgs.Empty);
                    Control refresh = Host.Field<Control>(panel, "popBtnRefresh");
                    // WaitFor keeps pumping messages until the refresh button is enabled again;
                    // after 10 seconds it returns false and the assertion fails.
                    Assert.True(Host.WaitFor(() => refresh.Enabled));
                    Assert.False(Host.Field<PictureBox>(panel, "pcbStatus").Visible);
                    // Upper-casing the text makes the check independent of how the error message
                    // cases the table name.
                    Assert.Contains("CONF_NE_IP2PORT", ObvarelMessageBox.LastText.ToUpper());
                }
                finally { Host.Exec("rename table conf_ne_ip2port_off to conf_ne_ip2port"); }
            }
        }

        [Fact]
        public void ConnToPorts_AnalyseRunsOnAValidRangeAndExitCloses()
        {
            // Function 13 takes no argument and returns the form without showing it.
            ConnToPorts form = (ConnToPorts)Host.Call(13, null);
            form.Show();
            ObvarelMessageBox.LastText = null;
            Host.Field<BarLargeButtonItem>(form, "barBtnA").PerformClick();
            // The constructor's range is valid (no "开始时间应小于结束时间"); its SQL ends in rownum<1, so the list stays empty.
            Assert.Null(ObvarelMessageBox.LastText);
            Assert.Empty(Host.Field<ListView>(form, "listViewPorts").Items);
            // This toolbar button is expected to close the form, which leaves it disposed.
            Host.Field<BarLargeButtonItem>(form, "barLargeButtonItem3").PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ConnToPorts_ClampsTheDatesToTheLast30Days()
        {
            // The using block disposes the form, because this test never shows or closes it.
            using (ConnToPorts form = (ConnToPorts)Host.Call(13, null))
            {
                DateTime min = DateTime.Today.AddDays(-30);
                var start = Host.Field<DateTimePicker>(form, "startdateEdit");
                var end = Host.Field<DateTimePicker>(form, "enddateEdit");
                // 40 days back lies before the 30-day minimum, so both pickers are expected to be
                // clamped to midnight 30 days ago; a start two days ahead is expected to be pulled
                // back to no later than now.
                start.Value = DateTime.Now.AddDays(-40);
                end.Value = DateTime.Now.AddDays(-40);
                Assert.Equal(min, start.Value);
                Assert.Equal(min, end.Value);
                start.Value = DateTime.Now.AddDays(2);
                Assert.True(start.Value <= DateTime.Now);
            }
        }

        [Fact]
        public void ConnToPorts_ConvertsOddOctets()
        {
            // IPConversion is private, so it is invoked by name with Src's 32-character form.
            using (ConnToPorts form = (ConnToPorts)Host.Call(13, null))
                Assert.Equal("10.18.0.5", Host.Invoke(form, "IPConversion", Src));
        }

        /// <summary>
        /// Two port rows dated 10 to 20 minutes ago fall inside the one-hour window passed to the
        /// form below.
        /// </summary>
        [Fact]
        public void RouterPortsInfos_ChartsAPort()
        {
            // Port 18000 comes first and has no traffic, so it gets no list row.
            foreach (int[] row in new[] { new[] { 18000, 0 }, new[] { 18001, 300 } })
                Host.Db.ExeNonQuery("insert into view_netflow_compressbyifindex (router_id,ifin,ifout,in_bytes,start_time,end_time) values (:r,:p,2,:b,:t1,:t2)",
                    new[] { "r", "p", "b", "t1", "t2" }, new object[] { Router, row[0], row[1], DateTime.Now.AddMinutes(-20), DateTime.Now.AddMinutes(-10) });
            // The form takes its window as text in yyyy-MM-dd HH:mm:ss form, from one hour ago to
            // now.
            string start = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"), end = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            using (RouterPortsInfos form = new RouterPortsInfos(Router, Host.Db, start, end))
            {
                form.Show();
                Host.Field<BarLargeButtonItem>(form, "barBtnShow").PerformClick();
                // Assert.Single checks that there is exactly one list row and returns it.
                ListViewItem item = Assert.Single(Host.Field<ListView>(form, "listViewPort").Items.Cast<ListViewItem>());
                Assert.Equal(new[] { "18001", "300", "0", "100", "0" }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                // DrawChart is called directly with the port number, without going through a list
                // click.
                Host.Invoke(form, "DrawChart", 18001);
                var chart = Host.Field<PanelControl>(form, "panelChartCol").Controls.OfType<Dundas.Charting.WinControl.Chart>().Single();
                Assert.Equal(100.0, chart.Series["InPercent"].Points[0].YValue);
            }
        }

        [Fact]
        public void WhiteList_AddsListsAndDeletesAnIp()
        {
            Host.Exec("delete from netflow_white where ip_address like '10.18.%'");
            Host.Call(17, null);
            // Function 17 opens the white-list form itself and returns nothing useful, so the
            // newest instance is taken from the open forms.
            var form = Application.OpenForms.OfType<NetFlowWhite.FrmNetFlowWhite>().Last();
            try
            {
                Host.Field<TextEdit>(form, "txtIp").Text = "10.18.0.77";
                Host.Invoke(form, "btnAdd_Click", null, EventArgs.Empty);
                // The ip column holds the address in the same quoted 32-character form that Src
                // and Dst use.
                Assert.Equal("'00001010000100100000000001001101'", Host.Query("select ip from netflow_white where ip_address = '10.18.0.77'").Rows[0][0]);
                var view = Host.Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridViewWhite");
                var rows = Host.Field<ArrayList>(form, "_rows");
                // The row handle is the index in the form's _rows list, which assumes the grid
                // shows _rows in the same order.
                view.FocusedRowHandle = rows.Cast<object>().ToList().FindIndex(r => "10.18.0.77".Equals(Prop(r, "IpAddress")));
                Host.Invoke(form, "btnDelete_Click", null, EventArgs.Empty);
                Assert.Equal("删除白名单成功！", ObvarelMessageBox.LastText);
                // MAC and staff were left empty: the delete matches them with IS NULL, as Oracle stored ''.
                Assert.Equal(0, Host.Query("select * from netflow_white where ip_address = '10.18.0.77'").Rows.Count);
            }
            finally { form.Close(); Host.Exec("delete from netflow_white where ip_address like '10.18.%'"); }
        }

        [Fact]
        public void E2EMeasure_OpensModallyAndCloses()
        {
            bool shown = false;
            // The timer must be armed before Call, because function 16 shows the form modally and
            // Call returns only after the form is closed.
            Host.OnDialog<E2EMeasureAnalysis.FrmE2EMeasure>(f =>
            {
                SimpleButton close = f.Controls.OfType<SimpleButton>().Single();
                // Records whether the close button lies entirely inside the form's client area
                // before clicking it.
                shown = f.ClientRectangle.Contains(close.Bounds);
                close.PerformClick();
            });
            // Function 16 is expected to return null once the dialog has closed.
            Assert.Null(Host.Call(16, null));
            Assert.True(shown);
        }
    }
}
