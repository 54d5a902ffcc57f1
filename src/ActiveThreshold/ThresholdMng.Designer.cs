namespace TelvaTor.ActiveThreshold
{
    partial class ThresholdMng
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel3 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView3 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel4 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView4 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series5 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel5 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView5 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series6 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel6 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView6 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series7 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel7 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView7 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series8 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel8 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView8 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series9 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel9 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView9 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series10 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel10 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView10 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView11 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThresholdMng));
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtObjType = new DevExpress.XtraEditors.TextEdit();
            this.txtStandardName = new DevExpress.XtraEditors.TextEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.label17 = new DevExpress.XtraEditors.LabelControl();
            this.label18 = new DevExpress.XtraEditors.LabelControl();
            this.label14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.UpTipEdit = new DevExpress.XtraEditors.SpinEdit();
            this.UpSubMainEdit = new DevExpress.XtraEditors.SpinEdit();
            this.UpMainEdit = new DevExpress.XtraEditors.SpinEdit();
            this.UpTopEdit = new DevExpress.XtraEditors.SpinEdit();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.DownTipEdit = new DevExpress.XtraEditors.SpinEdit();
            this.DownSubMainEdit = new DevExpress.XtraEditors.SpinEdit();
            this.DownMainEdit = new DevExpress.XtraEditors.SpinEdit();
            this.DownTopEdit = new DevExpress.XtraEditors.SpinEdit();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.txtOjb = new DevExpress.XtraEditors.ListBoxControl();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chartControl2 = new DevExpress.XtraCharts.ChartControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.sbtnCompute = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnConfirm = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtObjType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardName.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UpTipEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpSubMainEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpMainEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpTopEdit.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DownTipEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownSubMainEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownMainEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownTopEdit.Properties)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOjb)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(218, 54);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(36, 14);
            this.label12.TabIndex = 93;
            this.label12.Text = "对象：";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 14);
            this.label1.TabIndex = 91;
            this.label1.Text = "采集对象类型：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 14);
            this.label2.TabIndex = 92;
            this.label2.Text = "性能指标名称：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(24, 23);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 94;
            this.labelControl1.Text = "容忍值类型：";
            // 
            // txtObjType
            // 
            this.txtObjType.Location = new System.Drawing.Point(112, 51);
            this.txtObjType.Name = "txtObjType";
            this.txtObjType.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.txtObjType.Properties.Appearance.Options.UseBackColor = true;
            this.txtObjType.Properties.ReadOnly = true;
            this.txtObjType.Size = new System.Drawing.Size(100, 21);
            this.txtObjType.TabIndex = 97;
            // 
            // txtStandardName
            // 
            this.txtStandardName.Location = new System.Drawing.Point(112, 78);
            this.txtStandardName.Name = "txtStandardName";
            this.txtStandardName.Properties.ReadOnly = true;
            this.txtStandardName.Size = new System.Drawing.Size(100, 21);
            this.txtStandardName.TabIndex = 99;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.labelControl18);
            this.groupBox1.Controls.Add(this.labelControl17);
            this.groupBox1.Controls.Add(this.labelControl16);
            this.groupBox1.Controls.Add(this.labelControl15);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.labelControl3);
            this.groupBox1.Controls.Add(this.labelControl12);
            this.groupBox1.Controls.Add(this.labelControl11);
            this.groupBox1.Controls.Add(this.labelControl10);
            this.groupBox1.Controls.Add(this.labelControl7);
            this.groupBox1.Controls.Add(this.UpTipEdit);
            this.groupBox1.Controls.Add(this.UpSubMainEdit);
            this.groupBox1.Controls.Add(this.UpMainEdit);
            this.groupBox1.Controls.Add(this.UpTopEdit);
            this.groupBox1.Location = new System.Drawing.Point(9, 116);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(505, 74);
            this.groupBox1.TabIndex = 100;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "容忍上限";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(252, 49);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(52, 14);
            this.labelControl18.TabIndex = 223;
            this.labelControl18.Text = "提示告警:";
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(34, 51);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(52, 14);
            this.labelControl17.TabIndex = 222;
            this.labelControl17.Text = "次要告警:";
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(251, 23);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(60, 14);
            this.labelControl16.TabIndex = 221;
            this.labelControl16.Text = "主要告警：";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(35, 23);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(52, 14);
            this.labelControl15.TabIndex = 220;
            this.labelControl15.Text = "严重告警:";
            // 
            // label17
            // 
            this.label17.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.label17.Appearance.Options.UseBackColor = true;
            this.label17.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label17.Location = new System.Drawing.Point(235, 52);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(10, 10);
            this.label17.TabIndex = 219;
            // 
            // label18
            // 
            this.label18.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.label18.Appearance.Options.UseBackColor = true;
            this.label18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label18.Location = new System.Drawing.Point(17, 53);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(10, 10);
            this.label18.TabIndex = 218;
            // 
            // label14
            // 
            this.label14.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label14.Appearance.Options.UseBackColor = true;
            this.label14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label14.Location = new System.Drawing.Point(19, 25);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(10, 10);
            this.label14.TabIndex = 217;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.BackColor = System.Drawing.Color.Orange;
            this.labelControl3.Appearance.Options.UseBackColor = true;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Location = new System.Drawing.Point(235, 25);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(10, 10);
            this.labelControl3.TabIndex = 216;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(434, 24);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(12, 14);
            this.labelControl12.TabIndex = 26;
            this.labelControl12.Text = "%";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(214, 50);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(12, 14);
            this.labelControl11.TabIndex = 25;
            this.labelControl11.Text = "%";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(434, 51);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(12, 14);
            this.labelControl10.TabIndex = 24;
            this.labelControl10.Text = "%";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(215, 23);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(12, 14);
            this.labelControl7.TabIndex = 21;
            this.labelControl7.Text = "%";
            // 
            // UpTipEdit
            // 
            this.UpTipEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.UpTipEdit.Location = new System.Drawing.Point(328, 48);
            this.UpTipEdit.Name = "UpTipEdit";
            this.UpTipEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.UpTipEdit.Size = new System.Drawing.Size(100, 21);
            this.UpTipEdit.TabIndex = 7;
            // 
            // UpSubMainEdit
            // 
            this.UpSubMainEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.UpSubMainEdit.Location = new System.Drawing.Point(109, 47);
            this.UpSubMainEdit.Name = "UpSubMainEdit";
            this.UpSubMainEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.UpSubMainEdit.Size = new System.Drawing.Size(100, 21);
            this.UpSubMainEdit.TabIndex = 6;
            // 
            // UpMainEdit
            // 
            this.UpMainEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.UpMainEdit.Location = new System.Drawing.Point(328, 21);
            this.UpMainEdit.Name = "UpMainEdit";
            this.UpMainEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.UpMainEdit.Size = new System.Drawing.Size(100, 21);
            this.UpMainEdit.TabIndex = 5;
            // 
            // UpTopEdit
            // 
            this.UpTopEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.UpTopEdit.Location = new System.Drawing.Point(109, 20);
            this.UpTopEdit.Name = "UpTopEdit";
            this.UpTopEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.UpTopEdit.Size = new System.Drawing.Size(100, 21);
            this.UpTopEdit.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.labelControl2);
            this.groupBox2.Controls.Add(this.labelControl4);
            this.groupBox2.Controls.Add(this.labelControl5);
            this.groupBox2.Controls.Add(this.labelControl6);
            this.groupBox2.Controls.Add(this.labelControl19);
            this.groupBox2.Controls.Add(this.labelControl20);
            this.groupBox2.Controls.Add(this.labelControl21);
            this.groupBox2.Controls.Add(this.labelControl22);
            this.groupBox2.Controls.Add(this.labelControl14);
            this.groupBox2.Controls.Add(this.labelControl13);
            this.groupBox2.Controls.Add(this.labelControl8);
            this.groupBox2.Controls.Add(this.labelControl9);
            this.groupBox2.Controls.Add(this.DownTipEdit);
            this.groupBox2.Controls.Add(this.DownSubMainEdit);
            this.groupBox2.Controls.Add(this.DownMainEdit);
            this.groupBox2.Controls.Add(this.DownTopEdit);
            this.groupBox2.Location = new System.Drawing.Point(13, 439);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(501, 81);
            this.groupBox2.TabIndex = 101;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "容忍下限";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(255, 51);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(52, 14);
            this.labelControl2.TabIndex = 231;
            this.labelControl2.Text = "提示告警:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(32, 51);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(52, 14);
            this.labelControl4.TabIndex = 230;
            this.labelControl4.Text = "次要告警:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(253, 25);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 14);
            this.labelControl5.TabIndex = 229;
            this.labelControl5.Text = "主要告警：";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(33, 26);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(52, 14);
            this.labelControl6.TabIndex = 228;
            this.labelControl6.Text = "严重告警:";
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.labelControl19.Appearance.Options.UseBackColor = true;
            this.labelControl19.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl19.Location = new System.Drawing.Point(237, 54);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(10, 10);
            this.labelControl19.TabIndex = 227;
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.labelControl20.Appearance.Options.UseBackColor = true;
            this.labelControl20.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl20.Location = new System.Drawing.Point(16, 53);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(10, 10);
            this.labelControl20.TabIndex = 226;
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelControl21.Appearance.Options.UseBackColor = true;
            this.labelControl21.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl21.Location = new System.Drawing.Point(17, 28);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(10, 10);
            this.labelControl21.TabIndex = 225;
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.BackColor = System.Drawing.Color.Orange;
            this.labelControl22.Appearance.Options.UseBackColor = true;
            this.labelControl22.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl22.Location = new System.Drawing.Point(237, 27);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(10, 10);
            this.labelControl22.TabIndex = 224;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(211, 52);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(12, 14);
            this.labelControl14.TabIndex = 25;
            this.labelControl14.Text = "%";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(437, 51);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(12, 14);
            this.labelControl13.TabIndex = 24;
            this.labelControl13.Text = "%";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(436, 21);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(12, 14);
            this.labelControl8.TabIndex = 22;
            this.labelControl8.Text = "%";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(213, 25);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(12, 14);
            this.labelControl9.TabIndex = 23;
            this.labelControl9.Text = "%";
            // 
            // DownTipEdit
            // 
            this.DownTipEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DownTipEdit.Location = new System.Drawing.Point(329, 47);
            this.DownTipEdit.Name = "DownTipEdit";
            this.DownTipEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DownTipEdit.Size = new System.Drawing.Size(100, 21);
            this.DownTipEdit.TabIndex = 11;
            // 
            // DownSubMainEdit
            // 
            this.DownSubMainEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DownSubMainEdit.Location = new System.Drawing.Point(107, 49);
            this.DownSubMainEdit.Name = "DownSubMainEdit";
            this.DownSubMainEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DownSubMainEdit.Size = new System.Drawing.Size(100, 21);
            this.DownSubMainEdit.TabIndex = 10;
            // 
            // DownMainEdit
            // 
            this.DownMainEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DownMainEdit.Location = new System.Drawing.Point(329, 18);
            this.DownMainEdit.Name = "DownMainEdit";
            this.DownMainEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DownMainEdit.Size = new System.Drawing.Size(100, 21);
            this.DownMainEdit.TabIndex = 9;
            // 
            // DownTopEdit
            // 
            this.DownTopEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DownTopEdit.Location = new System.Drawing.Point(107, 22);
            this.DownTopEdit.Name = "DownTopEdit";
            this.DownTopEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DownTopEdit.Size = new System.Drawing.Size(100, 21);
            this.DownTopEdit.TabIndex = 8;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.radioButton2);
            this.groupBox4.Controls.Add(this.radioButton1);
            this.groupBox4.Controls.Add(this.txtOjb);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.txtStandardName);
            this.groupBox4.Controls.Add(this.labelControl1);
            this.groupBox4.Controls.Add(this.txtObjType);
            this.groupBox4.Location = new System.Drawing.Point(8, 5);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(506, 111);
            this.groupBox4.TabIndex = 103;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "基本信息";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new System.Drawing.Point(216, 19);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(143, 18);
            this.radioButton2.TabIndex = 103;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "相对容忍值(百分比%)";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(111, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(85, 18);
            this.radioButton1.TabIndex = 102;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "绝对容忍值";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // txtOjb
            // 
            this.txtOjb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOjb.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.txtOjb.Appearance.Options.UseBackColor = true;
            this.txtOjb.Location = new System.Drawing.Point(253, 45);
            this.txtOjb.Name = "txtOjb";
            this.txtOjb.Size = new System.Drawing.Size(250, 54);
            this.txtOjb.TabIndex = 101;
            this.txtOjb.SelectedIndexChanged += new System.EventHandler(this.txtOjb_SelectedIndexChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.chartControl2);
            this.groupBox5.Controls.Add(this.pictureEdit1);
            this.groupBox5.Location = new System.Drawing.Point(10, 192);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(504, 247);
            this.groupBox5.TabIndex = 107;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "动态门限分析图";
            // 
            // chartControl2
            // 
            this.chartControl2.AppearanceName = "Chameleon";
            this.chartControl2.Border.Visible = false;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Title.Visible = true;
            xyDiagram1.AxisY.Title.Text = "门限值";
            xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Tickmarks.MinorVisible = false;
            xyDiagram1.AxisX.Title.Visible = true;
            xyDiagram1.AxisX.Title.Text = "时间";
            this.chartControl2.Diagram = xyDiagram1;
            this.chartControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl2.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.BottomOutside;
            this.chartControl2.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Center;
            this.chartControl2.Legend.SpacingHorizontal = 0;
            this.chartControl2.Legend.SpacingVertical = 0;
            this.chartControl2.Legend.Visible = false;
            this.chartControl2.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            this.chartControl2.Location = new System.Drawing.Point(3, 18);
            this.chartControl2.Name = "chartControl2";
            series1.PointOptionsTypeName = "PointOptions";
            pointSeriesLabel1.HiddenSerializableString = "to be serialized";
            pointSeriesLabel1.Visible = false;
            series1.Label = pointSeriesLabel1;
            series1.View = lineSeriesView1;
            series1.Name = "上基线";
            series2.PointOptionsTypeName = "PointOptions";
            pointSeriesLabel2.HiddenSerializableString = "to be serialized";
            pointSeriesLabel2.Visible = false;
            pointSeriesLabel2.LineColor = System.Drawing.Color.Fuchsia;
            series2.Label = pointSeriesLabel2;
            series2.View = lineSeriesView2;
            series2.Name = "下基线";
            series3.PointOptionsTypeName = "PointOptions";
            pointSeriesLabel3.HiddenSerializableString = "to be serialized";
            pointSeriesLabel3.Visible = false;
            series3.Label = pointSeriesLabel3;
            lineSeriesView3.Color = System.Drawing.Color.Red;
            series3.View = lineSeriesView3;
            series3.Name = "上容忍严重";
            series4.PointOptionsTypeName = "PointOptions";
            pointSeriesLabel4.HiddenSerializableString = "to be serialized";
            pointSeriesLabel4.Visible = false;
            series4.Label = pointSeriesLabel4;
            lineSeriesView4.Color = System.Drawing.Color.Orange;
            series4.View = lineSeriesView4;
            series4.Name = "上容忍主要";
            series5.PointOptionsTypeName = "PointOptions";
            pointSeriesLabel5.HiddenSerializableString = "to be serialized";
            pointSeriesLabel5.Visible = false;
            series5.Label = pointSeriesLabel5;
            lineSeriesView5.Color = System.Drawing.Color.Yellow;
            series5.View = lineSeriesView5;
            series5.Name = "上容忍次要";
            series6.PointOptionsTypeName = "PointOptions";
            pointSeriesLabel6.HiddenSerializableString = "to be serialized";
            pointSeriesLabel6.Visible = false;
            series6.Label = pointSeriesLabel6;
            lineSeriesView6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            series6.View = lineSeriesView6;
            series6.Name = "上容忍提示";
            series7.PointOptionsTypeName = "PointOptions";
            pointSeriesLabel7.HiddenSerializableString = "to be serialized";
            pointSeriesLabel7.Visible = false;
            series7.Label = pointSeriesLabel7;
            lineSeriesView7.Color = System.Drawing.Color.Red;
            series7.View = lineSeriesView7;
            series7.Name = "下容忍严重";
            series8.PointOptionsTypeName = "PointOptions";
            pointSeriesLabel8.HiddenSerializableString = "to be serialized";
            pointSeriesLabel8.Visible = false;
            series8.Label = pointSeriesLabel8;
            lineSeriesView8.Color = System.Drawing.Color.Orange;
            series8.View = lineSeriesView8;
            series8.Name = "下容忍主要";
            series9.PointOptionsTypeName = "PointOptions";
            pointSeriesLabel9.HiddenSerializableString = "to be serialized";
            pointSeriesLabel9.Visible = false;
            series9.Label = pointSeriesLabel9;
            lineSeriesView9.Color = System.Drawing.Color.Yellow;
            series9.View = lineSeriesView9;
            series9.Name = "下容忍次要";
            series10.PointOptionsTypeName = "PointOptions";
            pointSeriesLabel10.HiddenSerializableString = "to be serialized";
            pointSeriesLabel10.Visible = false;
            series10.Label = pointSeriesLabel10;
            lineSeriesView10.Color = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            series10.View = lineSeriesView10;
            series10.Name = "下容忍提示";
            this.chartControl2.Series.AddRange(new DevExpress.XtraCharts.Series[] {
            series1,
            series2,
            series3,
            series4,
            series5,
            series6,
            series7,
            series8,
            series9,
            series10});
            this.chartControl2.SeriesTemplate.PointOptionsTypeName = "PointOptions";
            this.chartControl2.SeriesTemplate.View = lineSeriesView11;
            this.chartControl2.Size = new System.Drawing.Size(498, 178);
            this.chartControl2.TabIndex = 2;
            chartTitle1.Font = new System.Drawing.Font("Tahoma", 14F);
            chartTitle1.Visible = false;
            this.chartControl2.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.EditValue = resources.GetObject("pictureEdit1.EditValue");
            this.pictureEdit1.Location = new System.Drawing.Point(3, 196);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Size = new System.Drawing.Size(498, 48);
            this.pictureEdit1.TabIndex = 0;
            // 
            // sbtnCompute
            // 
            this.sbtnCompute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtnCompute.Enabled = false;
            this.sbtnCompute.Location = new System.Drawing.Point(226, 526);
            this.sbtnCompute.Name = "sbtnCompute";
            this.sbtnCompute.Size = new System.Drawing.Size(76, 23);
            this.sbtnCompute.TabIndex = 111;
            this.sbtnCompute.Text = "立即计算";
            this.sbtnCompute.Click += new System.EventHandler(this.sbtnCompute_Click);
            // 
            // sbtnCancle
            // 
            this.sbtnCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtnCancle.Location = new System.Drawing.Point(436, 526);
            this.sbtnCancle.Name = "sbtnCancle";
            this.sbtnCancle.Size = new System.Drawing.Size(75, 23);
            this.sbtnCancle.TabIndex = 110;
            this.sbtnCancle.Text = "关闭";
            this.sbtnCancle.Click += new System.EventHandler(this.sbtnCancle_Click);
            // 
            // sbtnConfirm
            // 
            this.sbtnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtnConfirm.Location = new System.Drawing.Point(334, 526);
            this.sbtnConfirm.Name = "sbtnConfirm";
            this.sbtnConfirm.Size = new System.Drawing.Size(75, 23);
            this.sbtnConfirm.TabIndex = 112;
            this.sbtnConfirm.Text = "保存";
            this.sbtnConfirm.Click += new System.EventHandler(this.sbtnConfirm_Click);
            // 
            // ThresholdMng
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(521, 551);
            this.Controls.Add(this.sbtnConfirm);
            this.Controls.Add(this.sbtnCompute);
            this.Controls.Add(this.sbtnCancle);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ThresholdMng";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "动态门限设置";
            this.Load += new System.EventHandler(this.ThresholdMng_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtObjType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardName.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UpTipEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpSubMainEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpMainEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpTopEdit.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DownTipEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownSubMainEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownMainEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownTopEdit.Properties)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOjb)).EndInit();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.LabelControl label12;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtObjType;
        private DevExpress.XtraEditors.TextEdit txtStandardName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.SpinEdit UpTipEdit;
        private DevExpress.XtraEditors.SpinEdit UpSubMainEdit;
        private DevExpress.XtraEditors.SpinEdit UpMainEdit;
        private DevExpress.XtraEditors.SpinEdit UpTopEdit;
        private DevExpress.XtraEditors.SpinEdit DownTipEdit;
        private DevExpress.XtraEditors.SpinEdit DownSubMainEdit;
        private DevExpress.XtraEditors.SpinEdit DownMainEdit;
        private DevExpress.XtraEditors.SpinEdit DownTopEdit;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.SimpleButton sbtnCompute;
        private DevExpress.XtraEditors.SimpleButton sbtnCancle;
        private DevExpress.XtraEditors.SimpleButton sbtnConfirm;
        private DevExpress.XtraEditors.LabelControl label17;
        private DevExpress.XtraEditors.LabelControl label18;
        private DevExpress.XtraEditors.LabelControl label14;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.ListBoxControl txtOjb;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private DevExpress.XtraCharts.ChartControl chartControl2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
    }
}
