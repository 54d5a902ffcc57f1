using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TelvaTor
{
    partial class NetFlowAnalyse
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only disposing calls release the designer components; the finalizer path must not
            // touch other managed objects, so it skips straight to the base class.
            if (disposing && (components != null))
            {
                // Disposing the container also disposes the tooltip controller, which was created
                // with this container as its owner.
                components.Dispose();
            }
            // The base call must run in both paths so that the control's own handle and child
            // controls are released.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetFlowAnalyse));
            this.panelMain = new DevExpress.XtraEditors.PanelControl();
            this.pnlAnalyseResult = new DevExpress.XtraEditors.PanelControl();
            this.popupContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
            this.popBtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.popBtnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.popBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.pnlRes = new DevExpress.XtraEditors.PanelControl();
            this.tbRes = new DevExpress.XtraTab.XtraTabControl();
            this.tpObj = new DevExpress.XtraTab.XtraTabPage();
            this.pcbStatus = new System.Windows.Forms.PictureBox();
            this.trLstObj = new DevExpress.XtraTreeList.TreeList();
            this.trLstObjColObj = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tpGroup = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnDraw = new DevExpress.XtraEditors.SimpleButton();
            this.popupContainerEdit = new DevExpress.XtraEditors.PopupContainerEdit();
            this.enddateEdit = new MetarCommonSupport.Controls.MetarDateTimePicker();
            this.startdateEdit = new MetarCommonSupport.Controls.MetarDateTimePicker();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.toolTipCtrl = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAnalyseResult)).BeginInit();
            this.pnlAnalyseResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).BeginInit();
            this.popupContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRes)).BeginInit();
            this.pnlRes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbRes)).BeginInit();
            this.tbRes.SuspendLayout();
            this.tpObj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trLstObj)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMain.Controls.Add(this.pnlAnalyseResult);
            this.panelMain.Controls.Add(this.tableLayoutPanel1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(790, 499);
            this.toolTipCtrl.SetSuperTip(this.panelMain, null);
            this.panelMain.TabIndex = 17;
            // 
            // pnlAnalyseResult
            // 
            this.pnlAnalyseResult.Controls.Add(this.popupContainerControl);
            this.pnlAnalyseResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAnalyseResult.Location = new System.Drawing.Point(0, 28);
            this.pnlAnalyseResult.Name = "pnlAnalyseResult";
            this.pnlAnalyseResult.Size = new System.Drawing.Size(790, 471);
            this.toolTipCtrl.SetSuperTip(this.pnlAnalyseResult, null);
            this.pnlAnalyseResult.TabIndex = 6;
            // 
            // popupContainerControl
            // 
            this.popupContainerControl.Controls.Add(this.popBtnRefresh);
            this.popupContainerControl.Controls.Add(this.popBtnCancle);
            this.popupContainerControl.Controls.Add(this.popBtnOK);
            this.popupContainerControl.Controls.Add(this.pnlRes);
            this.popupContainerControl.Location = new System.Drawing.Point(24, 17);
            this.popupContainerControl.Name = "popupContainerControl";
            this.popupContainerControl.Size = new System.Drawing.Size(253, 266);
            this.toolTipCtrl.SetSuperTip(this.popupContainerControl, null);
            this.popupContainerControl.TabIndex = 2;
            // 
            // popBtnRefresh
            // 
            this.popBtnRefresh.Location = new System.Drawing.Point(7, 239);
            this.popBtnRefresh.Name = "popBtnRefresh";
            this.popBtnRefresh.Size = new System.Drawing.Size(53, 23);
            this.popBtnRefresh.TabIndex = 3;
            this.popBtnRefresh.Text = "刷新";
            this.popBtnRefresh.Click += new System.EventHandler(this.popBtnRefresh_Click);
            // 
            // popBtnCancle
            // 
            this.popBtnCancle.Location = new System.Drawing.Point(193, 239);
            this.popBtnCancle.Name = "popBtnCancle";
            this.popBtnCancle.Size = new System.Drawing.Size(53, 23);
            this.popBtnCancle.TabIndex = 2;
            this.popBtnCancle.Text = "取消";
            this.popBtnCancle.Click += new System.EventHandler(this.popBtnCancle_Click);
            // 
            // popBtnOK
            // 
            this.popBtnOK.Location = new System.Drawing.Point(134, 239);
            this.popBtnOK.Name = "popBtnOK";
            this.popBtnOK.Size = new System.Drawing.Size(53, 23);
            this.popBtnOK.TabIndex = 1;
            this.popBtnOK.Text = "确定";
            this.popBtnOK.Click += new System.EventHandler(this.popBtnOK_Click);
            // 
            // pnlRes
            // 
            this.pnlRes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlRes.Controls.Add(this.tbRes);
            this.pnlRes.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRes.Location = new System.Drawing.Point(0, 0);
            this.pnlRes.Name = "pnlRes";
            this.pnlRes.Size = new System.Drawing.Size(253, 233);
            this.toolTipCtrl.SetSuperTip(this.pnlRes, null);
            this.pnlRes.TabIndex = 0;
            this.pnlRes.Text = "panelControl3";
            // 
            // tbRes
            // 
            this.tbRes.Location = new System.Drawing.Point(3, 4);
            this.tbRes.Name = "tbRes";
            this.tbRes.SelectedTabPage = this.tpObj;
            this.tbRes.Size = new System.Drawing.Size(246, 227);
            this.tbRes.TabIndex = 0;
            this.tbRes.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpObj,
            this.tpGroup});
            // 
            // tpObj
            // 
            this.tpObj.Controls.Add(this.pcbStatus);
            this.tpObj.Controls.Add(this.trLstObj);
            this.tpObj.Name = "tpObj";
            this.tpObj.Size = new System.Drawing.Size(237, 195);
            this.tpObj.Text = "设备";
            // 
            // pcbStatus
            // 
            this.pcbStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pcbStatus.Image = ((System.Drawing.Image)(resources.GetObject("pcbStatus.Image")));
            this.pcbStatus.Location = new System.Drawing.Point(108, 87);
            this.pcbStatus.Name = "pcbStatus";
            this.pcbStatus.Size = new System.Drawing.Size(20, 20);
            this.pcbStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.toolTipCtrl.SetSuperTip(this.pcbStatus, null);
            this.pcbStatus.TabIndex = 8;
            this.pcbStatus.TabStop = false;
            this.pcbStatus.Visible = false;
            // 
            // trLstObj
            // 
            this.trLstObj.Appearance.FocusedCell.BackColor = System.Drawing.Color.CornflowerBlue;
            this.trLstObj.Appearance.FocusedCell.Options.UseBackColor = true;
            this.trLstObj.Appearance.FocusedRow.BackColor = System.Drawing.Color.CornflowerBlue;
            this.trLstObj.Appearance.FocusedRow.Options.UseBackColor = true;
            this.trLstObj.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.trLstObjColObj});
            this.trLstObj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trLstObj.Location = new System.Drawing.Point(0, 0);
            this.trLstObj.Name = "trLstObj";
            this.trLstObj.OptionsView.ShowColumns = false;
            this.trLstObj.OptionsView.ShowIndicator = false;
            this.trLstObj.Size = new System.Drawing.Size(237, 195);
            this.trLstObj.TabIndex = 0;
            this.trLstObj.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.trLstObj_FocusedNodeChanged);
            this.trLstObj.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.trLstObj_BeforeExpand);
            // 
            // trLstObjColObj
            // 
            this.trLstObjColObj.FieldName = "UserLabel";
            this.trLstObjColObj.MinWidth = 28;
            this.trLstObjColObj.Name = "trLstObjColObj";
            this.trLstObjColObj.OptionsColumn.AllowEdit = false;
            this.trLstObjColObj.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.trLstObjColObj.OptionsColumn.ReadOnly = true;
            this.trLstObjColObj.Visible = true;
            this.trLstObjColObj.VisibleIndex = 0;
            // 
            // tpGroup
            // 
            this.tpGroup.Name = "tpGroup";
            this.tpGroup.PageVisible = false;
            this.tpGroup.Size = new System.Drawing.Size(237, 195);
            this.tpGroup.Text = "分组";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 163F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.tableLayoutPanel1.Controls.Add(this.btnDraw, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.popupContainerEdit, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.enddateEdit, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.startdateEdit, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(790, 28);
            this.toolTipCtrl.SetSuperTip(this.tableLayoutPanel1, null);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // btnDraw
            // 
            this.btnDraw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDraw.Location = new System.Drawing.Point(712, 3);
            this.btnDraw.Name = "btnDraw";
            this.btnDraw.Size = new System.Drawing.Size(75, 22);
            this.btnDraw.TabIndex = 16;
            this.btnDraw.Text = "分析绘制";
            this.btnDraw.Click += new System.EventHandler(this.btnDraw_Click);
            // 
            // popupContainerEdit
            // 
            this.popupContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popupContainerEdit.Location = new System.Drawing.Point(69, 3);
            this.popupContainerEdit.Name = "popupContainerEdit";
            this.popupContainerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupContainerEdit.Properties.PopupControl = this.popupContainerControl;
            this.popupContainerEdit.Properties.PopupSizeable = false;
            this.popupContainerEdit.Properties.ShowPopupCloseButton = false;
            this.popupContainerEdit.Size = new System.Drawing.Size(143, 21);
            this.popupContainerEdit.TabIndex = 4;
            // 
            // enddateEdit
            // 
            this.enddateEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enddateEdit.Location = new System.Drawing.Point(509, 3);
            this.enddateEdit.Name = "enddateEdit";
            this.enddateEdit.Size = new System.Drawing.Size(154, 22);
            this.toolTipCtrl.SetSuperTip(this.enddateEdit, null);
            this.enddateEdit.TabIndex = 20;
            this.enddateEdit.Value = new System.DateTime(2009, 6, 19, 10, 26, 3, 687);
            // 
            // startdateEdit
            // 
            this.startdateEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.startdateEdit.Location = new System.Drawing.Point(283, 3);
            this.startdateEdit.Name = "startdateEdit";
            this.startdateEdit.Size = new System.Drawing.Size(157, 22);
            this.toolTipCtrl.SetSuperTip(this.startdateEdit, null);
            this.startdateEdit.TabIndex = 19;
            this.startdateEdit.Value = new System.DateTime(2009, 6, 19, 10, 26, 3, 703);
            // 
            // label3
            // 
            this.label3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(446, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 22);
            this.label3.TabIndex = 7;
            this.label3.Text = "结束时间：";
            // 
            // label1
            // 
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 22);
            this.label1.TabIndex = 3;
            this.label1.Text = "  采集点：";
            // 
            // label2
            // 
            this.label2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(218, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 22);
            this.label2.TabIndex = 6;
            this.label2.Text = "开始时间：";
            // 
            // toolTipCtrl
            // 
            this.toolTipCtrl.AutoPopDelay = 2000;
            // 
            // NetFlowAnalyse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "NetFlowAnalyse";
            this.Size = new System.Drawing.Size(790, 499);
            this.toolTipCtrl.SetSuperTip(this, null);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlAnalyseResult)).EndInit();
            this.pnlAnalyseResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).EndInit();
            this.popupContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlRes)).EndInit();
            this.pnlRes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbRes)).EndInit();
            this.tbRes.ResumeLayout(false);
            this.tpObj.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcbStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trLstObj)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The designer fields are assigned in InitializeComponent; the constructor taking ids
        /// calls it first, so none of these are null when later code runs.
        /// </summary>
        private PanelControl panelMain;
        private PanelControl pnlAnalyseResult;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl;
        private DevExpress.XtraEditors.SimpleButton popBtnRefresh;
        private DevExpress.XtraEditors.SimpleButton popBtnCancle;
        private DevExpress.XtraEditors.SimpleButton popBtnOK;
        private DevExpress.XtraEditors.PanelControl pnlRes;
        private DevExpress.XtraTab.XtraTabControl tbRes;
        private DevExpress.XtraTab.XtraTabPage tpObj;
        private DevExpress.XtraTreeList.TreeList trLstObj;
        private DevExpress.XtraTreeList.Columns.TreeListColumn trLstObjColObj;
        private DevExpress.XtraTab.XtraTabPage tpGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton btnDraw;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEdit;
        private MetarCommonSupport.Controls.MetarDateTimePicker enddateEdit;
        private MetarCommonSupport.Controls.MetarDateTimePicker startdateEdit;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.Utils.ToolTipController toolTipCtrl;
        private PictureBox pcbStatus;
    }
}
