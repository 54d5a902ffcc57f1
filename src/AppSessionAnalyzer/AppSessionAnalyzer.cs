// Namespace imported by NetFlowDisplay.6.cs; no type of it is used there.
namespace TelvaTor.AppSessionAnalyzer
{
    /// <summary>
    /// 占位类型，使命名空间存在
    /// </summary>
    internal static class AppSessionAnalyzerPlaceholder
    {
    }
}
