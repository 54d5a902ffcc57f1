// Stand-in for the host's database agent (IDBAgent, ClsDBAccess of Metar/ObvarelCommonSupport), written for this plug-in; see README.
// Real queries on MariaDB through MySqlConnector in sql_mode ORACLE ('' is NULL, as in Oracle); what MariaDB lacks of Oracle's dialect is bridged here.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace ObvarelCommonSupport
{
    public interface IDBAgent
    {
        /// <summary>Rows of the query (never null); throws on an SQL error.</summary>
        DataTable ExeQuery(string sql);
        /// <summary>Query with Oracle-style :name binds, bound by name (a name may repeat).</summary>
        DataTable ExeQuery(string sql, string[] paramNames, object[] paramValues);
        /// <summary>One page like DbDataAdapter.Fill(ds, startRecord, maxRecords, srcTable).</summary>
        DataSet ExeQuery(string sql, int startRecord, int maxRecords, string srcTable);
        /// <summary>Rows affected (matched).</summary>
        int ExeNonQuery(string sql);
        int ExeNonQuery(string sql, string[] paramNames, object[] paramValues);
        void ExeProcedure(string procName, string[] paramNames, object[] paramValues);
    }

    public class ClsDBAccess
    {
        protected ClsDBAccess() { }

        public static string DefaultConStr
        {
            get
            {
                ConnectionStringSettings s = ConfigurationManager.ConnectionStrings["DefaultConStr"];
                return s == null ? null : s.ConnectionString;
            }
        }

        public static IDBAgent CreateDBAgent() { return new CommonSupport.MariaDBAgent(); }
    }
}

namespace MetarCommonSupport
{
    public interface IDBAgent : ObvarelCommonSupport.IDBAgent { }

    public class ClsDBAccess : ObvarelCommonSupport.ClsDBAccess
    {
        public new static IDBAgent CreateDBAgent() { return new CommonSupport.MariaDBAgent(); }
    }
}

namespace CommonSupport
{
    /// <summary>The agent: one pooled connection per call, put in Oracle mode each time.</summary>
    public class MariaDBAgent : MetarCommonSupport.IDBAgent
    {
        static MySqlConnection Open()
        {
            MySqlConnectionStringBuilder b = new MySqlConnectionStringBuilder(ObvarelCommonSupport.ClsDBAccess.DefaultConStr);
            b.AllowUserVariables = true;
            b.TreatTinyAsBoolean = false;
            b.GuidFormat = MySqlGuidFormat.None;
            MySqlConnection c = new MySqlConnection(b.ConnectionString);
            c.Open();
            using (MySqlCommand cmd = new MySqlCommand("SET sql_mode='ORACLE,EMPTY_STRING_IS_NULL'", c)) cmd.ExecuteNonQuery();
            return c;
        }

        static MySqlCommand Command(MySqlConnection c, string sql, string[] names, object[] values)
        {
            MySqlCommand cmd = new MySqlCommand(OracleSql.Rewrite(sql, names != null), c);
            for (int i = 0; names != null && i < names.Length; i++)
                cmd.Parameters.AddWithValue("@" + names[i].TrimStart(':'), values[i] ?? DBNull.Value);
            return cmd;
        }

        public DataTable ExeQuery(string sql) { return ExeQuery(sql, null, null); }

        public DataTable ExeQuery(string sql, string[] paramNames, object[] paramValues)
        {
            DataTable dt = new DataTable();
            using (MySqlConnection c = Open())
            using (MySqlDataAdapter da = new MySqlDataAdapter(Command(c, sql, paramNames, paramValues)))
                da.Fill(dt);
            return dt;
        }

        public DataSet ExeQuery(string sql, int startRecord, int maxRecords, string srcTable)
        {
            DataSet ds = new DataSet();
            using (MySqlConnection c = Open())
            using (MySqlDataAdapter da = new MySqlDataAdapter(Command(c, sql, null, null)))
                da.Fill(ds, startRecord, maxRecords, srcTable);
            return ds;
        }

        public int ExeNonQuery(string sql) { return ExeNonQuery(sql, null, null); }

        public int ExeNonQuery(string sql, string[] paramNames, object[] paramValues)
        {
            using (MySqlConnection c = Open())
            using (MySqlCommand cmd = Command(c, sql, paramNames, paramValues))
                return cmd.ExecuteNonQuery();
        }

        public void ExeProcedure(string procName, string[] paramNames, object[] paramValues)
        {
            string[] args = new string[paramNames.Length];
            for (int i = 0; i < args.Length; i++) args[i] = ":" + paramNames[i].TrimStart(':');
            ExeNonQuery("call " + procName + "(" + string.Join(",", args) + ")", paramNames, paramValues);
        }
    }

    /// <summary>Turns the plug-in's Oracle SQL into what MariaDB's Oracle mode runs.</summary>
    public static class OracleSql
    {
        public static string Rewrite(string sql, bool binds)
        {
            if (sql.Contains("(+)")) sql = OuterJoins(sql);
            // A date minus a number of days (sysdate-1).
            sql = Regex.Replace(sql, @"\bsysdate\s*-\s*(\d+)(?![\d.])", "(sysdate - interval $1 day)", RegexOptions.IgnoreCase);
            // Oracle's STDDEV is the sample deviation; MariaDB's is the population one.
            sql = Regex.Replace(sql, @"\bstddev\s*\(", "stddev_samp(", RegexOptions.IgnoreCase);
            return binds ? Binds(sql) : sql;
        }

        /// <summary>:name outside string literals becomes @name.</summary>
        static string Binds(string sql)
        {
            StringBuilder sb = new StringBuilder(sql);
            bool quoted = false;
            for (int i = 0; i < sb.Length; i++)
            {
                char ch = sb[i];
                if (ch == '\'') quoted = !quoted;
                else if (!quoted && ch == ':' && i + 1 < sb.Length && (char.IsLetter(sb[i + 1]) || sb[i + 1] == '_')
                         && (i == 0 || !(char.IsLetterOrDigit(sb[i - 1]) || sb[i - 1] == ':')))
                    sb[i] = '@';
            }
            return sb.ToString();
        }

        /// <summary>
        /// Oracle's "a.x = t.y(+)" joins: the tables marked with (+) leave the FROM list and come back as
        /// LEFT JOINs after the others (joined with CROSS JOIN so the ON clauses see them), their (+)
        /// conditions become the ON clause; the other conditions stay in WHERE.
        /// </summary>
        static string OuterJoins(string sql)
        {
            int from = FindTop(sql, "from", 0), where = FindTop(sql, "where", from);
            if (from < 0 || where < 0) return sql;
            int end = sql.Length;
            foreach (string k in new[] { "order", "group", "union" })
            {
                int e = FindTop(sql, k, where);
                if (e >= 0 && e < end) end = e;
            }
            List<string> items = SplitTop(sql.Substring(from + 4, where - from - 4), ",");
            List<string> conds = SplitTop(sql.Substring(where + 5, end - where - 5), "and");
            Dictionary<string, List<string>> on = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            List<string> rest = new List<string>();
            foreach (string c in conds)
            {
                Match m = Regex.Match(c, @"([A-Za-z_][\w$#]*)\s*\.\s*[\w$#]+\s*\(\+\)");
                if (!m.Success) { rest.Add(c); continue; }
                string alias = m.Groups[1].Value;
                if (!on.ContainsKey(alias)) on[alias] = new List<string>();
                on[alias].Add(c.Replace("(+)", ""));
            }
            List<string> inner = new List<string>(), outer = new List<string>();
            foreach (string it in items)
            {
                string[] w = it.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                List<string> j;
                if (on.TryGetValue(w[w.Length - 1], out j)) outer.Add(" left join " + it + " on " + string.Join(" and ", j));
                else inner.Add(it);
            }
            return sql.Substring(0, from) + "from " + string.Join(" cross join ", inner) + string.Concat(outer)
                + (rest.Count > 0 ? " where " + string.Join(" and ", rest) : "") + " " + sql.Substring(end);
        }

        /// <summary>Position of a keyword (whole word) outside literals and parentheses, or -1.</summary>
        static int FindTop(string s, string word, int start)
        {
            int depth = 0;
            bool quoted = false;
            for (int i = Math.Max(start, 0); i < s.Length; i++)
            {
                char ch = s[i];
                if (ch == '\'') quoted = !quoted;
                if (quoted) continue;
                if (ch == '(') depth++;
                else if (ch == ')') depth--;
                else if (depth == 0 && string.Compare(s, i, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) == 0
                         && (!char.IsLetter(word[0]) || ((i == 0 || !IsWord(s[i - 1])) && (i + word.Length == s.Length || !IsWord(s[i + word.Length])))))
                    return i;
            }
            return -1;
        }

        static bool IsWord(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '$' || c == '#'; }

        static List<string> SplitTop(string s, string sep)
        {
            List<string> parts = new List<string>();
            int i;
            while ((i = FindTop(s, sep, 0)) >= 0)
            {
                parts.Add(s.Substring(0, i).Trim());
                s = s.Substring(i + sep.Length);
            }
            parts.Add(s.Trim());
            return parts;
        }
    }
}
