/*
 * Sums inbound bytes per destination IP into the shared table, largest first, after appending
 * white-list exclusions on both source and destination IP.
 */
using System;

namespace TelvaTor
{
    class NetflowAnalyzerDst : NetflowAnalyzerParent, INetflowAnalyzer
    {
        #region INetflowAnalyzer 成员

        public void GetRecords(string strTableName, string strCondition)
        {
            this.dt.Clear();
            string strSql;
            if (!string.IsNullOrEmpty(GetIpsGroup()))
            {
                strCondition += " AND src_ip not in " + GetIpsGroup() 
                    + " AND dst_ip not in " + GetIpsGroup();
            }
            strSql = String.Format("SELECT dst_ip,sum(in_bytes) as in_bytes "
                + "FROM {0} where {1} GROUP BY dst_ip ORDER BY in_bytes desc", strTableName, strCondition);
            
            // The cleared table is replaced by the table the query returns.
            this.dt = this._dbAgent.ExeQuery(strSql);
        }

        #endregion
    }
}
