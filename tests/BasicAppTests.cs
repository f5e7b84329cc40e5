/*
 * Works the main menu of AutoStart's window: file and edit items, config file editing, reset,
 * export and import, the help menu and context help. Recorder writes a shell script under an .exe
 * name that appends its arguments to recorded.txt. It stands in as editor or browser, and Recorded
 * waits for a given number of its lines and sorts them, so tests can check exactly what was
 * started. Start removes numbered config backups first, so each test that expects a backup finds
 * Config(1).ini.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DRADAVAN;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The menus every BasicApp window has, worked in AutoStart's window.
    /// </summary>
    public class BasicAppTests
    {
        /// <summary>
        /// One line is appended here for each run of the recorder script.
        /// </summary>
        static readonly string c_Recorded = Path.Combine(UI.Dir, "recorded.txt");

        /// <summary>
        /// A program (its name holds ".exe", as the editor setting wants) that writes down the
        /// arguments it was started with.
        /// </summary>
        static string Recorder()
        {
            string aPath = Path.Combine(UI.Dir, "record.exe");
            // echo "$@" writes all the arguments of one run on a single line, so the line count
            // equals the number of runs.
            File.WriteAllText(aPath, "#!/bin/sh\necho \"$@\" >> '" + c_Recorded + "'\n");
            // The script runs only once it is executable; waiting for chmod ensures that before it
            // is used.
            System.Diagnostics.Process.Start("chmod", "+x " + aPath).WaitForExit();
            // Clears the lines of earlier tests, so counting starts from zero.
            File.Delete(c_Recorded);
            return aPath;
        }

        static string[] Recorded(int theCount)
        {
            // Polls at most 50 times at 100 ms, about 5 seconds, until theCount lines exist.
            for (int i = 0; i < 50 && (!File.Exists(c_Recorded) || File.ReadAllLines(c_Recorded).Length < theCount); i++) Thread.Sleep(100);
            // The programs run side by side, so their lines come in any order.
            return File.ReadAllLines(c_Recorded).OrderBy(l => l).ToArray();
        }

        static void Click(Form theForm, string theItem)
        {
            UI.Get<ToolStripMenuItem>(theForm, theItem).PerformClick();
        }

        static Form Start(string theConfig = "")
        {
            // Old numbered backups would shift the next number, so removing them keeps it at
            // Config(1).ini.
            foreach (string f in Directory.GetFiles(UI.Dir, "Config(*")) File.Delete(f);
            // The appended [Actions] gives the startup script a section to run.
            return UI.Start(theConfig + "[Actions]\nREM x\n");
        }

        [Fact]
        public void FileExitClosesTheProgram()
        {
            Form f = Start();
            Click(f, "MI_MainMenu_File_Exit");
            // Processes the pending close before Visible is checked.
            Application.DoEvents();
            Assert.False(f.Visible);
        }

        [Fact]
        public void ItemsWithoutBehaviourSayNotImplemented()
        {
            Form f = Start();
            string[] aItems = { "File_New", "File_Open", "File_Save", "File_SaveAs", "File_Print", "File_PrintPreview", "Edit_Undo", "Edit_Redo",
                "Edit_Cut", "Edit_Copy", "Edit_Paste", "Edit_SelectAll", "Tools_Customize", "Tools_Options" };
            foreach (string aItem in aItems)
            {
                Click(f, "MI_MainMenu_" + aItem);
                // Tools items report under an Edit_ name: Tools_Options is expected as
                // "MainMenu_Edit_Options(): NOT Implemented".
                string aFunction = aItem.Replace("Tools_", "Edit_");
                Assert.Equal("MainMenu_" + aFunction + "(): NOT Implemented", UI.Status(f));
            }
            f.Close();
        }

        [Fact]
        public void EditConfigFileOpensTheEditorOrFallsBackToNotepad()
        {
            Form f = Start("[Options]\nEditor=" + Recorder() + "\n");
            UI.Answer(d => UI.Button(d, "Cancel").PerformClick());
            Click(f, "MI_MainMenu_Tools_EditConfigFile");
            // The editor receives the config file's path as its only argument.
            Assert.Equal(UI.Config, Recorded(1)[0]);
            Assert.Equal("EDIT Configuration File", UI.Status(f));

            // Globals.ConfigFile is a static shared by the whole program, so this change reaches
            // the running form.
            Globals.ConfigFile.SetParameter("Options", "Editor", "WORDPAD");
            UI.Answer(d => UI.Button(d, "Cancel").PerformClick());
            Click(f, "MI_MainMenu_Tools_EditConfigFile");
            // WORDPAD cannot be started here, and the status reports that the default editor is
            // used instead.
            Assert.Equal("EDIT Configuration File: Specified Editor Not Available,Using Default", UI.Status(f));
            f.Close();
        }

        [Fact]
        public void ResetConfigFileBacksUpAndCopiesTheDefaults()
        {
            // The defaults file is the config path with a further ".ini", e.g. Config.ini.ini.
            string aDefaults = UI.Config + ".ini";
            File.Delete(aDefaults);
            Form f = Start();
            Click(f, "MI_MainMenu_Tools_ResetConfigFile");
            // Without a defaults file, the config is left alone and only an error is shown.
            Assert.Equal("Config.ini.ini Does Not Exist", UI.Error(f));

            string aBefore = File.ReadAllText(UI.Config);
            UI.WriteIni(aDefaults, "[Actions]\nREM defaults\n");
            Click(f, "MI_MainMenu_Tools_ResetConfigFile");
            // The old config goes to the first numbered backup before the defaults replace it.
            Assert.Equal(aBefore, File.ReadAllText(Path.Combine(UI.Dir, "Config(1).ini")));
            // The copied defaults come back with "\r\n" line ends.
            Assert.Equal("[Actions]\r\nREM defaults\r\n", File.ReadAllText(UI.Config));
            File.Delete(aDefaults);
            f.Close();
        }

        [Fact]
        public void ExportConfigFileToAChosenOrDefaultName()
        {
            Form f = Start();
            string aChosen = Path.Combine(UI.Dir, "exported.ini");
            File.Delete(aChosen);
            UI.Answer(d => UI.Choose(d, aChosen));
            UI.Get<ToolStripMenuItem>(f, "exportConfigFileToolStripMenuItem").PerformClick();
            // The chosen file becomes an exact copy of the config file.
            Assert.Equal(File.ReadAllText(UI.Config), File.ReadAllText(aChosen));

            // Cancel, then OK to the default name: a numbered backup.
            UI.Answer(d =>
            {
                // The inner lambda presses OK on the message box that follows the cancelled file
                // dialog.
                UI.Answer(m => UI.Button(m, "OK").PerformClick());
                UI.Button(d, "Cancel").PerformClick();
            });
            UI.Get<ToolStripMenuItem>(f, "exportConfigFileToolStripMenuItem").PerformClick();
            // OK to the default name still exports, and writes a numbered backup beside the
            // config.
            Assert.Equal("EXPORT Config File: Config File EXPORTED", UI.Status(f));
            Assert.True(File.Exists(Path.Combine(UI.Dir, "Config(1).ini")));
            f.Close();
        }

        [Fact]
        public void ImportConfigFileReplacesTheConfigButNotWithItself()
        {
            Form f = Start();
            UI.Answer(d => UI.Choose(d, UI.Config));
            UI.Get<ToolStripMenuItem>(f, "importConfigFileToolStripMenuItem").PerformClick();
            // Choosing the config file itself is refused with an error.
            Assert.Equal("Cannot Import Current Config File", UI.Error(f));

            string aOther = Path.Combine(UI.Dir, "import.ini");
            UI.WriteIni(aOther, "[Actions]\nREM imported\n");
            UI.Answer(d => UI.Choose(d, aOther));
            UI.Get<ToolStripMenuItem>(f, "importConfigFileToolStripMenuItem").PerformClick();
            Assert.Equal("IMPORT Config File: Config File IMPORTED", UI.Status(f));
            // The imported file replaces the config text, with "\r\n" line ends.
            Assert.Equal("[Actions]\r\nREM imported\r\n", File.ReadAllText(UI.Config));
            f.Close();
        }

        [Fact]
        public void ImportConfigSectionsReplacesMatchingSections()
        {
            Form f = Start();
            const string aDivider = ";=====\n";
            // The config has a leading blank line and a divider above each section; [Display] ends
            // with a blank line.
            UI.WriteIni(UI.Config, "\n" + aDivider + "[Display]\nSizes=3\n\n" + aDivider + "[Actions]\nREM kept\n");
            string aSections = Path.Combine(UI.Dir, "sections.ini");
            // [New] has no divider above it, and the config file lacks it.
            UI.WriteIni(aSections, "; exported sections\n\n" + aDivider + "[Display]\nSizes=2 ; two\n[New]\nKey=1\n");
            // The sections file has [Display] with a new value and a trailing comment, and [New],
            // which the config lacks.
            UI.Answer(d => UI.Choose(d, aSections));
            UI.Get<ToolStripMenuItem>(f, "importConfigSectionsToolStripMenuItem").PerformClick();
            Assert.Equal("IMPORT Config File Sections: Config File Sections IMPORTED", UI.Status(f));
            IniConfigFile aIni = new IniConfigFile(UI.Config);
            // [Display] is replaced where it stood: its blank line is gone, the comment stays on
            // the value line, and [Actions] follows unchanged.
            Assert.StartsWith("\r\n;=====\r\n[Display]\r\nSizes=2 ; two\r\n;=====\r\n[Actions]\r\nREM kept\r\n", File.ReadAllText(UI.Config));
            // The trailing comment is not part of the value: Sizes reads 2.
            Assert.Equal("2", aIni.GetParameter("Display", "Sizes"));
            // [New] is added, though the prefix checked above does not show where.
            Assert.Equal("1", aIni.GetParameter("New", "Key"));
            f.Close();
        }

        [Fact]
        public void HelpMenuOpensTheHelpFileAtEachTopic()
        {
            Form f = Start("[Options]\nBrowser=" + Recorder() + "\n");
            string[] aItems = { "HelpFile", "Contents", "Index", "Search", "About" };
            // HelpFile asks for no topic, so its URL has no "#" part; the other four name a topic
            // each.
            foreach (string aItem in aItems) Click(f, "MI_MainMenu_Help_" + aItem);
            string aURL = "file://" + Path.Combine(UI.Dir, "Help.htm");
            // The sorted order happens to be the click order only for HelpFile; About sorts ahead
            // of the rest.
            Assert.Equal(new[] { aURL, aURL + "#About", aURL + "#Contents", aURL + "#Index", aURL + "#Search" }, Recorded(5));
            // The status shows the last item clicked; the error line is empty since no lookup
            // failed.
            Assert.Equal("Show Help: About", UI.Status(f));
            Assert.Equal("", UI.Error(f));
            f.Close();
        }

        [Fact]
        public void MissingHelpTopicOrFileIsReported()
        {
            string aHelp = Path.Combine(UI.Dir, "Help.htm");
            string aText = File.ReadAllText(aHelp);
            Form f = Start("[Options]\nBrowser=" + Recorder() + "\n");
            try
            {
                // The help file now has only a Top anchor, so Contents cannot be found in it.
                File.WriteAllText(aHelp, "<html><a name=\"Top\">Help</a></html>");
                Click(f, "MI_MainMenu_Help_Contents");
                Assert.Equal("Help Topic Not Found", UI.Error(f));
                File.Delete(aHelp);
                Click(f, "MI_MainMenu_Help_HelpFile");
                // With the file gone, DisplayHelp returns c_HelpFileNotFound before it reads
                // anything.
                Assert.Equal("Help File Not Found", UI.Error(f));
            }
            finally
            {
                File.WriteAllText(aHelp, aText);
                f.Close();
            }
            // Both failures return before Process.Start, so the browser never runs and no record
            // file is written.
            Assert.False(File.Exists(c_Recorded));
        }

        [Fact]
        public void DoubleClickOnHelpTogglesContextHelp()
        {
            Form f = Start();
            ToolStripMenuItem aHelp = UI.Get<ToolStripMenuItem>(f, "MI_MainMenu_Help");
            UI.Call(aHelp, "OnDoubleClick", EventArgs.Empty);
            // Context help on: the form shows its help button instead of the maximize box, and the
            // item is checked and drawn red on yellow.
            Assert.True(f.HelpButton && aHelp.Checked && !f.MaximizeBox);
            Assert.Equal(Color.Red, aHelp.ForeColor);
            Assert.Equal(Color.Yellow, aHelp.BackColor);
            UI.Call(aHelp, "OnDoubleClick", EventArgs.Empty);
            // A second double click turns everything back off.
            Assert.False(f.HelpButton || aHelp.Checked || !f.MaximizeBox);
            Assert.Equal(Color.Black, aHelp.ForeColor);
            f.Close();
        }

        [Fact]
        public void F1OnAControlOpensItsTopic()
        {
            Form f = Start("[Options]\nBrowser=" + Recorder() + "\n");
            HelpEventArgs aF1 = new HelpEventArgs(Point.Empty);
            // The button has a name, so its own name is the topic.
            UI.Call(UI.Get<Button>(f, "B_SIZE"), "OnHelpRequested", aF1);
            // F1 in the edit box of TW_SIZE asks for TW_SIZE's topic.
            UI.Call(UI.Get<NumericUpDown>(f, "TW_SIZE").Controls.Cast<Control>().First(c => c is TextBox), "OnHelpRequested", aF1);
            // Recorded sorts the lines, and "#B_SIZE" comes before "#TW_SIZE". The edit box has no
            // name, so ControlHelpRequested uses its parent, TW_SIZE.
            Assert.EndsWith("#B_SIZE", Recorded(2)[0]);
            Assert.EndsWith("#TW_SIZE", Recorded(2)[1]);
            // ControlHelpRequested marks the request handled, so it is not passed on to the parent
            // controls.
            Assert.True(aF1.Handled);
            f.Close();
        }
    }
}
