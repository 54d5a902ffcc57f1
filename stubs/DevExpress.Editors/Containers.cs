// Stand-in for DevExpress.XtraEditors forms, panels, labels and buttons (DevExpress WinForms), written for this plug-in; see README.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    /// <summary>
    /// This stub is a plain Form with none of the skinning or look-and-feel that the DevExpress
    /// XtraForm applies.
    /// </summary>
    public class XtraForm : Form { }

    public class XtraUserControl : UserControl { }

    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl() { AutoScroll = true; }
    }

    /// <summary>A Panel with a DevExpress-style border and appearance.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle = BorderStyles.Default;
        readonly AppearanceObject appearance = new AppearanceObject();
        public PanelControl()
        {
            appearance.Changed += delegate { appearance.ApplyTo(this); };
            ApplyBorder();
        }
        public AppearanceObject Appearance { get { return appearance; } }
        public new BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; ApplyBorder(); } }
        protected virtual void ApplyBorder()
        {
            base.BorderStyle = borderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                : borderStyle == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
        }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    /// <summary>A panel with a caption bar drawn from Text.</summary>
    public class GroupControl : PanelControl
    {
        readonly AppearanceObject appearanceCaption = new AppearanceObject();
        public GroupControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            appearanceCaption.Changed += delegate { Invalidate(); };
            Padding = new Padding(2, CaptionHeight + 2, 2, 2);
        }
        int CaptionHeight { get { return Font.Height + 6; } }
        public AppearanceObject AppearanceCaption { get { return appearanceCaption; } }
        protected override void ApplyBorder() { ((Panel)this).BorderStyle = System.Windows.Forms.BorderStyle.None; Invalidate(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Padding = new Padding(2, CaptionHeight + 2, 2, 2); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle cap = new Rectangle(0, 0, Width - 1, CaptionHeight);
            using (Brush b = new SolidBrush(SystemColors.ControlLight)) e.Graphics.FillRectangle(b, cap);
            if (BorderStyle != BorderStyles.NoBorder)
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, CaptionHeight, Width - 1, CaptionHeight);
            TextFormatFlags f = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            HorzAlignment h = appearanceCaption.Options.UseTextOptions ? appearanceCaption.TextOptions.HAlignment : HorzAlignment.Near;
            f |= h == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : h == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
            // The caption uses the control's own Font and ForeColor and takes only the horizontal
            // alignment from AppearanceCaption, whereas DevExpress also draws the caption with
            // that appearance's font and colours.
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - 8, CaptionHeight), ForeColor, f);
        }
    }

    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        readonly AppearanceObject appearance = new AppearanceObject();
        public LabelControl()
        {
            AutoSize = true;
            appearance.Changed += delegate { appearance.ApplyTo(this); };
        }
        public AppearanceObject Appearance { get { return appearance; } }
        /// <summary>None: fixed size; Vertical: wraps at the fixed width; Horizontal/Default: grows with the text.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            // In this stub Vertical only turns AutoSize off, so the height stays fixed; DevExpress
            // keeps the width and grows the height to fit the wrapped text.
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }
    }

    public class SimpleButton : Button { }

    public class SplitterControl : Splitter { }

    public class StyleController : Component
    {
        public StyleController() { }
        public StyleController(IContainer container) : this() { if (container != null) container.Add(this); }
    }
}
