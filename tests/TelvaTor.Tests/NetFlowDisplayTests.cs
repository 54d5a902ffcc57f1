// NetFlowDisplay (FunIndex 12 and 14), its drill-down and PortAnalyze on flow rows of their own (routers 10.17.0.x).
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace TelvaTor.Tests
{
    /// <summary>
    /// PutFlows is called inside each test rather than in the constructor, because PutFlows itself
    /// creates an instance just to run Dispose; the instance that xUnit creates for the test only
    /// cleans up.
    /// </summary>
    public class NetFlowDisplayTests : IDisposable
    {
        /// <summary>
        /// The routers' IPs, which also serve as the router_id of the flow rows and the Tag of the
        /// router nodes in the tree.
        /// </summary>
        const string R1 = "10.17.0.1", R2 = "10.17.0.2";
        /// <summary>
        /// Set by PutFlows and read by OpenDrawn as the range to draw.
        /// </summary>
        static DateTime start, end;

        static string Bits(string ip) { return string.Concat(ip.Split('.').Select(o => Convert.ToString(int.Parse(o), 2).PadLeft(8, '0'))); }

        /// <summary>Routers R1 (ports 1, 2) and R2 (port 1) with labelled ports, one important app, and five flows of today.</summary>
        static void PutFlows()
        {
            Host.Exec("call nf_create_table('1')");
            // Clears rows left by an earlier run before inserting.
            new NetFlowDisplayTests().Dispose();
            Host.Exec("insert into conf_ne_router values ('T17R1','T17路由器A(10.17.0.1)','10.17.0.1'),('T17R2','T17路由器B(10.17.0.2)','10.17.0.2')");
            // The port ids embed the router IP and the port number; Dispose matches them on
            // ROUTER=10.17.
            Host.Exec("insert into conf_ne_port values ('$SUBNET=-1$ROUTER=10.17.0.1$PORT=1','T17A口1',1,'T17R1'),('$SUBNET=-1$ROUTER=10.17.0.2$PORT=1','T17B口1',1,'T17R2')");
            Host.Exec("insert into netflow_important_app values ('T17部门','T17财务系统','10.17.1.5,10.17.1.6','1,0')");
            DateTime now = DateTime.Now;
            // Drops the fraction of a second, so 12:00:05.730 becomes 12:00:05.
            end = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
            // The range starts 20 minutes before end but never before midnight, so it stays within
            // today's tables: an end at 00:10 gives a start of 00:00.
            start = end.AddMinutes(-20) < end.Date ? end.Date : end.AddMinutes(-20);
            // Both flow times fall inside the range, at one third and two thirds of it: for 20
            // minutes, start plus 6:40 and plus 13:20.
            DateTime t1 = start.AddTicks((end - start).Ticks / 3), t2 = start.AddTicks((end - start).Ticks * 2 / 3);
            // Columns: router, source, destination, source port, destination port, protocol,
            // bytes, input port, output port. On R1 port 1 input, flows one, two and four count:
            // 204800 + 102400 + 10240 = 317440 bytes, which is 310 KB.
            object[][] flows = {
                new object[] { R1, "10.17.1.1", "10.17.1.5", 3001, 80, 6, 204800, 1, 2 },
                new object[] { R1, "10.17.1.2", "10.17.1.5", 3002, 80, 6, 102400, 1, 2 },
                new object[] { R1, "10.17.1.6", "10.17.1.9", 3003, 443, 6, 51200, 2, 1 },
                new object[] { R1, "10.17.1.1", "10.17.1.9", 53, 53, 17, 10240, 1, 2 },
                new object[] { R2, "10.17.2.1", "10.17.2.2", 4000, 22, 6, 4096, 1, 2 } };
            foreach (string t in new[] { "ip", "port", "ipport" })
            {
                // One table per kind per day, named with today's date as yyyyMMdd.
                string table = "nf_" + t + "_" + DateTime.Today.ToString("yyyyMMdd");
                foreach (object[] f in flows)
                    Host.Db.ExeNonQuery("insert into " + table + " values (:r,:s,:d,:sp,:dp,:pr,:b,:t1,:t2,:i,:o)",
                        new[] { "r", "s", "d", "sp", "dp", "pr", "b", "t1", "t2", "i", "o" },
                        new object[] { f[0], Bits((string)f[1]), Bits((string)f[2]), f[3], f[4], f[5], f[6], t1, t2, f[7], f[8] });
            }
            Host.Exec("call nf_create_table('1')");
        }

        /// <summary>Removes the rows PutFlows puts in.</summary>
        public void Dispose()
        {
            // netflow_router_resource gets no row from PutFlows directly, yet rows for these
            // routers are removed here as well.
            Host.Exec("delete from netflow_router_resource where router_id like '10.17.%'");
            Host.Exec("delete from conf_ne_router where id like 'T17%'");
            Host.Exec("delete from conf_ne_port where id like '%ROUTER=10.17.%'");
            Host.Exec("delete from netflow_important_app where department = 'T17部门'");
            // Only today's tables are cleaned, which matches where PutFlows writes.
            foreach (string t in new[] { "ip", "port", "ipport" })
                Host.Exec("delete from nf_" + t + "_" + DateTime.Today.ToString("yyyyMMdd") + " where router_id like '10.17.%'");
        }

        /// <summary>FunIndex 14 draws the last 30 minutes and refuses a span across midnight, so it can't run before 00:30.</summary>
        static bool Before0030() { return DateTime.Now.TimeOfDay < TimeSpan.FromMinutes(31); }

        static object Prop(object row, string name) { return row.GetType().GetProperty(name).GetValue(row); }

        /// <summary>
        /// Returns an empty array when the grid's DataSource is not a list, for instance before
        /// anything is drawn.
        /// </summary>
        static object[] Rows(object owner, string grid)
        {
            IList list = Host.Field<GridControl>(owner, grid).DataSource as IList;
            return list == null ? new object[0] : list.Cast<object>().ToArray();
        }

        static object Row(object owner, string grid, string key, object value)
        {
            // Single throws when no row, or more than one row, has the value.
            return Rows(owner, grid).Single(r => value.Equals(Prop(r, key)));
        }

        static TreeListNode Expand(Control form, string router)
        {
            // Router nodes are found by the IP held in their Tag.
            TreeListNode node = Host.Field<TreeList>(form, "trLstObj").Nodes.First(n => router.Equals(n.Tag));
            // Runs the form's expand handler directly so the router's port children are loaded.
            Host.Invoke(form, "OnExpandTreeListNode", node);
            return node;
        }

        /// <summary>FunIndex 12 shown, port 1 of R1 chosen in the tree, input direction, drawn over the flows' range.</summary>
        static NetFlowDisplay OpenDrawn()
        {
            PutFlows();
            NetFlowDisplay form = (NetFlowDisplay)Host.Call(12, null);
            form.Show();
            // The port node is focused before popBtnOK_Click, so OK takes R1 port 1 from the
            // focused node.
            Host.Field<TreeList>(form, "trLstObj").SetFocusedNode(Expand(form, R1).Nodes.First(n => "1".Equals(n.Tag)));
            Host.Invoke(form, "popBtnOK_Click", null, EventArgs.Empty);
            Host.Field<ComboBoxEdit>(form, "comboBoxPort").SelectedIndex = 0;
            Host.Field<DateTimePicker>(form, "startdateEdit").Value = start;
            Host.Field<DateTimePicker>(form, "enddateEdit").Value = end;
            // The times are set before drawing because btnDraw_Click reads them from the pickers.
            Host.Invoke(form, "btnDraw_Click", null, EventArgs.Empty);
            return form;
        }

        static void Select(NetFlowDisplay form, string page)
        {
            // Each tab is switched to before its grids and labels are read.
            Host.Field<XtraTabControl>(form, "tabControl1").SelectedTabPage = Host.Field<XtraTabPage>(form, page);
        }

        [Fact]
        public void PortTree_LabelsThePortsOfEachRouter()
        {
            PutFlows();
            using (NetFlowDisplay form = (NetFlowDisplay)Host.Call(12, null))
            {
                // Port 1 shows its label from conf_ne_port; port 2 has no label and appears as
                // Port(2).
                Assert.Equal(new[] { "T17A口1", "Port(2)" }, Expand(form, R1).Nodes.Select(n => n.GetDisplayText(0)));
                Assert.Equal("T17B口1", Expand(form, R2).Nodes.Single().GetDisplayText(0));
            }
            // FunIndex 15's drop-down lists each router's own labels too.
            using (NetFlowAnalyse panel = (NetFlowAnalyse)Host.Call(15, "0101$$10.17.1.1"))
            {
                Assert.Equal(new[] { "T17A口1", "Port(2)" }, Expand(panel, R1).Nodes.Select(n => n.GetDisplayText(0)));
                Assert.Equal("T17B口1", Expand(panel, R2).Nodes.Single().GetDisplayText(0));
            }
        }

        [Fact]
        public void Fun12_DrawsEveryTabForTheChosenPortAndTime()
        {
            using (NetFlowDisplay form = OpenDrawn())
            {
                // important apps: 10.17.1.5 is configured as a destination ('1'), 10.17.1.6 as a source ('0')
                Assert.Equal(300.0, Prop(Row(form, "gridCtrSpAPP", "IP", "10.17.1.5"), "InBytes"));
                Assert.Equal(50.0, Prop(Row(form, "gridCtrSpAPP", "IP", "10.17.1.6"), "InBytes"));
                Assert.True(Host.Field<Control>(form, "panelSpAppChart").Controls.Count > 0);

                Select(form, "tabPageApp");
                // The 310 KB from the three port-1 input flows.
                Assert.Equal("总流量：310.0000KB", Host.Field<LabelControl>(form, "lblAppTotal").Text);
                // Flows one and two go to port 80 and flow four to port 53, giving two
                // applications and two chart points.
                Assert.Equal(new object[] { "HTTP", "DOMAIN" }, Rows(form, "gridCtrAPP").Select(r => Prop(r, "AppName")));
                Assert.Equal(2, Host.Field<Dundas.Charting.WinControl.Chart>(form, "chartApp").Series["Default"].Points.Count());
                Assert.Equal(1, Host.Field<ObvarelCommonSupport.UCPages>(form, "_ucPageApp").PageCount);

                Select(form, "tabPageSrc");
                // The sources of flows one, two and four.
                Assert.Equal(new object[] { "10.17.1.1", "10.17.1.2" }, Rows(form, "gridCtrSrcIP").Select(r => Prop(r, "SrcIP")));
                Select(form, "tabPageDst");
                Assert.Equal(new object[] { "10.17.1.5", "10.17.1.9" }, Rows(form, "gridCtrDST").Select(r => Prop(r, "DstIP")));
                Select(form, "tabPageSession");
                // Flows one, two and four make three sessions.
                Assert.Equal(3, Rows(form, "gridCtrSess").Length);
                // This label ends with a space, unlike lblAppTotal.
                Assert.Equal("总流量：310.0000KB ", Host.Field<LabelControl>(form, "lblSessionTotal").Text);
            }
        }

        [Fact]
        public void Fun12_DrawsOnAMachineOfAnotherCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under en-US the numbers must come out exactly as under the original culture; finally
            // restores that culture for the later tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                using (NetFlowDisplay form = OpenDrawn())
                {
                    Assert.Equal(300.0, Prop(Row(form, "gridCtrSpAPP", "IP", "10.17.1.5"), "InBytes"));
                    Select(form, "tabPageApp");
                    Assert.Equal("总流量：310.0000KB", Host.Field<LabelControl>(form, "lblAppTotal").Text);
                }
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void Fun12_RowMenuDrillsDownOnASourceIp()
        {
            using (NetFlowDisplay form = OpenDrawn())
            {
                Select(form, "tabPageSrc");
                Host.Field<GridView>(form, "gridViewSrc").FocusedRowHandle = 0;   // 10.17.1.1
                // The popup handler runs before the click so the menu items match the focused row.
                Host.Invoke(form, "pmOther_Popup", null, EventArgs.Empty);
                Assert.False(Host.Field<DevExpress.XtraBars.BarButtonItem>(form, "pmBtnPortUp").Enabled);   // the ledger says "1" (open)
                Host.Invoke(form, "barBtnOther_ItemClick", null, null);
                // The drill-down form is the last one opened; using disposes it.
                using (FrmNetFlowDislpayByCondition detail = Application.OpenForms.OfType<FrmNetFlowDislpayByCondition>().Last())
                {
                    Assert.Equal(new object[] { 80, 53 }, Rows(detail, "gridCtrAPP").Select(r => Prop(r, "DstPort")));
                    Assert.Equal(new object[] { "10.17.1.5", "10.17.1.9" }, Rows(detail, "gridCtrDST").Select(r => Prop(r, "DstIP")));
                }
            }
        }

        [Fact]
        public void Fun12_SourcePortsOfAnApplication()
        {
            using (NetFlowDisplay form = OpenDrawn())
            {
                Select(form, "tabPageApp");
                Host.Field<GridView>(form, "gridViewAPP").FocusedRowHandle = 0;   // HTTP, port 80
                Host.Invoke(form, "barBtnSrcPort_ItemClick", null, null);
                using (PortAnalyze ports = Application.OpenForms.OfType<PortAnalyze>().Last())
                    Assert.Equal(new object[] { 3001, 3002 }, Rows(ports, "gridCtrAPP").Select(r => Prop(r, "SrcPort")));
            }
        }

        [Fact]
        public void Fun12_RefreshRebuildsTheRouterTreeInTheBackground()
        {
            PutFlows();
            using (NetFlowDisplay form = (NetFlowDisplay)Host.Call(12, null))
            {
                form.Show();
                SimpleButton refresh = Host.Field<SimpleButton>(form, "popBtnRefresh");
                Host.Invoke(form, "popBtnRefresh_Click", null, EventArgs.Empty);
                // The refresh runs in the background with popBtnRefresh disabled; the button comes
                // back enabled once the run ends.
                Assert.True(Host.WaitFor(() => refresh.Enabled));
                Assert.Contains(Host.Field<TreeList>(form, "trLstObj").Nodes, n => R2.Equals(n.Tag));
                Assert.NotNull(Host.Field<PopupContainerEdit>(form, "popupContainerEdit").Tag);
                // After a successful refresh the tree holds R2 too, the popup carries a Tag and
                // the status picture is hidden.
                Assert.False(Host.Field<PictureBox>(form, "pcbStatus").Visible);
            }
        }

        [Fact]
        public void Fun12_FailedRefreshGivesThePopupButtonsBack()
        {
            PutFlows();
            using (NetFlowDisplay form = (NetFlowDisplay)Host.Call(12, null))
            {
                SimpleButton refresh = Host.Field<SimpleButton>(form, "popBtnRefresh");
                // Puts the button in its disabled, mid-refresh state, then feeds the completion
                // handler an error result.
                refresh.Enabled = false;
                Host.Invoke(form, "bg_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(null, new InvalidOperationException("nf_create_table"), false));
                Assert.True(refresh.Enabled);
            }
        }

        [Fact]
        public void Fun14_OpensDrawnOnTheGivenRouterPortAndLink()
        {
            // Before 00:31 the test returns early and counts as passed.
            if (Before0030()) return;
            PutFlows();
            // FunIndex 14 takes router, port and link name joined by "$$", and opens already
            // drawn.
            using (NetFlowDisplay form = (NetFlowDisplay)Host.Call(14, R1 + "$$1$$T17链路"))
            {
                Assert.Equal("T17链路", Host.Field<PopupContainerEdit>(form, "popupContainerEdit").Text);
                Assert.Equal(50.0, Prop(Row(form, "gridCtrSpAPP", "IP", "10.17.1.6"), "InBytes"));
            }
        }

        [Fact]
        public void Fun14_ConfirmingTheGivenLinkAgainKeepsItsRouterAndPort()
        {
            if (Before0030()) return;
            PutFlows();
            using (NetFlowDisplay form = (NetFlowDisplay)Host.Call(14, R1 + "$$1$$T17链路"))
            {
                TreeList tree = Host.Field<TreeList>(form, "trLstObj");
                // Confirms with the tree's first node focused; the redraw must still show R1 port
                // 1, so confirming keeps the given router and port.
                tree.SetFocusedNode(tree.Nodes[0]);
                Host.Invoke(form, "popBtnOK_Click", null, EventArgs.Empty);
                Host.Invoke(form, "btnDraw_Click", null, EventArgs.Empty);
                Assert.Equal(50.0, Prop(Row(form, "gridCtrSpAPP", "IP", "10.17.1.6"), "InBytes"));
            }
        }
    }
}
