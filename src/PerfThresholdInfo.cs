/*
 * Holds one threshold record for a resource's metric on one object: resource id, English and
 * Chinese parameter names, object id and name, four value strings, and a TendUp name and id, all
 * as strings.
 */
namespace TelvaTor
{
    public class PerfThresholdInfo
    {
        private string resid;
        public string Resid
        {
            get { return resid; }
            set { resid = value; }
        }


        private string paraEnName;
        public string ParaEnName
        {
            get { return paraEnName; }
            set { paraEnName = value; }
        }

        private string paraChName;
        public string ParaChName
        {
            get { return paraChName; }
            set { paraChName = value; }
        }

        private string objectID;
        public string ObjectID
        {
            get { return objectID; }
            set { objectID = value; }
        }

        private string objectName;
        public string ObjectName
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Value1 to Value4 never hold null: their setters turn null into an empty string, so
        /// Value1 = null reads back as "".
        /// </summary>
        private string value1 = "";
        public string Value1
        {
            get { return value1; }
            set { value1 = value == null ? "" : value; }
        }

        private string value2 = "";
        public string Value2
        {
            get { return value2; }
            set { value2 = value == null ? "" : value; }
        }

        private string value3 = "";
        public string Value3
        {
            get { return value3; }
            set { value3 = value == null ? "" : value; }
        }

        private string value4 = "";
        public string Value4
        {
            get { return value4; }
            set { value4 = value == null ? "" : value; }
        }

        private string tendupName;
        public string TendUpName
        {
            get { return tendupName; }
            set { tendupName = value; }
        }

        private string tendupId;
        public string TendupId
        {
            get { return tendupId; }
            set { tendupId = value; }
        }

        /// <summary>
        /// Every field starts as an empty string, but the properties other than Value1 to Value4
        /// still accept and return null once set to it.
        /// </summary>
        public PerfThresholdInfo()
        {
            resid = "";
            paraEnName ="";
            paraChName="";
            objectID ="";
            objectName = "";
            value1 = "";
            value2 = "";
            value3 = "";
            value4 = "";
            tendupName = "";
            tendupId = "";
        }
    }
}
