// Stand-in for DevExpress.XtraBars (DevExpress WinForms), written for this plug-in; see README.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8 }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>One link of an item in a bar, sub-menu or popup menu; beginGroup puts a separator before it.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        /// <summary>
        /// DevExpress uses these arguments to set the link's own caption, glyph, width, paint style
        /// and visibility, but this stub keeps only the item and beginGroup and ignores the rest.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed,
            bool visible, int width, Image glyph, BarItemPaintStyle paintStyle) : this(item, beginGroup) { }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
    }

    public class LinksInfo : List<LinkPersistInfo> { }

    /// <summary>An item shown as ToolStrip items in bars and menus; changes of Caption, Enabled, Visibility and images show at once.</summary>
    public abstract class BarItem : Component
    {
        string caption = "";
        bool enabled = true;
        BarItemVisibility visibility = BarItemVisibility.Always;
        int imageIndex = -1, largeImageIndex = -1;
        internal BarManager Manager;
        readonly List<ToolStripItem> views = new List<ToolStripItem>();
        public event ItemClickEventHandler ItemClick;

        public string Caption { get { return caption; } set { caption = value ?? ""; Update(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Update(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Update(); } }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; Update(); } }
        public int LargeImageIndex { get { return largeImageIndex; } set { largeImageIndex = value; Update(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public string Hint { get; set; }

        public void PerformClick() { if (enabled && ItemClick != null) ItemClick(this, new ItemClickEventArgs(this)); }

        internal ToolStripItem CreateView(BarManager manager, bool inMenu)
        {
            if (Manager == null) Manager = manager;
            ToolStripItem t = inMenu ? (ToolStripItem)new ToolStripMenuItem() : CreateBarView();
            t.ImageScaling = ToolStripItemImageScaling.None;
            if (!(this is BarSubItem)) t.Click += delegate { PerformClick(); };
            else FillSubItems(t, manager);
            views.Add(t);
            UpdateView(t);
            return t;
        }

        protected virtual ToolStripItem CreateBarView() { return new ToolStripButton(); }
        internal virtual void FillSubItems(ToolStripItem t, BarManager manager) { }
        protected virtual bool UsesLargeImage { get { return false; } }

        void Update() { foreach (ToolStripItem t in views) UpdateView(t); }

        void UpdateView(ToolStripItem t)
        {
            t.Text = caption;
            t.ToolTipText = string.IsNullOrEmpty(Hint) ? caption : Hint;
            t.Enabled = enabled;
            t.Visible = visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime;
            Image img = null;
            if (Manager != null)
            {
                if (UsesLargeImage && !(t is ToolStripMenuItem)) img = ImageSource.Get(Manager.LargeImages, largeImageIndex);
                if (img == null) img = ImageSource.Get(Manager.Images, imageIndex);
            }
            t.Image = img;
            t.DisplayStyle = img == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            if (UsesLargeImage && !(t is ToolStripMenuItem)) t.TextImageRelation = TextImageRelation.ImageAboveText;
            if (t.Owner != null && !(t.Owner is ToolStripDropDown)) BarManager.FitStrip(t.Owner);
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarLargeButtonItem : BarButtonItem
    {
        protected override bool UsesLargeImage { get { return true; } }
    }

    public class BarCheckItem : BarItem
    {
        bool check;
        /// <summary>
        /// Setting Checked here only stores the flag. A ToolStripButton already shown keeps its old
        /// check state, and no event is raised, whereas DevExpress repaints the item and raises
        /// CheckedChanged.
        /// </summary>
        public bool Checked { get { return check; } set { check = value; } }
        /// <summary>
        /// Only bar views track checking. In a menu, CreateView builds a plain ToolStripMenuItem
        /// with no check mark, unlike DevExpress menus.
        /// </summary>
        protected override ToolStripItem CreateBarView()
        {
            ToolStripButton b = new ToolStripButton();
            b.CheckOnClick = true;
            b.CheckedChanged += delegate { check = b.Checked; };
            return b;
        }
    }

    /// <summary>A drop-down of further items.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { LinksPersistInfo = new LinksInfo(); }
        public LinksInfo LinksPersistInfo { get; private set; }
        protected override ToolStripItem CreateBarView() { return new ToolStripDropDownButton(); }
        internal override void FillSubItems(ToolStripItem t, BarManager manager)
        {
            BarManager.FillLinks(((ToolStripDropDownItem)t).DropDownItems, LinksPersistInfo, manager, true);
        }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool MultiLine { get; set; }
        /// <summary>
        /// All options are only stored and change nothing on the ToolStrip, unlike DevExpress,
        /// where MultiLine, for example, lets a bar wrap.
        /// </summary>
        public bool UseWholeRow { get; set; }
    }

    /// <summary>A toolbar; its links become the items of a ToolStrip in the matching dock control.</summary>
    public class Bar
    {
        public Bar() { LinksPersistInfo = new LinksInfo(); OptionsBar = new BarOptions(); DockStyle = BarDockStyle.Top; }
        public string BarName { get; set; }
        /// <summary>
        /// DockCol and DockRow are only stored and play no part in placing the strip, unlike in
        /// DevExpress.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public string Text { get; set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarOptions OptionsBar { get; private set; }
        internal ToolStrip Strip;
    }

    public class Bars : List<Bar> { }

    /// <summary>A docked strip area of the form; zero-sized while it holds no bars.</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl() { Size = Size.Empty; }
        internal void Put(ToolStrip strip)
        {
            bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
            strip.Dock = vertical ? DockStyle.Left : DockStyle.Top;
            strip.SizeChanged += delegate { Fit(); };
            Controls.Add(strip);
            Fit();
        }
        void Fit()
        {
            bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
            int n = 0;
            foreach (Control c in Controls) n += vertical ? c.Width : c.Height;
            if (vertical) Width = n; else Height = n;
        }
    }

    public class BarDockControls : List<BarDockControl>
    {
        static readonly DockStyle[] order = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
        /// <summary>The 1st to 4th controls added dock Top, Bottom, Left and Right.</summary>
        public new void Add(BarDockControl c)
        {
            // A Dock set on the control before it is added is overwritten here, while DevExpress
            // keeps the Dock given to each dock control.
            if (Count < order.Length) c.Dock = order[Count];
            base.Add(c);
        }
    }

    public class BarItems : List<BarItem> { }

    /// <summary>Builds the bars as ToolStrips in its dock controls and the popup menus as ContextMenuStrips.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        bool initializing;
        public BarManager() { Bars = new Bars(); DockControls = new BarDockControls(); Items = new BarItems(); }
        public BarManager(IContainer container) : this() { if (container != null) container.Add(this); }
        public Bars Bars { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public BarItems Items { get; private set; }
        /// <summary>
        /// Form is only stored, and bars go only into the controls in DockControls.
        /// </summary>
        public Control Form { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        /// <summary>
        /// These flags are only stored, so no customization or toolbars popup is offered, unlike in
        /// DevExpress.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() { initializing = true; }
        /// <summary>
        /// Bars and links added after EndInit do not appear unless EndInit runs again, which builds
        /// only the bars not yet built. DevExpress shows such changes at once.
        /// </summary>
        public void EndInit() { initializing = false; BuildBars(); }

        void BuildBars()
        {
            foreach (BarItem it in Items) it.Manager = this;
            foreach (Bar bar in Bars)
            {
                if (bar.Strip != null) continue;
                BarDockControl dock = FindDock(bar.DockStyle);
                if (dock == null) continue;
                ToolStrip s = new ToolStrip();
                s.GripStyle = ToolStripGripStyle.Hidden;
                s.Text = bar.Text;
                bool vertical = bar.DockStyle == BarDockStyle.Left || bar.DockStyle == BarDockStyle.Right;
                if (vertical) s.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                Size big = LargeImages is ImageList ? ((ImageList)LargeImages).ImageSize
                    : LargeImages is ImageCollection ? ((ImageCollection)LargeImages).ImageSize : Size.Empty;
                if (!big.IsEmpty) s.ImageScalingSize = big;
                FillLinks(s.Items, bar.LinksPersistInfo, this, false);
                FitStrip(s);
                bar.Strip = s;
                dock.Put(s);
            }
        }

        BarDockControl FindDock(BarDockStyle style)
        {
            DockStyle want = style == BarDockStyle.Left ? DockStyle.Left : style == BarDockStyle.Right ? DockStyle.Right
                : style == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
            foreach (BarDockControl d in DockControls) if (d.Dock == want) return d;
            return null;
        }

        /// <summary>Sizes a bar to its tallest (or widest, when vertical) item.</summary>
        internal static void FitStrip(ToolStrip s)
        {
            bool vertical = s.LayoutStyle == ToolStripLayoutStyle.VerticalStackWithOverflow;
            int n = 0;
            foreach (ToolStripItem it in s.Items)
            {
                Size p = it.GetPreferredSize(Size.Empty);
                n = Math.Max(n, vertical ? p.Width + it.Margin.Horizontal : p.Height + it.Margin.Vertical);
            }
            s.AutoSize = false;
            if (vertical) s.Width = Math.Max(n + s.Padding.Horizontal + 2, 25); else s.Height = Math.Max(n + s.Padding.Vertical + 2, 25);
        }

        internal static void FillLinks(ToolStripItemCollection target, List<LinkPersistInfo> links, BarManager manager, bool inMenu)
        {
            foreach (LinkPersistInfo l in links)
            {
                if (l.Item == null) continue;
                if (l.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(l.Item.CreateView(manager, inMenu));
            }
        }

        /// <summary>Right-click on the control (or its children) opens the popup menu.</summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            if (control == null) return;
            ContextMenuStrip strip = menu == null ? null : menu.GetStrip(this);
            SetStrip(control, strip);
        }

        static void SetStrip(Control c, ContextMenuStrip strip)
        {
            c.ContextMenuStrip = strip;
            foreach (Control child in c.Controls) SetStrip(child, strip);
        }
    }

    /// <summary>A context menu made of item links.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip strip;
        public PopupMenu() { LinksPersistInfo = new LinksInfo(); }
        public PopupMenu(IContainer container) : this() { if (container != null) container.Add(this); }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        /// <summary>Raised just before the menu opens.</summary>
        public event EventHandler Popup;

        internal ContextMenuStrip GetStrip(BarManager manager)
        {
            // The strip is built on first use and kept, so links added to LinksPersistInfo
            // afterwards never show, unlike in DevExpress.
            if (strip == null)
            {
                strip = new ContextMenuStrip();
                strip.Opening += delegate { if (Popup != null) Popup(this, EventArgs.Empty); };
                BarManager.FillLinks(strip.Items, LinksPersistInfo, Manager ?? manager, true);
            }
            return strip;
        }

        public void ShowPopup(Point screenPoint) { GetStrip(Manager).Show(screenPoint); }
        public void HidePopup() { if (strip != null) strip.Close(); }
        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing && strip != null) strip.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevExpress.XtraBars.Helpers
{
    /// <summary>Placeholder: the namespace is only imported.</summary>
    public class SkinHelper { }
}

namespace DevExpress.XtraBars.ViewInfo
{
    /// <summary>Placeholder: the namespace is only imported.</summary>
    public class BarViewInfo { }
}
