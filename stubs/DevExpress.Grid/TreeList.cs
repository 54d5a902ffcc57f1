// Stand-in for DevExpress.XtraTreeList (DevExpress WinForms), written for this plug-in; see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }
    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { CanExpand = true; }
        public bool CanExpand { get; set; }
    }
    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; private set; }
    }
    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; }
        public TreeListColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public class TreeListHitInfo
    {
        /// <summary>
        /// This stub holds only the node, while DevExpress's TreeListHitInfo also reports the hit
        /// column and the kind of area under the point.
        /// </summary>
        internal TreeListHitInfo(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }

    public class TreeListAppearances
    {
        public TreeListAppearances() { FocusedCell = new AppearanceObject(); FocusedRow = new AppearanceObject(); SelectedRow = new AppearanceObject(); }
        public AppearanceObject FocusedCell { get; private set; }
        public AppearanceObject FocusedRow { get; private set; }
        public AppearanceObject SelectedRow { get; private set; }
    }

    /// <summary>A tree list on a WinForms TreeView: each TreeListNode owns one TreeNode whose text is the node's values.
    /// A child with a null Tag (a "loading" row) gives its parent an expand button; the expand events fill it.</summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        TreeListNode focused;
        bool selecting;
        public TreeList()
        {
            Nodes = new TreeListNodes(this, null); Columns = new List<TreeListColumn>(); Appearance = new TreeListAppearances();
            OptionsBehavior = new ViewOptions(); OptionsMenu = new ViewOptions(); OptionsSelection = new ViewOptions(); OptionsView = new ViewOptions();
            HideSelection = false; DrawMode = TreeViewDrawMode.OwnerDrawText;
        }
        public new TreeListNodes Nodes { get; private set; }
        public List<TreeListColumn> Columns { get; private set; }
        public TreeListAppearances Appearance { get; private set; }
        public ViewOptions OptionsBehavior { get; private set; }
        public ViewOptions OptionsMenu { get; private set; }
        public ViewOptions OptionsSelection { get; private set; }
        public ViewOptions OptionsView { get; private set; }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public new event BeforeExpandEventHandler BeforeExpand;
        public new event NodeEventHandler AfterExpand;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

        /// <summary>Adds a node: nodeData is an object[] of column values, or one value; a null parent makes a root.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNode node = new TreeListNode(this, nodeData as object[] ?? new object[] { nodeData }, parentNode);
            (parentNode == null ? Nodes : parentNode.Nodes).Add(node);
            return node;
        }

        internal TreeNodeCollection ViewNodes(TreeListNode owner) { return owner == null ? base.Nodes : owner.ViewNode.Nodes; }

        public TreeListNode FocusedNode { get { return focused; } set { SetFocusedNode(value); } }

        /// <summary>Focuses a node (or none) at once and raises FocusedNodeChanged.</summary>
        public void SetFocusedNode(TreeListNode node)
        {
            if (node == focused) return;
            TreeListNode old = focused;
            focused = node;
            selecting = true;
            try { SelectedNode = node == null ? null : node.ViewNode; }
            finally { selecting = false; }
            if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, node));
        }

        /// <summary>The node at a client point (null when none).</summary>
        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            TreeNode tn = GetNodeAt(pt);
            return new TreeListHitInfo(tn == null ? null : tn.Tag as TreeListNode);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (!selecting) SetFocusedNode(e.Node == null ? null : e.Node.Tag as TreeListNode);
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (BeforeExpand == null || node == null) return;
            BeforeExpandEventArgs args = new BeforeExpandEventArgs(node);
            BeforeExpand(this, args);
            e.Cancel = !args.CanExpand;
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (AfterExpand == null || node == null) return;
            AfterExpand(this, new NodeEventArgs(node));
            if (e.Node.Nodes.Count > 0 && !e.Node.IsExpanded) e.Node.Expand();
        }

        /// <summary>Draws a node's text in the colour NodeCellStyle gives it.</summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            TreeListNode node = e.Node.Tag as TreeListNode;
            AppearanceObject app = new AppearanceObject();
            // This stub raises the event once per node, with only the first column, or null when
            // there are no columns. DevExpress raises it for each cell. Only the ForeColor a
            // handler sets is used.
            if (NodeCellStyle != null && node != null) NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(node, Columns.FirstOrDefault(), app));
            Color fore = app.ForeColor.IsEmpty ? ForeColor : app.ForeColor;
            bool sel = (e.State & TreeNodeStates.Selected) != 0;
            if (sel)
            {
                AppearanceObject f = Appearance.FocusedRow;
                using (Brush b = new SolidBrush(f.Options.UseBackColor && !f.BackColor.IsEmpty ? f.BackColor : SystemColors.Highlight)) e.Graphics.FillRectangle(b, e.Bounds);
                if (app.ForeColor.IsEmpty) fore = SystemColors.HighlightText;
            }
            TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? Font, e.Bounds, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public TreeListColumn() { OptionsColumn = new ViewOptions(); VisibleIndex = -1; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public int MinWidth { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public ViewOptions OptionsColumn { get; private set; }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node: its column values, Tag and children; shown by one TreeNode of the owning TreeList.</summary>
    public class TreeListNode
    {
        readonly object[] values;
        internal readonly TreeNode ViewNode;
        internal TreeListNode(TreeList tree, object[] values, TreeListNode parent)
        {
            this.values = values;
            ParentNode = parent;
            Nodes = new TreeListNodes(tree, this);
            // A TreeView has no columns, so the node's values are joined into one text with two
            // spaces, dropping any empty value after the first. DevExpress shows each value in its
            // own column.
            ViewNode = new TreeNode(string.Join("  ", values.Select(v => Convert.ToString(v)).Where((s, i) => i == 0 || s.Length > 0)));
            ViewNode.Tag = this;
        }
        public object Tag { get; set; }
        public TreeListNode ParentNode { get; private set; }
        public TreeListNodes Nodes { get; private set; }
        public string GetDisplayText(int columnIndex) { return columnIndex >= 0 && columnIndex < values.Length ? Convert.ToString(values[columnIndex]) : ""; }
    }

    /// <summary>The children of a node, or the roots of a tree; kept in step with the TreeView.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> list = new List<TreeListNode>();
        readonly TreeList tree;
        readonly TreeListNode owner;
        internal TreeListNodes(TreeList tree, TreeListNode owner) { this.tree = tree; this.owner = owner; }
        public int Count { get { return list.Count; } }
        public TreeListNode this[int index] { get { return list[index]; } }
        internal void Add(TreeListNode node) { list.Add(node); tree.ViewNodes(owner).Add(node.ViewNode); }
        public void Clear()
        {
            if (tree.FocusedNode != null && IsUnder(tree.FocusedNode)) tree.FocusedNode = owner;
            list.Clear();
            tree.ViewNodes(owner).Clear();
        }
        bool IsUnder(TreeListNode n) { for (n = n.ParentNode; n != null; n = n.ParentNode) if (n == owner) return true; return owner == null; }
        public IEnumerator<TreeListNode> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}
