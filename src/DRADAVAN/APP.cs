using System;
using System.Diagnostics;

namespace DRADAVAN
{
    public static class APP
    {
        /// <summary>
        /// One line naming the application, its host and its process id, e.g.
        /// "AutoStart.exe Host=pc1 PID=4242".
        /// </summary>
        public static String GetApplicationConfigInfo()
        {
            return String.Format("{0} Host={1} PID={2}", AppDomain.CurrentDomain.FriendlyName, Environment.MachineName, Process.GetCurrentProcess().Id);
        }  // public static String GetApplicationConfigInfo()

    }  // public static class APP
}  // namespace DRADAVAN
