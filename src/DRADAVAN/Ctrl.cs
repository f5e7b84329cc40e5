using System;
using System.Diagnostics;

namespace DRADAVAN
{
    public static class Ctrl
    {
        /// <summary>
        /// The first running process whose name is theExecutableName (the file name without its
        /// extension), or null when there is none or the name is empty. theDirectoryLevel and
        /// theIsDebug come from the caller's settings; they do not change the search.
        /// </summary>
        public static Process FindProcessByExecutableName(String theExecutableName, int theDirectoryLevel, Boolean theIsDebug)
        {
            if (String.IsNullOrEmpty(theExecutableName)) return null;
            Process[] aProcesses = Process.GetProcessesByName(theExecutableName);
            return aProcesses.Length > 0 ? aProcesses[0] : null;
        }  // public static Process FindProcessByExecutableName()

    }  // public static class Ctrl
}  // namespace DRADAVAN
