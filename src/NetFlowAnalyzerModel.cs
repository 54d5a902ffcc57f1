/*
 * Builds query conditions and resolves lookups for net-flow analysis through one database agent
 * taken at construction. GetCondition turns a router or port entry plus a time window into a WHERE
 * fragment. GetTableName asks the database function nf_list_table for a '$'-separated table list
 * and FindTableName picks one by name prefix. GetIPAsc resolves an IP to an owner or ascription
 * text, trying an in-memory table first, then the IP assignment tables, then the ascription
 * ranges, and stores each answer in that table, which lives as long as the object.
 */
using System;
using System.Data;
using System.Globalization;
using ObvarelCommonSupport;

namespace TelvaTor
{
    class NetFlowAnalyzerModel
    {
        protected IDBAgent _dbAgent;

        /// <summary>
        /// Cache of ip to ip_asc text filled only by GetIPAsc; no code here removes rows, so it
        /// grows by one row per distinct IP resolved.
        /// </summary>
        private DataTable dtIPASC;

        private static NetFlowAnalyzerModel instance;

        /// <summary>
        /// Lazily creates the shared object on first access; because the constructor is public, a
        /// separately constructed object gets its own empty cache.
        /// </summary>
        public static NetFlowAnalyzerModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NetFlowAnalyzerModel();
                }
                return instance;
            }
        }

        public NetFlowAnalyzerModel()
        {
            _dbAgent = ClsGeneralInterface.DbAgent;
            dtIPASC = new DataTable();
            // Columns added by name alone are string-typed, so the Select filter in GetIPAsc
            // compares the IP as text.
            dtIPASC.Columns.Add("ip");
            dtIPASC.Columns.Add("ip_asc");
        }

        /// <summary>
        /// 生成网络分析器查询临时表的数据条件
        /// </summary>
        public string GetCondition(NetFlowAnalyzerEntry naEntry, DateTime dateTimeStart, DateTime dateTimeEnd,string strFlow)
        {
            // An entry whose Type matches neither case leaves the condition empty.
            string strCondition = "";
            switch (naEntry.Type)
            {
                case NetFlowAnalyzerType.Router:
                        // Keeps records of the router in Value whose start and end both fall
                        // inside the window; times are written in 24-hour form with the invariant
                        // culture to match the hh24 mask.
                        strCondition = string.Format(" router_id = '{0}' and start_time >= to_date('{1}','yyyy-MM-dd hh24:mi:ss') and end_time <= to_date('{2}','yyyy-MM-dd hh24:mi:ss')",
                           naEntry.Value, dateTimeStart.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), dateTimeEnd.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                    break;
                // For a port entry the router id comes from ParentValue and the port number from
                // Value.
                case NetFlowAnalyzerType.Port:
                    
                    // Empty or blank strFlow matches the port on either the input or the output
                    // side; otherwise strFlow is spliced in as the column name compared with the
                    // port, and the port is inserted without quotes.
                    if (strFlow.Trim() == "")
                    {
                        strCondition = string.Format(" router_id = '{0}' and  (input_port={1} or output_port={1})  and start_time >= to_date('{2}','yyyy-MM-dd hh24:mi:ss') and end_time <= to_date('{3}','yyyy-MM-dd hh24:mi:ss')",
                        naEntry.ParentValue,naEntry.Value, dateTimeStart.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), dateTimeEnd.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        strCondition = string.Format(" router_id = '{0}' and "+strFlow+"={1} and start_time >= to_date('{2}','yyyy-MM-dd hh24:mi:ss') and end_time <= to_date('{3}','yyyy-MM-dd hh24:mi:ss')",
                        naEntry.ParentValue, naEntry.Value, dateTimeStart.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), dateTimeEnd.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                    }
                    break;
            }
            return strCondition;
        }


        /// <summary>
        /// 通过IP地址获得它的归宿
        /// </summary>
        /// <param name="strIP"></param>
        /// <returns></returns>
        public string GetIPAsc(string strIP)
        {
            // Default result kept when no lookup returns exactly one row.
            string strIpAsc = "未知归属";

            string strFilter = " ip = '" + strIP + "'";
            DataRow[] drs = dtIPASC.Select(strFilter);

            // Only an exact single cache hit is used; rows are added only after a miss, so a
            // distinct IP normally has at most one row.
            if (drs.Length == 1)
            {
                strIpAsc = drs[0]["ip_asc"].ToString();
            }
            else
            {
                string strIP1;

                //采用IP地址池计算
                string strSQL1 = "SELECT t1.ip_user,t2.user_label,t3.node_id FROM ip_assign_person t1, topo_net_node t2,ip_assign_dept t3 WHERE t1.ipaddress =:ip AND ip_toint(:ip)>=ip_toint(t3.start_ip) AND ip_toint(:ip)<=ip_toint(t3.end_ip) AND t3.node_id = t2.node_id";
                // Joins the person assignment for this IP with the department range containing it
                // (compared through ip_toint) and that node's label.
                DataTable dt = _dbAgent.ExeQuery(strSQL1, new string[] { "ip" }, new string[] {strIP});
                // Zero or several rows both fall through to the ascription-range lookup.
                if (dt.Rows.Count == 1)
                {
                    strIP1 = dt.Rows[0][0].ToString();
                    // Prefers ip_user and falls back to user_label when it is empty; a DBNull
                    // ip_user also gives empty text and falls back.
                    if (!strIP1.Equals(""))
                    {
                        strIpAsc = strIP1;
                    }
                    else
                    {
                        strIpAsc = dt.Rows[0][1].ToString();
                    }
                }
                else
                {
                    //采用结果集数据计算
                    string[] strIPs = strIP.Split('.');
                    string strIP3 = strIPs[0] + ".%";
                    string strSQL = "SELECT ascription FROM ip_ascription WHERE begin_ip like :ip_begin AND begin_ip_int<=:ip AND end_ip_int >= :ip";
                    // An IP with fewer than four dot-separated parts makes ip_add_zero throw, and
                    // nothing in this method catches it.
                    DataTable dt1 = _dbAgent.ExeQuery(strSQL, new string[] { "ip", "ip_begin" }, 
                        new string[] {ip_add_zero(strIP), strIP3 });
                    if (dt1.Rows.Count == 1)
                    {
                        strIpAsc = dt1.Rows[0][0].ToString();
                    }
                }

                //保存在内存，提高效率
                DataRow dr = dtIPASC.NewRow();
                dr["ip"] = strIP;
                dr["ip_asc"] = strIpAsc;
                dtIPASC.Rows.Add(dr);
                dtIPASC.AcceptChanges();
            }
            return strIpAsc;
        }

        private string ip_add_zero(string ip)
        {
            String[] ipSplit = ip.Split('.');
            Int64 ipLong = Convert.ToInt64(ipSplit[0]) * 1000000000;
            ipLong += Convert.ToInt64(ipSplit[1]) * 1000000;
            ipLong += Convert.ToInt64(ipSplit[2]) * 1000;
            ipLong += Convert.ToInt64(ipSplit[3]);
            return ipLong.ToString();
        }

        /// <summary>
        /// 查找临时表支持条件查询的表名
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool GetTableName(NetFlowTableName tableName, DateTime dateTime,string strIP, out string strTableName)
        {
            // strTableName stays empty whenever the method returns false.
            strTableName = "";
            string strSQL = "SELECT nf_list_table(to_date(:dt,'yyyy-MM-dd HH24:mi:ss'),:ip) FROM DUAL";
            try
            {
                DataTable dt = _dbAgent.ExeQuery(strSQL, new string[] { "dt", "ip" },
                    new string[] { dateTime.ToString("yyyy-MM-dd HH:mm:ss"), strIP });
                // The function call yields one row whose single value is the '$'-separated table
                // list.
                if (dt.Rows.Count != 1)
                {
                    return false;
                }
                strTableName = FindTableName(dt.Rows[0][0].ToString(), tableName);
                if (strTableName.Equals(""))
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any query failure is written to debug output and reported only as false.
                System.Diagnostics.Debug.WriteLine(e.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// 分析能达到查询要求的表
        /// </summary>
        /// <param name="strTableList"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private string FindTableName(string strTableList, NetFlowTableName tableName)
        {
            string strFindTable;
            string resultTableName = "";
            // Example: "ipport_a$port_b" splits into two candidate names.
            string[] tables = strTableList.Split('$');

            switch (tableName)
            {
                case NetFlowTableName.IP:
                    {
                        strFindTable = "ip_";
                    }
                    break;
                case NetFlowTableName.IP_Port:
                    {
                        strFindTable = "ipport_";
                        break;
                    }
                case NetFlowTableName.Port:
                    {
                        strFindTable = "port_";
                    }
                    break;
                default:
                    {
                        // An unhandled enum value finds nothing and returns empty.
                        return resultTableName = "";
                    }
            }
            foreach (string table in tables)
            {
                // Returns the first name containing the prefix, case-insensitively and anywhere in
                // the name; Port skips names containing "ipport_" because "port_" is a substring
                // of it, so for "ipport_a$port_b" it picks "port_b".
                if (table.ToLower().Contains(strFindTable) && !(strFindTable == "port_" && table.ToLower().Contains("ipport_")))
                {
                    resultTableName = table;
                    break;
                }
            }
            return resultTableName;
        }

        /// <summary>
        /// 创建临时表
        /// </summary> 
        public void CallProdure()
        {
            string[] paramNames = new string[] { "pFlag" };
            string[] paramVals = new string[] { "1" };
            // Runs nf_create_table with pFlag passed as the string "1".
            _dbAgent.ExeProcedure("nf_create_table", paramNames, paramVals);
        }


        /// <summary>
        /// IP归属人是否在IP地址分配范围内
        /// </summary>
        /// <param name="strIP"></param>
        public bool IsInIPAscPerson(string strIP,out string strSwichID)
        {
            strSwichID = "";

            string strSqlString = " SELECT switch_id FROM ip_assign_person WHERE ipaddress = :ip";
            try
            {
                // With several matching rows the switch_id of the first returned row is used.
                DataTable dt = _dbAgent.ExeQuery(strSqlString, new string[] { "ip" }, new string[] { strIP });
                if (dt.Rows.Count == 0)
                {
                    return false;
                }
                strSwichID = dt.Rows[0][0].ToString();
            }
            catch(Exception e)
            {
                // Errors go to debug output and the caller only sees false with an empty
                // strSwichID.
                System.Diagnostics.Debug.Write(e.Message);
                return false;
            }
            return true;
        }
    }
}
