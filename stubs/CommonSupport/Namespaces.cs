// Stand-in for host namespaces the plug-in imports but takes nothing from (Metar/Obvarel support libraries), written for this plug-in; see README.
// A referenced assembly shows a namespace only when it holds a type, so each gets one marker type.
namespace ObvarelConfigParameters { public sealed class ConfigParametersMarker { } }
namespace ObvarelParaMng { public sealed class ParaMngMarker { } }
namespace ObvarelPerfmance.DBStruct { public sealed class DBStructMarker { } }
namespace ObvarelPerfmance.ServiceProxy { public sealed class ServiceProxyMarker { } }
namespace Perfmance { public sealed class PerfmanceMarker { } }
namespace ObvarelSSSoapService.DbGather { public sealed class DbGatherMarker { } }
namespace Obvarel.PerformanceGather { public sealed class PerformanceGatherMarker { } }
namespace ObvarelCommonSupport.Performance { public sealed class PerformanceMarker { } }
namespace MetarCommonSupport.Supports { public sealed class SupportsMarker { } }
