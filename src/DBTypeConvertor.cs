/*
 * Turns raw values read from database rows into int, bool or string, returning the caller's
 * default when the value is DBNull. Each method compares against DBNull.Value only and otherwise
 * hands the object to Convert or ToString, so a plain null reference does not get the default.
 */
using System;

namespace TelvaTor
{
    public class DBTypeConvertor
    {
        public DBTypeConvertor()
        {
        }

        /// <summary>
        /// 将数据库中的Number类型转换为Int
        /// </summary>
        /// <param name="objDBData">数据库的对象</param>
        /// <param name="nNullValue">如果数据库数据为空，默认返回的值</param>
        /// <returns>Int</returns>
        public static int Number2Int(object objDBData, int nNullValue)
        {
            if (objDBData == System.DBNull.Value)
                return nNullValue;
            else
                return System.Convert.ToInt32(objDBData);
        }

        /// <summary>
        /// 将数据库中的Number类型转换为bool
        /// </summary>
        /// <param name="objDBData">数据库的对象</param>
        /// <param name="bNullValue">如果数据库数据为空，默认返回的值</param>
        /// <returns></returns>
        public static bool Number2Bool(object objDBData, bool bNullValue)
        {
            if (objDBData == System.DBNull.Value)
                return bNullValue;
            else
                return System.Convert.ToBoolean(objDBData);
        }
        /// <summary>
        /// Non-text columns such as numbers or dates also come back as their ToString text.
        /// </summary>
        public static string Varchar2String(object objDBData, string strNullValue)
        {
            if (objDBData == System.DBNull.Value)
                return strNullValue;
            else
                return objDBData.ToString();
        }

    }
}
