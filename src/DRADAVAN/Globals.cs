using System;
using System.IO;

namespace DRADAVAN
{
    /// <summary>
    /// Settings shared by every form of the application. Creating an instance sets the static
    /// members for the given directory level.
    /// </summary>
    public class Globals
    {
        private static int m_ParentDirectoryLevel;
        private static String m_ConfigFileDirectory;
        private static IniConfigFile m_ConfigFile;
        private static HTML_HelpFile m_HelpFile;

        /// <summary>
        /// The config and help files are looked for theParentDirectoryLevel folders above the
        /// program's folder, so a debug build can share the files of its project folder.
        /// </summary>
        public Globals(int theParentDirectoryLevel)
        {
            m_ParentDirectoryLevel = theParentDirectoryLevel;

            DirectoryInfo aDirectory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            for (int i = 0; i < theParentDirectoryLevel; i++)
                aDirectory = aDirectory.Parent;
            m_ConfigFileDirectory = aDirectory.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

            m_ConfigFile = new IniConfigFile(m_ConfigFileDirectory + IniConfigFile.c_DefaultFilename);
            m_HelpFile = new HTML_HelpFile(m_ConfigFileDirectory + HTML_HelpFile.c_DefaultFilename);
        }  // public Globals(int theParentDirectoryLevel)

        public static int ParentDirectoryLevel
        {
            get { return m_ParentDirectoryLevel; }
        }  // public static int ParentDirectoryLevel

        public static String ConfigFileDirectory
        {
            get { return m_ConfigFileDirectory; }
        }  // public static String ConfigFileDirectory

        public static IniConfigFile ConfigFile
        {
            get { return m_ConfigFile; }
        }  // public static IniConfigFile ConfigFile

        public static HTML_HelpFile HelpFile
        {
            get { return m_HelpFile; }
        }  // public static HTML_HelpFile HelpFile

        /// <summary>
        /// Returns the full path of the first file named theFilename found in the given folders
        /// (empty ones skipped), then in ConfigFileDirectory, each searched at most theDepth folder
        /// levels down; "" when there is none.
        /// </summary>
        public static String FindFile(String theFilename, String theFirstDirectory, String theSecondDirectory, String theThirdDirectory, int theDepth)
        {
            String aResult = "";
            if (String.IsNullOrEmpty(theFilename)) return aResult;
            String[] aDirectories = { theFirstDirectory, theSecondDirectory, theThirdDirectory, m_ConfigFileDirectory };
            foreach (String aDirectory in aDirectories)
            {
                if (String.IsNullOrEmpty(aDirectory)) continue;
                aResult = FindFileIn(theFilename, aDirectory, theDepth);
                if (aResult.Length > 0) break;
            }
            return aResult;
        }  // public static String FindFile()

        private static String FindFileIn(String theFilename, String theDirectory, int theDepth)
        {
            String aPath = Path.Combine(theDirectory, theFilename);
            if (File.Exists(aPath)) return Path.GetFullPath(aPath);
            if (theDepth <= 0) return "";

            String[] aSubdirectories;
            try
            {
                aSubdirectories = Directory.GetDirectories(theDirectory);
            }
            catch (Exception)
            {
                // A folder that cannot be read is passed over.
                return "";
            }
            Array.Sort(aSubdirectories, StringComparer.Ordinal);
            foreach (String aSubdirectory in aSubdirectories)
            {
                aPath = FindFileIn(theFilename, aSubdirectory, theDepth - 1);
                if (aPath.Length > 0) return aPath;
            }
            return "";
        }  // private static String FindFileIn()

    }  // public class Globals
}  // namespace DRADAVAN
