// Stand-in for DevExpress.Utils and DevExpress.Data (DevExpress WinForms), written for this plug-in; see README.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }

    /// <summary>Colours/font/alignment of a control part; owners listen to Changed and apply what the Use* options allow.</summary>
    public class AppearanceObject
    {
        Color backColor = Color.Empty, foreColor = Color.Empty;
        Font font;
        public event EventHandler Changed;
        public AppearanceObject() { Options = new AppearanceOptions(this); TextOptions = new TextOptions(this); }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public Font Font { get { return font; } set { font = value; OnChanged(); } }
        internal void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        /// <summary>Applies the used parts to a WinForms control.</summary>
        public void ApplyTo(Control c)
        {
            if (Options.UseBackColor && !backColor.IsEmpty) c.BackColor = backColor;
            if (Options.UseForeColor && !foreColor.IsEmpty) c.ForeColor = foreColor;
            if (Options.UseFont && font != null) c.Font = font;
        }
    }

    public class AppearanceOptions
    {
        readonly AppearanceObject owner;
        bool useBackColor, useForeColor, useFont, useTextOptions;
        internal AppearanceOptions(AppearanceObject owner) { this.owner = owner; }
        public bool UseBackColor { get { return useBackColor; } set { useBackColor = value; owner.OnChanged(); } }
        public bool UseForeColor { get { return useForeColor; } set { useForeColor = value; owner.OnChanged(); } }
        public bool UseFont { get { return useFont; } set { useFont = value; owner.OnChanged(); } }
        /// <summary>
        /// UseTextOptions and HAlignment only raise Changed, and ApplyTo never reads them, so no
        /// text alignment reaches the control. In DevExpress, these text options take effect when
        /// the flag is set.
        /// </summary>
        public bool UseTextOptions { get { return useTextOptions; } set { useTextOptions = value; owner.OnChanged(); } }
    }

    public class TextOptions
    {
        readonly AppearanceObject owner;
        HorzAlignment h;
        internal TextOptions(AppearanceObject owner) { this.owner = owner; }
        public HorzAlignment HAlignment { get { return h; } set { h = value; owner.OnChanged(); } }
    }

    /// <summary>Hints over controls, on a WinForms ToolTip.</summary>
    public class ToolTipController : Component
    {
        readonly ToolTip tip = new ToolTip();
        IWin32Window shownOn;
        bool active = true;
        int autoPopDelay = 5000;
        public ToolTipController() { }
        public ToolTipController(IContainer container) : this() { if (container != null) container.Add(this); }
        public bool Active { get { return active; } set { active = value; tip.Active = value; if (!value) HideHint(); } }
        public int AutoPopDelay { get { return autoPopDelay; } set { autoPopDelay = value; tip.AutoPopDelay = value; } }
        /// <summary>
        /// Ignores both arguments, so no super tip is ever attached. DevExpress ToolTipController
        /// shows the given SuperToolTip over the control.
        /// </summary>
        public void SetSuperTip(Control control, object superTip) { }
        /// <summary>
        /// The control argument is ignored. The title goes to the one shared WinForms ToolTip, so
        /// it heads every control's hint, whereas DevExpress keeps a title per control.
        /// </summary>
        public void SetTitle(Control control, string title) { tip.ToolTipTitle = title ?? ""; }
        public void SetToolTip(Control control, string text) { if (control != null) tip.SetToolTip(control, text); }
        /// <summary>Shows text near the cursor.</summary>
        public void ShowHint(string text) { ShowHint(text, Cursor.Position); }
        /// <summary>Shows text at a screen point.</summary>
        public void ShowHint(string text, Point screenPoint)
        {
            if (!active || string.IsNullOrEmpty(text)) return;
            Form f = Form.ActiveForm;
            if (f == null) return;
            HideHint();
            Point p = f.PointToClient(new Point(screenPoint.X + 12, screenPoint.Y + 16));
            tip.Show(text, f, p, autoPopDelay);
            shownOn = f;
        }
        public void HideHint()
        {
            if (shownOn == null) return;
            try { tip.Hide(shownOn); } catch (ObjectDisposedException) { }
            shownOn = null;
        }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>A list of images that hands out the stored bitmaps themselves (callers draw on them).</summary>
    public class ImageCollection : Component
    {
        readonly List<Image> images = new List<Image>();
        public ImageCollection() { }
        public ImageCollection(IContainer container) : this() { if (container != null) container.Add(this); }
        public List<Image> Images { get { return images; } }
        public Size ImageSize { get; set; } = new Size(16, 16);
    }

    /// <summary>Looks up an image in a WinForms ImageList or an ImageCollection.</summary>
    internal static class ImageSource
    {
        internal static Image Get(object list, int index)
        {
            if (index < 0) return null;
            ImageList il = list as ImageList;
            if (il != null) return index < il.Images.Count ? il.Images[index] : null;
            ImageCollection ic = list as ImageCollection;
            if (ic != null) return index < ic.Images.Count ? ic.Images[index] : null;
            return null;
        }
    }

    /// <summary>A small "please wait" window.</summary>
    public class WaitDialogForm : Form
    {
        readonly Label label = new Label();
        public WaitDialogForm(string caption, string title)
        {
            Text = title ?? "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(260, 60);
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = caption ?? "请稍候...";
            Controls.Add(label);
        }
        public string Caption { get { return label.Text; } set { label.Text = value; } }
        public new void Show() { base.Show(); Refresh(); }
        public new void Close() { if (!IsDisposed) base.Close(); }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Placeholder: the namespace is only imported.</summary>
    public class ObjectPainter { }
}

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}
