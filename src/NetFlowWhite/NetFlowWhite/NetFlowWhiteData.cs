/*
 * Reads and writes whitelist rows of IP address, MAC address and staff name in the netflow_white
 * table, and looks up staff names and their IPs in an IP assignment table. Each method builds one
 * SQL string, quoting values through EscapeSql, and runs it on a database agent created on first
 * use. On an agent exception, query methods return null and write or check methods return false,
 * logging only the message to the console.
 */
using System;
using System.Data;
using ObvarelCommonSupport;

namespace NetFlowWhite.NetFlowWhite
{
    class NetFlowWhiteData
    {
        #region 操纵数据库的函数

        protected IDBAgent DBAgent
        {
            get
            {
                // Created once on first access and reused by every later call on this instance.
                if (this._agent == null)
                {
                    this._agent = ClsDBAccess.CreateDBAgent();
                }
                return this._agent;
            }
        }

        #endregion ========================================================


        private IDBAgent _agent = null;
        private string tableName = "netflow_white";

        public NetFlowWhiteData()
        {

        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted SQL literal, e.g. it's
        /// becomes it''s; null stays null and is then concatenated or formatted as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 返回所有人员名字从3A接口IP-USER表获得
        /// </summary>
        public DataTable GetStaffInfo()
        {
            string sql = "SELECT distinct ip_user FROM ip_assign_person  WHERE ip_user is not null order by ip_user";
            DataTable dt = null;
            try
            {
                dt = DBAgent.ExeQuery(sql);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return dt;
        }

        /// <summary>
        /// 返回所有数据
        /// </summary>
        public DataTable GetNetFlowWhiteInfo()
        {
            // Rows are sorted by ip_address; the result is null, not an empty table, when the
            // query fails.
            string sql = "SELECT a.ip_address,a.mac_address,a.staff_name FROM " + tableName + " a order by a.ip_address";

            DataTable dt = null;
            try
            {
                dt = DBAgent.ExeQuery(sql);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return dt;
        }

        /// <summary>
        /// 获取人员对应的所有IP
        /// </summary>
        public DataTable GetIpAddressByStaffName(string staffName)
        {
            // Matches ip_user exactly; a null staffName becomes an empty literal.
            string sql = "SELECT distinct ipaddress FROM ip_assign_person WHERE ip_user = '" + EscapeSql(staffName) + "'";

            DataTable dt = null;
            try
            {
                dt = DBAgent.ExeQuery(sql);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return dt;
        }

        /// <summary>
        /// 获取mac地址对应的所有IP
        /// </summary>
        public DataTable GetIpAddressByMacId(string macId)
        {
            string sql = "SELECT distinct ipaddress FROM ip_assign_person WHERE mac_id = '" + EscapeSql(macId) + "'";

            DataTable dt = null;
            try
            {
                dt = DBAgent.ExeQuery(sql);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return dt;
        }

        /// <summary>
        /// 判断数据是否已经存在
        /// </summary>
        public bool IsDataExist(string strIp,string strMac, string staffName)
        {
            string sql = string.Format(
                "SELECT * FROM " + tableName + " WHERE ip_address = '{0}' AND mac_address = '{1}' AND staff_name = '{2}'",
                EscapeSql(strIp), EscapeSql(strMac), EscapeSql(staffName));

            try
            {
                DataTable dt = DBAgent.ExeQuery(sql);
                // True only when at least one row matches all three columns; a failed query counts
                // as not existing.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return true;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }

            return false;
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        public bool InsertData(string strIp, string strMac, string strStaffName,string ip)
        {
            // ip is required; the other three may be null or empty and are then stored as empty
            // strings.
            if (string.IsNullOrEmpty(ip))
            {
                return false;
            }

            string sql = string.Format(
                "INSERT INTO " + tableName + "(ip_address,mac_address,staff_name,ip) values('{0}','{1}','{2}','{3}')",
                EscapeSql(strIp), EscapeSql(strMac), EscapeSql(strStaffName), EscapeSql(ip));  

            try
            {
                DBAgent.ExeNonQuery(sql);                                              
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool DeleteData(string strIp,string strMac,string staffName)
        {
            // Refuses when all three are empty, so a call with nothing to match deletes nothing.
            if (string.IsNullOrEmpty(strIp) && string.IsNullOrEmpty(strMac) && string.IsNullOrEmpty(staffName))
            {
                return false;
            }

            string sql = "DELETE FROM " + tableName + " WHERE ";
            string strWhere = "";

            // An empty or null part is matched with IS NULL, e.g. only an IP given yields
            // ip_address = '...' AND mac_address is null AND staff_name is null.
            if (string.IsNullOrEmpty(strIp))
            {
                strWhere += " ip_address is null AND ";
            }
            else
            {
                strWhere += " ip_address = '" + EscapeSql(strIp) + "' AND ";
            }

            if (string.IsNullOrEmpty(strMac))
            {
                strWhere += " mac_address is null AND ";
            }
            else
            {
                strWhere += " mac_address = '" + EscapeSql(strMac) + "' AND ";
            }

            if (string.IsNullOrEmpty(staffName))
            {
                strWhere += " staff_name is null";
            }
            else
            {
                strWhere += " staff_name = '" + EscapeSql(staffName) + "'";
            }

            sql += strWhere;

            try
            {
                // Returns true even when no row matched, since the affected row count is not
                // checked.
                DBAgent.ExeNonQuery(sql);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }

            return true;
        }
    }
}
