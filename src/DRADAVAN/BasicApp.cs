/*
 * Builds a base main-window form whose menu items mostly forward, through private click handlers,
 * to public virtual methods that a derived form can override, while many defaults only report the
 * call as not implemented. Initialize_Base, reached through Initialize, finishes the setup once
 * the designer code has built the menu: it extends the title and hooks context help over the named
 * controls. The Tools items work on the shared Globals.ConfigFile: edit it, reset it from a
 * sibling copy, export it, replace it whole, or merge sections from another file into it. After
 * each import, LoadConfig_ALL lets a derived form reread its settings. Double-clicking the Help
 * menu toggles the form's title-bar help button mode.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace DRADAVAN
{
    public partial class BasicApp : BasicForm
    {
        /// <summary>
        /// Set only in Initialize_Base; the Help double-click toggle uses it to restore the Help
        /// item's background when help mode is switched off.
        /// </summary>
        private System.Drawing.Color m_DefaultBackgroundColor;
        private string[] myIncludedControlTypeNames = { "MenuStrip", "StatusStrip", "ToolStrip", "ToolStripContainer", "Form" };
        /// <summary>
        /// Names handed to SetupContextHelp in ActivateContextHelp as the controls that take part
        /// in context help.
        /// </summary>
        private string[] myIncludeControlNames = { "BasicApp", "MS_MainMenu", "MI_MainMenu_File", "MI_MainMenu_Edit", "MI_MainMenu_Tools", "MI_MainMenu_Help" };
        public BasicApp()
        {
            // Creates the menu, its items and the tool tips, so it must run before any code
            // touches the MS_ and MI_ fields.
            InitializeComponent();
            Initialize_Application();
        }

        protected void Initialize()
        {
            Initialize_Base();
        }
        protected void Initialize_Base()
        {
            // The base setup runs first, and this form's own settings are then layered on top of
            // it.
            base.Initialize_Base();
            m_DefaultBackgroundColor = System.Drawing.SystemColors.Control;
            // Appends to the title the designer set, e.g. "Basic App Form" becomes "Basic App Form
            // - " followed by the config info string, and " =DEBUG=" is added after that when
            // ParentDirectoryLevel is nonzero.
            this.Text += " - " + APP.GetApplicationConfigInfo();
            if (Globals.ParentDirectoryLevel != 0)
            {
                this.Text += " =DEBUG=";
            }
            ActivateContextHelp();
        }
        private void Initialize_Application()
        {
        }
        private void ActivateContextHelp()
        {
            // Passes the form, the handlers for help requested and not requested, and the included
            // control names; the two nulls and the two strings are passed as they stand.
            HTML_HelpFile.SetupContextHelp(this, new HelpEventHandler(ControlHelpRequested),
                new HelpEventHandler(ControlHelpNotRequested),
                myIncludeControlNames,
                null, null, "STD", "");
        }
        protected void ResetControls()
        {
            // Clearing first removes the old menu strip, so the InitializeComponent call after the
            // base reset adds one fresh menu instead of stacking a second one on the first.
            Controls.Clear();
            base.ResetControls();
            InitializeComponent();
        }
        private void BasicApp_Load(object sender, EventArgs e)
        {
            // The designer sets HelpButton to true; this turns it off, so the form opens in normal
            // mode with the Help item unchecked, the same state as the first branch of the
            // double-click toggle.
            HelpButton = false;
            MaximizeBox = true;
            MinimizeBox = true;
            MI_MainMenu_Help.Checked = false;
        }

        //Helper methods
        private void NotImplemented(string theFunction)
        {
            // Shows the called method's name, e.g. "MainMenu_File_New()", then puts "NOT
            // Implemented" on the status line as an error.
            DisplayFunction(theFunction, null);
            DisplayStatusError("NOT Implemented", null);
        }
        //-----------------------
        //Menu Routines
        //-----------------------
        // Functions for the Help Controls
        private void helpToolStripMenuItem_DoubleClick(object sender, EventArgs e)
        {
            // WinForms shows the title-bar help button only when MaximizeBox and MinimizeBox are
            // both false, so each branch sets all three together; the Help item's check mark and
            // its red-on-yellow colors mirror the mode.
            if (HelpButton == true)
            {
                HelpButton = false;
                MaximizeBox = true;
                MinimizeBox = true;
                MI_MainMenu_Help.Checked = false;
                MI_MainMenu_Help.ForeColor = Color.Black;
                // Restores the color saved in Initialize_Base rather than a fixed color.
                MI_MainMenu_Help.BackColor = m_DefaultBackgroundColor;
            }
            else
            {
                HelpButton = true;
                MaximizeBox = false;
                MinimizeBox = false;
                MI_MainMenu_Help.Checked = true;
                MI_MainMenu_Help.ForeColor = Color.Red;
                MI_MainMenu_Help.BackColor = Color.Yellow;
            }
        }
        //File Menu
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each private handler only forwards to a public virtual method, so a derived form
            // changes a command by overriding the virtual method and leaves the designer's Click
            // wiring alone.
            MainMenu_File_New();
        }
        public virtual void MainMenu_File_New()
        {
            NotImplemented("MainMenu_File_New()");
        }
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_File_Open();
        }
        public virtual void MainMenu_File_Open()
        {
            NotImplemented("MainMenu_File_Open()");
        }
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_File_Save();
        }
        public virtual void MainMenu_File_Save()
        {
            NotImplemented("MainMenu_File_Save()");
        }
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_File_SaveAs();
        }
        public virtual void MainMenu_File_SaveAs()
        {
            NotImplemented("MainMenu_File_SaveAs()");
        }
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_File_Print();
        }
        public virtual void MainMenu_File_Print()
        {
            NotImplemented("MainMenu_File_Print()");
        }
        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_File_PrintPreview();
        }
        public virtual void MainMenu_File_PrintPreview()
        {
            NotImplemented("MainMenu_File_PrintPreview()");
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_File_Exit();
        }
        public virtual void MainMenu_File_Exit()
        {
            // Unlike most defaults here, Exit acts: it tells every message loop to end and closes
            // the application's windows.
            Application.Exit();
        }
        //Edit Menu
        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_Edit_Undo();
        }
        public virtual void MainMenu_Edit_Undo()
        {
            NotImplemented("MainMenu_Edit_Undo()");
        }
        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_Edit_Redo();
        }
        public virtual void MainMenu_Edit_Redo()
        {
            NotImplemented("MainMenu_Edit_Redo()");
        }
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_Edit_Cut();
        }
        public virtual void MainMenu_Edit_Cut()
        {
            NotImplemented("MainMenu_Edit_Cut()");
        }
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copy, Paste and SelectAll pass the event's sender and arguments on, while the other
            // commands take no arguments.
            MainMenu_Edit_Copy(sender, e);
        }
        public virtual void MainMenu_Edit_Copy(object sender, EventArgs e)
        {
            NotImplemented("MainMenu_Edit_Copy()");
        }
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_Edit_Paste(sender, e);
        }
        public virtual void MainMenu_Edit_Paste(object sender, EventArgs e)
        {
            NotImplemented("MainMenu_Edit_Paste()");
        }
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_Edit_SelectAll(sender, e);
        }
        public virtual void MainMenu_Edit_SelectAll(object sender, EventArgs e)
        {
            NotImplemented("MainMenu_Edit_SelectAll()");
        }
        private void customizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Wired to the Tools menu's Customize item even though the method name says Edit;
            // Options below is wired the same way.
            MainMenu_Edit_Customize();
        }
        public virtual void MainMenu_Edit_Customize()
        {
            NotImplemented("MainMenu_Edit_Customize()");
        }
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_Edit_Options();
        }
        public virtual void MainMenu_Edit_Options()
        {
            NotImplemented("MainMenu_Edit_Options()");
        }

        private void editConfigFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_Tools_EditConfigFile();
        }
        public virtual void MainMenu_Tools_EditConfigFile()
        {
            DisplayFunction("EDIT Configuration File", null);
            string error = null;
            string messages = null;
            // Edit is called with an empty string; a return of 0 clears the error, and any other
            // value shows the message that the default editor is used instead.
            int ret = Globals.ConfigFile.Edit("");
            if (ret == 0)
            {
                error = null;
            }
            else
            {
                error = "Specified Editor Not Available,Using Default";
            }
            DisplayStatusError(error, messages);
        }

        private void resetConfigFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_Tools_ResetConfigFile();
        }
        public virtual void MainMenu_Tools_ResetConfigFile()
        {
            string extension = "ini";
            string cfgfile;
            string cfgfileini;
            string error = null;
            string messages = null;
            DisplayFunction("RESET Configuration File", null);
            cfgfile = Globals.ConfigFile.ConfigFilename;
            // append to end of file instead of changing extension
            cfgfileini = cfgfile + "." + extension;

            // Example: a config file "app.ini" is reset from "app.ini.ini" in the same folder. The
            // current file is backed up before File.Copy overwrites it; when the defaults file is
            // missing nothing is touched and only its name is reported.
            if (File.Exists(cfgfileini))
            {
                Globals.ConfigFile.Backup("");
                File.Copy(cfgfileini, cfgfile, true);
                messages = null;
            }
            else
            {
                messages = String.Format("{0} Does Not Exist", System.IO.Path.GetFileName(cfgfileini));
            }
            // error stays null on both paths, so the outcome is carried only in messages.
            DisplayStatusError(error, messages);
        }
        //Help Menu
        private void topOfHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_Help_TopOfHelp();
        }
        public virtual void MainMenu_Help_TopOfHelp()
        {
            int pos;
            DisplayFunction("Show Help: Top of Help", null);
            // An empty topic opens the help at its start, while the other help commands pass
            // "Contents", "Index", "Search" or "About"; each returned int goes unchanged to
            // DisplayHelpError.
            pos = Globals.HelpFile.DisplayHelp("", "", "");
            DisplayHelpError(pos);
        }
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_Help_Contents();
        }
        public virtual void MainMenu_Help_Contents()
        {
            DisplayFunction("Show Help: Contents", null);
            int pos = Globals.HelpFile.DisplayHelp("Contents", "", "");
            DisplayHelpError(pos);
        }
        private void indexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_Help_Index();
        }
        public virtual void MainMenu_Help_Index()
        {
            int pos = 0;
            DisplayFunction("Show Help: Index", null);
            pos = Globals.HelpFile.DisplayHelp("Index", "", "");
            DisplayHelpError(pos);
        }
        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_Help_Search();
        }
        public virtual void MainMenu_Help_Search()
        {
            DisplayFunction("Show Help: Search", null);
            int pos = Globals.HelpFile.DisplayHelp("Search", "", "");
            DisplayHelpError(pos);
        }
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainMenu_Help_About();
        }
        public virtual void MainMenu_Help_About()
        {
            int pos = 0;
            DisplayFunction("Show Help: About", null);
            pos = Globals.HelpFile.DisplayHelp("About", "", "");
            DisplayHelpError(pos);
        }

        //Configuration Files
        public virtual void LoadConfig_ALL()
        {
        }
        /// <summary>
        /// Empty hooks for derived forms: LoadConfig_ALL runs after an import rewrites the config
        /// file, and SaveConfig_ALL runs before a default-filename export.
        /// </summary>
        public virtual void SaveConfig_ALL()
        {
        }
        private void ConfigFile_Export(object sender, EventArgs e)
        {
            // Has two paths: a name chosen in the dialog goes straight to Backup with that name,
            // without a SaveConfig_ALL call and with message left empty; otherwise the user is
            // asked about the default, and OK there saves all settings and then calls Backup with
            // an empty name.
            const string mFunction = "EXPORT Config File";
            string message = "";
            string error = "";
            DisplayFunction(mFunction, null);
            //CONTROL DIALOG
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.AddExtension = true;
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.CreatePrompt = false;
            saveFileDialog.DefaultExt = "ini";
            saveFileDialog.InitialDirectory = Globals.ConfigFileDirectory;
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.Title = "Enter EXPORT Configuration Filename (without filetype), Use CANCEL for Default Filename";
            saveFileDialog.ValidateNames = true;

            //IDENTIFY DIALOG
            string newFilename;
            DialogResult dialogResult;
            dialogResult = saveFileDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                newFilename = saveFileDialog.FileName;
                Globals.ConfigFile.Backup(newFilename);
            }
            else
            {
                // Reached on Cancel or any other non-OK result; answering Cancel leaves the config
                // file untouched.
                dialogResult = MessageBox.Show("RALRIRO CONTROL\r\nUse Default Filename?", "Export Config File", MessageBoxButtons.OKCancel);
                switch (dialogResult)
                {
                    case DialogResult.OK:
                        //Process OK
                        SaveConfig_ALL();
                        Globals.ConfigFile.Backup("");
                        message = "Config File EXPORTED";
                        break;
                    case DialogResult.Cancel:
                        //Process Cancel
                        message = "Config File NOT EXPORTED";
                        break;
                }
            }
            DisplayStatusError(message, error);
        }
        private void ConfigFile_Import(object sender, EventArgs e)
        {
            // Replaces the whole config file with a copy of the chosen file, then calls
            // LoadConfig_ALL so the new values take effect.
            const string mFunction = "IMPORT Config File";
            string message = "";
            string error = "";
            DisplayFunction(mFunction, null);
            //CONTROL DIALOG
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.AddExtension = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.DefaultExt = "ini";
            openFileDialog.Filter = "Config File|*.ini";
            openFileDialog.InitialDirectory = Globals.ConfigFileDirectory;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Title = "Select Configuration Filename to IMPORT";
            openFileDialog.ValidateNames = true;

            //IDENTIFY DIALOG
            string newFilename;
            DialogResult dialogResult;
            dialogResult = openFileDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                newFilename = openFileDialog.FileName;
                // Choosing the current config file is refused, because the delete below would
                // destroy the source before the copy could read it.
                if (newFilename != Globals.ConfigFile.ConfigFilename)
                {
                    // File.Copy without overwrite throws when the target exists, so the existing
                    // config file is deleted first.
                    if (System.IO.File.Exists(Globals.ConfigFile.ConfigFilename) == true)
                        System.IO.File.Delete(Globals.ConfigFile.ConfigFilename);
                    System.IO.File.Copy(newFilename, Globals.ConfigFile.ConfigFilename);
                    LoadConfig_ALL();
                    message = "Config File IMPORTED";
                }
                else
                {
                    error = "Cannot Import Current Config File";
                }
            }
            else
            {
                message = "Config File NOT IMPORTED";
            }
            DisplayStatusError(message, error);
        }
        private void ConfigSections_Import(object sender, EventArgs e)
        {
            // Merges the chosen file's sections into the current config text in memory, then
            // rewrites the config file with the merged result.
            const string mFunction = "IMPORT Config File Sections";
            string message = "";
            string error = "";
            DisplayFunction(mFunction, null);
            //CONTROL DIALOG
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.AddExtension = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.DefaultExt = "ini";
            openFileDialog.Filter = "Config File|*.ini";
            openFileDialog.InitialDirectory = Globals.ConfigFileDirectory;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Title = "Select Configuration Sections Filename to IMPORT";
            openFileDialog.ValidateNames = true;

            //IDENTIFY DIALOG
            string iniFileContents;
            string iniSectionsContents;
            string newFilePath;
            DialogResult dialogResult;
            dialogResult = openFileDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                // Both files are read whole before anything is deleted, so the merge works from
                // the old config contents.
                iniFileContents = File.ReadAllText(Globals.ConfigFile.ConfigFilename);
                newFilePath = openFileDialog.FileName;
                iniSectionsContents = File.ReadAllText(newFilePath);
                // do the update
                ImportSections(ref iniSectionsContents, ref iniFileContents);
                // Deleting and then appending writes the merged text as a new file under the same
                // name, since AppendAllText creates the file when it is absent.
                if (System.IO.File.Exists(Globals.ConfigFile.ConfigFilename) == true)
                    System.IO.File.Delete(Globals.ConfigFile.ConfigFilename);
                File.AppendAllText(Globals.ConfigFile.ConfigFilename, iniFileContents);
                LoadConfig_ALL();
                message = "Config File Sections IMPORTED";
            }
            else
            {
                message = "Config File Sections NOT IMPORTED";
            }
            DisplayStatusError(message, error);
        }
        public void ImportSections(ref string theSections, ref string theConfigFile)
        {
            // Collects the block start of every header in theSections first, then merges each
            // block into theConfigFile in order. A header is found only as "\r\n[", so a header on
            // the very first line, with no line break before it, is not imported.
            ArrayList alSectionPositions = new ArrayList();
            int sectionPosition;
            int pos;
            //FIND THE SECTION POSITIONS
            sectionPosition = 0;
            while (true)
            {
                pos = theSections.IndexOf("\r\n[", sectionPosition);
                if (pos < 0) break;
                // Searching again from one past the match moves beyond this header, so each header
                // is found exactly once.
                sectionPosition = pos + 1;
                // BACKUP TO THE START OF ITS BLOCK
                alSectionPositions.Add(BlockStart(theSections, pos));
            }// while looking for sections
            // ImportSection only reads theSections, so the positions collected above stay valid
            // even as theConfigFile changes with each call.
            foreach (int apos in alSectionPositions)
                ImportSection(ref theSections, ref theConfigFile, apos);
        }
        /// <summary>
        /// Where the block of the header whose "\r\n[" is at theHeader starts: at the CRLF before
        /// the ';' line right above the header, or at theHeader when there is no such line.
        /// </summary>
        private static int BlockStart(string theText, int theHeader)
        {
            // theHeader points at the '\r' of "\r\n[", so searching back from theHeader - 1 finds
            // the line break ending the line before the line above, and adding 1 gives where the
            // line above starts. Example: in "a\r\n;c\r\n[s]" theHeader is 5, the '\n' found is at
            // 2, the line above starts at 3 with ';', and the block starts at 1, the CRLF before
            // ";c".
            int aLineAbove = theText.LastIndexOf('\n', Math.Max(theHeader - 1, 0)) + 1;
            // Only one ';' line directly above the header counts. A ';' line that starts before
            // index 2 leaves no room for a CRLF before it, so in that case the header itself is
            // the start.
            return (aLineAbove >= 2 && theText.Substring(aLineAbove, 1) == ";") ? aLineAbove - 2 : theHeader;
        }  // BlockStart()
        /// <summary>
        /// Replaces one block of the config text with the matching block from theSections. A block
        /// runs from its start (see BlockStart) up to the start of the next header's block, or to
        /// the end of the text. A header that theConfigFile lacks is added at its end.
        /// </summary>
        private void ImportSection(ref string theSections, ref string theConfigFile, int theSectionPosition)
        {
            string sectionIncluded;
            int endSectionPosition;
            int sectionIncludedStart, sectionIncludedEnd;
            int configFileSectionEnd;

            // From a block start, the first "\r\n[" is this block's header, because the ';' line's
            // own CRLF is not followed by '['.
            sectionIncludedStart = theSections.IndexOf("\r\n[", theSectionPosition);
            sectionIncludedEnd = theSections.IndexOf("]", theSectionPosition);
            // SECTION TAG
            sectionIncluded = theSections.Substring(sectionIncludedStart, sectionIncludedEnd - sectionIncludedStart + 1);
            // END OF SECTION
            endSectionPosition = theSections.IndexOf("\r\n[", sectionIncludedEnd);
            // The block ends where the next header's block starts, so a comment line above the
            // next header stays with that header; -1 means this block runs to the end of
            // theSections.
            if (endSectionPosition >= 0)
                endSectionPosition = BlockStart(theSections, endSectionPosition);

            int sectionExcludedStart, sectionExcludedEnd;
            // The tag includes its leading CRLF, e.g. "\r\n[a]", so a config header matches only
            // where it begins a line after a line break.
            sectionExcludedStart = theConfigFile.IndexOf(sectionIncluded);
            // A missing header starts at the end, so its block is added there.
            sectionExcludedStart = sectionExcludedStart < 0 ? theConfigFile.Length : BlockStart(theConfigFile, sectionExcludedStart);
            // When the header was missing, the start equals Length, this search returns -1, and
            // the whole block is appended at the end.
            sectionExcludedEnd = theConfigFile.IndexOf("]", sectionExcludedStart);
            configFileSectionEnd = sectionExcludedEnd < 0 ? -1 : theConfigFile.IndexOf("\r\n[", sectionExcludedEnd);
            if (configFileSectionEnd >= 0)
                configFileSectionEnd = BlockStart(theConfigFile, configFileSectionEnd);
            string sectionContents;

            // sectionContents is the imported block: its CRLF, any ';' line, the header and its
            // settings.
            if (endSectionPosition >= 0)
            {
                sectionContents = theSections.Substring(theSectionPosition, endSectionPosition - theSectionPosition);
            }
            else
            {
                sectionContents = theSections.Substring(theSectionPosition);
            }
            // Example: config "\r\n[a]\r\nx=1\r\n[b]\r\ny=2" with sections "\r\n[a]\r\nx=9" gives
            // "\r\n[a]\r\nx=9\r\n[b]\r\ny=2", because the config's [a] block spans 0 up to 10,
            // where "\r\n[b]" begins.
            if (configFileSectionEnd >= 0)
            {
                // The kept tail starts with the following block.
                theConfigFile = theConfigFile.Substring(0, sectionExcludedStart) + sectionContents + theConfigFile.Substring(configFileSectionEnd);
            }
            else
            {
                // The matched block was the config's last one, so everything from its start to the
                // end of the text is replaced.
                theConfigFile = theConfigFile.Substring(0, sectionExcludedStart) + sectionContents;
            }
        }// importsection
    }
}
