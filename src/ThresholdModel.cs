// The plug-in's type-level static thresholds (perf_conf_threshold rows with no obj_id), written from their callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

namespace TelvaTor
{
    /// <summary>
    /// 资源类型的静态门限。Value1..Value4 are never null ("" when not set); TendUp 0 = 值越小告警越严重, 1 = 值越大告警越严重.
    /// </summary>
    public class PerfThreshold
    {
        public string Resid = "";
        public string ObjId = "";
        public string ParaName = "";
        public string ParaName_CN = "";
        public string Value1 = "";
        public string Value2 = "";
        public string Value3 = "";
        public string Value4 = "";
        public int TendUp;
    }

    /// <summary>
    /// 按资源类型设置的静态门限：read, add, modify and delete the rows of perf_conf_threshold whose obj_id is null.
    /// </summary>
    public class ThresholdModel
    {
        /// <summary>
        /// The join picks the indicator's display name and unit. A threshold with no matching
        /// dic_resperfindex row is not returned. "obj_id is null" keeps only type-level rows. The
        /// text ends in a condition, so callers append "and ..." or "order by ...".
        /// </summary>
        private const string SelectSql = "select t.resid, t.para_name, t.value1, t.value2, t.value3, t.value4, t.tend_up, d.chfield, d.perfdimension "
            + "from perf_conf_threshold t, dic_resperfindex d where d.resid = t.resid and d.physicalenfield = t.para_name "
            + "and t.obj_id is null and t.resid = :resid";

        public PerfThreshold[] GetObjTypePerfThreshold(string resid)
        {
            // Ordered by the indicator's serial in dic_resperfindex.
            return Read(SelectSql + " order by d.serial", new string[] { "resid" }, new string[] { resid });
        }

        /// <summary>
        /// null when the type has no row for the indicator.
        /// </summary>
        public PerfThreshold GetObjTypePerfThreshold(string resid, string paraName)
        {
            PerfThreshold[] list = Read(SelectSql + " and t.para_name = :para_name", new string[] { "resid", "para_name" }, new string[] { resid, paraName });
            // Only the first matching row is used.
            return list.Length > 0 ? list[0] : null;
        }

        /// <summary>
        /// false when the type already has a row for the indicator, or on error.
        /// </summary>
        public bool AddObjTypeThreshold(PerfThreshold pt)
        {
            // The existence check and the insert run as two separate statements.
            if (GetObjTypePerfThreshold(pt.Resid, pt.ParaName) != null) return false;
            return Execute("insert into perf_conf_threshold (resid, para_name, value1, value2, value3, value4, tend_up) "
                + "values (:resid, :para_name, :value1, :value2, :value3, :value4, :tend_up)", pt);
        }

        public bool ModifyObjTypeThreshold(PerfThreshold pt)
        {
            // Only the four values and tend_up change, matched on resid and para_name at type
            // level. No matching row gives false.
            return Execute("update perf_conf_threshold set value1 = :value1, value2 = :value2, value3 = :value3, value4 = :value4, tend_up = :tend_up "
                + "where resid = :resid and obj_id is null and para_name = :para_name", pt);
        }

        public bool DeleteObjTypeThreshold(PerfThreshold[] items)
        {
            // Each non-null item is deleted on its own. One failure makes the result false, but
            // later items are still deleted. An empty array gives true.
            bool ok = true;
            foreach (PerfThreshold pt in items)
            {
                if (pt != null)
                    ok &= Execute("delete from perf_conf_threshold where resid = :resid and obj_id is null and para_name = :para_name", pt);
            }
            return ok;
        }

        private static PerfThreshold[] Read(string sql, string[] names, string[] values)
        {
            DataTable dt = Pub._DBAgent.ExeQuery(sql, names, values);
            List<PerfThreshold> list = new List<PerfThreshold>();
            foreach (DataRow dr in dt.Rows)
            {
                PerfThreshold pt = new PerfThreshold();
                pt.Resid = dr["resid"].ToString();
                pt.ParaName = dr["para_name"].ToString();
                // Example: chfield "CPU利用率" and perfdimension "%" give "CPU利用率(%)".
                pt.ParaName_CN = dr["chfield"].ToString() + "(" + dr["perfdimension"].ToString() + ")";
                pt.Value1 = dr["value1"].ToString();
                pt.Value2 = dr["value2"].ToString();
                pt.Value3 = dr["value3"].ToString();
                pt.Value4 = dr["value4"].ToString();
                // A NULL tend_up reads as 0.
                pt.TendUp = dr["tend_up"] == DBNull.Value ? 0 : Convert.ToInt32(dr["tend_up"]);
                list.Add(pt);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Binds every field a statement may name; blank values are stored as null.
        /// </summary>
        private static bool Execute(string sql, PerfThreshold pt)
        {
            try
            {
                string[] names = { "resid", "para_name", "value1", "value2", "value3", "value4", "tend_up" };
                // values line up with names by position. tend_up is bound as its decimal text.
                string[] values = { pt.Resid, pt.ParaName, Blank(pt.Value1), Blank(pt.Value2), Blank(pt.Value3), Blank(pt.Value4), pt.TendUp.ToString() };
                return Pub._DBAgent.ExeNonQuery(sql, names, values) > 0;
            }
            catch (Exception e)
            {
                Debug.Write(e.ToString());
                return false;
            }
        }

        private static string Blank(string value)
        {
            // null, "" and "null" in any letter case, such as "NULL", become null. Other text,
            // including spaces, is kept.
            return string.IsNullOrEmpty(value) || value.ToLower() == "null" ? null : value;
        }
    }
}
