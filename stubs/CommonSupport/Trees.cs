// Stand-in for the host's resource and topology trees (ResRelation and NodeTree of Metar/ObvarelCommonSupport), written for this plug-in; see README.
// The resource tree is the perf tree of dic_resrelation (<SystemCode>_perf_tree); objects come from the views that dic_resinfo names.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ObvarelCommonSupport;

namespace CommonSupport.Core
{
    public class ResGroupEntry<TType>
    {
        public List<TType> ResTypeList = new List<TType>();
    }

    public class ResTypeEntryCore<TType, TElem>
        where TType : ResTypeEntryCore<TType, TElem>, new()
        where TElem : ElementEntryCore<TType, TElem>, new()
    {
        public string ResID, ResName, TreeID, ParentField;

        /// <summary>All objects of this type.</summary>
        public IEnumerable ElementList { get { return Elements(null); } }

        /// <summary>The child types in the tree.</summary>
        public ICollection SubResTypeEntryList { get { return Types(TreeID, "parentresid='" + Esc(ResID) + "'"); } }

        internal static string Esc(string s) { return (s ?? "").Replace("'", "''"); }

        internal static List<TType> Types(string treeId, string filter)
        {
            List<TType> list = new List<TType>();
            foreach (DataRow r in ShareData.Instance.DtDicResRelation.Select("treeid='" + Esc(treeId) + "' and " + filter, "nodeserial"))
            {
                TType t = new TType();
                t.TreeID = treeId;
                t.ResID = r["noderesid"].ToString();
                t.ResName = r["nodelabel"].ToString();
                t.ParentField = r["parentfield"].ToString();
                list.Add(t);
            }
            return list;
        }

        /// <summary>Objects of this type (key, label, filter of the dictionary), those under parentId when given.</summary>
        internal List<TElem> Elements(string parentId)
        {
            List<TElem> list = new List<TElem>();
            DataRow[] info = ShareData.Instance.DtDicResInfo.Select("resid='" + Esc(ResID) + "'");
            DataRow[] key = ShareData.Instance.DtDicResDictionary.Select("resid='" + Esc(ResID) + "' and iskey='Y'");
            if (info.Length == 0 || key.Length == 0 || (parentId != null && ParentField == "")) return list;
            string cond = info[0]["conditionstr"].ToString();
            string sql = "select a." + key[0]["physicalenfield"] + " as id, a." + info[0]["viewfield"] + " as name from "
                + info[0]["viewsource"] + " a where 1=1" + (cond != "" ? " and (" + cond + ")" : "");
            string[] names = new string[0];
            if (parentId != null) { sql += " and a." + ParentField + "=:pid"; names = new[] { "pid" }; }
            foreach (DataRow r in ClsDBAccess.CreateDBAgent().ExeQuery(sql + " order by 2", names, new object[] { parentId }).Rows)
            {
                TElem e = new TElem();
                e.ElementID = r["id"].ToString();
                e.ElementName = r["name"].ToString();
                e.ResTypeEntry = (TType)this;
                list.Add(e);
            }
            return list;
        }
    }

    public class ElementEntryCore<TType, TElem>
        where TType : ResTypeEntryCore<TType, TElem>, new()
        where TElem : ElementEntryCore<TType, TElem>, new()
    {
        public string ElementID, ElementName;
        public TType ResTypeEntry;
        public bool IsEnable = true;

        /// <summary>Objects of the child types whose parent is this one.</summary>
        public IEnumerable SubElementList
        {
            get
            {
                List<TElem> list = new List<TElem>();
                foreach (TType t in ResTypeEntry.SubResTypeEntryList) list.AddRange(t.Elements(ElementID));
                return list;
            }
        }
    }

    public class TreeNodeGroupCore<TType> : TreeNode
    {
        public bool IsLoaded;
        public ResGroupEntry<TType> ResGroupEntry;
    }

    /// <summary>Fills a TreeView with one group node per top type of the perf tree; the caller loads children on expand.</summary>
    public class ResRelationCore<TType, TElem, TGroup>
        where TType : ResTypeEntryCore<TType, TElem>, new()
        where TElem : ElementEntryCore<TType, TElem>, new()
        where TGroup : TreeNodeGroupCore<TType>, new()
    {
        public void CreateRelatoinTree(TreeView tv)
        {
            tv.Nodes.Clear();
            foreach (TType t in ResTypeEntryCore<TType, TElem>.Types(ClsCommonVar.SystemCode + "_perf_tree", "nodelevel='1'"))
            {
                TGroup g = new TGroup();
                g.Text = t.ResName;
                g.ResGroupEntry = new ResGroupEntry<TType>();
                g.ResGroupEntry.ResTypeList.Add(t);
                g.Nodes.Add(new TreeNode());
                tv.Nodes.Add(g);
            }
        }
    }
}

namespace ObvarelCommonSupport.ResRelation
{
    public enum ResTreeTypeEnum { MONITOR_TYPE, 业务关系 }
    public class ResRelationClass : CommonSupport.Core.ResRelationCore<ResTypeEntry, ElementPerfEntry, TreeNodeGroup>
    {
        public ResTreeTypeEnum TreeType;
        public void SetResTreeType(ResTreeTypeEnum type) { TreeType = type; }
    }
    public class ResTypeEntry : CommonSupport.Core.ResTypeEntryCore<ResTypeEntry, ElementPerfEntry> { }
    public class ElementEntry : CommonSupport.Core.ElementEntryCore<ResTypeEntry, ElementPerfEntry> { }
    public class ElementPerfEntry : ElementEntry { }
    public class TreeNodeGroup : CommonSupport.Core.TreeNodeGroupCore<ResTypeEntry> { }
    public class TreeNodeResType : TreeNode
    {
        public TreeNodeResType(string text) : base(text) { }
        public ResTypeEntry ResTypeEntry;
        public bool IsLoaded;
    }
    public class TreeNodeElement : TreeNode
    {
        public TreeNodeElement(string text) : base(text) { }
        public ElementEntry ElementEntry;
        public bool IsLoaded;
    }
}

namespace MetarCommonSupport.ResRelation
{
    public enum ResTreeTypeEnum { MONITOR_TYPE, 业务关系 }
    public class ResRelationClass : CommonSupport.Core.ResRelationCore<ResTypeEntry, ElementPerfEntry, TreeNodeGroup>
    {
        public ResTreeTypeEnum TreeType;
        public void SetResTreeType(ResTreeTypeEnum type) { TreeType = type; }
    }
    public class ResTypeEntry : CommonSupport.Core.ResTypeEntryCore<ResTypeEntry, ElementPerfEntry> { }
    public class ElementEntry : CommonSupport.Core.ElementEntryCore<ResTypeEntry, ElementPerfEntry> { }
    public class ElementPerfEntry : ElementEntry { }
    public class TreeNodeGroup : CommonSupport.Core.TreeNodeGroupCore<ResTypeEntry> { }
    public class TreeNodeResType : TreeNode
    {
        public TreeNodeResType(string text) : base(text) { }
        public ResTypeEntry ResTypeEntry;
        public bool IsLoaded;
    }
    public class TreeNodeElement : TreeNode
    {
        public TreeNodeElement(string text) : base(text) { }
        public ElementEntry ElementEntry;
        public bool IsLoaded;
    }
}

namespace ObvarelCommonSupport.NodeTree
{
    public class TopoNetNodeEntry
    {
        public string NodeId, NodeName;
    }

    public class TopoNetTreeNode : TreeNode
    {
        public TopoNetNodeEntry TopoNetNodeEntry;
    }

    /// <summary>The network-node tree (topo_net_node).</summary>
    public class TopoNetNode
    {
        public TopoNetNode() { }
        public TopoNetNode(int nodeType) { }

        public void CreateTopoNetNode(TreeView tv)
        {
            tv.Nodes.Clear();
            foreach (DataRow r in ClsDBAccess.CreateDBAgent().ExeQuery("select node_id, user_label from topo_net_node order by user_label").Rows)
            {
                TopoNetTreeNode n = new TopoNetTreeNode();
                n.TopoNetNodeEntry = new TopoNetNodeEntry();
                n.TopoNetNodeEntry.NodeId = r["node_id"].ToString();
                n.Text = n.TopoNetNodeEntry.NodeName = r["user_label"].ToString();
                tv.Nodes.Add(n);
            }
        }
    }
}
