/*
 * Holds eleven text fields describing one object, each behind a plain get/set property with no
 * checks, so callers read and write them freely and no field depends on another.
 */
namespace TelvaTor
{
    public class ObjectNode
    {
        string objectId;

        public string ObjectId
        {
            get { return objectId; }
            set { objectId = value; }
        }
        string resid;

        public string Resid
        {
            get { return resid; }
            set { resid = value; }
        }

        string objectName;

        public string ObjectName
        {
            get { return objectName; }
            set { objectName = value; }
        }

        string viewSource;
        /// <summary>
        /// 关联的视图源
        /// </summary>
        public string ViewSource
        {
            get { return viewSource; }
            set { viewSource = value; }
        }

        string viewField;
        /// <summary>
        /// 关联的字段
        /// </summary>
        public string ViewField
        {
            get { return viewField; }
            set { viewField = value; }
        }


        /// <summary>
        /// Stored and returned unchanged; the class neither parses nor validates this text.
        /// </summary>
        string conditionStr;
        /// <summary>
        /// 过滤条件
        /// </summary>
        public string ConditionStr
        {
            get { return conditionStr; }
            set { conditionStr = value; }
        }

        string physicalEnfield;

        public string PhysicalEnfield
        {
            get { return physicalEnfield; }
            set { physicalEnfield = value; }
        }


        /// <summary>
        /// Kept as an unchecked string, so no address format is enforced here.
        /// </summary>
        string ip;

        public string IP
        {
            get { return ip; }
            set { ip = value; }
        }


        string subnetworkId;

        public string SubnetworkId
        {
            get { return subnetworkId; }
            set { subnetworkId = value; }
        }


        string paraEnfield;

        public string ParaEnfield
        {
            get { return paraEnfield; }
            set { paraEnfield = value; }
        }
        /// <summary>
        /// Held as text like every other field, so any string, including empty, is accepted and
        /// returned without conversion.
        /// </summary>
        string isValid;

        public string IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }


        /// <summary>
        /// Starts every field as an empty string so a new node's getters never return null; a
        /// getter returns null only after null is assigned through its setter.
        /// </summary>
        public ObjectNode()
        {
            this.objectId = "";

            this.objectName = "";

            this.resid = "";

            this.viewSource = "";

            this.viewField = "";

            this.conditionStr = "";

            this.physicalEnfield = "";

            this.ip = "";

            this.subnetworkId = "";

            this.paraEnfield = "";

            this.isValid = "";
        }
    }
}
