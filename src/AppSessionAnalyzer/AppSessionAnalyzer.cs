// Namespace imported by NetFlowDisplay.MenuActions.cs; no type of it is used there.
namespace TelvaTor.AppSessionAnalyzer
{
    /// <summary>
    /// 占位类型，使命名空间存在
    /// </summary>
    internal static class AppSessionAnalyzerPlaceholder
    {
    }
}
