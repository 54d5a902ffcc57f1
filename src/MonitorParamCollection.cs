/*
 * Holds the state for one performance query (a resource ID, the indicator entries loaded for it
 * and the objects the caller picked) and turns it into SQL text. A caller sets the resource with
 * SetResid, loads indicators with FillPerfEntry, which also fixes the table name, adds objects
 * with AddObject and marks entries Selected. It then asks GetPerfSearchSql or GetRealPerfSearchSql
 * for the query. GetCollectCircle reads the collection period through Pub._DBAgent. The SQL
 * builders and FillPerfEntry report failure by returning false and keeping a message for
 * GetLastError.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using MetarCommonSupport;

namespace TelvaTor
{
    public class MonitorParamCollection
    {
        private string strTableName;
        private Hashtable hsPerfEntry;       // 被选中性能列表
        /// <summary>
        /// Keys are object IDs and values are names; GetCollectCircle and both SQL builders read
        /// only the keys.
        /// </summary>
        private Hashtable hsSelObject;          // 被选中网元列表
        private string strResid;                // 已选择的资源ID
        private string strError;                // 数据管理器返回的错误信息
        /// <summary>
        /// Set only by GetPerfSearchSql and never initialised in the constructor, so it is null
        /// until that method succeeds.
        /// </summary>
        public string strActiveThresholdPer;			// 性能阈值SQL

        /// <summary>
        /// 获取全部性能指标列表，以性能指标名称为主键
        /// </summary>
        public Hashtable PerfEntrys
        {
            get { return hsPerfEntry; }
        }

        /// <summary>
        /// 获取性能指标的表名
        /// </summary>
        public string TableName
        {
            get { return strTableName; }
        }

        /// <summary>
        /// 获取用户选中的网元ID
        /// </summary>
        public Hashtable SelectedObjList
        {
            get { return hsSelObject; }
        }

        public MonitorParamCollection()
        {
            strError = "";
            strTableName = "";
            hsPerfEntry = new Hashtable();
            hsSelObject = new Hashtable();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // A null value becomes an empty string, so the quoted literal it is placed in becomes
            // ''.
            if (value == null)
            {
                return "";
            }
            // Doubling each quote keeps the value inside one SQL literal, e.g. O'Brien becomes
            // O''Brien.
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 获取数据管理器返回的上一条错误
        /// </summary>
        /// <returns></returns>
        public string GetLastError()
        {
            return strError;
        }

        /// <summary>
        /// 清除用户选择的性能指标对象
        /// </summary>
        public void CleaarAllObject()
        {
            hsSelObject.Clear();
        }

        /// <summary>
        /// 查询当前资源性能采集周期，以分钟为单位
        /// </summary>
        public int GetCollectCircle()
        {
            // Default of 5 minutes, returned when there is no object or resource, no matching task
            // row, or an unrecognised unit.
            int nCircle = 5;

            if (hsSelObject == null || strResid == null)
            {
                return nCircle;
            }
            //取第一个对象，认为该对象采集周期有效，其余都无效
            string sql = "";
            string objId = "";
            // Hashtable enumeration order is not defined, so "first" is whichever key the table
            // yields first, not the first one added.
            foreach (DictionaryEntry de in hsSelObject)
            {
                // The key is upper-cased before the prefix is removed, so a key "obj_id='ne1'"
                // becomes NE1; the ID itself is upper-cased too.
                objId = de.Key.ToString().ToUpper().Replace("OBJ_ID=", "").Replace("'", "");
                break;
            }
            if (objId == "")
            {
                return nCircle;
            }

            // First try the task linked to this object; only if no valid row comes back does the
            // fallback below look up tasks by resource ID.
            sql += "select  b.period, b.period_unit ";
            sql += "from perf_task_info a, perf_task b ";
            sql += "where obj_id = '" + objId + "' ";
            sql += "AND a.task_id = b.task_id AND b.isvalid = 0 ";

            DataTable dt = Pub._DBAgent.ExeQuery(sql);
            if (dt.Rows.Count != 0)
            {
                // Units are minutes, hours or days, converted to minutes: 2 hours gives 120 and 1
                // day gives 1440. int.Parse throws on a non-integer period, and nothing here
                // catches it.
                switch (dt.Rows[0]["period_unit"].ToString())
                {
                    case "分钟":
                        nCircle = int.Parse(dt.Rows[0]["period"].ToString());
                        break;
                    case "小时":
                        nCircle = int.Parse(dt.Rows[0]["period"].ToString()) * 60;
                        break;
                    case "天":
                        nCircle = int.Parse(dt.Rows[0]["period"].ToString()) * 60 * 24;
                        break;
                    default:
                        break;
                }
                return nCircle;
            }
            else
            {
                // Fallback query by resource, converted with the same unit rules as above.
                sql = "";
                sql += "select  b.period, b.period_unit ";
                sql += "from perf_task b where b.resid = '" + EscapeSql(strResid) + "' ";
                sql += "AND b.isvalid = 0 ";

                dt = Pub._DBAgent.ExeQuery(sql);
                if (dt.Rows.Count != 0)
                {
                    switch (dt.Rows[0]["period_unit"].ToString())
                    {
                        case "分钟":
                            nCircle = int.Parse(dt.Rows[0]["period"].ToString());
                            break;
                        case "小时":
                            nCircle = int.Parse(dt.Rows[0]["period"].ToString()) * 60;
                            break;
                        case "天":
                            nCircle = int.Parse(dt.Rows[0]["period"].ToString()) * 60 * 24;
                            break;
                        default:
                            break;
                    }
                    return nCircle;
                }
                else
                {
                    return nCircle;
                }
            }
        }

        /// <summary>
        /// 设置要查询性能的对象
        /// </summary>
        public void AddObject(string strObjectId, string strObjectName)
        {
            // Hashtable.Add throws ArgumentException on a duplicate ID and ArgumentNullException
            // on a null ID.
            hsSelObject.Add(strObjectId, strObjectName);
        }

        /// <summary>
        /// 设置指定的性能资源ID
        /// </summary>
        /// <param name="strResid">资源ID</param>
        public void SetResid(string strResid)
        {
            this.strResid = strResid;
        }

        /// <summary>
        /// 获取设置的性能资源ID
        /// </summary>
        /// <returns></returns>
        public string GetResid()
        {
            return strResid;
        }

        /// <summary>
        /// 清除当前的性能指标列表
        /// </summary>
        public void ClearAllMonitorParamEntry()
        {
            hsPerfEntry.Clear();
        }

        /// <summary>
        /// 查询并以当前的性能指标表为模板填充性能指标列表
        /// </summary>
        public bool FillPerfEntry()
        {
            DataRow[] drs;
            MonitorParamEntry newEntry = null;
            DataRow dr;
            int nOrder = 1;

            try
            {
                // Rows for the current resource come from the shared dictionary table, KPI rows
                // first, then by serial.
                drs = ShareData.Instance.DtDicResPerfIndex.Select(
                    "resid='" + EscapeSql(strResid) + "'",
                    "iskpi desc,serial asc ");

                // This return comes before the Clear call, so earlier entries and the earlier
                // table name stay in place.
                if (drs.Length <= 0)
                {
                    strError = "对象不存在性能指标";
                    return false;		// 没有当前资源存在的性能指标
                }

                // The table name is taken from the first sorted row only; all indicators are
                // assumed to share it.
                strTableName = drs[0]["tablename"].ToString();
                hsPerfEntry.Clear();

                foreach (DataRow row in drs)
                {
                    dr = row;
                    newEntry = new MonitorParamEntry();
                    newEntry.Caption = dr["chfield"].ToString().Trim(); ;
                    newEntry.Name = dr["enfield"].ToString().Trim();
                    // Rows with no data type, or a type other than int or num (trimmed, any case),
                    // are dropped. OriOrder counts only kept rows, so rows typed int, text, num
                    // get 1 and 2.
                    if (dr["datatype"] == DBNull.Value)
                        continue;
                    if (dr["datatype"].ToString().Trim().ToLower() != "int" && dr["datatype"].ToString().Trim().ToLower() != "num")
                    {
                        continue;
                    }
                    newEntry.DataType = dr["datatype"].ToString().Trim();
                    newEntry.Unit = dr["perfdimension"].ToString().Trim();
                    newEntry.OriOrder = nOrder++;
                    newEntry.Order = newEntry.OriOrder;
                    // A repeated enfield makes Add throw; the catch returns false and leaves the
                    // entries added so far in the list.
                    hsPerfEntry.Add(newEntry.Name, newEntry);
                }
                return true;
            }
            catch (Exception e)
            {
                strError = "获取对象性能指标时出现错误";
                Console.WriteLine(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// 根据设定的时间和选中网元列表，查询指定的性能数据
        /// </summary>
        /// <param name="strSql">查询性能数据的sql语句</param>
        /// <param name="dtimeStart">查询性能数据的有效期起始时间</param>
        /// <param name="dtimeEnd">查询性能数据的有效期结束时间</param>
        public bool GetPerfSearchSql(ref string strSql, DateTime dtimeStart, DateTime dtimeEnd)
        {
            try
            {
                strSql = "";
                string perfNames = "";
                string objIds = "";

                MonitorParamEntry perfEntry = null;
                foreach (DictionaryEntry de in hsPerfEntry)
                {
                    perfEntry = de.Value as MonitorParamEntry;
                    // Only selected entries become columns.
                    if (perfEntry.Selected == false)
                    {
                        continue;
                    }
                    perfNames = perfNames + perfEntry.Name + ", ";
                }
                // Drops the trailing ", ". With no entry selected the length is negative and
                // Substring throws, which the catch turns into false.
                perfNames = perfNames.Substring(0, perfNames.Length - 2);

                foreach (DictionaryEntry de in hsSelObject)
                {
                    objIds = objIds + "obj_id = '" + EscapeSql(de.Key) + "' OR ";
                }
                // Drops the trailing " OR "; an empty object list throws here the same way.
                objIds = objIds.Substring(0, objIds.Length - 4);

                string strWhere;
                // Both bounds are inclusive, and the .NET format string matches the Oracle mask so
                // TO_DATE parses it.
                strWhere = "start_time >= TO_DATE('" + dtimeStart.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') ";
                strWhere = strWhere + "AND start_time <= TO_DATE('" + dtimeEnd.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') ";

                strSql = string.Format("SELECT obj_id,start_time, {0} FROM {1} WHERE ({2}) AND {3} ORDER BY start_time ",
                    perfNames, strTableName, objIds, strWhere);


                #region 性能阈值
                // Splitting the column list on commas and trimming each piece recovers the
                // selected names, e.g. "cpu, mem" gives para_name='cpu' or para_name='mem'.
                string[] paraArray = perfNames.Split(',');

                string where = "";
                foreach (string v in paraArray)
                {
                    where += "para_name='" + v.Trim() + "' or ";
                }
                // Limits thresholds to the previous calendar day by the database server's clock,
                // whatever range was requested.
                string time = "to_char(start_time,'yyyy-MM-dd') = to_char(sysdate-1,'YYYY-MM-DD')";

                where = where.Substring(0, where.Length - 4);
                strActiveThresholdPer = string.Format(@"SELECT obj_id,start_time,para_name,curr_high_base,curr_low_base FROM perf_conf_active_threshold_fun WHERE resid='" + EscapeSql(strResid) + "' and ({0}) and ({1}) AND {2} ORDER BY start_time ", where, objIds, time);
                #endregion
                return true;
            }
            catch
            {
                strError = "未知错误";
                return false;
            }
        }

        /// <summary>
        /// 根据设定选中网元列表，查询指定的性能数据
        /// </summary>
        /// <param name="strSql">查询性能数据的sql语句</param>
        public bool GetRealPerfSearchSql(ref string strSql)
        {
            try
            {
                strSql = "";
                string perfNames = "";
                string objIds = "";

                MonitorParamEntry perfEntry = null;
                foreach (DictionaryEntry de in hsPerfEntry)
                {
                    perfEntry = de.Value as MonitorParamEntry;
                    if (perfEntry.Selected == false)
                    {
                        continue;
                    }
                    perfNames = perfNames + perfEntry.Name + ", ";
                }

                // With nothing selected the method still returns true but leaves strSql empty, so
                // callers must check the string.
                if (perfNames != "")
                {
                    perfNames = perfNames.Substring(0, perfNames.Length - 2);

                    foreach (DictionaryEntry de in hsSelObject)
                    {
                        objIds = objIds + "obj_id='" + EscapeSql(de.Key) + "' OR ";
                    }
                    objIds = objIds.Substring(0, objIds.Length - 4);

                    //append _real
                    string tablename = strTableName;
                    // Converts the view name to the real-time table, e.g. VIEW_PERF_CPU becomes
                    // perf_cpu_real; the text is lower-cased and every "view_" is removed.
                    tablename = tablename.ToLower().Replace("view_", "");
                    tablename += "_real";

                    strSql = string.Format("SELECT obj_id, start_time, {0} FROM {1} WHERE ({2}) ORDER BY start_time ",
                        perfNames, tablename, objIds);

                }
                return true;
            }
            catch
            {
                strError = "未知错误";
                return false;
            }
        }
    }
}
