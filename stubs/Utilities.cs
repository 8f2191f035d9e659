// Stand-ins for the support framework's single-instance check and its web redirect service;
// the redirect service is not rebuilt: the name asked for goes to the trace output.
using System.Diagnostics;

namespace HP.SupportFramework.UI.Utilities
{
    public static class SingleInstance
    {
        /// <summary>True when another process of this program's name runs.</summary>
        public static bool isTaskRunning()
        {
            Process current = Process.GetCurrentProcess();
            return Process.GetProcessesByName(current.ProcessName).Length > 1;
        }
    }
}

namespace HP.SupportFramework.Utilities.Tasks
{
    public static class CommonTasks
    {
        public static void LaunchRedirector(string name)
        {
            Trace.WriteLine("LaunchRedirector: " + name);
        }
    }
}
