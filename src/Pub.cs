// The plug-in's shared database agent (Pub._DBAgent), written from its callers.
namespace TelvaTor
{
    /// <summary>
    /// 公共数据库访问代理：the same agent as ClsGeneralInterface.DbAgent, created on first use.
    /// </summary>
    public static class Pub
    {
        public static MetarCommonSupport.IDBAgent _DBAgent
        {
            get { return ClsGeneralInterface.DbAgent; }
        }
    }
}
