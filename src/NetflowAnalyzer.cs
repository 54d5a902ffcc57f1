using System.Data.OracleClient;
using System.Windows.Forms;
using System.Data;

namespace TelvaTor
{
    /// <summary>
    /// NetFlow 流分析器
    /// </summary>
    internal interface INetflowAnalyzer
    {
        /// <summary>
        /// 释放资源
        /// </summary>
        void Dispose();

        /// <summary>
        /// strCondition is passed with the table name; its format is left to the implementation.
        /// </summary>
        void GetRecords(string strTableName, string strCondition);

        /// <summary>
        /// 获取流量统计指标
        /// </summary>
        /// <param name="count">流量条数</param>
        /// <param name="totalbytes">总流量</param>
        /// <returns>获取流量统计是否成功</returns>
        bool GetTotalBytes(out int count, out long totalbytes);

        /// <summary>
        /// Presumably returns the records loaded by GetRecords, so that call should come first.
        /// </summary>
        DataTable GetDataTable();
    }
    public enum NetFlowConditionType
    {
        /// <summary>
        /// Kinds of condition used when looking up flow records.
        /// </summary>
        Application, Dest, Source, Session
    }
    /// <summary>
    ///NetFlowTableName
    /// </summary>
    public enum NetFlowTableName
    {
        /// <summary>
        /// Table kinds keyed by IP, IP and port, or port alone.
        /// </summary>
        IP, IP_Port, Port
    }
    /// <summary>
    /// NetFlow分析器的工作类型
    /// </summary>
    public enum NetFlowAnalyzerType
    {
        Router, Port, Group
    }
}
