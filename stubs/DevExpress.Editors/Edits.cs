// Stand-in for the DevExpress.XtraEditors edit controls and their Properties (DevExpress WinForms), written for this plug-in; see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor (its Properties); any change makes the owner re-apply them.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        bool readOnly;
        BorderStyles borderStyle = BorderStyles.Default;
        internal Action Changed;
        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { OnChanged(); };
            Buttons = new EditorButtonCollection();
        }
        public AppearanceObject Appearance { get; private set; }
        public EditorButtonCollection Buttons { get; private set; }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnChanged(); } }
        public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; OnChanged(); } }
        /// <summary>
        /// This is stored only and no control here reads it, whereas DevExpress uses it to decide
        /// whether the editor can take focus.
        /// </summary>
        public bool AllowFocused { get; set; } = true;
        internal void OnChanged() { if (Changed != null) Changed(); }
        /// <summary>
        /// BeginInit holds nothing back in this stub: each setter re-applies at once and EndInit
        /// applies again. DevExpress defers updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { OnChanged(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem { }
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }
    public class RepositoryItemSpinEdit : RepositoryItemTextEdit { }

    public class RepositoryItemComboBox : RepositoryItemTextEdit
    {
        TextEditStyles style = TextEditStyles.Standard;
        internal RepositoryItemComboBox(ComboBoxEdit owner) { Items = new ComboBoxItemCollection(owner); }
        public ComboBoxItemCollection Items { get; private set; }
        public TextEditStyles TextEditStyle { get { return style; } set { style = value; OnChanged(); } }
    }

    /// <summary>The items of a ComboBoxEdit (kept in the underlying ComboBox).</summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        readonly ComboBoxEdit owner;
        internal ComboBoxItemCollection(ComboBoxEdit owner) { this.owner = owner; }
        ComboBox.ObjectCollection Inner { get { return ((ComboBox)owner).Items; } }
        public int Count { get { return Inner.Count; } }
        public object this[int index] { get { return Inner[index]; } }
        public int Add(object item) { int i = Inner.Add(item); owner.ItemsChanged(); return i; }
        public void AddRange(object[] items) { Inner.AddRange(items); owner.ItemsChanged(); }
        public void Clear() { owner.ItemsCleared(); }
        public int IndexOf(object item) { return Inner.IndexOf(item); }
        public bool Contains(object item) { return Inner.Contains(item); }
        public IEnumerator GetEnumerator() { return Inner.GetEnumerator(); }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        PictureSizeMode sizeMode = PictureSizeMode.Clip;
        public PictureSizeMode SizeMode { get { return sizeMode; } set { sizeMode = value; OnChanged(); } }
        /// <summary>
        /// ShowMenu is stored but ignored, so no context menu appears, unlike the DevExpress
        /// PictureEdit with its cut, copy, paste, load and save menu.
        /// </summary>
        public bool ShowMenu { get; set; } = true;
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItem
    {
        public PopupContainerControl PopupControl { get; set; }
        /// <summary>
        /// PopupSizeable and ShowPopupCloseButton are never read here, so the drop-down has none of
        /// the size grip or close button that DevExpress shows.
        /// </summary>
        public bool PopupSizeable { get; set; } = true;
        public bool ShowPopupCloseButton { get; set; } = true;
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        int columns;
        public RepositoryItemRadioGroup() { Items = new RadioGroupItemCollection(this); }
        public RadioGroupItemCollection Items { get; private set; }
        public int Columns { get { return columns; } set { columns = value; OnChanged(); } }
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
        readonly RepositoryItem owner;
        internal RadioGroupItemCollection(RepositoryItem owner) { this.owner = owner; }
        public new void Add(RadioGroupItem item) { base.Add(item); owner.OnChanged(); }
        public new void AddRange(IEnumerable<RadioGroupItem> items) { base.AddRange(items); owner.OnChanged(); }
        public new void Clear() { base.Clear(); owner.OnChanged(); }
    }
}

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
        readonly RepositoryItemTextEdit properties;
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        internal TextEdit(RepositoryItemTextEdit p)
        {
            properties = p;
            p.Changed = ApplyProperties;
        }
        public RepositoryItemTextEdit Properties { get { return properties; } }
        protected virtual void ApplyProperties()
        {
            // Only ReadOnly and Appearance are applied here. BorderStyle stays in Properties but
            // is not shown, unlike DevExpress, where it changes the editor's border.
            ReadOnly = properties.ReadOnly;
            properties.Appearance.ApplyTo(this);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit())
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
    }

    /// <summary>
    /// A combo box whose EditValue is the source of truth: EditValue, Text, SelectedItem and SelectedIndex stay
    /// consistent, and SelectedIndexChanged is raised when the selection changes, from code or from the user.
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        readonly RepositoryItemComboBox properties;
        object editValue;
        bool silent;
        public ComboBoxEdit()
        {
            properties = new RepositoryItemComboBox(this);
            properties.Changed = ApplyProperties;
            ApplyProperties();
        }
        public RepositoryItemComboBox Properties { get { return properties; } }
        void ApplyProperties()
        {
            // In this stub ReadOnly only switches to DropDownList, which still lets the user pick
            // another item; a read-only DevExpress ComboBoxEdit does not let the user change the
            // value.
            ComboBoxStyle s = properties.TextEditStyle == TextEditStyles.Standard && !properties.ReadOnly
                ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (DropDownStyle != s)
            {
                int i = base.SelectedIndex;
                silent = true;
                try { DropDownStyle = s; if (base.SelectedIndex != i) base.SelectedIndex = i; } finally { silent = false; }
                if (i < 0 && s == ComboBoxStyle.DropDown && editValue != null) base.Text = editValue.ToString();
            }
            properties.Appearance.ApplyTo(this);
        }

        int Find(object value)
        {
            if (value == null) return -1;
            int i = base.Items.IndexOf(value);
            if (i >= 0) return i;
            string s = value.ToString();
            for (i = 0; i < base.Items.Count; i++)
                if (GetItemText(base.Items[i]) == s) return i;
            return -1;
        }

        void Select(int index, bool raise)
        {
            if (base.SelectedIndex == index) return;
            silent = !raise;
            try { base.SelectedIndex = index; } finally { silent = false; }
        }

        internal void ItemsChanged()
        {
            if (base.SelectedIndex < 0 && editValue != null) Select(Find(editValue), false);
        }

        internal void ItemsCleared()
        {
            silent = true;
            try { base.Items.Clear(); base.SelectedIndex = -1; base.Text = ""; } finally { silent = false; }
            editValue = null;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (base.SelectedIndex >= 0) editValue = base.Items[base.SelectedIndex];
            if (!silent) base.OnSelectedIndexChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!silent && DropDownStyle == ComboBoxStyle.DropDown && base.SelectedIndex < 0 && Focused)
                editValue = base.Text.Length == 0 ? null : base.Text;
            base.OnTextChanged(e);
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                int i = Find(value);
                Select(i, true);
                if (i < 0) SetFreeText(value == null ? "" : value.ToString());
            }
        }

        void SetFreeText(string s)
        {
            silent = true;
            try { base.Text = DropDownStyle == ComboBoxStyle.DropDown ? s : ""; } finally { silent = false; }
        }

        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                if (value < 0 || value >= base.Items.Count) { editValue = null; Select(-1, true); SetFreeText(""); }
                else Select(value, true);
            }
        }

        public new object SelectedItem
        {
            get { return base.SelectedIndex >= 0 ? base.Items[base.SelectedIndex] : editValue; }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                int i = Find(value);
                if (i >= 0) { editValue = base.Items[i]; Select(i, true); return; }
                editValue = string.IsNullOrEmpty(value) ? null : value;
                Select(-1, true);
                SetFreeText(value ?? "");
            }
        }
    }

    /// <summary>A NumericUpDown without range limits that keeps decimals and reads its Value without the UI thread.</summary>
    public class SpinEdit : NumericUpDown
    {
        readonly RepositoryItemSpinEdit properties = new RepositoryItemSpinEdit();
        decimal value;
        public SpinEdit()
        {
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
            DecimalPlaces = 2;
            properties.Changed = delegate { ReadOnly = properties.ReadOnly; properties.Appearance.ApplyTo(this); };
        }
        public RepositoryItemSpinEdit Properties { get { return properties; } }
        public new decimal Value { get { return value; } set { this.value = value; base.Value = value; } }
        protected override void OnValueChanged(EventArgs e) { value = base.Value; base.OnValueChanged(e); }
        public object EditValue
        {
            get { return value; }
            set { Value = value == null || value is DBNull ? 0m : Convert.ToDecimal(value, CultureInfo.InvariantCulture); }
        }
        /// <summary>Setting Text parses it into Value ("" gives 0).</summary>
        public new string Text
        {
            get { return base.Text; }
            set
            {
                decimal d;
                if (!decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out d)
                    && !decimal.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out d)) d = 0m;
                Value = d;
            }
        }
    }

    public class PictureEdit : PictureBox
    {
        readonly RepositoryItemPictureEdit properties = new RepositoryItemPictureEdit();
        public PictureEdit()
        {
            properties.Changed = ApplyProperties;
            ApplyProperties();
        }
        public RepositoryItemPictureEdit Properties { get { return properties; } }
        public object EditValue { get { return Image; } set { Image = value as Image; } }
        void ApplyProperties()
        {
            PictureSizeMode m = properties.SizeMode;
            // StretchHorizontal, StretchVertical and Squeeze all fall back to Zoom here.
            // DevExpress stretches in one direction for the first two and shows Squeeze images at
            // actual size when they fit.
            SizeMode = m == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage
                : m == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal : PictureBoxSizeMode.Zoom;
            BorderStyle = properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                : properties.BorderStyle == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            properties.Appearance.ApplyTo(this);
        }
    }

    /// <summary>A panel shown only inside a PopupContainerEdit's drop-down.</summary>
    public class PopupContainerControl : PanelControl
    {
        internal bool InPopup;
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (!InPopup) Visible = false;
        }
        protected override void SetVisibleCore(bool value) { base.SetVisibleCore(value && InPopup); }
    }

    /// <summary>A read-only text box with a drop-down button opening Properties.PopupControl.</summary>
    public class PopupContainerEdit : Control
    {
        readonly RepositoryItemPopupContainerEdit properties = new RepositoryItemPopupContainerEdit();
        readonly TextBox box = new TextBox();
        readonly Button button = new Button();
        ToolStripDropDown dropDown;
        public PopupContainerEdit()
        {
            box.ReadOnly = true;
            box.BackColor = SystemColors.Window;
            box.Dock = DockStyle.Fill;
            button.Text = "▼";
            button.Dock = DockStyle.Right;
            button.Width = 20;
            button.Click += delegate { ShowPopup(); };
            box.Click += delegate { ShowPopup(); };
            Controls.Add(box);
            Controls.Add(button);
            Height = box.PreferredHeight;
        }
        public RepositoryItemPopupContainerEdit Properties { get { return properties; } }
        public override string Text { get { return box.Text; } set { box.Text = value; base.Text = value; } }
        protected override Size DefaultSize { get { return new Size(100, 21); } }

        public void ShowPopup()
        {
            PopupContainerControl pc = properties.PopupControl;
            if (pc == null) return;
            if (dropDown == null)
            {
                pc.InPopup = true;
                if (pc.Parent != null) pc.Parent.Controls.Remove(pc);
                pc.Location = Point.Empty;
                ToolStripControlHost host = new ToolStripControlHost(pc);
                host.AutoSize = false;
                host.Size = pc.Size;
                host.Margin = Padding.Empty;
                host.Padding = Padding.Empty;
                dropDown = new ToolStripDropDown();
                dropDown.Padding = Padding.Empty;
                dropDown.Items.Add(host);
            }
            pc.Visible = true;
            dropDown.Show(this, new Point(0, Height));
        }

        public void ClosePopup() { if (dropDown != null) dropDown.Close(); }
        protected override void Dispose(bool disposing) { if (disposing && dropDown != null) dropDown.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>A panel of radio buttons built from Properties.Items, laid out in Properties.Columns columns.</summary>
    public class RadioGroup : Panel
    {
        readonly RepositoryItemRadioGroup properties = new RepositoryItemRadioGroup();
        readonly List<RadioButton> buttons = new List<RadioButton>();
        int selectedIndex = -1;
        bool building;
        public event EventHandler SelectedIndexChanged;
        public RadioGroup() { properties.Changed = Rebuild; }
        public RepositoryItemRadioGroup Properties { get { return properties; } }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value >= properties.Items.Count) value = -1;
                if (value == selectedIndex) return;
                selectedIndex = value;
                building = true;
                for (int i = 0; i < buttons.Count; i++) buttons[i].Checked = i == value;
                building = false;
                if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        public object EditValue
        {
            get { return selectedIndex >= 0 ? properties.Items[selectedIndex].Value : null; }
            set { SelectedIndex = properties.Items.FindIndex(it => Equals(it.Value, value)); }
        }

        void Rebuild()
        {
            BorderStyle = properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            properties.Appearance.ApplyTo(this);
            building = true;
            SuspendLayout();
            foreach (RadioButton b in buttons) { Controls.Remove(b); b.Dispose(); }
            buttons.Clear();
            for (int i = 0; i < properties.Items.Count; i++)
            {
                RadioButton b = new RadioButton();
                b.Text = properties.Items[i].Description;
                b.Checked = i == selectedIndex;
                b.Enabled = !properties.ReadOnly;
                int index = i;
                b.CheckedChanged += delegate { if (!building && b.Checked) SelectedIndex = index; };
                buttons.Add(b);
                Controls.Add(b);
            }
            building = false;
            LayoutButtons();
            ResumeLayout();
        }

        void LayoutButtons()
        {
            int n = buttons.Count;
            if (n == 0) return;
            int cols = properties.Columns > 0 ? properties.Columns : n;
            int rows = (n + cols - 1) / cols;
            Size cs = ClientSize;
            int w = Math.Max(1, cs.Width / cols), h = Math.Max(1, cs.Height / rows);
            for (int i = 0; i < n; i++)
                buttons[i].Bounds = new Rectangle((i % cols) * w + 2, (i / cols) * h, w - 2, h);
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutButtons(); }
    }
}
