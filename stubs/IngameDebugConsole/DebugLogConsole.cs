// Stand-in for the IngameDebugConsole package: UIPanel imports its namespace and calls nothing from it.
namespace IngameDebugConsole
{
    public static class DebugLogConsole
    {
    }
}
