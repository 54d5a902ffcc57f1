// Namespaces of the plug-in that FrmPerfCollectTask.cs (TelvaTor.PerfGather) and FrmTaskSetting.cs (TelvaTor.Common)
// import but take nothing from; each holds a placeholder so the import resolves.
namespace TelvaTor.PerfGather
{
    internal static class NamespacePlaceholder { }
}

namespace TelvaTor.Common
{
    internal static class NamespacePlaceholder { }
}
