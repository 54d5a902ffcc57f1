/*
 * Holds the state shared by the analyzer subclasses: a database agent taken from the global
 * interface, and one result table that each GetRecords call refills. GetTotalBytes summarizes that
 * table. GetIpsGroup builds the white-list list that every query excludes. Dispose releases the
 * table.
 */
using System;
using System.Diagnostics;
using System.Data;

namespace TelvaTor
{
    class NetflowAnalyzerParent
    {
        protected MetarCommonSupport.IDBAgent _dbAgent;
        protected DataTable dt;

        /// <summary>
        /// Leaves dt null, so call this only after the last use of the table.
        /// </summary>
        public void Dispose()
        {
            if (dt != null)
            {
                dt.Dispose();
                dt = null;
            }
        }

        public NetflowAnalyzerParent()
        {
            this._dbAgent = ClsGeneralInterface.DbAgent;
            this.dt = new DataTable();
            GetIpsGroup();
        }

        public bool GetTotalBytes(out int count, out long totalbytes)
        {
            count = 0;
            totalbytes = 0;
            try
            {
                if (dt.Rows.Count == 0)
                {
                    return false;
                }

                count = dt.Rows.Count;
                // Compute returns DBNull when every in_bytes value is null. The conversion then
                // throws, and the method returns false with count already set.
                totalbytes = Convert.ToInt64(dt.Compute("sum(in_bytes)", ""));
            }
            catch (Exception err)
            {
                Debug.WriteLine(err.Message);
                return false;
            }
            return true;
        }

        public DataTable GetDataTable()
        {
            return this.dt;
        }

        public string GetIpsGroup()
        {
            string sqlStatement = "SELECT ip FROM netflow_white WHERE ip != 'no' AND ip is not null";
            string IpsGroup = "";
            try
            {
                DataTable t = _dbAgent.ExeQuery(sqlStatement);
                if (t != null && t.Rows.Count > 0)
                {
                    IpsGroup = "(";
                    foreach (DataRow row in t.Rows)
                    {
                        // Example: ip values a and b build "(a,b,". The trailing comma is then cut
                        // off and a closing parenthesis added, giving "(a,b)". Values are joined
                        // exactly as stored.
                        IpsGroup += row["ip"].ToString()+",";
                    }
                    IpsGroup = IpsGroup.Substring(0, IpsGroup.Length - 1) + ")";
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
                IpsGroup = "";
            }
            return IpsGroup;

        }

    }
}
