/*
 * Reads performance-collection settings through the database agent held by ClsGeneralInterface:
 * the IPs of PC and Unix servers whose ne_belong is '1' or '2', and the rows of the task table
 * turned into PerfCollectTaskEntry objects keyed by task ID.
 */
using System;
using System.Collections;
using System.Data;

namespace TelvaTor.PerfCollectTask
{
    class PerfCollectTask
    {
        private string TaskTable;
        /// <summary>
        /// Looked up on each access, so it follows whatever agent ClsGeneralInterface holds at that
        /// moment.
        /// </summary>
        protected ObvarelCommonSupport.IDBAgent DBAgent
        {
            get
            {
                return ClsGeneralInterface.DbAgent;
            }
        }

        public PerfCollectTask()
        {
            TaskTable = "perf_task";
        }

        public DataTable GetSeverIP()
        {
            // UNION merges both server tables and drops IPs present in both; ORDER BY sorts the
            // combined result. Query errors are not caught here and reach the caller.
            string strSql = "SELECT distinct ip FROM conf_pc_server WHERE ne_belong='1' or ne_belong='2'";
            strSql += " union SELECT distinct ip FROM conf_unix_server WHERE ne_belong='1' or ne_belong='2' order by ip";
            DataTable dtResult = DBAgent.ExeQuery(strSql);
            return dtResult;
        }

        /// <summary>
        /// Adds entries to the caller's table keyed by task_id. Returns false for no rows or any
        /// exception; a task_id already in ht makes Add throw, giving false while entries added
        /// before it remain.
        /// </summary>
        public bool GetAllTaskList(ref Hashtable ht)
        {
            string strSql = "select task_id,task_name,collect_mode,collect_port,period,period_unit,resid,isTemplet,isvalid,server_ip from " + TaskTable + " order by task_name";
            DataTable dtResult = new DataTable();
            try
            {
                dtResult = DBAgent.ExeQuery(strSql);
                if (dtResult.Rows.Count == 0)
                {
                    return false;
                }
                PerfCollectTaskEntry entry;
                foreach (DataRow dr in dtResult.Rows)
                {
                    entry = new PerfCollectTaskEntry();
                    entry.TaskName = dr["task_name"].ToString();
                    entry.TaskID = dr["task_id"].ToString();
                    entry.CollectMode = dr["collect_mode"].ToString();
                    entry.CollectPort = dr["collect_port"].ToString();
                    entry.Period = dr["period"].ToString();
                    entry.PeriodUnit = dr["period_unit"].ToString();
                    entry.ResID = dr["resid"].ToString();
                    entry.IsTemplate = dr["isTemplet"].ToString();
                    entry.IsAvailable = dr["isvalid"].ToString();
                    entry.ServerIP = dr["server_ip"].ToString();
                    ht.Add(entry.TaskID, entry);
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Write(e.ToString());
                return false;
            }
            finally
            {
                // Runs on every exit, including the early return for no rows and the catch.
                dtResult.Dispose();
            }
            return true;
        }
    }
}
