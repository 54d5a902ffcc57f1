/*
 * Defines row objects for the flow summaries, each a flat set of properties for one source IP,
 * destination IP, application, source port or session. Setting an IP on an IP-keyed row also fills
 * its description through the shared analyzer model's GetIPAsc. All byte and Range getters pass
 * their stored number through the base class's GetPowString and back, so readers get values
 * rounded to four decimals. The per-port row reuses the application row and adds only the source
 * port.
 */
using System;

namespace TelvaTor
{
    class NetFlowEntry
    {
        private String strSwitch;

        public String Switch
        {
            get { return strSwitch; }

            set { strSwitch = value; }

        }

        /// <summary>
        /// Parses the text as a double and, if that works and the value is non-zero, rewrites it
        /// with four fixed decimals, so "1234.56789" becomes "1234.5679". Zero and unparsable text
        /// are returned unchanged.
        /// </summary>
        protected String GetPowString(String strInputString)
        {
            double dTmp = 0;

            if (Double.TryParse(strInputString, out dTmp))
            {
                // The 0L argument converts to double, so this is a numeric zero test and a zero
                // value stays in its original text.
                if (!dTmp.Equals(0L))
                {
                    strInputString = dTmp.ToString("F4");
                }
            }

            return strInputString;
        }
    }

    /// <summary>
    /// AP1111->4500 AccessApp流量数据
    /// </summary> 
    class NetFlowSpAPPEntry : NetFlowEntry
    {
        private String strIP;
        private String strSysName;
        private String strDept;
        private String strBytes;

        public String IP
        {
            get { return strIP; }
            set { strIP = value; }
        }

        public String SystemName
        {
            get { return strSysName; }
            set { strSysName = value; }
        }

        public String Dept
        {
            get { return strDept; }
            set { strDept = value; }
        }

        /// <summary>
        /// Stored as text and rounded to four decimals on each read; before any set, the getter
        /// converts a null string and returns 0.
        /// </summary>
        public double InBytes
        {
            get { return Convert.ToDouble(GetPowString(strBytes)); }
            set { strBytes = value.ToString(); }
        }
    }

    class NetFlowSrcEntry : NetFlowEntry
    {
        private String strSrcIP;
        private String strIPAsc;
        private double dInBytes;
        private double dRange;

        public String SrcIP
        {
            get { return strSrcIP; }

            // The description is looked up only while strIPAsc is still null, so after the first
            // lookup changing SrcIP keeps the first address's description.
            set
            {
                strSrcIP = value;

                if (strIPAsc == null)
                {
                    strIPAsc = NetFlowAnalyzerModel.Instance.GetIPAsc(strSrcIP);
                }

            }

        }

        public String IPAsc
        {
            get { return strIPAsc; }
        }

        public double InBytes
        {
            // Formats the double to text, rounds it to four decimals and converts it back, so a
            // stored 0.123456 reads as 0.1235.
            get { return Convert.ToDouble(GetPowString(dInBytes.ToString())); }

            set { dInBytes = value; }
        }

        public double Range
        {
            get { return Convert.ToDouble(GetPowString(dRange.ToString())); }

            set { dRange = value; }
        }
    }

    /// <summary>
    /// 根据目的IP汇总流量
    /// </summary>
    class NetFlowDstEntry : NetFlowEntry
    {
        private String strDstIP;
        private String strIPAsc;
        private double dInBytes;
        private double dRange;

        public String DstIP
        {
            get { return strDstIP; }

            // As on the source row, the description is filled only when none exists yet, so
            // assigning IPAsc before DstIP keeps that assigned text.
            set
            {
                strDstIP = value;

                if (strIPAsc == null)
                {
                    strIPAsc = NetFlowAnalyzerModel.Instance.GetIPAsc(strDstIP);
                }

            }

        }

        /// <summary>
        /// Unlike the source row, this description can be set directly, and a value set here stops
        /// the DstIP setter from looking one up.
        /// </summary>
        public String IPAsc
        {
            get { return strIPAsc; }

            set { strIPAsc = value; }

        }

        public double InBytes
        {
            get { return Convert.ToDouble(GetPowString(dInBytes.ToString())); }

            set { dInBytes = value; }
        }

        public double Range
        {
            get { return Convert.ToDouble(GetPowString(dRange.ToString())); }

            set { dRange = value; }
        }
    }

    /// <summary>
    /// 以应用为单位进行分类统计
    /// </summary>
    class NetFlowAppEntry : NetFlowEntry
    {
        private String strAppName;
        private int iDstPort;
        private String strProtocol;
        private double dInBytes;
        private double dRange;
        private int iProtocolValue;

        public String AppName
        {
            get { return strAppName; }

            set { strAppName = value; }

        }

        public int DstPort
        {
            get { return iDstPort; }

            set { iDstPort = value; }

        }

        public String Protocol
        {
            get { return strProtocol; }

            set { strProtocol = value; }

        }

        public double InBytes
        {
            get { return Convert.ToDouble(GetPowString(dInBytes.ToString())); }

            set { dInBytes = value; }
        }

        public double Range
        {
            get { return Convert.ToDouble(GetPowString(dRange.ToString())); }

            set { dRange = value; }
        }

        public int ProtocolValue
        {
            get { return iProtocolValue; }

            set { iProtocolValue = value; }
        }
    }

    /// <summary>
    /// 仅针对双向汇总实体;
    /// </summary>
    class NetFlowSessEntry : NetFlowEntry
    {
        private String strSerial;    //会话序列号;
        private String strSrcIP;
        private String strSrcIPAsc;
        private String strDstIP;
        private String strDstIPAsc;
        private double dInBytes;
        private double dRange;
         
        
        private String strDstSwitch; //目的交换机
        private String strSrcSwitch; //源交换机

        /// <summary>
        /// 会话序列号
        /// </summary>
        public String Serial
        {
            get { return strSerial; }
            set { strSerial = value; }
        }

        public String SrcIP
        {
            get { return strSrcIP; }

            // Looks up the source description only while it is still null, so it follows the first
            // source IP that was set.
            set
            {
                strSrcIP = value;

                if (strSrcIPAsc == null)
                {
                    strSrcIPAsc = NetFlowAnalyzerModel.Instance.GetIPAsc(strSrcIP);
                }
            }

        }

        public String SrcIPAsc
        {
            get { return strSrcIPAsc; }
        }

        public String DstIP
        {
            get { return strDstIP; }

            // Unlike SrcIP, the destination description is looked up again on every assignment and
            // so always matches the latest DstIP.
            set
            {
                strDstIP = value;
                strDstIPAsc = NetFlowAnalyzerModel.Instance.GetIPAsc(strDstIP);

            }

        }

        public String DstIPAsc
        {
            get { return strDstIPAsc; }
        }

        public double InBytes
        {
            get { return Convert.ToDouble(GetPowString(dInBytes.ToString())); }

            set { dInBytes = value; }
        }

        public double Range
        {
            get { return Convert.ToDouble(GetPowString(dRange.ToString())); }

            set { dRange = value; }
        }

        public String DstSwitch
        {
            get { return strDstSwitch; }
            set { strDstSwitch = value; }
        }

        public String SrcSwitch
        {
            get { return strSrcSwitch; }
            set { strSrcSwitch = value; }
        }


    }

    /// <summary>
    /// Inherits every application field (name, destination port, protocol, bytes, Range) and adds
    /// the source port, so one row describes a port pair.
    /// </summary>
    class NetFlowSrcPortEntry : NetFlowAppEntry
    {
        private int iSrcPort;

        public int SrcPort
        {
            get { return iSrcPort; }

            set { iSrcPort = value; }
        }
    }

}
