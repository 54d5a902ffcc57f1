/*
 * Holds one active performance threshold entry as plain settable properties: a resource id and
 * name, an object id and name, a parameter's English and Chinese names, and a char flag
 * IsInsertOrUpdate. No property checks or converts its value, and every string starts as null
 * until assigned.
 */
namespace TelvaTor.ActiveThreshold
{
    public class ActivePerfThreshold
    {
        private string resid;
        public string ResID
        {
            get
            {
                return this.resid;
            }
            set
            {
                this.resid = value;
            }
        }

        private string resName;
        public string ResName
        {
            get
            {
                return resName;
            }
            set
            {
                resName = value;
            }
        }

        private string objID;
        public string ObjID
        {
            get
            {
                return objID;
            }
            set
            {
                objID = value;
            }
        }

        string objName;
        public string ObjName
        {
            get
            {
                return objName;
            }
            set
            {
                objName = value;
            }
        }

        string paraEnName;
        public string ParaEnName
        {
            get
            {
                return paraEnName;
            }
            set
            {
                paraEnName = value;
            }
        }

        string paraChName;
        public string ParaChName
        {
            get
            {
                return paraChName;
            }
            set
            {
                paraChName = value;
            }
        }

        /// <summary>
        /// Starts as '\0' until set; the class gives no meaning to any char value and only stores
        /// and returns what it is given.
        /// </summary>
        char isInsertOrUpdate;
        public char IsInsertOrUpdate
        {
            get
            {
                return isInsertOrUpdate;
            }
            set
            {
                isInsertOrUpdate = value;
            }
        }
    }
}
