// Stand-in for DevExpress.XtraTab (DevExpress WinForms), written for this plug-in; see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class PageAppearance
    {
        public PageAppearance() { PageClient = new AppearanceObject(); }
        public AppearanceObject PageClient { get; private set; }
    }

    /// <summary>A tab page that can be hidden (PageVisible) without leaving its control's page list.</summary>
    public class XtraTabPage : TabPage
    {
        bool pageVisible = true;
        internal XtraTabControl Owner;
        public XtraTabPage()
        {
            Appearance = new PageAppearance();
            Appearance.PageClient.Changed += delegate { Appearance.PageClient.ApplyTo(this); };
        }
        public PageAppearance Appearance { get; private set; }
        public bool PageVisible
        {
            get { return pageVisible; }
            set { if (pageVisible == value) return; pageVisible = value; if (Owner != null) Owner.SyncPages(); }
        }
    }

    /// <summary>All pages of an XtraTabControl, the hidden ones included.</summary>
    public class XtraTabPageCollection : IEnumerable
    {
        readonly XtraTabControl owner;
        internal readonly List<XtraTabPage> List = new List<XtraTabPage>();
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }
        public int Count { get { return List.Count; } }
        public XtraTabPage this[int index] { get { return List[index]; } }
        public void Add(XtraTabPage page) { AddRange(new[] { page }); }
        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage p in pages) { p.Owner = owner; List.Add(p); }
            owner.SyncPages();
        }
        public void Remove(XtraTabPage page) { if (List.Remove(page)) { page.Owner = null; owner.SyncPages(); } }
        public void Clear() { foreach (XtraTabPage p in List) p.Owner = null; List.Clear(); owner.SyncPages(); }
        public int IndexOf(XtraTabPage page) { return List.IndexOf(page); }
        public bool Contains(XtraTabPage page) { return List.Contains(page); }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    /// <summary>A TabControl raising SelectedPageChanged whenever the selected page changes, from code or the user.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        readonly XtraTabPageCollection pages;
        XtraTabPage pending, last;
        bool syncing;
        public event TabPageChangedEventHandler SelectedPageChanged;
        public XtraTabControl() { pages = new XtraTabPageCollection(this); }
        public new XtraTabPageCollection TabPages { get { return pages; } }

        public XtraTabPage SelectedTabPage
        {
            get { XtraTabPage p = base.SelectedTab as XtraTabPage; return p ?? pending; }
            set
            {
                if (value != null && base.TabPages.Contains(value)) { pending = null; base.SelectedTab = value; }
                else pending = value;
                CheckChanged();
            }
        }

        public int SelectedTabPageIndex
        {
            get { return pages.IndexOf(SelectedTabPage); }
            set { if (value >= 0 && value < pages.Count) SelectedTabPage = pages[value]; }
        }

        internal void SyncPages()
        {
            XtraTabPage sel = SelectedTabPage;
            syncing = true;
            try
            {
                base.TabPages.Clear();
                foreach (XtraTabPage p in pages.List) if (p.PageVisible) base.TabPages.Add(p);
                if (sel != null && base.TabPages.Contains(sel)) { base.SelectedTab = sel; if (pending == sel) pending = null; }
            }
            finally { syncing = false; }
            CheckChanged();
        }

        void CheckChanged()
        {
            if (syncing) return;
            XtraTabPage now = SelectedTabPage;
            if (now == last) return;
            XtraTabPage prev = last;
            last = now;
            if (SelectedPageChanged != null) SelectedPageChanged(this, new TabPageChangedEventArgs(prev, now));
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            CheckChanged();
        }

        /// <summary>
        /// Empty, so page and selection changes take effect at once during initialization. The
        /// DevExpress tab control defers updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTab.Buttons
{
    /// <summary>Placeholder: the namespace is only imported.</summary>
    public class TabButtonInfo { }
}
