// The plug-in's performance collection task and its objects (perf_task, perf_task_info), written from their callers.
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using ObvarelCommonSupport;

namespace TelvaTor.PerfCollectTask
{
    /// <summary>
    /// 性能采集对象
    /// </summary>
    public class PerfCollectObjEntry
    {
        public string ObjID { get; set; }
        public string ResID { get; set; }
        public string UserLabel { get; set; }
    }

    /// <summary>
    /// 性能采集任务实体类。IsTemplate and IsAvailable take the stored codes (isTemplet "1" = by object,
    /// isvalid 0 = enabled) or the labels, and always give the labels. Objects is resid → (objID → PerfCollectObjEntry),
    /// loaded from perf_task_info on first read; SaveTask also takes the flat objID → entry shape FrmTaskSetting fills.
    /// </summary>
    public class PerfCollectTaskEntry
    {
        private const string TextByObject = "按对象采集";
        private const string TextEnabled = "启用";
        /// <summary>
        /// Stored codes: isTemplet "0" means by type and "1" by object. isValid "1" means disabled
        /// and "0" enabled. A new entry therefore starts as by type and disabled.
        /// </summary>
        private string isTemplet = "0";
        private string isValid = "1";
        /// <summary>
        /// Null means not loaded yet. Clear sets an empty table, and SaveTask resets it to null.
        /// </summary>
        private Hashtable objects;

        /// <summary>
        /// Reads ClsGeneralInterface.DbAgent on every access; the agent is not kept in this class.
        /// </summary>
        private static IDBAgent DBAgent
        {
            get { return ClsGeneralInterface.DbAgent; }
        }

        public string TaskID { get; set; } = "";
        public string TaskName { get; set; } = "";
        public string CollectMode { get; set; } = "";
        public string CollectPort { get; set; } = "";
        public string Period { get; set; } = "";
        public string PeriodUnit { get; set; } = "";
        public string ResID { get; set; } = "";
        public string ServerIP { get; set; } = "";

        public string IsTemplate
        {
            get { return isTemplet == "1" ? TextByObject : "按类型采集"; }
            // "1" or "按对象采集" gives "1". Anything else, including "0", "按类型采集" or null, gives "0".
            set { isTemplet = (value == "1" || value == TextByObject) ? "1" : "0"; }
        }

        public string IsAvailable
        {
            get { return isValid == "0" ? TextEnabled : "禁用"; }
            // "0" or "启用" gives "0" (enabled). Any other value, null included, gives "1"
            // (disabled).
            set { isValid = (value == "0" || value == TextEnabled) ? "0" : "1"; }
        }

        public string ResName
        {
            get { return GetNameByResID(ResID); }
        }

        public Hashtable Objects
        {
            // Loads from perf_task_info only while objects is null. After Clear it stays an empty
            // table until SaveTask resets it.
            get
            {
                if (objects == null) GetAllCollectObj();
                return objects;
            }
        }

        public string GetTaskName() { return TaskName; }

        public string GetTaskName(string displayName) { return displayName; }

        public void SetTaskName(string displayName) { TaskName = displayName; }

        /// <summary>
        /// true when no task has this name yet.
        /// </summary>
        public bool CheckRepeat(string taskName)
        {
            // Exact match on task_name across all tasks, this one included. A count of 0 gives
            // true.
            DataTable dt = DBAgent.ExeQuery("select count(*) from perf_task where task_name = :task_name",
                new string[] { "task_name" }, new string[] { taskName });
            return Convert.ToInt32(dt.Rows[0][0]) == 0;
        }

        /// <summary>
        /// Empties the objects and the type before the form refills them; TaskID stays, so an edit updates the same task.
        /// </summary>
        public void Clear()
        {
            // An empty table rather than null, so reading Objects while the form refills it does
            // not load the stored rows back in.
            objects = new Hashtable();
            ResID = "";
        }

        /// <summary>
        /// Inserts (new id, disabled) or updates perf_task and replaces the task's perf_task_info rows.
        /// </summary>
        public bool SaveTask()
        {
            try
            {
                // An empty TaskID means a new task. Its id is max(task_id) + 1, which is 1 on an
                // empty table through nvl. It is inserted with isvalid 1 (disabled). The update
                // statement leaves isvalid as it is.
                string taskId = TaskID;
                string sql = "update perf_task set task_name = :task_name, collect_mode = :collect_mode, collect_port = :collect_port, period = :period, "
                    + "period_unit = :period_unit, resid = :resid, isTemplet = :istemplet, server_ip = :server_ip where task_id = :task_id";
                if (taskId == "")
                {
                    taskId = DBAgent.ExeQuery("select nvl(max(task_id), 0) + 1 from perf_task").Rows[0][0].ToString();
                    sql = "insert into perf_task (task_id, task_name, collect_mode, collect_port, period, period_unit, resid, isTemplet, isvalid, server_ip) "
                        + "values (:task_id, :task_name, :collect_mode, :collect_port, :period, :period_unit, :resid, :istemplet, 1, :server_ip)";
                }
                // names and values line up by position. CollectPort and ResID are stored as null
                // when blank.
                string[] names = { "task_id", "task_name", "collect_mode", "collect_port", "period", "period_unit", "resid", "istemplet", "server_ip" };
                string[] values = { taskId, TaskName, CollectMode, NullIfEmpty(CollectPort), Period, PeriodUnit, NullIfEmpty(ResID), isTemplet, ServerIP };
                // When no row is written, this returns before perf_task_info is touched. TaskID is
                // assigned only after a successful write, so a failed insert leaves the entry new.
                if (DBAgent.ExeNonQuery(sql, names, values) <= 0) return false;
                TaskID = taskId;

                string[] idName = { "task_id" };
                // The task's object rows are replaced as a whole: all old rows are deleted, then
                // one row is inserted per entry that AllObjects finds in either shape of Objects.
                DBAgent.ExeNonQuery("delete from perf_task_info where task_id = :task_id", idName, new string[] { taskId });
                foreach (PerfCollectObjEntry obj in AllObjects(Objects))
                {
                    DBAgent.ExeNonQuery("insert into perf_task_info (task_id, obj_id, resid) values (:task_id, :obj_id, :resid)",
                        new string[] { "task_id", "obj_id", "resid" }, new string[] { taskId, obj.ObjID, obj.ResID });
                }
                // Read back in the nested shape on next use.
                objects = null;
                return true;
            }
            catch (Exception e)
            {
                Debug.Write(e.ToString());
                return false;
            }
        }

        public bool DelTask()
        {
            try
            {
                string[] idName = { "task_id" };
                string[] id = { TaskID };
                // Object rows go first, then the task. The result reflects only whether the
                // perf_task row was deleted.
                DBAgent.ExeNonQuery("delete from perf_task_info where task_id = :task_id", idName, id);
                return DBAgent.ExeNonQuery("delete from perf_task where task_id = :task_id", idName, id) > 0;
            }
            catch (Exception e)
            {
                Debug.Write(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Enabled is stored as isvalid 0.
        /// </summary>
        public bool SetAvilable(string taskId, bool enable)
        {
            try
            {
                // Enabling stores "0" and disabling stores "1". The field changes only after the
                // row is updated, so the entry matches the stored state.
                string code = enable ? "0" : "1";
                if (DBAgent.ExeNonQuery("update perf_task set isvalid = :isvalid where task_id = :task_id",
                    new string[] { "isvalid", "task_id" }, new string[] { code, taskId }) <= 0) return false;
                isValid = code;
                return true;
            }
            catch (Exception e)
            {
                Debug.Write(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// 1: no other enabled task collects the same objects (by object) or the same type (by type);
        /// 0: conflictTaskName does; -1: the query failed.
        /// </summary>
        public int CheckAvilable(out string conflictTaskName)
        {
            conflictTaskName = "";
            try
            {
                DataTable dt;
                // By object: other enabled tasks that share any obj_id with this task's stored
                // perf_task_info rows. Objects not yet saved are not compared, so SaveTask must
                // run before this check.
                if (isTemplet == "1")
                {
                    dt = DBAgent.ExeQuery("select distinct t.task_name from perf_task t, perf_task_info i where t.task_id = i.task_id and t.isvalid = 0 "
                        + "and t.task_id <> :task_id and i.obj_id in (select obj_id from perf_task_info where task_id = :task_id)",
                        new string[] { "task_id" }, new string[] { TaskID });
                }
                else
                {
                    // By type: only other enabled by-type tasks with the same resid are compared.
                    // By-object tasks are not.
                    dt = DBAgent.ExeQuery("select task_name from perf_task where isvalid = 0 and task_id <> :task_id and isTemplet = '0' and resid = :resid",
                        new string[] { "task_id", "resid" }, new string[] { TaskID, ResID });
                }
                if (dt.Rows.Count == 0) return 1;
                // Only the first conflicting task name is reported.
                conflictTaskName = dt.Rows[0][0].ToString();
                return 0;
            }
            catch (Exception e)
            {
                Debug.Write(e.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Loads Objects as resid → (objID → PerfCollectObjEntry) from perf_task_info.
        /// </summary>
        public void GetAllCollectObj()
        {
            // objects is reset before the query. A new task (TaskID "") or a failed query leaves
            // an empty table that Objects does not retry.
            objects = new Hashtable();
            if (TaskID == "") return;
            try
            {
                // The left join keeps objects missing from view_global_obj. resid falls back to
                // the view's obj_class and the label to the obj_id. With neither a stored resid
                // nor a view row, ResID reads "".
                DataTable dt = DBAgent.ExeQuery("select i.obj_id, nvl(i.resid, v.obj_class) resid, nvl(v.obj_user_label, i.obj_id) user_label "
                    + "from perf_task_info i left join view_global_obj v on v.obj_id = i.obj_id where i.task_id = :task_id",
                    new string[] { "task_id" }, new string[] { TaskID });
                foreach (DataRow dr in dt.Rows)
                {
                    PerfCollectObjEntry obj = new PerfCollectObjEntry();
                    obj.ObjID = dr["obj_id"].ToString();
                    obj.ResID = dr["resid"].ToString();
                    obj.UserLabel = dr["user_label"].ToString();
                    // The inner table is created by the first object of each resid. A repeated
                    // obj_id under the same resid keeps the last row.
                    Hashtable ht = objects[obj.ResID] as Hashtable;
                    if (ht == null) objects[obj.ResID] = ht = new Hashtable();
                    ht[obj.ObjID] = obj;
                }
            }
            catch (Exception e)
            {
                Debug.Write(e.ToString());
            }
        }

        public bool Contains(string resId, string objId)
        {
            // Reading Objects may load it first. An unknown resid gives false.
            Hashtable ht = Objects[resId] as Hashtable;
            return ht != null && ht.Contains(objId);
        }

        public string GetNameByResID(string resId)
        {
            return CommonClass.GetResName(resId);
        }

        /// <summary>
        /// 当前系统的性能资源类型：Text 名称，Value resid。
        /// </summary>
        public ComboBoxItem[] GetCurSysResID()
        {
            // Example: SystemCode "abc" selects treeid "abc_perf_tree". Items keep the nodeserial,
            // noderesid order.
            DataRow[] drs = ShareData.Instance.DtDicResRelation.Select(
                string.Format("treeid='{0}_perf_tree'", ClsCommonVar.SystemCode), "nodeserial asc,noderesid asc");
            ComboBoxItem[] items = new ComboBoxItem[drs.Length];
            for (int i = 0; i < drs.Length; i++)
            {
                items[i] = new ComboBoxItem();
                items[i].Text = drs[i]["nodelabel"].ToString();
                items[i].Value = drs[i]["noderesid"].ToString();
            }
            return items;
        }

        /// <summary>
        /// 指定类型的对象：Text 名称，Value obj_id。
        /// </summary>
        public ComboBoxItem[] GetObjByResID(string resId)
        {
            DataTable dt = DBAgent.ExeQuery("select obj_id, obj_user_label from view_global_obj where obj_class = :resid order by obj_user_label",
                new string[] { "resid" }, new string[] { resId });
            ComboBoxItem[] items = new ComboBoxItem[dt.Rows.Count];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = new ComboBoxItem();
                items[i].Text = dt.Rows[i]["obj_user_label"].ToString();
                items[i].Value = dt.Rows[i]["obj_id"].ToString();
            }
            return items;
        }

        /// <summary>
        /// Devices whose address lies in the address ranges assigned to the topology node (ip_assign_dept).
        /// </summary>
        public DataTable GetEquipsByNodeId(string nodeId)
        {
            // Both range ends count (between). distinct lists a device once even when it falls in
            // several ranges of the node.
            return DBAgent.ExeQuery("select distinct v.obj_class, v.obj_id from view_global_obj v, ip_assign_dept d where d.node_id = :node_id "
                + "and ip_toint(v.ip) between ip_toint(d.start_ip) and ip_toint(d.end_ip) order by v.obj_class",
                new string[] { "node_id" }, new string[] { nodeId });
        }

        private static string NullIfEmpty(string value)
        {
            // Only "" is mapped. null passes through unchanged.
            return value == "" ? null : value;
        }

        /// <summary>
        /// The objects of either shape of Objects.
        /// </summary>
        private static ArrayList AllObjects(Hashtable ht)
        {
            // Recurses into Hashtable values, so the nested shape yields the entries of every
            // inner table, while the flat shape adds its values directly. Every non-Hashtable
            // value is added as is, and SaveTask casts each one to PerfCollectObjEntry. The order
            // follows Hashtable enumeration.
            ArrayList list = new ArrayList();
            foreach (DictionaryEntry de in ht)
            {
                if (de.Value is Hashtable) list.AddRange(AllObjects((Hashtable)de.Value));
                else list.Add(de.Value);
            }
            return list;
        }
    }
}
