// Stand-in for the DevExpress.XtraEditors list boxes and their items (DevExpress WinForms), written for this plug-in; see README.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>An item holding a value; the list shows Value.ToString() and refreshes when Value changes.</summary>
    public class ListBoxItem
    {
        object value;
        internal ListBox Owner;
        public ListBoxItem() { }
        public ListBoxItem(object value) { this.value = value; }
        public object Value { get { return value; } set { this.value = value; Changed(); } }
        internal void Changed()
        {
            ListBox o = Owner;
            if (o == null) return;
            int i = o.Items.IndexOf(this);
            if (i >= 0 && o is IItemRefresher) ((IItemRefresher)o).RefreshItemAt(i);
        }
        public override string ToString() { return value == null ? "" : value.ToString(); }
    }

    /// <summary>
    /// Carries no check state of its own, unlike the DevExpress CheckedListBoxItem with its
    /// CheckState property. Here the state lives only in the underlying WinForms CheckedListBox,
    /// which is why CheckedListBoxControl's RefreshItemAt saves and restores it around RefreshItem.
    /// </summary>
    public class CheckedListBoxItem : ListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value) : base(value) { }
    }

    public class ImageListBoxItem : ListBoxItem
    {
        int imageIndex = -1;
        public ImageListBoxItem(object value, int imageIndex) : base(value) { this.imageIndex = imageIndex; }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; Changed(); } }
    }

    internal interface IItemRefresher { void RefreshItemAt(int index); }

    /// <summary>Items of a list box; the first added item becomes selected, as the screens expect.</summary>
    public class ListBoxItemCollection : IEnumerable
    {
        protected readonly ListBox Owner;
        internal ListBoxItemCollection(ListBox owner) { Owner = owner; }
        public int Count { get { return Owner.Items.Count; } }
        public object this[int index] { get { return Owner.Items[index]; } }
        public int Add(object item)
        {
            ListBoxItem li = item as ListBoxItem;
            if (li != null) li.Owner = Owner;
            int i = Owner.Items.Add(item);
            if (Owner.SelectedIndex < 0) Owner.SelectedIndex = 0;
            return i;
        }
        public void AddRange(object[] items) { foreach (object o in items) Add(o); }
        public void Clear() { Owner.Items.Clear(); }
        public void RemoveAt(int index)
        {
            Owner.Items.RemoveAt(index);
            if (Owner.SelectedIndex < 0 && Owner.Items.Count > 0) Owner.SelectedIndex = Math.Min(index, Owner.Items.Count - 1);
        }
        public int IndexOf(object item) { return Owner.Items.IndexOf(item); }
        public bool Contains(object item) { return Owner.Items.Contains(item); }
        public IEnumerator GetEnumerator() { return Owner.Items.GetEnumerator(); }
    }

    public class CheckedListBoxItemCollection : ListBoxItemCollection
    {
        internal CheckedListBoxItemCollection(ListBox owner) : base(owner) { }
        public new CheckedListBoxItem this[int index] { get { return Owner.Items[index] as CheckedListBoxItem; } }
        public int Add(CheckedListBoxItem item) { return base.Add(item); }
    }

    public class ImageListBoxItemCollection : ListBoxItemCollection
    {
        internal ImageListBoxItemCollection(ListBox owner) : base(owner) { }
        public new ImageListBoxItem this[int index] { get { return Owner.Items[index] as ImageListBoxItem; } }
        public int Add(object value, int imageIndex) { return base.Add(new ImageListBoxItem(value, imageIndex)); }
    }
}

namespace DevExpress.XtraEditors
{
    public class ListBoxControl : ListBox, ISupportInitialize, IItemRefresher
    {
        readonly AppearanceObject appearance = new AppearanceObject();
        readonly ListBoxItemCollection items;
        public ListBoxControl()
        {
            items = new ListBoxItemCollection(this);
            IntegralHeight = false;
            appearance.Changed += delegate { appearance.ApplyTo(this); };
        }
        public AppearanceObject Appearance { get { return appearance; } }
        public new ListBoxItemCollection Items { get { return items; } }
        /// <summary>Bound: the ValueMember field; unbound: the selected item's value.</summary>
        public new object SelectedValue
        {
            get
            {
                if (DataSource != null) return base.SelectedValue;
                object o = SelectedItem;
                return o is Controls.ListBoxItem ? ((Controls.ListBoxItem)o).Value : o;
            }
            set { base.SelectedValue = value; }
        }
        void IItemRefresher.RefreshItemAt(int index) { RefreshItem(index); Invalidate(); }
        /// <summary>Bound lists select their first row too.</summary>
        protected override void OnDataSourceChanged(EventArgs e) { base.OnDataSourceChanged(e); SelectFirst(); }
        protected override void OnDisplayMemberChanged(EventArgs e) { base.OnDisplayMemberChanged(e); SelectFirst(); }
        protected override void OnValueMemberChanged(EventArgs e) { base.OnValueMemberChanged(e); SelectFirst(); }
        void SelectFirst() { if (DataSource != null && SelectedIndex < 0 && base.Items.Count > 0) SelectedIndex = 0; }
        /// <summary>
        /// Empty, so nothing is deferred between BeginInit and EndInit. The DevExpress list boxes
        /// hold back updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize, IItemRefresher
    {
        readonly CheckedListBoxItemCollection items;
        public CheckedListBoxControl() { items = new CheckedListBoxItemCollection(this); IntegralHeight = false; }
        public new CheckedListBoxItemCollection Items { get { return items; } }
        void IItemRefresher.RefreshItemAt(int index)
        {
            CheckState s = GetItemCheckState(index);
            RefreshItem(index);
            SetItemCheckState(index, s);
            Invalidate();
        }
        /// <summary>
        /// Empty, as on ListBoxControl: no updates are deferred during initialization.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>An owner-drawn list box drawing each item's image (from an ImageList or ImageCollection) before its text.</summary>
    public class ImageListBoxControl : ListBox, ISupportInitialize, IItemRefresher
    {
        readonly ImageListBoxItemCollection items;
        object imageList;
        public ImageListBoxControl()
        {
            items = new ImageListBoxItemCollection(this);
            IntegralHeight = false;
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = Math.Max(18, Font.Height + 2);
        }
        public new ImageListBoxItemCollection Items { get { return items; } }
        public int ItemCount { get { return items.Count; } }
        public object ImageList { get { return imageList; } set { imageList = value; Invalidate(); } }
        public new object SelectedValue
        {
            get { ImageListBoxItem it = SelectedItem as ImageListBoxItem; return it != null ? it.Value : SelectedItem; }
            set { base.SelectedValue = value; }
        }
        Image GetImage(int index) { return ImageSource.Get(imageList, index); }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < base.Items.Count)
            {
                object o = base.Items[e.Index];
                ImageListBoxItem it = o as ImageListBoxItem;
                int x = e.Bounds.X + 2;
                Image img = it == null ? null : GetImage(it.ImageIndex);
                if (img != null)
                {
                    int h = Math.Min(img.Height, e.Bounds.Height - 2);
                    int w = img.Height == 0 ? 0 : img.Width * h / img.Height;
                    e.Graphics.DrawImage(img, x, e.Bounds.Y + (e.Bounds.Height - h) / 2, w, h);
                    x += w + 3;
                }
                TextRenderer.DrawText(e.Graphics, GetItemText(o), e.Font,
                    new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height), e.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
        void IItemRefresher.RefreshItemAt(int index) { RefreshItem(index); Invalidate(); }
        /// <summary>
        /// Empty, as on the other list boxes: no updates are deferred during initialization.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}
