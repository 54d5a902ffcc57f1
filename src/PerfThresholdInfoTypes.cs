/*
 * Declares the BtnClick delegate, which takes a PerfThresholdInfo, and the DataType enum listing
 * value kinds.
 */
using System;
using System.Windows.Forms;

namespace TelvaTor
{
    public delegate void BtnClick(PerfThresholdInfo perfInfo);

    /// <summary>
    /// 类型
    /// </summary>
    public enum DataType
    {
        Int,
        Num,
        Char,
        IPv4,
        IPv6,
        Date,
        DateTime,
        Password,
        Custom,
    }
}
