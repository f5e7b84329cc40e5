using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;


namespace DRADAVAN
{
    /// <summary>
    /// Wraps one INI file through the kernel32 profile functions and keeps "Created", "Updated",
    /// "Accessed" and "Application" stamps in the [ConfigControl] section.
    /// </summary>
    public class IniConfigFile
    {
        public const String c_DefaultFilename = "Config.ini";
        public const String c_DefaultEditor = "Notepad.exe";

        /// <summary>
        /// Fixed capacity of the section and key arrays; the parsers write without a bound check,
        /// so more than 1000 entries throws IndexOutOfRangeException.
        /// </summary>
        private const int c_ArraySize = 1000;

        //Editor Defines
        private const String c_Editor_Notepad = "notepad.exe";
        private const String c_Editor_Wordpad = "wordpad.exe";
        private const String c_Editor_Default = "notepad.exe";

        // Primary Configuration File
        private String m_ConfigDirectory;
        private String m_ConfigFilename;

        public String ConfigDirectory
        {
            get { return m_ConfigDirectory; }
            set { m_ConfigDirectory = value; }
        }  // public String m_ConfigDirectory

        public String ConfigFilename
        {
            get { return m_ConfigFilename; }
            set { m_ConfigFilename = value; }
        }  // public Path m_ConfigFilename

        // API Imports
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern bool WritePrivateProfileString(
            string theSection,
            string theKey,
            string theValue,
            string theConfigFilename);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(
            string theSection,
            string theKey,
            string theDefaultValue,
            StringBuilder theValue,
            int theValueSize,
            string theConfigFilename);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileSectionNames")]
        private static extern int GetPrivateProfileSectionNames(byte[] theValue,
            int theValueSize,
            string theConfigFilename);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileSection")]
        private static extern int GetPrivateProfileSection(
            string theSection,
            byte[] theValue,
            int theValueSize,
            string theConfigFilename);

        // Editor Interface Variables
        private string[] m_SectionList;
        private int iSection;

        private string[] m_KeyList;
        private int iKey;

        /// <summary>
        /// Creating the object may write a new file to disk through Create.
        /// </summary>
        public IniConfigFile(string theFilename)
        {
            // Save the configuration filename
            m_ConfigFilename = theFilename;
            // A null or empty filename is kept as the directory instead of calling
            // GetDirectoryName.
            m_ConfigDirectory = String.IsNullOrEmpty(m_ConfigFilename) ? m_ConfigFilename : Path.GetDirectoryName(m_ConfigFilename);

            // Create the default INI file if it does not exist
            Create();

            // Initialize the Editor
            Initialize();
        }  // public IniConfigFile(string theFilename)


        public void Initialize()
        {
            // Initialize  Editor
            m_KeyList = new string[c_ArraySize];
            m_SectionList = new string[c_ArraySize];
            iSection = 0;
            iKey = 0;
        }  // public void Initialize()

        /// <summary>
        /// Backs up Globals.ConfigFile, not this instance's file. With no name given it picks the
        /// first free "Name(n).ext", e.g. Config(1).ini and then Config(2).ini.
        /// </summary>
        public void Backup(String theBackupName = "")
        {
            // Generate a backup of the Config File
            String aConfigFilename = Globals.ConfigFile.ConfigFilename;
            String aConfigFilenameDirectory = Path.GetDirectoryName(aConfigFilename);
            String aConfigFilenameNameOnly = Path.GetFileNameWithoutExtension(aConfigFilename);
            String aConfigFilenameExtensionOnly = Path.GetExtension(aConfigFilename);

            String aBackupName = "";

            // Create a new backup filename if the input name is empty
            if (theBackupName.Length <= 0)
            {
                Int32 BackupIndex = 1;
                while (true)
                {
                    aBackupName = aConfigFilenameDirectory + "\\" + aConfigFilenameNameOnly+ "(" + BackupIndex.ToString()  + ")" + aConfigFilenameExtensionOnly;
                    if (File.Exists(aBackupName) == false) break;
                    BackupIndex++;
                }
            }
            else
            {
                // Use the Input Filename
                aBackupName = theBackupName;
            }

            // Overwrite the existing file is an update is required
            File.Copy(aConfigFilename, aBackupName, true);

        } // public void Backup()

        /// <summary>
        /// Returns 0 when the chosen editor starts, and 1 when it falls back to the default editor.
        /// Nothing starts, and 0 is returned, if the file is missing.
        /// </summary>
        public int Edit(String theEditor = "")
        {
            int aRetVal = 0;
            String aEditor;
            String aExePattern = @"\.exe";

            // Use the requested editor or the one from the configuration file
            if (theEditor.Length > 0)
            {
                aEditor = theEditor;
            }
            else
            {
                aEditor = Globals.ConfigFile.GetParameter("Options", "Editor", false);
            }

            // Any name containing ".exe" is used as given. Other names map NOTEPAD or WORDPAD to
            // their executables, and anything else maps to the default editor.
            if (Regex.IsMatch(aEditor, aExePattern, RegexOptions.IgnoreCase))
            {
                // We have a .EXE Filename so do not force uppercase
            }
            else
            {
                aEditor = aEditor.ToUpper();

                switch (aEditor)
                {
                    case "NOTEPAD":
                        aEditor = c_Editor_Notepad;
                        break;
                    case "WORDPAD":
                        aEditor = c_Editor_Wordpad;
                        break;
                    default:
                        aEditor = c_DefaultEditor;
                        break;
                }
            }

            // Prompt the operator to select the desired configuration file to use
            OpenFileDialog aFileDialog = new OpenFileDialog();
            aFileDialog.AddExtension = false;
            aFileDialog.CheckFileExists = true;
            aFileDialog.CheckPathExists = true;
            aFileDialog.Filter = "Config Files|*.ini";
            aFileDialog.InitialDirectory = Globals.ConfigFileDirectory;
            aFileDialog.RestoreDirectory = true;
            aFileDialog.Title = "Select Config File to Edit -- Use CANCEL to Select Default Config File";
            aFileDialog.ValidateNames = true;

            String aFilename;
            switch (aFileDialog.ShowDialog())
            {
                case DialogResult.OK:
                    aFilename = aFileDialog.FileName;
                    break;
                case DialogResult.Cancel:
                    aFilename = Globals.ConfigFile.ConfigFilename;
                    break;
                default:
                    aFilename = Globals.ConfigFile.ConfigFilename;
                    break;
            }
            if (System.IO.File.Exists(aFilename) == true)
            {
                // Quotes the path so a path with spaces reaches the editor as one argument.
                aFilename = "\"" + aFilename + "\"";
                try
                {
                    Process.Start(aEditor, aFilename);
                    aRetVal = 0;
                }
                catch
                {
                    // Any failure of the first launch retries with Notepad; an exception from this
                    // second launch propagates.
                    Process.Start(c_DefaultEditor, aFilename);
                    aRetVal = 1;
                }

            }

            return aRetVal;
        }  // public void Edit()


        public void Create()
        {
            // If the Config File exists - then we are good to go
            if (File.Exists(m_ConfigFilename) == true) return;

            // Try to write what we know since the Config File could not be found
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                String aBuffer = "";
                File.AppendAllText(m_ConfigFilename, aBuffer);

                // Add the Application Name/Host/PID to the Configuration File
                SetParameter("ConfigControl", "Application", APP.GetApplicationConfigInfo(), "Application Name", 33, false);

                // Add the Configuration File Creation Info
                SetParameter("ConfigControl", "Created", DateTime.Now.ToString(), "Create DTG", 33, false);
                SetParameter("ConfigControl", "Updated", DateTime.Now.ToString(), "Update DTG", 33, false);
                SetParameter("ConfigControl", "Accessed", DateTime.Now.ToString(), "Access DTG", 33, false);

                aBuffer = "";
                aBuffer += "; Accesses to Determine Help File Browser or Config File Editor Are Not Marked\r\n";
                aBuffer += "\r\n";
                File.AppendAllText(m_ConfigFilename, aBuffer);
            }
        }  // public void Create()

        public void Delete()
        {
            // Delete the  Config File
            if (m_ConfigFilename.Length > 0)
            {
                if (File.Exists(m_ConfigFilename) == true)
                {
                    File.Delete(m_ConfigFilename);
                }
            }
        }  // public void Delete()


        /// <summary>
        /// An empty key removes the whole section, and an empty value removes the key; any other
        /// value is written with an optional aligned comment.
        /// </summary>
        public void SetParameter(string theSection, string theKey, string theValue, String theComment = "", int theColumn = 33, Boolean theUpdateMarked = true)
        {
            // Set a value from the Configuration File
            if (theKey.Length <= 0)
            {
                // Section needs to be removed as Key is empty
                CleanSectionComments(theSection, m_ConfigFilename);
                // Passing a null key to WritePrivateProfileString deletes the section. The divider
                // above it is cut first because that call leaves comments in place.
                WritePrivateProfileString(theSection, null, null, m_ConfigFilename);
            }
            else if (theValue.Length <= 0)
            {
                // Key/Value needs to be removed as Value is empty
                WritePrivateProfileString(theSection, theKey, null, m_ConfigFilename);
            }
            else
            {
                // Check to see if this is a new Section name being added that we need a Divider for
                if (SectionExists(theSection) == false) WriteDivider();

                // Set a Key/Value
                String aLine;
                if (theComment.Length > 0)
                {
                    aLine = theValue + CommentSpacing(theKey, theValue, theColumn) + "; " + theComment;
                }
                else
                {
                    aLine = theValue;
                }
                WritePrivateProfileString(theSection, theKey, aLine, m_ConfigFilename);
            }

            // Update the Configuration File Access Information
            if (theUpdateMarked == true)
            {
                String theBuffer;
                String aSection = "ConfigControl";
                int aColumn = 33;

                // Update the Configuration File Access Information
                String aKey = "Updated";
                theBuffer = DateTime.Now.ToString();
                theBuffer = theBuffer + CommentSpacing(aKey, theBuffer, aColumn) + "; Update DTG";
                WritePrivateProfileString(aSection, aKey, theBuffer, m_ConfigFilename);

                // Update the Application Information
                aKey = "Application";
                theBuffer = APP.GetApplicationConfigInfo();
                theBuffer = theBuffer + CommentSpacing(aKey, theBuffer, aColumn) + "; Application INFO";
                WritePrivateProfileString(aSection, "Application", theBuffer, m_ConfigFilename);
            }

        }  // public void SetParameter(string theSection, string theKey, string theValue)

        /// <summary>
        /// Builds the padding that places "; comment" at column theColumn after a "key=value" line.
        /// The 2 in the length allows for '=' and one more character. Tabs move to 8-wide stops,
        /// then spaces follow. For example, key "A" with value "12345" gives length 8 and column
        /// 33: (32/8)-(7/8) = 4 tabs, then 32%8 = 0 spaces.
        /// </summary>
        private String CommentSpacing(string theKey, string theValue, int theColumn)
        {
            String aSpacingString = "";

            int aSpacesRequired, aTabsRequired;
            int aLenKeyValue = theKey.Length + theValue.Length + 2;

            // When the text already reaches the column, a single space separates the value and the
            // comment.
            if (theColumn <= aLenKeyValue)
            {
                aSpacingString = " ";
            }
            else
            {
                aSpacingString = "";

                // Calculate Spaces and Tabs
                aTabsRequired = (theColumn - 1) / 8;
                int aColumnTabCol = (aLenKeyValue - 1) / 8;
                aTabsRequired = aTabsRequired - aColumnTabCol;
                if (aTabsRequired > 0)
                    aSpacesRequired = (theColumn - 1) % 8;
                else
                    aSpacesRequired = theColumn - aLenKeyValue;

                // Generate a Tab Padded String
                for (int k = 0; k < aTabsRequired; k++)
                    aSpacingString = aSpacingString + "\t";

                for (int i = 0; i < aSpacesRequired; i++)
                    aSpacingString = aSpacingString + " ";

            }

            return aSpacingString;
        }  // private String CommentSpacing(string theKey, string theValue, int theColumn)

        private void CleanSectionComments(string theSection, string theConfigFilename)
        {
            String aBuffer;
            String aSectionName;

            // Read the file into a string
            aBuffer = File.ReadAllText(theConfigFilename);

            // Find the Divider Comments at the end of the Section And Before the start of the Section
            aSectionName = "[" + theSection + "]";
            int aSectionStringOffset = aBuffer.IndexOf(aSectionName);

            // Do not process if the section is not found
            if (aSectionStringOffset >= 0)
            {
                int aDividerOffset = -1;
                // Scans back from the section header through the line above it. A ';' that opens
                // that line is taken to be the start of its divider line; with none, nothing is cut.
                for (int j = aSectionStringOffset; j >= 0; j--)
                {
                    String aCharacter = aBuffer.Substring(j, 1);
                    if (aCharacter == ";" && (j == 0 || aBuffer.Substring(j - 1, 1) == "\n"))
                    {
                        aDividerOffset = j;
                        break;
                    }
                    if (aCharacter == "\n" && j < aSectionStringOffset - 1) break;
                }

                // Remove the Section Comments before the Section Definition
                if (aDividerOffset > 1)
                {
                    // Cuts from two characters before that ';' (the preceding CR/LF) up to the
                    // header. This assumes the divider layout written by WriteDivider.
                    aBuffer = aBuffer.Substring(0, aDividerOffset - 2) + aBuffer.Substring(aSectionStringOffset);

                    // Write the file
                    File.WriteAllText(theConfigFilename, aBuffer);
                }
            }
        }  // private void CleanSectionComments(string theSection, string theConfigFilename)

        /// <summary>
        /// An empty section returns all section names and an empty key returns that section's keys,
        /// each followed by CRLF. Otherwise it returns the value with any " ;" or "\t;" comment
        /// trimmed.
        /// </summary>
        public string GetParameter(string theSection, string theKey, bool theUpdateMarked = true)
        {
            // Retrieve a value from the Configuration File
            String theValue = "";
            // A single value is capped at 334 characters plus the terminator; longer values come
            // back truncated.
            StringBuilder aBuffer = new StringBuilder(335);
            int aResult;
            String[] aSectionList = new string[c_ArraySize];
            if (theSection.Length <= 0)
            {
                // Section Empty - Return the Sections
                aSectionList = GetSections();
                int i = 0;
                while (true)
                {
                    if (aSectionList[i] == null) break;
                    aBuffer.Append(aSectionList[i]);
                    aBuffer.Append("\r\n");
                    i++;
                }
            }
            else if (theKey.Length <= 0)
            {
                // Key Empty - Return the Keys for the Section
                aSectionList = GetKeys(theSection);
                int i = 0;
                while (true)
                {
                    if (aSectionList[i] == null) break;
                    aBuffer.Append(aSectionList[i]);
                    aBuffer.Append("\r\n");
                    i++;
                }
            }
            else
            {
                // Return the value for the Section/Key
                aResult = GetPrivateProfileString(theSection, theKey, "", aBuffer, 335, m_ConfigFilename);
            }

            // Update the Configuration File Access Information
            if (theUpdateMarked == true)
            {

                String theBuffer;
                String aSection = "ConfigControl";
                int aColumn = 33;

                // Update the Configuration File Access Information
                String aKey = "Accessed";
                theBuffer = DateTime.Now.ToString();
                theBuffer = theBuffer + CommentSpacing(aKey, theBuffer, aColumn) + "; Access DTG";
                WritePrivateProfileString(aSection, aKey, theBuffer, m_ConfigFilename);

                // Update the Application Information
                aKey = "Application";
                theBuffer = APP.GetApplicationConfigInfo();
                theBuffer = theBuffer + CommentSpacing(aKey, theBuffer, aColumn) + "; Application INFO";
                WritePrivateProfileString(aSection, "Application", theBuffer, m_ConfigFilename);
            }

            // Trim Comments from theValue
            theValue = aBuffer.ToString();

            int aCommentOffsetSpace = theValue.IndexOf(" ;");
            int aCommentOffsetTab = theValue.IndexOf("\t;");
            // Uses the earlier of the space and tab comment markers, falling back to whichever one
            // exists; -1 means there is no comment.
            int aCommentOffset = Math.Min(aCommentOffsetSpace, aCommentOffsetTab);
            if (aCommentOffsetSpace < 0) aCommentOffset = aCommentOffsetTab;
            if (aCommentOffsetTab < 0) aCommentOffset = aCommentOffsetSpace;

            // A marker at offset 0 is not trimmed, so a value that starts with " ;" is returned
            // whole.
            if (aCommentOffset > 0)
            {
                theValue = theValue.Substring(0, aCommentOffset);
                char[] Trimmers = { ' ', '\t' };
                theValue = theValue.TrimEnd(Trimmers);
            }

            return theValue;

        }  // public string GetParameter(string theSection, string theKey)

        /// <summary>
        /// Every call also rewrites the Accessed and Application stamps, so even a read modifies
        /// the file.
        /// </summary>
        public string[] GetSections()
        {
            // Get the Section List with Comments
            StringBuilder aBuffer;
            String[] aSectionList;
            String aSection;
            int aResult;
            Byte[] aSourceBuffer = new byte[64000];

            // Allocate the String Array to hold the Section Names
            aSectionList = new string[c_ArraySize];

            // Retrieve the Information from the INI File
            aBuffer = new StringBuilder();
            // The API fills the buffer with NUL-separated ANSI names ending in a double NUL; up to
            // 64000 bytes are read.
            aResult = GetPrivateProfileSectionNames(aSourceBuffer, 64000, m_ConfigFilename);

            // Parse the Names of the Sections Out based on the CR as Delimiter
            int i;
            Byte aByte;
            int aSectionCount = 0;
            int aSourceCount = 0;

            aBuffer.Clear();
            for (i = 0; ; i++)
            {
                // Check to see if the section name has been stored in the buffer; a NUL at the
                // start means there are none
                if (i > 0 && aSourceBuffer[i] == 0)
                {
                    // Save the section name
                    aSection = aBuffer.ToString();
                    aSectionList[aSectionCount] = aSection;

                    // Advance the section definition placeholder and start
                    // appending data to the string buffer for the next section
                    aSectionCount++;
                    i++;
                    aBuffer.Clear();
                }

                // Bail if this is an empty string as we are finished
                if (aSourceBuffer[i] == 0) break;

                // Append the character
                aByte = aSourceBuffer[i];
                aBuffer.Append((char)aByte);
                aSourceCount++;
            }

            // Update the Configuration File Access Information
            String theBuffer;
            String aControlSection = "ConfigControl";
            int aColumn = 33;

            // Update the Configuration File Access Information
            String aKey = "Accessed";
            theBuffer = DateTime.Now.ToString();
            theBuffer = theBuffer + CommentSpacing(aKey, theBuffer, aColumn) + "; Access DTG";
            WritePrivateProfileString(aControlSection, aKey, theBuffer, m_ConfigFilename);

            // Update the Application Information
            aKey = "Application";
            theBuffer = APP.GetApplicationConfigInfo();
            theBuffer = theBuffer + CommentSpacing(aKey, theBuffer, aColumn) + "; Application INFO";
            WritePrivateProfileString(aControlSection, "Application", theBuffer, m_ConfigFilename);


            // Return the Section List
            return aSectionList;
        }  // public string[] GetSections()

        /// <summary>
        /// Returns only the key part of each "key=value" entry; characters after '=' are skipped
        /// until the next NUL.
        /// </summary>
        public string[] GetKeys(string theSection)
        {
            // Retrieve a list of Key Values in the Configuration File for a Section
            StringBuilder aBuffer;
            String[] aKeyList;
            String aKey;
            int aResult;
            Byte[] aSourceBuffer = new byte[64000];
            aKeyList = new string[c_ArraySize];

            aBuffer = new StringBuilder();
            aResult = GetPrivateProfileSection(theSection, aSourceBuffer, 64000, m_ConfigFilename);

            // Parse the Names of the Sections Out based on the CR as Delimiter
            int i;
            Byte aByte;
            int aKeyCount = 0;
            int aSourceCount = 0;

            aBuffer.Clear();
            Boolean aKeyStop = true;
            for (i = 0; ; i++)
            {
                // Check to see if the section name has been stored in the buffer; a NUL at the
                // start means there are none
                if (i > 0 && aSourceBuffer[i] == 0)
                {
                    // Save the section name
                    aKey = aBuffer.ToString();
                    aKeyList[aKeyCount] = aKey;

                    // Advance the section definition placeholder and start
                    // appending data to the string buffer for the next section
                    aKeyCount++;
                    i++;
                    aBuffer.Clear();
                    aKeyStop = true;
                }

                // Bail if this is an empty string as we are finished
                if (aSourceBuffer[i] == 0) break;

                // Check to see if we need to append the bytes
                aByte = aSourceBuffer[i];
                if (aByte == '=') aKeyStop = false;
                if (aKeyStop == true) aBuffer.Append((char)aByte);
                aSourceCount++;
            }

            // Update the Configuration File Access Information
            String theBuffer;
            String aControlSection = "ConfigControl";
            int aColumn = 33;

            // Update the Configuration File Access Information
            String aTag = "Accessed";
            theBuffer = DateTime.Now.ToString();
            theBuffer = theBuffer + CommentSpacing(aTag, theBuffer, aColumn) + "; Access DTG";
            WritePrivateProfileString(aControlSection, aTag, theBuffer, m_ConfigFilename);

            // Update the Application Information
            aTag = "Application";
            theBuffer = APP.GetApplicationConfigInfo();
            theBuffer = theBuffer + CommentSpacing(aTag, theBuffer, aColumn) + "; Application INFO";
            WritePrivateProfileString(aControlSection, "Application", theBuffer, m_ConfigFilename);

            return aKeyList;
        }  // public string[] GetKeys(string theSection)

        // Configuration Editor Application
        public bool GetFirstParameter()
        {
            Boolean aResult;

            // Initialize the key and section pointer indicies and clear the arrays
            Initialize();

            // Get the First Parameter - Indicated if there was and empty configuration file
            m_SectionList = GetSections();
            if (m_SectionList[0] == null)
                aResult = false;
            else
            {
                String aSection = m_SectionList[0];
                m_KeyList = GetKeys(aSection);
                if (m_KeyList[0] == null)
                    aResult = false;
                else
                    aResult = true;
            }

            // Update the Configuration File Access Information
            String theBuffer;
            String aControlSection = "ConfigControl";
            int aColumn = 33;

            String aTag = "Accessed";
            theBuffer = DateTime.Now.ToString();
            theBuffer = theBuffer + CommentSpacing(aTag, theBuffer, aColumn) + "; Access DTG";
            WritePrivateProfileString(aControlSection, aTag, theBuffer, m_ConfigFilename);

            // Update the Application Information
            aTag = "Application";
            theBuffer = APP.GetApplicationConfigInfo();
            theBuffer = theBuffer + CommentSpacing(aTag, theBuffer, aColumn) + "; Application INFO";
            WritePrivateProfileString(aControlSection, "Application", theBuffer, m_ConfigFilename);

            return aResult;
        }  // public bool GetFirstParameter()

        /// <summary>
        /// Advances the key, and moves on to the next section when the keys run out. A section with
        /// no keys ends the walk even if later sections exist.
        /// </summary>
        public bool GetNextParameter()
        {
            String aKey, aSection;
            Boolean aResult;

            // Get the Next Parameter - Indicated if there was another value
            iKey = iKey + 1;
            aKey = m_KeyList[iKey];
            if (aKey == null)
            {
                iSection = iSection + 1;
                iKey = 0;
                aSection = m_SectionList[iSection];
                if (aSection == null)
                {
                    aResult = false;
                }
                else
                {
                    m_KeyList = GetKeys(aSection);
                    iKey = 0;
                    aKey = m_KeyList[iKey];
                    if (aKey == null)
                        aResult = false;
                    else
                        aResult = true;
                }
            }
            else
            {
                aResult = true;
            }

            // Update the Configuration File Access Information
            String theBuffer;
            String aControlSection = "ConfigControl";
            int aColumn = 33;

            String aTag = "Accessed";
            theBuffer = DateTime.Now.ToString();
            theBuffer = theBuffer + CommentSpacing(aTag, theBuffer, aColumn) + "; Access DTG";
            WritePrivateProfileString(aControlSection, aTag, theBuffer, m_ConfigFilename);

            // Update the Application Information
            aTag = "Application";
            theBuffer = APP.GetApplicationConfigInfo();
            theBuffer = theBuffer + CommentSpacing(aTag, theBuffer, aColumn) + "; Application INFO";
            WritePrivateProfileString(aControlSection, "Application", theBuffer, m_ConfigFilename);

            return aResult;
        }  // public bool GetNextParameter()


        public string GetCurrentSection()
        {
            String aResult;

            // Get the current section
            if (m_SectionList[iSection] == null)
                aResult = "";
            else
                aResult = m_SectionList[iSection];

            // Update the Configuration File Access Information
            String theBuffer;
            String aControlSection = "ConfigControl";
            int aColumn = 33;

            String aTag = "Accessed";
            theBuffer = DateTime.Now.ToString();
            theBuffer = theBuffer + CommentSpacing(aTag, theBuffer, aColumn) + "; Access DTG";
            WritePrivateProfileString(aControlSection, aTag, theBuffer, m_ConfigFilename);

            // Update the Application Information
            aTag = "Application";
            theBuffer = APP.GetApplicationConfigInfo();
            theBuffer = theBuffer + CommentSpacing(aTag, theBuffer, aColumn) + "; Application INFO";
            WritePrivateProfileString(aControlSection, "Application", theBuffer, m_ConfigFilename);

            return aResult;
        }  // public string GetCurrentSection()

        /// <summary>
        /// When a key exists it returns at once, so the access stamps are written only when there
        /// is no current key.
        /// </summary>
        public string GetCurrentKey()
        {
            String aResult;

            // Get the current key for the section
            if (m_KeyList[iKey] == null)
                aResult = "";
            else
                return m_KeyList[iKey];

            // Update the Configuration File Access Information
            String theBuffer;
            String aControlSection = "ConfigControl";
            int aColumn = 33;

            String aTag = "Accessed";
            theBuffer = DateTime.Now.ToString();
            theBuffer = theBuffer + CommentSpacing(aTag, theBuffer, aColumn) + "; Access DTG";
            WritePrivateProfileString(aControlSection, aTag, theBuffer, m_ConfigFilename);

            // Update the Application Information
            aTag = "Application";
            theBuffer = APP.GetApplicationConfigInfo();
            theBuffer = theBuffer + CommentSpacing(aTag, theBuffer, aColumn) + "; Application INFO";
            WritePrivateProfileString(aControlSection, "Application", theBuffer, m_ConfigFilename);

            return aResult;
        }  // public string GetCurrentkey()

        public string GetCurrentValue()
        {
            String aResult;

            // Get the value for the current section/key
            if (m_SectionList[iSection] == null)
                aResult = "";
            else if (m_KeyList[iKey] == null)
                aResult = "";
            else
                aResult = GetParameter(m_SectionList[iSection], m_KeyList[iKey]);

            // Update the Configuration File Access Information
            String theBuffer;
            String aControlSection = "ConfigControl";
            int aColumn = 33;

            String aTag = "Accessed";
            theBuffer = DateTime.Now.ToString();
            theBuffer = theBuffer + CommentSpacing(aTag, theBuffer, aColumn) + "; Access DTG";
            WritePrivateProfileString(aControlSection, aTag, theBuffer, m_ConfigFilename);

            // Update the Application Information
            aTag = "Application";
            theBuffer = APP.GetApplicationConfigInfo();
            theBuffer = theBuffer + CommentSpacing(aTag, theBuffer, aColumn) + "; Application INFO";
            WritePrivateProfileString(aControlSection, "Application", theBuffer, m_ConfigFilename);

            return aResult;
        }  // public string GetCurrentValue()

        public Boolean SectionExists(String theSection)
        {
            // Return a boolean stating whether a section exists
            bool theResult = false;

            // Read the file into a string
            String aBuffer;
            String aSectionName;
            aBuffer = File.ReadAllText(m_ConfigFilename);

            aSectionName="[" + theSection + "]";
            // A plain text search, so "[name]" found inside a comment or a value also counts as
            // existing.
            if (aBuffer.Contains(aSectionName))
                theResult = true;
            else
                theResult = false;

            return theResult;
        }  // public Boolean SectionExists(String theSection)


        /// <summary>
        /// Drops everything from the first ';', then trims whitespace and line breaks. A value that
        /// contains ';' is therefore cut there as well.
        /// </summary>
        public String StripComments(String theLine)
        {
            String aResultString = theLine;
            char[] aTrimID = { '\t', '\r', '\n', ' ' };

            int aCommentOffset = aResultString.IndexOf(';');
            if (aCommentOffset >= 0)
                aResultString = aResultString.Substring(0, aCommentOffset);

            aResultString = aResultString.Trim(aTrimID);

            return aResultString;
        }  // public String StripComments(String theLine

        /// <summary>
        /// Counts and splits lines by '\n' and drops the '\r' before it, so CRLF and LF line
        /// endings give the same lines. An empty section yields an empty array.
        /// </summary>
        public String[] GetSectionLines(String theSectionName, String theFilename = "", Boolean theNameIsIncluded = false, Boolean theCommentIsIncluded = false)
        {
            String[] aStringList = null;
            String aSection = GetSection(theSectionName, theFilename, theNameIsIncluded);

            // Count the Number of lines returned
            int aLength = 0;
            int i = 0;
            int j = 0;
            int k = 0;
            while (true)
            {
                if (j < aSection.Length) aLength++;
                k = aSection.IndexOf('\n', j) + 1;
                if (k <= 0) break;
                if (k > aSection.Length) break;
                j = k;
            }

            aStringList = new string[aLength];
            j = 0;
            i = 0;

            while (true)
            {

                if (aSection == null) break;
                if (j >= aSection.Length) break;
                k = aSection.IndexOf('\n', j);
                if (k < 0)
                {
                    aStringList[i] = theCommentIsIncluded ? aSection.Substring(j) : StripComments(aSection.Substring(j));
                    break;
                }
                if (k > aSection.Length)
                {
                    aStringList[i] = aSection.Substring(j);
                    break;
                }

                String aLine = aSection.Substring(j, k - j).TrimEnd('\r');
                if (theCommentIsIncluded == false) aLine = StripComments(aLine);
                aStringList[i] = aLine;
                i = i + 1;

                j = k + 1;

                if (i >= aLength) break;

            }
            return aStringList;

        }  // public StringList GetSectionLines(String theSectionName, String theFilename = "")

        /// <summary>
        /// An empty filename falls back to the global config file. Without the name, the offset
        /// skips "[", the name, "]" and two more characters (CRLF), or one if it is a lone LF.
        /// </summary>
        public String GetSection(String theSectionName, String theFilename = "", Boolean theNameIsIncluded = false)
        {
            // Get the ini file and section
            String aContents = "";

            String aFilename = theFilename;
            if (aFilename.Length <= 0)
                aFilename = Globals.ConfigFile.ConfigFilename;

            String aFileString = File.ReadAllText(aFilename);
            String aSectionString = "[" + theSectionName + "]";

            // Strip out the section and skip the CR/LF or LF
            int aSectionStringOffset = aFileString.IndexOf(aSectionString);
            if (aSectionStringOffset >= 0)
            {
                if (theNameIsIncluded == false)
                {
                    aSectionStringOffset = aSectionStringOffset + aSectionString.Length;
                    aSectionStringOffset = aSectionStringOffset + (String.Compare(aFileString, aSectionStringOffset, "\n", 0, 1, StringComparison.Ordinal) == 0 ? 1 : 2);
                }

                // The section ends at the next '[' anywhere, including one inside a value or a
                // comment.
                int aSectionEndOffset = aFileString.IndexOf("[", aSectionStringOffset + 1);
                if (aSectionEndOffset >= 0)
                {
                    aContents = aFileString.Substring(aSectionStringOffset, aSectionEndOffset - aSectionStringOffset);
                }
                else
                {
                    aContents = aFileString.Substring(aSectionStringOffset);
                }
            }

            return aContents;
        }  // public String GetSection(String theSectionName, String theFilename = "")


        /// <summary>
        /// Writes a blank line followed by ';' and 79 copies of theString, for 80 characters with
        /// the default count.
        /// </summary>
        public void WriteDivider(String theString = "=", int theCount = 80)
        {
            // Write a divider into the configuration file
            String aBuffer = "";
            aBuffer += "\r\n";
            aBuffer += ";";

            for (int i = 0; i < theCount - 1; i++)
                aBuffer += theString;
            aBuffer += "\r\n";

            File.AppendAllText(m_ConfigFilename, aBuffer);

        }  // public void WriteDivider(String theString = "=", int theCount = 80)

    }  // public class IniConfigFile
}  // namespace DradaVan
