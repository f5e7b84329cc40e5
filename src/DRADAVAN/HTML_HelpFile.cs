using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace DRADAVAN
{
    /// <summary>
    /// An HTML help file whose topics are anchors (name="Topic"), shown in a browser.
    /// </summary>
    public class HTML_HelpFile
    {
        public const String c_DefaultFilename = "Help.htm";
        public const String c_DefaultBrowser = "iexplore.exe";

        // DisplayHelp results below zero
        public const int c_TopicNotFound = -1;
        public const int c_HelpFileNotFound = -2;
        public const int c_BrowserNotStarted = -3;

        /// <summary>
        /// Type names of the common controls that get context help.
        /// </summary>
        public static string[] c_CommonControlTypeNamesForContextHelp = { "Button", "CheckBox", "ComboBox", "Label", "ListBox", "NumericUpDown", "RadioButton", "TextBox" };

        private String m_HelpFilename;

        public HTML_HelpFile(String theHelpFilename)
        {
            m_HelpFilename = theHelpFilename;
        }  // public HTML_HelpFile(String theHelpFilename)

        /// <summary>
        /// Attaches theRequested to the HelpRequested event of every control under theParent
        /// (theForm when null) whose name or type name is in theIncluded, or whose name starts
        /// with theIncludedPrefix, and is not excluded the same way by theExcluded and
        /// theExcludedPrefix; every other control gets theNotRequested. Empty prefixes and null
        /// lists match nothing. An unnamed control is a part of its parent (the edit box of a
        /// NumericUpDown) and is decided as its parent is.
        /// </summary>
        public static void SetupContextHelp(Form theForm, HelpEventHandler theRequested, HelpEventHandler theNotRequested,
            string[] theIncluded, string[] theExcluded, Control theParent, String theIncludedPrefix, String theExcludedPrefix)
        {
            Control aParent = theParent ?? theForm;
            foreach (Control aControl in aParent.Controls)
            {
                Control aOwner = aControl.Name.Length > 0 ? aControl : aParent;
                if (IsNamed(aOwner, theIncluded, theIncludedPrefix) && !IsNamed(aOwner, theExcluded, theExcludedPrefix))
                    aControl.HelpRequested += theRequested;
                else
                    aControl.HelpRequested += theNotRequested;

                SetupContextHelp(theForm, theRequested, theNotRequested, theIncluded, theExcluded, aControl, theIncludedPrefix, theExcludedPrefix);
            }
        }  // public static void SetupContextHelp()

        private static Boolean IsNamed(Control theControl, string[] theNames, String thePrefix)
        {
            if (!String.IsNullOrEmpty(thePrefix) && theControl.Name.StartsWith(thePrefix)) return true;
            if (theNames == null) return false;
            return Array.IndexOf(theNames, theControl.Name) >= 0 || Array.IndexOf(theNames, theControl.GetType().Name) >= 0;
        }  // private static Boolean IsNamed()

        /// <summary>
        /// Opens theHelpFile ("" = this help file) at theTopic ("" = its top) in theBrowser ("" =
        /// [Options] Browser, else c_DefaultBrowser). Returns where the topic stands in the file,
        /// or one of the results below zero, and then opens nothing.
        /// </summary>
        public int DisplayHelp(String theTopic, String theHelpFile, String theBrowser)
        {
            String aFilename = theHelpFile.Length > 0 ? theHelpFile : m_HelpFilename;
            if (!File.Exists(aFilename)) return c_HelpFileNotFound;

            int aPosition = 0;
            String aURL = "file://" + Path.GetFullPath(aFilename);
            if (theTopic.Length > 0)
            {
                aPosition = File.ReadAllText(aFilename).IndexOf("name=\"" + theTopic + "\"");
                if (aPosition < 0) return c_TopicNotFound;
                aURL += "#" + theTopic;
            }

            // The browser setting is read without marking an access, as the editor's is.
            String aBrowser = theBrowser;
            if (aBrowser.Length <= 0) aBrowser = Globals.ConfigFile.GetParameter("Options", "Browser", false);
            if (aBrowser.Length <= 0) aBrowser = c_DefaultBrowser;
            try
            {
                Process.Start(aBrowser, "\"" + aURL + "\"");
            }
            catch (Exception)
            {
                return c_BrowserNotStarted;
            }
            return aPosition;
        }  // public int DisplayHelp()

    }  // public class HTML_HelpFile
}  // namespace DRADAVAN
