// Stand-in for the host's controls (UCPages paging control, date-time pickers of Metar/ObvarelCommonSupport), written for this plug-in; see README.
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace CommonSupport
{
    /// <summary>Paging bar: first/previous/next/last, page x of y, page size; raises the events of the named UCPages.</summary>
    public abstract class UCPagesCore : XtraUserControl
    {
        readonly Label info = new Label();
        readonly ComboBox sizes = new ComboBox();
        int total, pageSize = 20, page = 1;
        bool quiet;

        protected UCPagesCore()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
            FlowLayoutPanel bar = new FlowLayoutPanel();
            bar.Dock = DockStyle.Fill;
            bar.WrapContents = false;
            AddButton(bar, "首页", delegate { GoTo(1); });
            AddButton(bar, "上一页", delegate { GoTo(page - 1); });
            AddButton(bar, "下一页", delegate { GoTo(page + 1); });
            AddButton(bar, "末页", delegate { GoTo(PageCount); });
            info.AutoSize = true;
            info.Margin = new Padding(6, 6, 6, 0);
            bar.Controls.Add(info);
            sizes.DropDownStyle = ComboBoxStyle.DropDownList;
            sizes.Width = 50;
            sizes.Items.AddRange(new object[] { 10, 20, 50 });
            sizes.SelectedItem = pageSize;
            sizes.SelectedIndexChanged += delegate
            {
                if (quiet || sizes.SelectedItem == null) return;
                pageSize = (int)sizes.SelectedItem;
                page = 1;
                ShowState();
                Raise(true, page, pageSize);
            };
            bar.Controls.Add(sizes);
            Controls.Add(bar);
            Height = 28;
            ShowState();
        }

        static void AddButton(FlowLayoutPanel bar, string text, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.AutoSize = true;
            b.Click += click;
            bar.Controls.Add(b);
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>1-based.</summary>
        public int CurrentPage { get { return page; } }

        public int PageCount { get { return Math.Max(1, (total + pageSize - 1) / pageSize); } }

        /// <summary>Starts over at page 1 for this many records; raises no event.</summary>
        public void Initialize(int totalRecordCount, int pageSize)
        {
            total = Math.Max(0, totalRecordCount);
            if (pageSize > 0) this.pageSize = pageSize;
            page = 1;
            quiet = true;
            if (!sizes.Items.Contains(this.pageSize)) sizes.Items.Add(this.pageSize);
            sizes.SelectedItem = this.pageSize;
            quiet = false;
            ShowState();
        }

        void GoTo(int p)
        {
            p = Math.Max(1, Math.Min(p, PageCount));
            if (p == page) return;
            page = p;
            ShowState();
            Raise(false, page, pageSize);
        }

        void ShowState() { info.Text = "第 " + page + "/" + PageCount + " 页，共 " + total + " 条，每页"; }

        protected abstract void Raise(bool pageSizeChanged, int currPage, int pageSize);
    }
}

namespace ObvarelCommonSupport
{
    public delegate void UCPageEventHander(object sender, UCPageEventArgs e);

    public class UCPageEventArgs : EventArgs
    {
        public UCPageEventArgs(int currPage, int pageSize) { CurrPage = currPage; PageSize = pageSize; }
        public int CurrPage { get; private set; }
        public int PageSize { get; private set; }
    }

    public class UCPages : CommonSupport.UCPagesCore
    {
        public event UCPageEventHander CurrentPageChange;
        public event UCPageEventHander PageSizeChange;

        protected override void Raise(bool pageSizeChanged, int currPage, int pageSize)
        {
            UCPageEventHander h = pageSizeChanged ? PageSizeChange : CurrentPageChange;
            if (h != null) h(this, new UCPageEventArgs(currPage, pageSize));
        }
    }
}

namespace MetarCommonSupport
{
    public delegate void UCPageEventHander(object sender, UCPageEventArgs e);

    public class UCPageEventArgs : ObvarelCommonSupport.UCPageEventArgs
    {
        public UCPageEventArgs(int currPage, int pageSize) : base(currPage, pageSize) { }
    }

    public class UCPages : CommonSupport.UCPagesCore
    {
        public event UCPageEventHander CurrentPageChange;
        public event UCPageEventHander PageSizeChange;

        protected override void Raise(bool pageSizeChanged, int currPage, int pageSize)
        {
            UCPageEventHander h = pageSizeChanged ? PageSizeChange : CurrentPageChange;
            if (h != null) h(this, new UCPageEventArgs(currPage, pageSize));
        }
    }
}

namespace ObvarelCommonSupport.Controls
{
    /// <summary>A DateTimePicker showing "yyyy-MM-dd HH:mm:ss"; Text reads that and takes any date the culture parses.</summary>
    public class ObvarelDateTimePicker : DateTimePicker
    {
        public ObvarelDateTimePicker()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "yyyy-MM-dd HH:mm:ss";
        }

        public override string Text
        {
            get { return Value.ToString(CustomFormat); }
            set { if (!string.IsNullOrEmpty(value)) Value = DateTime.Parse(value); }
        }

        /// <summary>A new value is new text, as in .NET (Mono raises only ValueChanged).</summary>
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            OnTextChanged(e);
        }
    }
}

namespace MetarCommonSupport.Controls
{
    public class MetarDateTimePicker : ObvarelCommonSupport.Controls.ObvarelDateTimePicker { }
}
