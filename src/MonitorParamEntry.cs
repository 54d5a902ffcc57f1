/*
 * Describes one performance indicator: its display caption, its column name, unit and numeric
 * type, whether the user selected it, and two sort positions. MonitorParamCollection.FillPerfEntry
 * creates these and keys them by Name. The SQL builders use Name as a column and Selected as the
 * filter.
 */
namespace TelvaTor
{
    public class MonitorParamEntry
    {
        private string strPerfCaption;      // 性能项名称（中文）
        private string strPerfName;         // 性能项名称（英文）
        private string strPerfUnit;         // 性能项单位
        private string strDataType;         // 性能项数据类型，int或者num
        private int nDispalyOrder;          // 性能项当前显示顺序
        /// <summary>
        /// Position given when the entry is loaded; Order starts equal to it and may be changed,
        /// while this keeps the load order.
        /// </summary>
        private int nOriOrder;
        bool bSelected;					    // 该性能项是否被选择，确定是否使用和是否显示

        /// <summary>
        /// 获取或设置性能指标名称(中文)
        /// </summary>
        public string Caption
        {
            get { return strPerfCaption; }
            set { strPerfCaption = value; }
        }

        /// <summary>
        /// 获取或设置性能指标名称(英文)
        /// </summary>
        public string Name
        {
            get { return strPerfName; }
            set { strPerfName = value; }
        }

        /// <summary>
        /// 获取或设置性能指标数据类型 int/num
        /// </summary>
        public string DataType
        {
            get { return strDataType; }
            set { strDataType = value; }
        }

        /// <summary>
        /// 获取或设置性能指标单位
        /// </summary>
        public string Unit
        {
            get { return strPerfUnit; }
            set { strPerfUnit = value; }
        }

        /// <summary>
        /// 获取或设置是否被选中
        /// </summary>
        public bool Selected
        {
            get { return bSelected; }
            set
            {
                bSelected = value;
            }
        }

        /// <summary>
        /// 获取或设置指标的当前排序
        /// </summary>
        public int Order
        {
            get { return nDispalyOrder; }
            set { nDispalyOrder = value; }
        }

        /// <summary>
        /// 获取或设置指标的原始排序
        /// </summary>
        public int OriOrder
        {
            get { return nOriOrder; }
            set { nOriOrder = value; }
        }

        /// <summary>
        /// 性能指标项Entry构造函数
        /// </summary>
        public MonitorParamEntry()
        {
            strDataType = "";
            strPerfCaption = "";
            strPerfName = "";
            strPerfUnit = "";
            bSelected = false;
            // nOriOrder is not set here and keeps its default of 0 until the loader assigns it.
            nDispalyOrder = 0;
        }

        /// <summary>
        /// List controls that display objects through ToString show the caption.
        /// </summary>
        public override string ToString()
        {
            return Caption;
        }
    }
}
