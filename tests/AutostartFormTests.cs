/*
 * Drives AutoStart's main form from INI text and command-line arguments, then checks the action
 * list it logs, its status and error lines, the processes left running and what it writes back to
 * the config file. The action script has already run by the time UI.Start returns, so each test
 * reads the list straight after starting the form. Program copies /bin/sleep under a chosen name
 * so START, LAUNCH, CLOSE, STOP and KILL have real processes to find. StartTwo and Running wait
 * 300 ms so that starts and exits have settled. Most process tests end with KillAll in a finally
 * block so no instance outlives them.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DRADAVAN;
using Xunit;

namespace Tests
{
    /// <summary>
    /// AutoStart's own jobs: the action script, its verbs, the command line and the size slots.
    /// </summary>
    public class AutostartFormTests
    {
        /// <summary>
        /// Returns the action list of one form run and closes the form, so each call leaves no
        /// window behind.
        /// </summary>
        static string Run(string theConfig, params string[] theArgs)
        {
            Form f = UI.Start(theConfig, theArgs);
            string aList = UI.List(f);
            f.Close();
            return aList;
        }

        /// <summary>
        /// A copy of a native program under theName, so that its process has that name.
        /// </summary>
        static string Program(string theName)
        {
            string aPath = Path.Combine(UI.Dir, "apps", theName);
            Directory.CreateDirectory(Path.GetDirectoryName(aPath));
            // The copy is made only once, so later runs and tests reuse the same file.
            if (!File.Exists(aPath)) File.Copy("/bin/sleep", aPath);
            return aPath;
        }

        /// <summary>
        /// Two running instances of the program theName.
        /// </summary>
        static void StartTwo(string theName)
        {
            string aPath = Program(theName);
            Process.Start(aPath, "30");
            Process.Start(aPath, "30");
            // Gives both instances time to appear before the action script looks for them.
            Thread.Sleep(300);
        }

        static int Running(string theName)
        {
            // Waits for launched or ended processes to settle before they are counted.
            Thread.Sleep(300);
            return Process.GetProcessesByName(theName).Length;
        }

        static void KillAll(string theName)
        {
            // Cleanup for the process tests, so a failed assertion leaves no sleeping instance
            // behind.
            foreach (Process p in Process.GetProcessesByName(theName)) p.Kill();
        }

        [Fact]
        public void StartupScriptLogsEachActionAndSkipsUnknownVerbs()
        {
            // Worked example: "REM  first remark" is logged with one space, "wait 10" as "WAIT
            // 10", BOGUS is dropped, DO Inner inserts [Inner]'s "REM inner", and END is logged
            // before the "==========" divider.
            Form f = UI.Start("[Actions]\nREM  first remark\nwait 10\nBOGUS x\nDO Inner\nEND all\n\n[Inner]\nREM inner\n");
            string aList = UI.List(f);
            f.Close();
            Assert.Equal("Config File: " + UI.Config + "\r\nREM first remark\r\nWAIT 10\r\nREM inner\r\nEND all\r\n==========\r\n", aList);
            // The title is built from APP.GetApplicationConfigInfo, so it names the host and the
            // process id of the test run.
            Assert.Equal("Autostart Form - " + APP.GetApplicationConfigInfo(), f.Text);
        }

        [Fact]
        public void ArgumentsChooseTheConfigFileAndTheActionSection()
        {
            string aOther = Path.Combine(UI.Dir, "other.ini");
            UI.WriteIni(aOther, "[Actions]\nREM other\n[Second]\nREM second\n");
            const string aDefault = "[Actions]\nREM default\n";

            // A bare argument names the config file; it is resolved in the test folder, and the
            // list starts with its full path.
            Assert.Contains("Config File: " + aOther + "\r\nREM other\r\n", Run(aDefault, "other.ini"));
            Assert.Contains("REM other\r\n", Run(aDefault, "config=other.ini"));
            // Key names are accepted in either case, as the lowercase "config=" on the line above
            // also shows, and ACTIONS picks the section that is run in place of [Actions].
            Assert.Contains("Config File: " + aOther + "\r\nREM second\r\n", Run(aDefault, "CONFIG=" + aOther, "ACTIONS=Second"));
            // File.WriteAllText writes the text exactly as given, with "\n" line ends, and both
            // lines must still be read as separate actions.
            File.WriteAllText(aOther, "[Actions]\nREM lf one\nREM lf two\n");
            Assert.Contains("Config File: " + aOther + "\r\nREM lf one\r\nREM lf two\r\n", Run(aDefault, "other.ini"));
            // Arguments that are refused leave the default config and section in force.
            Assert.Contains("REM default\r\n", Run(aDefault, "a=b=c", "COMMAND=other.ini"));
        }

        [Fact]
        public void MissingActionSectionIsReported()
        {
            // The section named by ACTIONS is absent, so nothing runs: the error line names it and
            // the status reads Failure.
            Form f = UI.Start("[Actions]\nREM never\n", "ACTIONS=Nope");
            Assert.Equal("[Nope] Not Found in INI File", UI.Error(f));
            Assert.Equal("Failure", UI.Status(f));
            Assert.DoesNotContain("REM", UI.List(f));
            f.Close();
        }

        [Fact]
        public void EndlessDoChainStopsAtTheLoopLimit()
        {
            // The section calls itself with DO, so only the loop limit can end the run; the run
            // still closes with the divider.
            Assert.EndsWith("*** Loop Limit Exceeded\r\n==========\r\n", Run("[Actions]\nDO Actions\n"));
        }

        [Fact]
        public void StartFindsAndSavesTheTargetAndSkipsARunningProgram()
        {
            Program("astart");
            try
            {
                // A.Exe names the program and no A.Target is given. With AutoSave=YES the program
                // found is written back as A.Target. M names a program that does not exist.
                string aList = Run("[Applications]\nAutoSave=YES\nA.Name=Alpha\nA.Exe=astart\nA.Arguments=30\nM.Name=Missing\nM.Exe=amissing\n"
                    + "[Actions]\nSTART A\nSTART A\nSTART M\n");
                // Every status label is padded to 17 characters, e.g. "Target Saved:" plus 4
                // spaces, and each entry ends with a space after the name.
                Assert.Contains("Target Saved:    APP=A, Name=Alpha \r\nAlready Running: APP=A, Name=Alpha \r\nNot Found:       APP=M, Name=Missing \r\n", aList);
                // One instance shows that the second START A found the running program and
                // launched nothing.
                Assert.Equal(1, Running("astart"));
                // The saved target is the full path of the copy in the apps folder.
                Assert.Equal(Path.Combine(UI.Dir, "apps", "astart"), new IniConfigFile(UI.Config).GetParameter("Applications", "A.Target"));
            }
            finally
            {
                KillAll("astart");
            }
        }

        [Fact]
        public void LaunchAlwaysStartsTheTarget()
        {
            string aPath = Program("alaunch");
            try
            {
                // L.Target is given directly. X.Target points to a file that does not exist, so it
                // must be reported rather than started.
                string aList = Run("[Applications]\nL.Name=Lima\nL.Target=" + aPath + "\nL.Arguments=30\nX.Name=None\nX.Target=" + aPath + ".gone\n"
                    + "[Actions]\nLAUNCH L\nLAUNCH L\nLAUNCH X\n");
                Assert.Contains("Start Succeeded: APP=L, Name=Lima \r\nStart Succeeded: APP=L, Name=Lima \r\nNot Found:       APP=X, Name=None \r\n", aList);
                // Unlike START, LAUNCH does not check for a running instance, so two LAUNCH L
                // lines leave two processes.
                Assert.Equal(2, Running("alaunch"));
            }
            finally
            {
                KillAll("alaunch");
            }
        }

        [Fact]
        public void CloseAndStopEndEveryInstance()
        {
            StartTwo("aclose");
            // C gives only Exe, so CLOSE and STOP have to find the two instances by process name.
            string aList = Run("[Applications]\nC.Name=Charlie\nC.Exe=aclose\n[Actions]\nCLOSE C\nSTOP C\n");
            // Two Closed entries and then NOT Running are expected, and no instance may remain
            // afterwards.
            Assert.Contains("Closed:          APP=C, Name=Charlie \r\nClosed:          APP=C, Name=Charlie \r\nNOT Running:     APP=C, Name=Charlie \r\n", aList);
            Assert.Equal(0, Running("aclose"));
        }

        [Fact]
        public void KillEndsTheFirstInstanceOnly()
        {
            StartTwo("akill");
            // This one ends during its Delay.Before.
            Process.Start(Program("akshort"), "1.5");
            try
            {
                // Worked timing: akshort sleeps 1.5 seconds, which is less than S.Delay.Before of
                // 2500, so it has exited before KILL S acts. N has no Exe at all.
                string aList = Run("[Applications]\nK.Name=Kilo\nK.Exe=akill\nN.Name=Nobody\nS.Name=Short\nS.Exe=akshort\nS.Delay.Before=2500\n[Actions]\nKILL K\nKILL N\nKILL S\n");
                Assert.Contains("Killed:          APP=K, Name=Kilo \r\nNOT Found:       APP=N, Name=Nobody \r\nKill Failed:     APP=S, Name=Short \r\n", aList);
                // One of the two akill instances survives, because KILL K ends only one of them.
                Assert.Equal(1, Running("akill"));
            }
            finally
            {
                KillAll("akill");
            }
        }

        /// <summary>
        /// MENU Pick shows the entries of [Pick]; each key names the section to run when that entry
        /// is chosen.
        /// </summary>
        const string c_Menu = "[Actions]\nMENU Pick\nREM after\n[Pick]\none=First\ntwo=Second\n[one]\nREM picked one\n[two]\nREM picked two\n";

        [Fact]
        public void MenuYesRunsTheCheckedSectionNext()
        {
            UI.Answer(m =>
            {
                ((RadioButton)m.Controls["two"]).Checked = true;
                UI.Click(m.Controls["B_YES"]);
            });
            string aList = Run(c_Menu);
            // The checked entry's section runs right after the MENU line and before the rest of
            // [Actions].
            Assert.Contains("MENU Pick\r\nREM picked two\r\nREM after\r\n", aList);

            // A later menu closed by its close box runs nothing, though YES was pressed before.
            UI.Answer(m =>
            {
                UI.Answer(n => { ((RadioButton)n.Controls["one"]).Checked = true; n.Close(); });
                ((RadioButton)m.Controls["two"]).Checked = true;
                UI.Click(m.Controls["B_YES"]);
            });
            // The script now shows the menu twice. The outer lambda answers the first menu with
            // two and B_YES; the inner one checks one on the second menu and closes it without
            // pressing a button.
            aList = Run(c_Menu.Replace("REM after", "MENU Pick\nREM after"));
            // Only the first menu's choice runs: "REM picked one" never appears between the second
            // "MENU Pick" and "REM after".
            Assert.Contains("REM picked two\r\nMENU Pick\r\nREM after\r\n", aList);
        }

        [Fact]
        public void MenuNoRunsNothing()
        {
            UI.Answer(m =>
            {
                ((RadioButton)m.Controls["one"]).Checked = true;
                UI.Click(m.Controls["B_NO"]);
            });
            // With B_NO, nothing runs between the menu line and "REM after", even though one was
            // checked.
            Assert.Contains("MENU Pick\r\nREM after\r\n", Run(c_Menu));
        }

        [Fact]
        public void MissingMenuSectionIsReported()
        {
            Form f = UI.Start("[Actions]\nMENU Nope\n");
            Assert.Equal("Action Failed", UI.Status(f));
            // A missing menu section gives a different status from a missing action section, which
            // reads Failure.
            Assert.Equal("Menu Nope Not In Config.ini", UI.Error(f));
            f.Close();
        }

        [Fact]
        public void ExitClosesTheProgramAndSavesTheWindow()
        {
            Form f = UI.Start("[Display]\nCurrentSize=2\nForm.Width.2=420\nForm.Height.2=230\n[Actions]\nREM before\nEXIT\nREM after\n");
            // Processes the pending close, so that the form is hidden before Visible is checked.
            Application.DoEvents();
            Assert.False(f.Visible);
            Assert.DoesNotContain("REM after", UI.List(f));
            IniConfigFile aIni = new IniConfigFile(UI.Config);
            Assert.Equal("420", aIni.GetParameter("Display", "Form.Width.2"));
            // The Form.Width.2 value read back is 420, the slot's saved width, and Sizes reads 6
            // although the config gave none.
            Assert.Equal("6", aIni.GetParameter("Display", "Sizes"));
        }

        [Fact]
        public void RestartRunsTheActionSectionAgain()
        {
            Form f = UI.Start("[Actions]\nREM first run\n");
            UI.WriteIni(UI.Config, "[Actions]\nREM second run\n");
            // The config file was rewritten after the first run, so restarting must read it again
            // rather than reuse the first script.
            UI.Get<Button>(f, "B_RESTART").PerformClick();
            string aList = UI.List(f);
            f.Close();
            Assert.Contains("REM second run\r\n==========", aList);
        }

        [Fact]
        public void SizeSlotsLoadCountSaveAndToggleScrollBars()
        {
            Form f = UI.Start("[Display]\nSizes=3\nCurrentSize=1\nForm.Width.1=500\nForm.Height.1=300\nForm.Width.2=450\nForm.Height.2=250\nScrollBars.2=YES\n[Actions]\nREM x\n");
            NumericUpDown aWheel = UI.Get<NumericUpDown>(f, "TW_SIZE");
            IniConfigFile aIni = new IniConfigFile(UI.Config);
            // At start the form takes the width and height of slot 1, the CurrentSize.
            Assert.Equal(new Size(500, 300), f.Size);

            // Selecting a slot loads its size and scroll bars.
            aWheel.Value = 2;
            // Slot 2 sets 450 by 250 and, through ScrollBars.2=YES, AutoScroll; the choice is
            // saved as CurrentSize.
            Assert.Equal(new Size(450, 250), f.Size);
            Assert.True(f.AutoScroll);
            Assert.Equal("2", aIni.GetParameter("Display", "CurrentSize"));

            // Count mode (red) adds a slot; leaving it reloads the selected slot.
            UI.Click(aWheel, MouseButtons.Right);
            Assert.Equal(Color.Red, aWheel.ForeColor);
            Assert.Equal("3", aIni.GetParameter("Display", "Sizes"));
            // In count mode the wheel's Maximum is 4, one more than the 3 saved slots, while Sizes
            // still reads 3.
            Assert.Equal(4, aWheel.Maximum);
            UI.Click(aWheel, MouseButtons.Right);
            // Leaving count mode returns the wheel to the selected slot, 2.
            Assert.Equal(2, aWheel.Value);

            // Right-click on SIZE toggles the scroll bars and saves the slot; SIZE saves it.
            UI.Click(UI.Get<Button>(f, "B_SIZE"), MouseButtons.Right);
            Assert.False(f.AutoScroll);
            Assert.Equal("NO", aIni.GetParameter("Display", "ScrollBars.2"));
            f.Size = new Size(480, 260);
            UI.Get<Button>(f, "B_SIZE").PerformClick();
            Assert.Equal("480", aIni.GetParameter("Display", "Form.Width.2"));

            // Lowering the count below the selected slot leaves count mode on the last slot.
            UI.Click(aWheel, MouseButtons.Right);
            aWheel.Value = 1;
            UI.Click(aWheel, MouseButtons.Right);
            // The count was set to 1, below the selected slot 2, so the wheel ends on slot 1, the
            // last one left.
            Assert.Equal(1, aWheel.Value);

            // Closing saves the slot too.
            f.Size = new Size(490, 270);
            f.Close();
            // Slot 1 is now the current slot, so closing writes 270 as its height.
            Assert.Equal("270", aIni.GetParameter("Display", "Form.Height.1"));
        }
    }
}
