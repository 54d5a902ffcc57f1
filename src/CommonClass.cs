/*
 * Builds the resource trees and combo boxes of a WinForms performance-threshold screen from
 * dictionary tables, and checks threshold values typed by the user. Loading is lazy. The Init
 * methods add root resource nodes, each with a "loading..." placeholder child. When a node is
 * expanded, the Get methods read the ObjectNode in its Tag (view, label column, key column,
 * condition, ObjectId, SubnetworkId), build SQL that lists the objects or child objects under it,
 * and tag each new node with its own ObjectNode. GetCollectionObj, GetLastLevelNode and
 * GetVoip/GetVoipPhone mark nodes from perf_conf_threshold and perf_conf_active_threshold rows.
 * GetObjS, GetSubObjS and the GetActive methods fill ObjectNode.IsValid through GetIsValid
 * instead, and some of them have both TreeView and TreeList overloads. Every query runs through
 * the instance's oraAgent, and each variable value placed inside SQL quotes first passes through
 * EscapeLiteral.
 */
using System;
using System.Collections;
using C1.Win.C1FlexGrid;
using System.Windows.Forms;
using ObvarelCommonSupport;
using DundasWinChart;
using DevExpress.XtraEditors;
using System.Data;
using System.Configuration;
using System.Drawing;

namespace TelvaTor
{
    /// <summary>
    /// Each instance creates its own database agent when it is constructed, and every instance
    /// method queries through it. GetResName and EscapeLiteral are static and need no instance.
    /// </summary>
    public class CommonClass
    {
        /// <summary>
        /// Scratch slot shared by InitTreeview and InitObjTypeTree. A fresh ObjectNode is assigned
        /// for each row and stored in that row's node Tag, so after a call this field just refers
        /// to the node of the last row.
        /// </summary>
        ObjectNode objectNode;

        /// <summary>
        /// Created once per CommonClass by ClsDBAccess.CreateDBAgent. Every ExeQuery call in this
        /// class goes through it, and each call returns a DataTable that the methods read by column
        /// name.
        /// </summary>
        IDBAgent oraAgent = ClsDBAccess.CreateDBAgent();

        /// <summary>
        /// 得到资源中文名
        /// </summary>
        /// <param name="resid"></param>
        /// <returns></returns>
        public static string GetResName(string resid)
        {            
            // DataTable.Select takes a filter expression, in which a single quote inside a literal
            // is also written twice, so EscapeLiteral works here as it does for SQL. The table
            // comes from the ShareData singleton, not from a query.
            DataRow[] dr = ShareData.Instance.DtDicResInfo.Select("resid = '" + EscapeLiteral(resid) + "'");
            // When several rows match, only the first row's viewinfo is returned. No match returns
            // an empty string rather than null.
            if (dr.Length > 0)
            {
                return dr[0]["viewinfo"].ToString();
            }
            return "";
        }

        /// <summary>
        /// 初始化指定表的容器下的对象
        /// </summary>
        /// <param name="tv">树控件</param>
        public void InitTreeview(TreeView tv)
        {
            // Clearing first means a second call rebuilds the roots instead of adding duplicates.
            tv.Nodes.Clear();
            // The tree id is the SystemCode app setting followed by "_perf_tree". If the setting
            // is missing, the null concatenates as empty text and the id becomes "_perf_tree".
            string treeId = ConfigurationManager.AppSettings["SystemCode"] + "_perf_tree";
            // Joins the relation, resource info and dictionary tables for the level-1 nodes of
            // this tree. c.iskey='Y' selects the dictionary row whose physicalenfield is the key
            // column of the resource, and nodeserial sets the display order.
            string sql = "select a.noderesid,a.nodelabel,a.nodeserial,b.viewsource,b.viewfield,b.conditionstr,c.physicalenfield ";
            sql += "from dic_resrelation a,dic_resinfo b,dic_resdictionary c where a.nodelevel='1' and a.treeid='" + EscapeLiteral(treeId) + "' and ";
            sql += "a.noderesid = b.resid and a.noderesid=c.resid and c.iskey='Y' order by a.nodeserial";
            DataTable dt = oraAgent.ExeQuery(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new ObjectNode is made for each row because every TreeNode keeps its own
                // instance in Tag. Reusing one object would make all roots show the values of the
                // last row.
                objectNode = new ObjectNode();
                objectNode.ObjectName = dt.Rows[i]["nodelabel"].ToString();
                objectNode.Resid = dt.Rows[i]["noderesid"].ToString();
                objectNode.ViewSource = dt.Rows[i]["viewsource"].ToString();
                objectNode.ViewField = dt.Rows[i]["viewfield"].ToString();
                objectNode.PhysicalEnfield = dt.Rows[i]["physicalenfield"].ToString();
                objectNode.ConditionStr = dt.Rows[i]["conditionstr"].ToString();
                TreeNode tvn = new TreeNode(objectNode.ObjectName);
                tvn.Tag = objectNode;
                tv.Nodes.Add(tvn);
                // The placeholder child gives the node an expand sign before its objects are
                // loaded. The Get methods append to Nodes without clearing it, so they do not
                // remove this placeholder themselves.
                tvn.Nodes.Add("loading...");
            }
        }
        /// <summary>
        /// TreeList version of InitTreeview. It uses the same root query, but each root also
        /// carries IsValid, which costs one extra count query per row.
        /// </summary>
        public void InitTreeview(DevExpress.XtraTreeList.TreeList tv)
        {
            tv.Nodes.Clear();
            string treeId = ConfigurationManager.AppSettings["SystemCode"] + "_perf_tree";
            string sql = "select a.noderesid,a.nodelabel,a.nodeserial,b.viewsource,b.viewfield,b.conditionstr,c.physicalenfield ";
            sql += "from dic_resrelation a,dic_resinfo b,dic_resdictionary c where a.nodelevel='1' and a.treeid='" + EscapeLiteral(treeId) + "' and ";
            sql += "a.noderesid = b.resid and a.noderesid=c.resid and c.iskey='Y' order by a.nodeserial";
            DataTable dt = oraAgent.ExeQuery(sql);
            foreach (DataRow r in dt.Rows)
            {
                objectNode = new ObjectNode();
                objectNode.ObjectName = r["nodelabel"].ToString();
                objectNode.Resid = r["noderesid"].ToString();
                objectNode.ViewSource = r["viewsource"].ToString();
                objectNode.ViewField = r["viewfield"].ToString();
                objectNode.PhysicalEnfield = r["physicalenfield"].ToString();
                objectNode.ConditionStr = r["conditionstr"].ToString();

                // Counts active thresholds with valid=1 on objects of this resource type, joining
                // the type's view on obj_id = upper(b.id). ViewSource and ConditionStr are
                // inserted as SQL text, so they must be a table or view name and a predicate that
                // is valid in this query.
                sql = "select count(*) from perf_conf_active_threshold p," + objectNode.ViewSource + " b where p.resid='" + EscapeLiteral(objectNode.Resid) + "' and p.obj_id=upper(b.id) and p.valid=1 ";
                // ConditionStr is added after " and " only when it is non-empty. For example,
                // "x=1" extends the where clause with "and x=1".
                if (objectNode.ConditionStr != "") sql += " and " + objectNode.ConditionStr;
                DataTable dt1 = oraAgent.ExeQuery(sql);
                // count(*) always returns exactly one row, so Rows[0][0] is present. Any count
                // other than "0" sets IsValid to "1".
                if (dt1.Rows[0][0].ToString() != "0") objectNode.IsValid = "1";
                else objectNode.IsValid = "0";

                // A null parent makes AppendNode add a root node. The one-element array supplies
                // the value of the first column.
                DevExpress.XtraTreeList.Nodes.TreeListNode tn = tv.AppendNode(new object[] { objectNode.ObjectName }, null);
                tn.Tag = objectNode;

                // Same lazy-load placeholder as in the TreeView version, added as a child of the
                // new root.
                tv.AppendNode(new object[] { "loading..." }, tn);
            }
        }
        /// <summary>
        /// 初始化指定表的容器下的对象
        /// </summary>
        /// <param name="tv">树控件</param>
        public void InitObjTypeTree(TreeView tv)
        {
            tv.Nodes.Clear();
            string treeId = ConfigurationManager.AppSettings["SystemCode"] + "_perf_tree";
            // Unlike InitTreeview, this reads every node of the tree at any level, without the
            // joins, so each one becomes a flat root.
            string sql = "select noderesid,nodelabel,nodelevel from dic_resrelation where treeid = '" + EscapeLiteral(treeId) + "' order by nodeserial asc";
            DataTable dt = oraAgent.ExeQuery(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Only ObjectName and Resid are filled. The view properties that the object
                // loaders read stay at whatever ObjectNode sets by default.
                objectNode = new ObjectNode();
                objectNode.ObjectName = dt.Rows[i]["nodelabel"].ToString();
                objectNode.Resid = dt.Rows[i]["noderesid"].ToString();
                TreeNode tvn = new TreeNode(objectNode.ObjectName);
                tvn.Tag = objectNode;
                tv.Nodes.Add(tvn);
                tvn.Nodes.Add("loading...");
            }
        }

        /// <summary>
        /// 初始化指定资源的性能指标树
        /// </summary>
        /// <param name="teeNode"></param>
        public void GetNodeResPerfIndex(TreeNode teeNode)
        {
            // Clearing first makes repeated calls replace the indicator nodes rather than add to
            // them.
            teeNode.Nodes.Clear();
            ObjectNode o = (ObjectNode)teeNode.Tag;
            // First query: the performance indicators of this resource that have a generic
            // threshold row in perf_conf_threshold, meaning a row without obj_id, matched on
            // para_name = physicalenfield.
            string sql = "select a.physicalenfield,a.chfield,a.perfdimension,p.resid from ";
            sql += "dic_resperfindex a,perf_conf_threshold p where a.resid = '" + EscapeLiteral(o.Resid);
            sql += "' and p.resid='" + EscapeLiteral(o.Resid);
            sql += "' and p.para_name=a.physicalenfield and (p.obj_id is null or p.obj_id = '')";
            DataTable dtPerfIndex = oraAgent.ExeQuery(sql);

            ObjectNode o2 = null;
            string s = null;

            for (int i = 0; i < dtPerfIndex.Rows.Count; i++)
            {
                o2 = new ObjectNode();
                o2.Resid = o.Resid;
                o2.ParaEnfield = dtPerfIndex.Rows[i]["physicalenfield"].ToString();
                // The label is the name followed by the unit in brackets. For example, chfield "X"
                // with perfdimension "ms" gives "X(ms)". InitPerfParaCombo uses the same format.
                o2.ObjectName = dtPerfIndex.Rows[i]["chfield"].ToString() + "(" + dtPerfIndex.Rows[i]["perfdimension"].ToString() + ")";
                TreeNode tvn2 = new TreeNode(o2.ObjectName);
                tvn2.Tag = o2;
                teeNode.Nodes.Add(tvn2);
                //已建阈值的活动指标用蓝色显示
                if (dtPerfIndex.Rows[i]["physicalenfield"].ToString() != "") tvn2.ForeColor = Color.Blue;

                /**********************已建阈值的所有指标采用下划线显示***********************/
                if (o2.Resid != "" && o2.ParaEnfield != null && o2.ParaEnfield != "")
                {
                    // Runs once per indicator row. It counts active thresholds for this resource
                    // and indicator that have no obj_id.
                    string sql2 = "select count(*) from perf_conf_active_threshold t where t.resid='" + EscapeLiteral(o2.Resid) + "' and t.obj_id is null and t.para_name='" + EscapeLiteral(o2.ParaEnfield) + "'";
                    DataTable dt = oraAgent.ExeQuery(sql2);
                    // A non-zero count underlines the node and appends a para_name<> clause to s,
                    // so the second query does not list this indicator a second time.
                    if (dt.Rows[0][0].ToString() != "0")
                    {
                        // Underlining is done by giving the node a new 9-point underlined font.
                        // Nodes that are not underlined keep the tree's default font.
                        tvn2.NodeFont = new Font("宋体", 9, FontStyle.Underline, GraphicsUnit.Point, (byte)(134));
                        //加入约束，将以建阈值衍生指标过滤
                        s = s + " and perf_conf_active_threshold.para_name<>'" + EscapeLiteral(o2.ParaEnfield) + "'";
                    }
                }
            }
            // Second query: active generic thresholds joined to their indicator. After indicators
            // A and B have been underlined, s holds " and
            // perf_conf_active_threshold.para_name<>'A' and
            // perf_conf_active_threshold.para_name<>'B'", which is appended to this query.
            string sql1 = null;
            // A root node gets every active generic threshold of the resource. A node with a
            // parent adds a filter on para_name taken from o2 as it stands after the first loop.
            if (teeNode.Parent == null)
            {
                sql1 = string.Format("select perf_conf_active_threshold.resid,obj_id,para_name,dic_resperfindex.chfield ," +
                    "dic_resperfindex.perfdimension,physicalenfield from perf_conf_active_threshold,dic_resperfindex " +
                    "where perf_conf_active_threshold.resid =dic_resperfindex.resid and " +
                    "perf_conf_active_threshold.para_name =dic_resperfindex.physicalenfield and perf_conf_active_threshold.resid = '{0}' " +
                    " and obj_id is null", EscapeLiteral(o.Resid));
            }
            else
            {
                sql1 = string.Format("select perf_conf_active_threshold.resid,obj_id,para_name,dic_resperfindex.chfield ," +
                    "dic_resperfindex.perfdimension,physicalenfield from perf_conf_active_threshold,dic_resperfindex " +
                    "where perf_conf_active_threshold.resid =dic_resperfindex.resid and " +
                    "perf_conf_active_threshold.para_name =dic_resperfindex.physicalenfield and perf_conf_active_threshold.resid = '{0}' " +
                    " and obj_id is null and perf_conf_active_threshold.para_name='{1}' ", EscapeLiteral(o.Resid), EscapeLiteral(o2 == null ? null : o2.ParaEnfield));
            }
            // s is still null when no indicator was underlined, and then no exclusion is appended.
            if (s != null) sql1 += s;
            DataTable dtPerfIndex1 = oraAgent.ExeQuery(sql1);
            ObjectNode o3 = null;
            for (int i = 0; i < dtPerfIndex1.Rows.Count; i++)
            {
                o3 = new ObjectNode();
                o3.Resid = o.Resid;
                o3.ParaEnfield = dtPerfIndex1.Rows[i]["physicalenfield"].ToString();
                o3.ObjectName = dtPerfIndex1.Rows[i]["chfield"].ToString() + "(" + dtPerfIndex1.Rows[i]["perfdimension"].ToString() + ")";
                TreeNode tvn2 = new TreeNode(o3.ObjectName);
                tvn2.Tag = o3;
                // Every row of this query comes from the active table, so each node is underlined
                // and none is colored blue.
                tvn2.NodeFont = new Font("宋体", 9, FontStyle.Underline, GraphicsUnit.Point, (byte)(134));
                teeNode.Nodes.Add(tvn2);
            }
        }

        /// <summary>
        /// 初始化指定表的性能指标
        /// </summary>
        /// <param name="resid">指定表的资源ID</param>
        /// <param name="cb"></param>
        public void InitPerfParaCombo(string resid, ComboBoxEdit cb)
        {
            // Clearing first means the combo shows only this resource's indicators.
            cb.Properties.Items.Clear();
            // Each item shows "chfield(perfdimension)" and keeps physicalenfield as its Value.
            // That is the column the threshold tables match against para_name.
            string sql = string.Format("select physicalenfield,chfield,perfdimension from dic_resperfindex where resid = '{0}'",
              EscapeLiteral(resid));
            DataTable dRPI = oraAgent.ExeQuery(sql);
            for (int i = 0; i < dRPI.Rows.Count; i++)
            {
                ComboBoxItem cbi = new ComboBoxItem();
                cbi.Text = dRPI.Rows[i]["chfield"].ToString() + "(" + dRPI.Rows[i]["perfdimension"].ToString() + ")";
                cbi.Value = dRPI.Rows[i]["physicalenfield"].ToString();
                cb.Properties.Items.Add(cbi);
            }
        }

        /// <summary>
        /// 初始化指标趋平
        /// </summary>
        /// <param name="cb"></param>
        public void InitPerfTendup(ComboBoxEdit cb)
        {
            cb.Properties.Items.Clear();
            // string.Format with no arguments returns the text unchanged. All trend rows are
            // loaded, unfiltered, in the order the database returns them.
            string sql = string.Format("select tend_up_id,tend_up_name from perf_conf_threshold_trend ");
            DataTable dtTrend = oraAgent.ExeQuery(sql);
            for (int i = 0; i < dtTrend.Rows.Count; i++)
            {
                ComboBoxItem cbi = new ComboBoxItem();
                // The item shows the trend name and keeps its id as Value.
                cbi.Text = dtTrend.Rows[i]["tend_up_name"].ToString();
                cbi.Value = dtTrend.Rows[i]["tend_up_id"].ToString();
                cb.Properties.Items.Add(cbi);
            }
        }

        /// <summary>
        /// 判断指标是否已建阈值
        /// </summary>
        /// <param name="resid"></param>
        /// <param name="paraName"></param>
        /// <returns></returns>
        public bool IsHasThreshold(string resid, string paraName)
        {
            // Returns true when at least one generic threshold row, one without obj_id, exists for
            // this resource and indicator. Only the row count is used.
            string sql = "select resid from perf_conf_threshold where resid='" + EscapeLiteral(resid);
            sql += "' and para_name= '" + EscapeLiteral(paraName) + "' and (obj_id is null or obj_id = '')";
            DataTable dt = oraAgent.ExeQuery(sql);
            if (dt.Rows.Count > 0) return true;
            else return false;
        }
        /// <summary>
        /// 通过树得到着点击资源下的对象
        /// </summary>
        /// <param name="treeNode"></param>
        public void GetCollectionObj(TreeNode treeNode)
        {
            // Any exception, such as a failed query or a missing column, is written to the
            // console. The node keeps whatever children were added before the failure.
            try
            {
                /******************************得到点击资源下的对象*********************************/
                ObjectNode o = (ObjectNode)treeNode.Tag;
                // Top elements get an extra ip column and node text "name(ip)". Which resources
                // count as top elements is decided by ShareData.
                bool isTopElement = ShareData.Instance.IsTopElement(o.Resid);

                // This one Resid value skips the generic view query and loads its children from
                // conf_voip_vogateway through GetVoip.
                if (o.Resid != "01020221")
                {
                    // Without a view, a label column and a key column no object query can be
                    // built, so the node gets no children.
                    if (o.ViewSource != "" && o.ViewField != "" && o.PhysicalEnfield != "")
                    {
                        #region 查询条件
                        string sqlObjs;
                        // The view name is compared after ToLower, so the link view matches
                        // however its name is cased in the dictionary.
                        if (o.ViewSource.ToLower() == "view_conf_network_link")
                        {
                            /*******链路连接多个节点*********/
                            sqlObjs = "select distinct l." + o.PhysicalEnfield + ",l." + o.ViewField;
                            // For links, both endpoints must exist in view_global_obj, which is
                            // joined once as v for a_element_id and once as z for z_element_id.
                            // Rows whose endpoints are missing drop out.
                            sqlObjs += ",t.obj_id as hasThreshold from " + o.ViewSource + " l,view_global_obj v,view_global_obj z,";
                            sqlObjs += "perf_conf_threshold t where l.a_element_id = v.obj_id and l.z_element_id = z.obj_id ";
                            // (+) is Oracle outer-join syntax. Each object row is kept even
                            // without a matching perf_conf_threshold row, and in that case
                            // hasThreshold is NULL.
                            sqlObjs += " and t.obj_id(+)=l." + o.PhysicalEnfield;
                        }
                        else
                        {
                            /*************其他正常情况*************/
                            string strWhere = "";
                            // ConditionStr is added as raw SQL after "where 1=1", so it must be a
                            // predicate that is valid against alias a.
                            if (o.ConditionStr != "")
                            {
                                strWhere = " and " + o.ConditionStr;
                            }
                            // distinct merges the repeated rows that appear when one object has
                            // several threshold rows with the same obj_id.
                            sqlObjs = "select distinct a." + o.PhysicalEnfield + ",a." + o.ViewField;
                            if (isTopElement)
                            {
                                sqlObjs += ",a.ip";
                            }
                            sqlObjs += ",t.obj_id as hasThreshold from " + o.ViewSource + " a,perf_conf_threshold t" +
                                " where 1=1" + strWhere + " and t.obj_id(+)=a."+o.PhysicalEnfield;
                            // Children are sorted by the label column.
                            sqlObjs = sqlObjs + " order by " + o.ViewField;
                        }
                        #endregion
                        DataTable dtObjs = oraAgent.ExeQuery(sqlObjs);
                        for (int i = 0; i < dtObjs.Rows.Count; i++)
                        {
                            // Rows with an empty key or an empty label are skipped. DBNull also
                            // becomes "" through ToString, so NULL values are skipped as well.
                            if (dtObjs.Rows[i][o.PhysicalEnfield].ToString() != "" && dtObjs.Rows[i][o.ViewField].ToString() != "")
                            {
                                ObjectNode o2 = new ObjectNode();
                                o2.Resid = o.Resid;
                                // ObjectId is the key column value. GetLastLevelNode and
                                // GetSubObjS match child objects' parentfield against it.
                                o2.ObjectId = dtObjs.Rows[i][o.PhysicalEnfield].ToString();
                                o2.ObjectName = dtObjs.Rows[i][o.ViewField].ToString();
                                TreeNode tvn2;
                                if (isTopElement)
                                {
                                    o2.IP = dtObjs.Rows[i]["ip"].ToString();
                                    tvn2 = new TreeNode(o2.ObjectName + "(" + o2.IP + ")");
                                }
                                else
                                {
                                    tvn2 = new TreeNode(o2.ObjectName);
                                }
                                tvn2.Tag = o2;
                                treeNode.Nodes.Add(tvn2);

                                // Link objects get no placeholder and stay leaves. Every other
                                // object can be expanded to its sub-objects.
                                if (o.ViewSource.ToLower() != "view_conf_network_link") tvn2.Nodes.Add("loading...");

                                // Blue means at least one perf_conf_threshold row exists for this
                                // object. A NULL outer-join column reads as "" and leaves the node
                                // black.
                                if (dtObjs.Rows[i]["hasThreshold"].ToString() != "") tvn2.ForeColor = Color.Blue;
                                else tvn2.ForeColor = Color.Black;
                                /**********************已建阈值的对象采用下划线显示***********************/
                                if (o2.Resid != "" && o2.ObjectId != "")
                                {
                                    // A separate count against the active table for each object. A
                                    // non-zero count underlines the node independently of the blue
                                    // color, so a node can be blue, underlined, both or neither.
                                    string sql = "select count(*) from perf_conf_active_threshold t where t.resid='" + EscapeLiteral(o2.Resid) + "' and t.obj_id='" + EscapeLiteral(o2.ObjectId) + "'";
                                    DataTable dt = oraAgent.ExeQuery(sql);
                                    if (dt.Rows[0][0].ToString() != "0")
                                    {
                                        tvn2.NodeFont = new Font("宋体", 9, FontStyle.Underline, GraphicsUnit.Point, (byte)(134));
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    GetVoip(treeNode);
                }
            }
            catch (Exception e)
            {
                Console.Write(e.ToString());
            }
        }
        /// <summary>
        /// 通过树得到着点击资源下的对象的子资源下的对象
        /// </summary>
        /// <param name="treeNode"></param>
        public void GetLastLevelNode(TreeNode treeNode)
        {
            // Unlike GetCollectionObj, failures here are shown to the user in a message box.
            try
            {
                ObjectNode o = (ObjectNode)treeNode.Tag;
                // This Resid value goes to GetVoipPhone instead of the dictionary lookup.
                if (o.Resid != "01020223")
                {                //若为端口则不再往下找

                    string treeId = ConfigurationManager.AppSettings["SystemCode"] + "_perf_tree";
                    /******************************得到点击资源下的对象的子资源*********************************/
                    string physicalenfield = "";
                    string viewsource = "";
                    string viewfield = "";
                    string parentfield = "";
                    string noderesid = "";
                    // Finds the child resource types of the clicked node's type in this tree. For
                    // each child type it reads the view, the label column, the key column
                    // (iskey='Y') and parentfield, the column that points to the parent object.
                    string resSql = "select a.viewsource,a.viewfield,b.physicalenfield,c.noderesid,";
                    resSql += "c.parentfield from dic_resinfo a,dic_resdictionary b,dic_resrelation c";
                    resSql += " where c.parentresid='" + EscapeLiteral(o.Resid) + "' and treeid='" + EscapeLiteral(treeId);
                    resSql += "' and a.resid=c.noderesid and b.resid=c.noderesid and b.iskey='Y'";
                    DataTable dtRes = oraAgent.ExeQuery(resSql);
                    // Each child type is queried on its own, so one node can receive children of
                    // several types, in the order the dictionary rows come back.
                    for (int j = 0; j < dtRes.Rows.Count; j++)
                    {
                        physicalenfield = dtRes.Rows[j]["physicalenfield"].ToString();
                        viewsource = dtRes.Rows[j]["viewsource"].ToString();
                        viewfield = dtRes.Rows[j]["viewfield"].ToString();
                        parentfield = dtRes.Rows[j]["parentfield"].ToString();
                        noderesid = dtRes.Rows[j]["noderesid"].ToString();
                        // Child types that lack a view, a label column or a key column are
                        // skipped.
                        if (physicalenfield != "" && viewsource != "" && viewfield != "")
                        {
                            // Selects the objects of the child view whose parentfield equals the
                            // clicked object's ObjectId. parentfield, like the other column names,
                            // is inserted as SQL text.
                            string sql = "select distinct a." + physicalenfield + ",a." + viewfield;
                            sql += ",t.obj_id as hasThreshold from " + viewsource;
                            sql += " a,perf_conf_threshold t where a." + parentfield + "='";
                            sql += EscapeLiteral(o.ObjectId) + "' and t.obj_id(+)=a."+physicalenfield;
                            DataTable dtObjs = oraAgent.ExeQuery(sql);

                            for (int i = 0; i < dtObjs.Rows.Count; i++)
                            {
                                ObjectNode o2 = new ObjectNode();
                                // Children carry the child type's resid rather than the parent's,
                                // so expanding them looks up that type's own children.
                                o2.Resid = noderesid;
                                o2.ObjectId = dtObjs.Rows[i][physicalenfield].ToString();
                                o2.ObjectName = dtObjs.Rows[i][viewfield].ToString();
                                TreeNode tvn2 = new TreeNode(o2.ObjectName);
                                tvn2.Tag = o2;
                                // No placeholder is added, so these nodes are leaves in this tree.
                                treeNode.Nodes.Add(tvn2);

                                // Blue when a perf_conf_threshold row exists for the object, black
                                // otherwise.
                                if (dtObjs.Rows[i]["hasThreshold"] != System.DBNull.Value && dtObjs.Rows[i]["hasThreshold"].ToString() != "") tvn2.ForeColor = Color.Blue;
                                else tvn2.ForeColor = Color.Black;
                                /**********************已建阈值的对象采用下划线显示***********************/

                                if (o2.Resid != "" && o2.ObjectId != "")
                                {
                                    // Same active-threshold count as in GetCollectionObj, keyed by
                                    // the child's own resid and ObjectId.
                                    string sql1 = "select count(*) from perf_conf_active_threshold t where t.resid='" + EscapeLiteral(o2.Resid) + "' and t.obj_id='" + EscapeLiteral(o2.ObjectId) + "'";
                                    DataTable dt = oraAgent.ExeQuery(sql1);
                                    if (dt.Rows[0][0].ToString() != "0")
                                    {
                                        tvn2.NodeFont = new Font("宋体", 9, FontStyle.Underline, GraphicsUnit.Point, (byte)(134));
                                    }
                                }
                            }
                        }

                    }
                }
                else GetVoipPhone(treeNode);            //准备查询Voip话机，特殊处理
            }
            catch (Exception e)
            {

                // Only e.Message is shown. The tree keeps any children added before the error.
                MessageBox.Show(e.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
        /// <summary>
        /// 通过设备类型树获取下级类型
        /// </summary>
        /// <param name="treeNode"></param>
        private void GetVoip(TreeNode treeNode)
        {
            /*****************部分需要特殊处理的资源下的必要信息获得********************/
            ObjectNode o = (ObjectNode)treeNode.Tag;
            // Ignores the node's view settings and lists every gateway with model 'IPOffice',
            // ordered by ip. The clicked node only supplies the Resid that is copied to the
            // children.
            string sqlObjs = "select distinct a.id,a.user_label,a.subnetwork_id,a.ip,";
            sqlObjs += "t.obj_id as hasThreshold from conf_voip_vogateway a,perf_conf_threshold t";
            sqlObjs += " where model='IPOffice' and t.obj_id(+)=a.id order by ip";
            DataTable dtObjs = oraAgent.ExeQuery(sqlObjs);
            for (int i = 0; i < dtObjs.Rows.Count; i++)
            {
                if (dtObjs.Rows[i]["id"].ToString() != "" && dtObjs.Rows[i]["user_label"].ToString() != "")
                {
                    ObjectNode o2 = new ObjectNode();
                    o2.Resid = o.Resid;
                    o2.ObjectId = dtObjs.Rows[i]["id"].ToString();
                    o2.ObjectName = dtObjs.Rows[i]["user_label"].ToString();
                    o2.IP = dtObjs.Rows[i]["ip"].ToString();
                    // SubnetworkId is stored for GetVoipPhone, which lists the phones whose
                    // subnetwork_id equals it.
                    o2.SubnetworkId = dtObjs.Rows[i]["subnetwork_id"].ToString();
                    TreeNode tvn2 = new TreeNode(o2.ObjectName + "(" + o2.IP + ")");
                    tvn2.Tag = o2;
                    treeNode.Nodes.Add(tvn2);
                    // Gateways get a placeholder so they can be expanded to show their phones.
                    tvn2.Nodes.Add("loading...");
                    // Blue when any perf_conf_threshold row exists for the gateway id. No
                    // underline check is made here.
                    if (dtObjs.Rows[i]["hasThreshold"].ToString() != "") tvn2.ForeColor = Color.Blue;
                    else tvn2.ForeColor = Color.Black;
                }
            }
        }
        /// <summary>
        /// 通过设备类型树获取下级类型
        /// </summary>
        /// <param name="treeNode"></param>
        private void GetVoipPhone(TreeNode treeNode)
        {
            /*****************部分需要特殊处理的资源下的必要信息获得********************/
            ObjectNode o = (ObjectNode)treeNode.Tag;
            // Lists the 'IPPhone' rows of the same table in the clicked node's subnetwork. The
            // clicked node's ObjectNode must carry SubnetworkId, as set by GetVoip or
            // GetActiveVoip.
            string sqlObjs = "select distinct a.id,a.user_label,a.ip,t.obj_id as hasThreshold";
            sqlObjs += " from conf_voip_vogateway a,perf_conf_threshold t where";
            sqlObjs += " model='IPPhone' and subnetwork_id='" + EscapeLiteral(o.SubnetworkId) + "' and";
            sqlObjs += " t.obj_id(+)=a.id order by ip";
            DataTable dtObjs = oraAgent.ExeQuery(sqlObjs);
            for (int i = 0; i < dtObjs.Rows.Count; i++)
            {
                if (dtObjs.Rows[i]["id"].ToString() != "" && dtObjs.Rows[i]["user_label"].ToString() != "")
                {
                    ObjectNode o2 = new ObjectNode();
                    // Phones keep the parent's Resid and get no placeholder, so they are leaves.
                    o2.Resid = o.Resid;
                    o2.ObjectId = dtObjs.Rows[i]["id"].ToString();
                    o2.IP = dtObjs.Rows[i]["ip"].ToString();
                    o2.ObjectName = dtObjs.Rows[i]["user_label"].ToString();
                    TreeNode tvn2 = new TreeNode(o2.ObjectName + "(" + o2.IP + ")");
                    tvn2.Tag = o2;
                    treeNode.Nodes.Add(tvn2);
                    if (dtObjs.Rows[i]["hasThreshold"].ToString() != "") tvn2.ForeColor = Color.Blue;
                    else tvn2.ForeColor = Color.Black;
                }
            }
        }
        /// <summary>
        /// 由数字得到星期名称
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public string GetNum(string num)
        {
            // Maps "1" to Monday through "7" to Sunday. Any other text, including "0" or null,
            // matches no case and returns an empty string.
            string retValStr = "";
            switch (num)
            {
                case "1":
                    retValStr = "星期一";
                    break;
                case "2":
                    retValStr = "星期二";
                    break;
                case "3":
                    retValStr = "星期三";
                    break;
                case "4":
                    retValStr = "星期四";
                    break;
                case "5":
                    retValStr = "星期五";
                    break;
                case "6":
                    retValStr = "星期六";
                    break;
                case "7":
                    retValStr = "星期日";
                    break;
            }
            return retValStr;
        }
        //检查数据是否填写数字类型
        public bool check(string tbValue1, string tbValue2, string tbValue3, string tbValue4)
        {
            // The catch turns any exception raised while checking into false.
            try
            {

                // An empty field is allowed and skipped, so four empty strings return true. Only
                // non-empty fields must satisfy RalvitorRegex.IsNumber.
                if (tbValue1 != "")
                {
                    if (!RalvitorRegex.IsNumber(tbValue1))
                        return false;
                }
                if (tbValue2 != "")
                {
                    if (!RalvitorRegex.IsNumber(tbValue2))
                        return false;
                }
                if (tbValue3 != "")
                {
                    if (!RalvitorRegex.IsNumber(tbValue3))
                        return false;
                }
                if (tbValue4 != "")
                {
                    if (!RalvitorRegex.IsNumber(tbValue4))
                        return false;
                }
                return true;
            }
            catch (Exception)
            {

                return false;

            }

        }
        #region 性能门限值判断
        /// <summary>
        /// 门限大于
        /// </summary>
        /// <param name="tbValue1"></param>
        /// <param name="tbValue2"></param>
        /// <param name="tbValue3"></param>
        /// <param name="tbValue4"></param>
        /// <returns></returns>
        public bool Alarm_Large(string tbValue1, string tbValue2, string tbValue3, string tbValue4)
        {
            // Higher levels must hold strictly larger numbers: each filled field must be larger
            // than the next filled field below it. The eleven branches cover every combination of
            // two, three or four filled fields, and empty fields are skipped. For example,
            // "90","","70","50" passes because 90>70>50.
            if (tbValue1 == "" && tbValue2 != "" && tbValue3 != "" && tbValue4 != "")
            {
                // Equal neighbours also fail because the test is <=, so "","80","80","60" is
                // rejected.
                if (Convert.ToSingle(tbValue2) <= Convert.ToSingle(tbValue3) || Convert.ToSingle(tbValue3) <= Convert.ToSingle(tbValue4))
                {

                    // On failure the user sees the message and false is returned. Convert.ToSingle
                    // throws on text that is not a number, and this method has no catch, so that
                    // exception reaches the caller.
                    ObvarelMessageBox.Show( "请按照从上到下渐小的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

            }
            if (tbValue1 == "" && tbValue2 == "" && tbValue3 != "" && tbValue4 != "")
            {
                if (Convert.ToSingle(tbValue3) <= Convert.ToSingle(tbValue4))
                {
                    ObvarelMessageBox.Show( "请按照从上到下渐小的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            if (tbValue1 == "" && tbValue2 != "" && tbValue3 == "" && tbValue4 != "")
            {
                if (Convert.ToSingle(tbValue2) <= Convert.ToSingle(tbValue4))
                {
                    ObvarelMessageBox.Show( "请按照从上到下渐小的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            // Example: "90","","70","80" lands here. 90<=70 is false but 70<=80 is true, so the
            // input is rejected.
            if (tbValue1 != "" && tbValue2 == "" && tbValue3 != "" && tbValue4 != "")
            {
                if (Convert.ToSingle(tbValue1) <= Convert.ToSingle(tbValue3) || Convert.ToSingle(tbValue3) <= Convert.ToSingle(tbValue4))
                {
                    ObvarelMessageBox.Show( "请按照从上到下渐小的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

            }
            if (tbValue1 != "" && tbValue2 == "" && tbValue3 == "" && tbValue4 != "")
            {
                if (Convert.ToSingle(tbValue1) <= Convert.ToSingle(tbValue4))
                {
                    ObvarelMessageBox.Show( "请按照从上到下渐小的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            if (tbValue1 != "" && tbValue2 == "" && tbValue3 != "" && tbValue4 == "")
            {
                if (Convert.ToSingle(tbValue1) <= Convert.ToSingle(tbValue3))
                {
                    ObvarelMessageBox.Show( "请按照从上到下渐小的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            if (tbValue1 != "" && tbValue2 != "" && tbValue3 == "" && tbValue4 != "")
            {
                if (Convert.ToSingle(tbValue1) <= Convert.ToSingle(tbValue2) || Convert.ToSingle(tbValue2) <= Convert.ToSingle(tbValue4))
                {
                    ObvarelMessageBox.Show( "请按照从上到下渐小的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

            }
            if (tbValue1 != "" && tbValue2 != "" && tbValue3 == "" && tbValue4 == "")
            {
                if (Convert.ToSingle(tbValue1) <= Convert.ToSingle(tbValue2))
                {
                    ObvarelMessageBox.Show( "请按照从上到下渐小的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

            }
            if (tbValue1 == "" && tbValue2 != "" && tbValue3 != "" && tbValue4 == "")
            {
                if (Convert.ToSingle(tbValue2) <= Convert.ToSingle(tbValue3))
                {
                    ObvarelMessageBox.Show( "请按照从上到下渐小的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            if (tbValue1 != "" && tbValue2 != "" && tbValue3 != "" && tbValue4 == "")
            {
                if (Convert.ToSingle(tbValue1) <= Convert.ToSingle(tbValue2) || Convert.ToSingle(tbValue2) <= Convert.ToSingle(tbValue3))
                {
                    ObvarelMessageBox.Show( "请按照从上到下渐小的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            // With all four fields filled, 90,80,70,60 passes, while 90,80,85,60 fails at 80<=85.
            if (tbValue1 != "" && tbValue2 != "" && tbValue3 != "" && tbValue4 != "")
            {
                if (Convert.ToSingle(tbValue1) <= Convert.ToSingle(tbValue2) || Convert.ToSingle(tbValue2) <= Convert.ToSingle(tbValue3) || Convert.ToSingle(tbValue3) <= Convert.ToSingle(tbValue4))
                {
                    ObvarelMessageBox.Show( "请按照从上到下渐小的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            // Also reached when fewer than two fields are filled, because no branch applies to
            // that case.
            return true;
        }
        /// <summary>
        /// 门限小于
        /// </summary>
        /// <param name="tbValue1"></param>
        /// <param name="tbValue2"></param>
        /// <param name="tbValue3"></param>
        /// <param name="tbValue4"></param>
        /// <returns></returns>
        public bool Alarm_Small(string tbValue1, string tbValue2, string tbValue3, string tbValue4)
        {
            // Mirror of Alarm_Large for thresholds that alarm on low values: each filled field
            // must be strictly smaller than the next filled field below it, with equal values
            // rejected.
            try
            {
                if (tbValue1 == "" && tbValue2 != "" && tbValue3 != "" && tbValue4 != "")
                {
                    if (Convert.ToSingle(tbValue2) >= Convert.ToSingle(tbValue3) || Convert.ToSingle(tbValue3) >= Convert.ToSingle(tbValue4))
                    {

                        ObvarelMessageBox.Show( "请按照从上到下渐大的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                }
                if (tbValue1 == "" && tbValue2 == "" && tbValue3 != "" && tbValue4 != "")
                {
                    if (Convert.ToSingle(tbValue3) >= Convert.ToSingle(tbValue4))
                    {
                        ObvarelMessageBox.Show( "请按照从上到下渐大的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                if (tbValue1 == "" && tbValue2 != "" && tbValue3 == "" && tbValue4 != "")
                {
                    if (Convert.ToSingle(tbValue2) >= Convert.ToSingle(tbValue4))
                    {
                        ObvarelMessageBox.Show( "请按照从上到下渐大的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                if (tbValue1 != "" && tbValue2 == "" && tbValue3 != "" && tbValue4 != "")
                {
                    if (Convert.ToSingle(tbValue1) >= Convert.ToSingle(tbValue3) || Convert.ToSingle(tbValue3) >= Convert.ToSingle(tbValue4))
                    {
                        ObvarelMessageBox.Show( "请按照从上到下渐大的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                }
                if (tbValue1 != "" && tbValue2 == "" && tbValue3 == "" && tbValue4 != "")
                {
                    if (Convert.ToSingle(tbValue1) >= Convert.ToSingle(tbValue4))
                    {
                        ObvarelMessageBox.Show( "请按照从上到下渐大的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                if (tbValue1 != "" && tbValue2 == "" && tbValue3 != "" && tbValue4 == "")
                {
                    if (Convert.ToSingle(tbValue1) >= Convert.ToSingle(tbValue3))
                    {
                        ObvarelMessageBox.Show( "请按照从上到下渐大的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                // Example: "10","20","","15" lands here. 10>=20 is false but 20>=15 is true, so
                // the input is rejected.
                if (tbValue1 != "" && tbValue2 != "" && tbValue3 == "" && tbValue4 != "")
                {
                    if (Convert.ToSingle(tbValue1) >= Convert.ToSingle(tbValue2) || Convert.ToSingle(tbValue2) >= Convert.ToSingle(tbValue4))
                    {
                        ObvarelMessageBox.Show( "请按照从上到下渐大的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                }
                if (tbValue1 != "" && tbValue2 != "" && tbValue3 == "" && tbValue4 == "")
                {
                    if (Convert.ToSingle(tbValue1) >= Convert.ToSingle(tbValue2))
                    {
                        ObvarelMessageBox.Show( "请按照从上到下渐大的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                if (tbValue1 == "" && tbValue2 != "" && tbValue3 != "" && tbValue4 == "")
                {
                    if (Convert.ToSingle(tbValue2) >= Convert.ToSingle(tbValue3))
                    {
                        ObvarelMessageBox.Show( "请按照从上到下渐大的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                if (tbValue1 != "" && tbValue2 != "" && tbValue3 != "" && tbValue4 == "")
                {
                    if (Convert.ToSingle(tbValue1) >= Convert.ToSingle(tbValue2) || Convert.ToSingle(tbValue2) >= Convert.ToSingle(tbValue3))
                    {
                        ObvarelMessageBox.Show( "请按照从上到下渐大的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                // With all four fields filled, 10,20,30,40 passes, while 10,20,20,40 fails at
                // 20>=20.
                if (tbValue1 != "" && tbValue2 != "" && tbValue3 != "" && tbValue4 != "")
                {
                    if (Convert.ToSingle(tbValue1) >= Convert.ToSingle(tbValue2) || Convert.ToSingle(tbValue2) >= Convert.ToSingle(tbValue3) || Convert.ToSingle(tbValue3) >= Convert.ToSingle(tbValue4))
                    {
                        ObvarelMessageBox.Show( "请按照从上到下渐大的顺序填写门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                // Reached when every applicable branch passed, or when fewer than two fields are
                // filled.
                return true;
            }
            catch (Exception)
            {
                // Unlike Alarm_Large, a conversion failure is caught here and turned into false
                // without showing a message.
                return false;
            }
        }
        /// <summary>
        /// 检查门限一致
        /// </summary>
        /// <param name="levelValue"></param>
        /// <returns></returns>
        public bool checkAlarmValue(ArrayList levelValue)
        {

            // levelValue must hold items at indexes 0 to 3. The rule is that the filled levels
            // leave no empty level between them. Here, levels 0 and 2 both filled need level 1.
            if (levelValue[0].ToString() != "" && levelValue[2].ToString() != "")
            {
                // For example, ["5","","3",""] returns false here.
                if (levelValue[1].ToString() == "")
                {
                    return false;
                }
            }
            // Levels 1 and 3 both filled need level 2. For example, ["","5","","1"] returns false.
            if (levelValue[1].ToString() != "" && levelValue[3].ToString() != "")
            {
                if (levelValue[2].ToString() == "")
                {
                    return false;
                }
            }
            // When the outer pair is filled, both middle levels are required, so ["9","","","1"]
            // returns false. ["","5","4",""] passes all three checks.
            if (levelValue[0].ToString() != "" && levelValue[3].ToString() != "")
            {
                if (levelValue[1].ToString() == "" || levelValue[2].ToString() == "")
                {
                    return false;
                }
            }
            // Only gaps between filled levels are checked. The order of the values is not checked
            // here.
            return true;
        }
        #endregion

        /// <summary>
        /// 通过树得到着点击资源下的对象
        /// </summary>
        /// <param name="treeNode"></param>
        public void GetObjS(TreeNode treeNode)
        {
            // Same loading as GetCollectionObj, but it joins perf_conf_active_threshold and colors
            // each object from GetIsValid. No underline query is made.
            try
            {
                /******************************得到点击资源下的对象*********************************/
                ObjectNode o = (ObjectNode)treeNode.Tag;
                bool isTopElement = ShareData.Instance.IsTopElement(o.Resid);

                // This Resid value goes to GetActiveVoip, the active-threshold version of the
                // gateway list.
                if (o.Resid != "01020221")
                {
                    if (o.ViewSource != "" && o.ViewField != "" && o.PhysicalEnfield != "")
                    {
                        #region 查询条件
                        string sqlObjs;
                        if (o.ViewSource.ToLower() == "view_conf_network_link")
                        {
                            /*******链路连接多个节点*********/
                            sqlObjs = "select distinct l." + o.PhysicalEnfield + ",l." + o.ViewField;
                            sqlObjs += ",t.obj_id as hasThreshold from " + o.ViewSource + " l,view_global_obj v,view_global_obj z,";
                            // The link branch joins the active table but has no order by, so link
                            // children keep the order the database returns.
                            sqlObjs += "perf_conf_active_threshold t where l.a_element_id = v.obj_id and l.z_element_id = z.obj_id ";
                            sqlObjs += " and t.obj_id(+)=l." + o.PhysicalEnfield;
                        }
                        else
                        {
                            /*************其他正常情况*************/
                            string strWhere = "";
                            if (o.ConditionStr != "")
                            {
                                strWhere = " and " + o.ConditionStr;
                            }
                            sqlObjs = "select distinct a." + o.PhysicalEnfield + ",a." + o.ViewField;
                            if (isTopElement)
                            {
                                sqlObjs += ",a.ip";
                            }
                            sqlObjs += ",t.obj_id as hasThreshold from " + o.ViewSource + " a,perf_conf_active_threshold t" +
                                " where 1=1 " + strWhere + " and t.obj_id(+)=a." + o.PhysicalEnfield;
                            // Sorted by key and then by label, whereas GetCollectionObj sorts by
                            // label only.
                            sqlObjs = sqlObjs + " order by " + o.PhysicalEnfield + ",a." + o.ViewField;
                        }
                        #endregion
                        DataTable dtObjs = oraAgent.ExeQuery(sqlObjs);
                        for (int i = 0; i < dtObjs.Rows.Count; i++)
                        {
                            if (dtObjs.Rows[i][o.PhysicalEnfield].ToString() != "" && dtObjs.Rows[i][o.ViewField].ToString() != "")
                            {
                                ObjectNode o2 = new ObjectNode();
                                o2.Resid = o.Resid;
                                o2.ObjectId = dtObjs.Rows[i][o.PhysicalEnfield].ToString();
                                o2.ObjectName = dtObjs.Rows[i][o.ViewField].ToString();
                                // One extra query per object. "1" turns the node blue, while "0"
                                // or "" (no active threshold row) leaves it black.
                                o2.IsValid = GetIsValid(o2.Resid, o2.ObjectId);
                                TreeNode tvn2;
                                if (isTopElement)
                                {
                                    o2.IP = dtObjs.Rows[i]["ip"].ToString();
                                    tvn2 = new TreeNode(o2.ObjectName + "(" + o2.IP + ")");
                                }
                                else
                                {
                                    tvn2 = new TreeNode(o2.ObjectName);
                                }
                                tvn2.Tag = o2;
                                treeNode.Nodes.Add(tvn2);

                                if (o.ViewSource.ToLower() != "view_conf_network_link") tvn2.Nodes.Add("loading...");
                                if (o2.IsValid == "1") tvn2.ForeColor = Color.Blue;
                                else tvn2.ForeColor = Color.Black;
                            }
                        }
                    }
                }
                else
                {
                    GetActiveVoip(treeNode);
                }
            }
            catch (Exception e)
            {
                Console.Write(e.ToString());
            }
        }
        /// <summary>
        /// 通过树得到着点击资源下的对象的子资源下的对象
        /// </summary>
        /// <param name="treeNode"></param>
        public void GetSubObjS(TreeNode treeNode)
        {
            // Child-object loader like GetLastLevelNode, but colored through GetIsValid and
            // without the underline query.
            try
            {
                ObjectNode o = (ObjectNode)treeNode.Tag;
                if (o.Resid != "01020223")
                {                //若为端口则不再往下找

                    string treeId = ConfigurationManager.AppSettings["SystemCode"] + "_perf_tree";
                    /******************************得到点击资源下的对象的子资源*********************************/
                    string physicalenfield = "";
                    string viewsource = "";
                    string viewfield = "";
                    string parentfield = "";
                    string noderesid = "";
                    string resSql = "select a.viewsource,a.viewfield,b.physicalenfield,c.noderesid,";
                    resSql += "c.parentfield from dic_resinfo a,dic_resdictionary b,dic_resrelation c";
                    resSql += " where c.parentresid='" + EscapeLiteral(o.Resid) + "' and treeid='" + EscapeLiteral(treeId);
                    resSql += "' and a.resid=c.noderesid and b.resid=c.noderesid and b.iskey='Y'";
                    DataTable dtRes = oraAgent.ExeQuery(resSql);
                    for (int j = 0; j < dtRes.Rows.Count; j++)
                    {
                        physicalenfield = dtRes.Rows[j]["physicalenfield"].ToString();
                        viewsource = dtRes.Rows[j]["viewsource"].ToString();
                        viewfield = dtRes.Rows[j]["viewfield"].ToString();
                        parentfield = dtRes.Rows[j]["parentfield"].ToString();
                        noderesid = dtRes.Rows[j]["noderesid"].ToString();
                        if (physicalenfield != "" && viewsource != "" && viewfield != "")
                        {
                            string sql = "select distinct a." + physicalenfield + ",a." + viewfield;
                            sql += ",t.obj_id as hasThreshold from " + viewsource;
                            sql += " a,perf_conf_active_threshold t where a." + parentfield + "='";
                            // Children are sorted by key and then by label.
                            sql += EscapeLiteral(o.ObjectId) + "' and t.obj_id(+)=a."+physicalenfield+" order by a."+physicalenfield+",a."+viewfield;
                            DataTable dtObjs = oraAgent.ExeQuery(sql);

                            for (int i = 0; i < dtObjs.Rows.Count; i++)
                            {
                                ObjectNode o2 = new ObjectNode();
                                o2.Resid = noderesid;
                                o2.ObjectId = dtObjs.Rows[i][physicalenfield].ToString();
                                o2.ObjectName = dtObjs.Rows[i][viewfield].ToString();
                                // Blue only when the child's highest valid flag in the active
                                // table is 1.
                                o2.IsValid = GetIsValid(o2.Resid, o2.ObjectId);
                                TreeNode tvn2 = new TreeNode(o2.ObjectName);
                                tvn2.Tag = o2;
                                treeNode.Nodes.Add(tvn2);
                                if (o2.IsValid == "1") tvn2.ForeColor = Color.Blue;
                                else tvn2.ForeColor = Color.Black;
                            }
                        }

                    }
                }
                else GetActiveVoipPhone(treeNode);            //准备查询Voip话机，特殊处理
            }
            catch (Exception e)
            {

                MessageBox.Show(e.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
        /// <summary>
        /// 通过树得到着点击资源下的对象
        /// </summary>
        /// <param name="tv"></param>
        /// <param name="treeNode"></param>
        public void GetObjS(DevExpress.XtraTreeList.TreeList tv, DevExpress.XtraTreeList.Nodes.TreeListNode treeNode)
        {
            // TreeList version of GetObjS(TreeNode). It runs the same queries with both branches
            // ordered by label and then key, but sets no color: IsValid is only kept in the tag.
            try
            {
                /******************************得到点击资源下的对象*********************************/
                ObjectNode o = (ObjectNode)treeNode.Tag;
                bool isTopElement = ShareData.Instance.IsTopElement(o.Resid);

                if (o.Resid != "01020221")
                {
                    if (o.ViewSource != "" && o.ViewField != "" && o.PhysicalEnfield != "")
                    {
                        #region 查询条件
                        string sqlObjs;
                        if (o.ViewSource.ToLower() == "view_conf_network_link")
                        {
                            /*******链路连接多个节点*********/
                            sqlObjs = "select distinct l." + o.PhysicalEnfield + ",l." + o.ViewField;
                            sqlObjs += ",t.obj_id as hasThreshold from " + o.ViewSource + " l,view_global_obj v,view_global_obj z,";
                            sqlObjs += "perf_conf_active_threshold t where l.a_element_id = v.obj_id and l.z_element_id = z.obj_id ";
                            sqlObjs += " and t.obj_id(+)=l." + o.PhysicalEnfield;
                            // Here the link branch is ordered too, by label and then key.
                            sqlObjs = sqlObjs + " order by "+o.ViewField + "," + o.PhysicalEnfield;
                        }
                        else
                        {
                            /*************其他正常情况*************/
                            string strWhere = "";
                            if (o.ConditionStr != "")
                            {
                                strWhere = " and " + o.ConditionStr;
                            }
                            sqlObjs = "select distinct a." + o.PhysicalEnfield + ",a." + o.ViewField;
                            if (isTopElement)
                            {
                                sqlObjs += ",a.ip";
                            }
                            sqlObjs += ",t.obj_id as hasThreshold from " + o.ViewSource + " a,perf_conf_active_threshold t" +
                                " where 1=1" + strWhere + " and t.obj_id(+)=a." + o.PhysicalEnfield;
                            sqlObjs = sqlObjs + " order by a."+o.ViewField + "," + o.PhysicalEnfield;
                        }
                        #endregion
                        DataTable dtObjs = oraAgent.ExeQuery(sqlObjs);
                        for (int i = 0; i < dtObjs.Rows.Count; i++)
                        {
                            if (dtObjs.Rows[i][o.PhysicalEnfield].ToString() != "" && dtObjs.Rows[i][o.ViewField].ToString() != "")
                            {
                                ObjectNode o2 = new ObjectNode();
                                o2.Resid = o.Resid;
                                o2.ObjectId = dtObjs.Rows[i][o.PhysicalEnfield].ToString();
                                o2.ObjectName = dtObjs.Rows[i][o.ViewField].ToString();
                                o2.IsValid = GetIsValid(o2.Resid, o2.ObjectId);
                                string nodeText = null;
                                if (isTopElement)
                                {
                                    o2.IP = dtObjs.Rows[i]["ip"].ToString();
                                    nodeText = o2.ObjectName + "(" + o2.IP + ")";
                                }
                                else
                                {
                                    nodeText = o2.ObjectName;
                                }

                                // Passing treeNode as the parent appends the object under the
                                // expanded node.
                                DevExpress.XtraTreeList.Nodes.TreeListNode tn1 = tv.AppendNode(new object[] { nodeText }, treeNode);
                                tn1.Tag = o2;

                                // Link objects stay leaves. The others get a placeholder, passed
                                // as a plain string rather than an array.
                                if (o.ViewSource.ToLower() != "view_conf_network_link") tv.AppendNode("loading...", tn1);

                            }
                        }
                    }
                }
                else
                {
                    GetActiveVoip(tv, treeNode);
                }
            }
            catch (Exception e)
            {
                // Errors go to the console, as in the TreeView version.
                Console.Write(e.ToString());
            }
        }
        /// <summary>
        /// 通过树得到着点击资源下的对象的子资源下的对象
        /// </summary>
        /// <param name="tv"></param>
        /// <param name="treeNode"></param>
        public void GetSubObjS(DevExpress.XtraTreeList.TreeList tv, DevExpress.XtraTreeList.Nodes.TreeListNode treeNode)
        {
            // TreeList version of GetSubObjS(TreeNode). Children are sorted by label only and get
            // neither a color nor a placeholder.
            try
            {
                ObjectNode o = (ObjectNode)treeNode.Tag;
                if (o.Resid != "01020223")
                {                //若为端口则不再往下找

                    string treeId = ConfigurationManager.AppSettings["SystemCode"] + "_perf_tree";
                    /******************************得到点击资源下的对象的子资源*********************************/
                    string physicalenfield = "";
                    string viewsource = "";
                    string viewfield = "";
                    string parentfield = "";
                    string noderesid = "";
                    string resSql = "select a.viewsource,a.viewfield,b.physicalenfield,c.noderesid,";
                    resSql += "c.parentfield from dic_resinfo a,dic_resdictionary b,dic_resrelation c";
                    resSql += " where c.parentresid='" + EscapeLiteral(o.Resid) + "' and treeid='" + EscapeLiteral(treeId);
                    resSql += "' and a.resid=c.noderesid and b.resid=c.noderesid and b.iskey='Y'";
                    DataTable dtRes = oraAgent.ExeQuery(resSql);
                    for (int j = 0; j < dtRes.Rows.Count; j++)
                    {
                        physicalenfield = dtRes.Rows[j]["physicalenfield"].ToString();
                        viewsource = dtRes.Rows[j]["viewsource"].ToString();
                        viewfield = dtRes.Rows[j]["viewfield"].ToString();
                        parentfield = dtRes.Rows[j]["parentfield"].ToString();
                        noderesid = dtRes.Rows[j]["noderesid"].ToString();
                        if (physicalenfield != "" && viewsource != "" && viewfield != "")
                        {
                            string sql = "select distinct a." + physicalenfield + ",a." + viewfield;
                            sql += ",t.obj_id as hasThreshold from " + viewsource;
                            sql += " a,perf_conf_active_threshold t where a." + parentfield + "='";
                            sql += EscapeLiteral(o.ObjectId) + "' and t.obj_id(+)=a." + physicalenfield + " order by a."+viewfield;
                            DataTable dtObjs = oraAgent.ExeQuery(sql);

                            for (int i = 0; i < dtObjs.Rows.Count; i++)
                            {
                                ObjectNode o2 = new ObjectNode();
                                o2.Resid = noderesid;
                                o2.ObjectId = dtObjs.Rows[i][physicalenfield].ToString();
                                o2.ObjectName = dtObjs.Rows[i][viewfield].ToString();
                                o2.IsValid = GetIsValid(o2.Resid, o2.ObjectId);
                                DevExpress.XtraTreeList.Nodes.TreeListNode tn1 = tv.AppendNode(new object[] { o2.ObjectName }, treeNode);
                                tn1.Tag = o2;
                            }
                        }

                    }
                }
                else GetActiveVoipPhone(tv, treeNode);            //准备查询Voip话机，特殊处理
            }
            catch (Exception e)
            {
                // As in the TreeView version, only the message is shown and the children added so
                // far stay in the tree.
                MessageBox.Show(e.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
        /// <summary>
        /// 判断某对象阈值是否已建立
        /// </summary>
        /// <param name="resid"></param>
        /// <param name="objid"></param>
        /// <returns></returns>
        private string GetIsValid(string resid, string objid)
        {
            // max without group by always returns one row. When nothing matches it yields NULL,
            // which ToString turns into "". Rows with valid 0 and 1 give "1", only 0 gives "0",
            // and no rows give "". objid is upper-cased before the comparison, matching the
            // upper(b.id) join in the TreeList InitTreeview.
            string sql = "select max(t.valid) from perf_conf_active_threshold t where t.resid='" + EscapeLiteral(resid) + "' and t.obj_id='" + EscapeLiteral(objid.ToUpper()) + "'";
            DataTable dt = oraAgent.ExeQuery(sql);
            return dt.Rows[0][0].ToString();
        }
        /// <summary>
        /// 将值中的单引号转义后用于字符串常量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeLiteral(string value)
        {
            // Doubles each single quote so the value can sit inside '...' in SQL or in a DataTable
            // filter; for example, a'b becomes a''b. null stays null, and string concatenation
            // then inserts nothing, leaving ''.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 通过设备类型树获取下级类型
        /// </summary>
        /// <param name="tv"></param>
        /// <param name="treeNode"></param>
        private void GetActiveVoip(DevExpress.XtraTreeList.TreeList tv, DevExpress.XtraTreeList.Nodes.TreeListNode treeNode)
        {
            /*****************部分需要特殊处理的资源下的必要信息获得********************/
            if (treeNode == null || treeNode.Tag == null) return;
            // The method returns before this point, adding nothing, when the node or its tag is
            // missing. The TreeView overloads make no such check.
            ObjectNode o = (ObjectNode)treeNode.Tag;
            // Same gateway list as GetVoip, but joined to the active table. IsValid comes from
            // GetIsValid and, in this TreeList version, is not turned into a color.
            string sqlObjs = "select distinct a.id,a.user_label,a.subnetwork_id,a.ip,";
            sqlObjs += "t.obj_id as hasThreshold from conf_voip_vogateway a,perf_conf_active_threshold t";
            sqlObjs += " where model='IPOffice' and t.obj_id(+)=a.id order by ip";
            DataTable dtObjs = oraAgent.ExeQuery(sqlObjs);
            for (int i = 0; i < dtObjs.Rows.Count; i++)
            {
                if (dtObjs.Rows[i]["id"].ToString() != "" && dtObjs.Rows[i]["user_label"].ToString() != "")
                {
                    ObjectNode o2 = new ObjectNode();
                    o2.Resid = o.Resid;
                    o2.ObjectId = dtObjs.Rows[i]["id"].ToString();
                    o2.ObjectName = dtObjs.Rows[i]["user_label"].ToString();
                    o2.IP = dtObjs.Rows[i]["ip"].ToString();
                    o2.SubnetworkId = dtObjs.Rows[i]["subnetwork_id"].ToString();
                    o2.IsValid = GetIsValid(o2.Resid, o2.ObjectId);
                    string nodeText=o2.ObjectName + "(" + o2.IP + ")";
                    DevExpress.XtraTreeList.Nodes.TreeListNode tn1 = tv.AppendNode(new object[] { nodeText }, treeNode);
                    tn1.Tag = o2;
                    // Gateways get a placeholder so their phones can be loaded when they are
                    // expanded.
                    tv.AppendNode(new object[] { "loading..." }, tn1);
                }
            }
        }
        /// <summary>
        /// 通过设备类型树获取下级类型
        /// </summary>
        /// <param name="tv"></param>
        /// <param name="treeNode"></param>
        private void GetActiveVoipPhone(DevExpress.XtraTreeList.TreeList tv, DevExpress.XtraTreeList.Nodes.TreeListNode treeNode)
        {
            /*****************部分需要特殊处理的资源下的必要信息获得********************/
            if (treeNode == null || treeNode.Tag == null) return;
            ObjectNode o = (ObjectNode)treeNode.Tag;
            // Phones in the clicked gateway's subnetwork, added as TreeList leaves with IsValid in
            // the tag and no color.
            string sqlObjs = "select distinct a.id,a.user_label,a.ip,t.obj_id as hasThreshold";
            sqlObjs += " from conf_voip_vogateway a,perf_conf_active_threshold t where";
            sqlObjs += " model='IPPhone' and subnetwork_id='" + EscapeLiteral(o.SubnetworkId) + "' and";
            sqlObjs += " t.obj_id(+)=a.id order by ip";
            DataTable dtObjs = oraAgent.ExeQuery(sqlObjs);
            for (int i = 0; i < dtObjs.Rows.Count; i++)
            {
                if (dtObjs.Rows[i]["id"].ToString() != "" && dtObjs.Rows[i]["user_label"].ToString() != "")
                {
                    ObjectNode o2 = new ObjectNode();
                    o2.Resid = o.Resid;
                    o2.ObjectId = dtObjs.Rows[i]["id"].ToString();
                    o2.IP = dtObjs.Rows[i]["ip"].ToString();
                    o2.ObjectName = dtObjs.Rows[i]["user_label"].ToString();
                    o2.IsValid = GetIsValid(o2.Resid, o2.ObjectId);
                    string nodeText = o2.ObjectName + "(" + o2.IP + ")";
                    DevExpress.XtraTreeList.Nodes.TreeListNode tn1 = tv.AppendNode(new object[] { nodeText }, treeNode);
                    tn1.Tag = o2;
                }
            }
        }
        /// <summary>
        /// 通过设备类型树获取下级类型
        /// </summary>
        /// <param name="treeNode"></param>
        private void GetActiveVoip(TreeNode treeNode)
        {
            /*****************部分需要特殊处理的资源下的必要信息获得********************/
            ObjectNode o = (ObjectNode)treeNode.Tag;
            // TreeView gateway list colored from GetIsValid, with a placeholder so each gateway
            // can be expanded to show its phones.
            string sqlObjs = "select distinct a.id,a.user_label,a.subnetwork_id,a.ip,";
            sqlObjs += "t.obj_id as hasThreshold from conf_voip_vogateway a,perf_conf_active_threshold t";
            sqlObjs += " where model='IPOffice' and t.obj_id(+)=a.id order by ip";
            DataTable dtObjs = oraAgent.ExeQuery(sqlObjs);
            for (int i = 0; i < dtObjs.Rows.Count; i++)
            {
                if (dtObjs.Rows[i]["id"].ToString() != "" && dtObjs.Rows[i]["user_label"].ToString() != "")
                {
                    ObjectNode o2 = new ObjectNode();
                    o2.Resid = o.Resid;
                    o2.ObjectId = dtObjs.Rows[i]["id"].ToString();
                    o2.ObjectName = dtObjs.Rows[i]["user_label"].ToString();
                    o2.IP = dtObjs.Rows[i]["ip"].ToString();
                    o2.SubnetworkId = dtObjs.Rows[i]["subnetwork_id"].ToString();
                    // One active-threshold query per gateway. Only "1" makes the node blue.
                    o2.IsValid = GetIsValid(o2.Resid, o2.ObjectId);
                    TreeNode tn1 = new TreeNode(o2.ObjectName + "(" + o2.IP + ")");
                    tn1.Tag = o2;
                    treeNode.Nodes.Add(tn1);
                    tn1.Nodes.Add("loading...");
                    if (o2.IsValid == "1") tn1.ForeColor = Color.Blue;
                    else tn1.ForeColor = Color.Black;
                }
            }
        }
        /// <summary>
        /// 通过设备类型树获取下级类型
        /// </summary>
        /// <param name="treeNode"></param>
        private  void GetActiveVoipPhone(TreeNode treeNode)
        {
            /*****************部分需要特殊处理的资源下的必要信息获得********************/
            ObjectNode o = (ObjectNode)treeNode.Tag;
            // Phones in the clicked gateway's subnetwork, colored from GetIsValid and added as
            // leaves. The tag must carry SubnetworkId from a gateway node.
            string sqlObjs = "select distinct a.id,a.user_label,a.ip,t.obj_id as hasThreshold";
            sqlObjs += " from conf_voip_vogateway a,perf_conf_active_threshold t where";
            sqlObjs += " model='IPPhone' and subnetwork_id='" + EscapeLiteral(o.SubnetworkId) + "' and";
            sqlObjs += " t.obj_id(+)=a.id order by ip";
            DataTable dtObjs = oraAgent.ExeQuery(sqlObjs);
            for (int i = 0; i < dtObjs.Rows.Count; i++)
            {
                if (dtObjs.Rows[i]["id"].ToString() != "" && dtObjs.Rows[i]["user_label"].ToString() != "")
                {
                    ObjectNode o2 = new ObjectNode();
                    o2.Resid = o.Resid;
                    o2.ObjectId = dtObjs.Rows[i]["id"].ToString();
                    o2.IP = dtObjs.Rows[i]["ip"].ToString();
                    o2.ObjectName = dtObjs.Rows[i]["user_label"].ToString();
                    o2.IsValid = GetIsValid(o2.Resid, o2.ObjectId);
                    TreeNode tn1 = new TreeNode(o2.ObjectName + "(" + o2.IP + ")");
                    tn1.Tag = o2;
                    treeNode.Nodes.Add(tn1);
                    if (o2.IsValid == "1") tn1.ForeColor = Color.Blue;
                    else tn1.ForeColor = Color.Black;
                }
            }
        }
    }
}
