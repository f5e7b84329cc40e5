/*
 * Runs a startup script read from sections of a configuration file, logging each step in a label
 * and widening the form to fit each line. The constructor parses command-line arguments and seeds
 * a stack with a DO line for the action section. The Load event then loads display and timing
 * settings, and SystemStartup pops and dispatches lines until the stack is empty. DO pushes a
 * section's lines in reverse so they pop in file order, and a MENU dialog closed with YES pushes a
 * DO for the chosen key, so both feed the same loop. START, LAUNCH, CLOSE/STOP and KILL look up
 * the named application's keys and block the UI thread during their delays. The TW_SIZE spinner
 * and the SIZE button keep several numbered form sizes, and every close writes the current one
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using DRADAVAN;

namespace AutoStart
    {
    public partial class Autostart_Form : BasicApp
        {
        //====================================================================
        // Constant Fields
        const int C_DirectoryLevel = 0;
        const int C_Default_Expire = -1;
        const bool C_CheckForIllegalCrossThreadCalls = true;

        const string C_DebuggingSection = "Debugging";
        const string C_DisplaySection = "Display";
        const string C_FunctionSection = "Function";
        const string C_NetworkSection = "Network";
        const string C_Serial_IO_Section = "Serial_IO";
        const string C_TimingSection = "Timing";

        const string C_BandsSwitchSection = "BandSwitch";
        /// <summary>
        /// Holds the per-application keys (&lt;name&gt;.Name, .Exe, .Target, .Arguments,
        /// .Delay.Before, .Delay.After) and the shared Search.Depth, Delay.Before, Delay.After and
        /// AutoSave keys. C_Default_ActionSection is the section run first unless an ACTIONS=
        /// argument names another one.
        /// </summary>
        const string C_ApplicationsSection = "Applications";
        const string C_Default_ActionSection = "Actions";

        /// <summary>
        /// Keys in the Display section. Sizes holds the TW_SIZE maximum and CurrentSize the
        /// selected slot. Location is shared by all slots, while width, height and scroll bars are
        /// stored per slot by appending the slot number, as in Form.Width.3.
        /// </summary>
        const string C_Sizes                      = "Sizes";
        const string C_CurrentSize                = "CurrentSize";
        const string C_ScrollBars                 = "ScrollBars";
        const string C_FormLocationX              = "Form.Location.X";
        const string C_FormLocationY              = "Form.Location.Y";
        const string C_FormWidth                  = "Form.Width";
        const string C_FormHeight                 = "Form.Height";

        /// <summary>
        /// Values passed as the second argument to Conv.StringToInt32 when the Display keys are
        /// read. C_Default_Sizes serves both as the slot count and as the starting slot, and
        /// C_Default_FormHeight also caps how many actions SystemStartup runs in one pass.
        /// </summary>
        const int C_Default_Sizes = 6;
        const int C_Default_PositionX = 10;
        const int C_Default_PositionY = 10;
        const int C_Default_FormHeight = 200;
        const int C_Default_FormWidth = 400;

        const string C_Development                = "Development";
        const string C_Debug                      = "Debug";
        const string C_Expire                     = "Expire";
        const string C_Warming                    = "Warming";
        const string C_Cmds                       = "Cmds";

        const int C_Default_Warning = 7;
        const int C_Default_Cmds = 1;
        const bool C_Default_Debug = false;

        const int C_Default_SearchDepth = 9;

        /// <summary>
        /// Milliseconds, since these values reach Thread.Sleep. It is the value passed in for both
        /// shared delays, and those shared delays are in turn passed in for each application's own
        /// delay keys.
        /// </summary>
        const int C_DefaultDelay = 100;
        const string C_SearchDepth = "Search.Depth";

        const string C_DelayBefore = "Delay.Before";
        const string C_DelayAfter = "Delay.After";
        const string C_DelayClose = "Delay.Close";

        const string C_AutoSave = "AutoSave";

        /// <summary>
        /// Pixels added to measured text when the main form is widened, and to the bottom edge of
        /// the last radio button when a menu form is sized.
        /// </summary>
        const int C_FormWidthMargin = 40;

        //====================================================================
        // Class Fields
        string[] m_Args = null;

        /// <summary>
        /// Depth handed to Globals.FindFile when START finds no stored Target. It is reloaded from
        /// Search.Depth during Load, before any action runs.
        /// </summary>
        int m_SearchDepth = C_Default_SearchDepth;

        int m_DefaultDelayBefore = C_DefaultDelay;
        int m_DefaultDelayAfter = C_DefaultDelay;

        /// <summary>
        /// When true, a path found by searching is written back as &lt;name&gt;.Target. This
        /// initial true is replaced from the AutoSave key during Load, with false passed as the
        /// second argument.
        /// </summary>
        bool m_AutoSave = true;

        /// <summary>
        /// Form position captured after a size slot is applied. Menus open 50 pixels right of and
        /// below this point, not below wherever the form has since been dragged.
        /// </summary>
        Point m_FormLocation;
        
        /// <summary>
        /// Path used for action sections and menus. It starts as Globals.ConfigFile.ConfigFilename
        /// and an argument can replace it, but application, display and timing settings are still
        /// read through Globals.ConfigFile.
        /// </summary>
        string m_ConfigFile = "";
        string m_ActionSection = "";
        /// <summary>
        /// Smallest width AdjustFormWidth will set. It is taken after a slot's size is loaded, so
        /// added log lines never make the form narrower than that slot's width.
        /// </summary>
        int m_FormWidth = 0;
        System.Windows.Forms.ToolTip toolTip1;
        System.Windows.Forms.ToolTip toolTip2;

        /// <summary>
        /// The menu dialog being shown. Only one exists at a time because ShowDialog blocks until
        /// it closes, and the button and closing handlers reach it through this field.
        /// </summary>
        Form m_Menu = null;
        /// <summary>
        /// Set to YES or NO by the menu's buttons. m_Menu_FormClosing acts on a checked radio
        /// button only when this is YES.
        /// </summary>
        string m_MenuButton = "";

        /// <summary>
        /// Pending action lines; the last one pushed runs first. It is seeded in InitializeData,
        /// grows through DO and menu choices while SystemStartup drains it, and is cleared by EXIT.
        /// </summary>
        Stack<string> m_CommandStack = null;

        System.Windows.Forms.NumericUpDown TW_SIZE;
        System.Windows.Forms.Button B_SIZE;
        Label L_ProcessList;
        Button B_RESTART;

        //====================================================================
        //====================================================================
        public Autostart_Form(string[] theArgs)
            {
            // Stored before anything else because InitializeData, reached through
            // InitializeApplication, parses these arguments.
            m_Args = theArgs;
            // The designer code creates the controls and wires the Load and FormClosing handlers,
            // so the Load-time steps find TW_SIZE and L_ProcessList in place.
            InitializeComponent();
            InitializeApplication();
            }

        private void InitializeApplication()
            {
            // WinForms throws when a control is touched from a thread other than its creator.
            // Every step here runs on the UI thread, including the blocking waits.
            Control.CheckForIllegalCrossThreadCalls = C_CheckForIllegalCrossThreadCalls;
            // InitializeData reads Globals.ConfigFile, and bare file names from the command line
            // are joined to Globals.ConfigFileDirectory, so Globals is built first.
            Globals = new Globals(C_DirectoryLevel);
            Initialize();
            ActivateContextHelp();
            
            // Parses the arguments and seeds the command stack. Nothing is executed until the Load
            // event calls SystemStartup.
            InitializeData();
            ValidateData();
            }

        /// <summary>
        /// Initialize the Specific variable in a general program.
        /// </summary>
        /// <returns></returns>
        private bool InitializeData()
            {
            bool done = true;

            // Defaults are set before the arguments are parsed, so CONFIG= and ACTIONS= arguments
            // can replace them.
            m_ConfigFile = Globals.ConfigFile.ConfigFilename;
            m_ActionSection = C_Default_ActionSection;

            done &= Process_CommandLine_Arguments(m_Args);

            m_CommandStack = new Stack<string>();
            // The seed is a DO line rather than the section's own lines, so the section is read
            // from the file only when SystemStartup pops it, after LoadConfig has run. Example:
            // ACTIONS=Evening makes the first popped line DO Evening.
            m_CommandStack.Push(string.Format("DO {0}", m_ActionSection));
            
            return done;
            }

        private bool Process_CommandLine_Arguments(string[] theArguments)
            {
            bool done = true;
            foreach (string arg in theArguments)
                {
                // A null entry ends the scan, and any later arguments are not looked at.
                if (arg == null) break;
                // &= keeps going after a failure, so every argument is applied and the result is
                // false if any single one failed.
                done &= Process_CommandLine_Argument(arg);
                }

            return done;
            }

        private bool Process_CommandLine_Argument(string theArgument)
            {
            bool done = true;
            char[] eq_char = { '=' };

            if (theArgument.Contains('='))
                {
                string[] parts = theArgument.Split(eq_char);
                // Exactly one '=' is required. CONFIG=home.ini splits into two parts (upper bound
                // 1), while a=b=c gives three parts and is rejected without being applied.
                if (parts.GetUpperBound(0) != 1) done = false;
                else done &= Process_CommandLine_Command(parts[0], parts[1]);
                }
            else
                {
                // A bare name such as home.ini has an empty directory part, so it is joined to
                // Globals.ConfigFileDirectory with no separator added; CONFIG= inserts a backslash
                // instead. A path that includes a folder is used as given.
                if (Path.GetDirectoryName(theArgument).Length <= 0)
                    m_ConfigFile = Globals.ConfigFileDirectory + theArgument;
                else
                    m_ConfigFile = theArgument;
                }

            return done;
            }

        private bool Process_CommandLine_Command(string theCommand, string theArgument)
        {
            bool done = true;
            // Only the command name is upper-cased, so config=x and CONFIG=x match alike while the
            // argument keeps its case.
            theCommand = theCommand.ToUpper();
            switch (theCommand)
            {
                case "CONFIG":
                    {
                        if (Path.GetDirectoryName(theArgument).Length <= 0)
                            m_ConfigFile = Globals.ConfigFileDirectory + "\\" + theArgument;
                        else
                            m_ConfigFile = theArgument;
                        break;
                    }
                case "ACTIONS":
                    {
                        // Replaces the default Actions section. This takes effect because
                        // InitializeData pushes its DO seed only after the arguments are parsed.
                        m_ActionSection = theArgument;
                        break;
                    }
                default:
                    // Any other name, such as DEBUG=1, makes this argument count as failed and
                    // changes nothing.
                    done = false; break;
            }
            return done;
        }

        private bool ValidateData()
            {
            bool done = true;

            return done;
            }

        /// <summary>
        /// Sets up the F1 help for the Form.
        /// </summary>
        private void ActivateContextHelp()
            {
            string[] c_CommonControlsWithoutHelp = { };
            HTML_HelpFile.SetupContextHelp(
                this,
                new HelpEventHandler(ControlHelpRequested),
                new HelpEventHandler(ControlHelpNotRequested),
                HTML_HelpFile.c_CommonControlTypeNamesForContextHelp,
                c_CommonControlsWithoutHelp,
                null,
                "",
                "");
            }

        /// <summary>
        /// Near the end of the StartUp procedure.
        /// </summary>
        private void SystemStartup()
            {
            // Each run starts a fresh log, which also replaces the RESTART line that
            // B_RESTART_Click writes just before calling this.
            L_ProcessList.Text = "";

            // Shows which file the actions and menus come from, since an argument can make it
            // differ from the file Globals loaded.
            string myAdd = string.Format("Config File: {0}\r\n", m_ConfigFile);
            AdjustFormWidth(myAdd);
            L_ProcessList.Text += myAdd;

            int max_lines = 0;
            // A popped line can push more lines (DO, or a menu choice), so the loop runs until the
            // stack is empty or EXIT clears it.
            while (m_CommandStack.Count > 0)
                {
                string action = m_CommandStack.Pop();
                // The result is not checked, so an unknown verb is skipped and the loop moves on
                // to the next line.
                bool done = PerformAction(action);
                // Stops a DO chain that keeps re-entering itself. The count is tested before it
                // grows, against C_Default_FormHeight (200), so the 202nd action runs and then the
                // loop stops with the warning. Any lines still pending stay on the stack.
                if (max_lines++ > C_Default_FormHeight)
                {
                    L_ProcessList.Text += "*** Loop Limit Exceeded\r\n";
                    break;
                }
            }

            L_ProcessList.Text += "==========\r\n";
            }

        /// <summary>
        /// Pushes the named section's lines so they run in file order, ahead of whatever was
        /// already pending. A new IniConfigFile over m_ConfigFile is made on each call.
        /// </summary>
        private bool StackActions(string theActionSection)
        {
            bool done = true;
            IniConfigFile ini = new IniConfigFile(m_ConfigFile);
            string[] sections = ini.GetSections();
            // A missing section is reported on the status labels, but the method still returns
            // true and pushes nothing.
            if (!sections.Contains(theActionSection))
            {
                L_Error.Text = String.Format("[{0}] Not Found in INI File", theActionSection);
                L_Status.Text = "Failure";
            }
            else
            {
                string[] action_lines = ini.GetSectionLines(theActionSection, m_ConfigFile, false, false);
                // Pushing from the last line up makes the first line pop first. Example: lines
                // START A, WAIT 500, START B are pushed as START B, WAIT 500, START A, then popped
                // as START A, WAIT 500, START B.
                for (int i = action_lines.GetUpperBound(0); i >= action_lines.GetLowerBound(0); i--)
                {
                    string action = action_lines[i];
                    // Empty lines are dropped. A line made only of spaces is kept; it later yields
                    // an empty verb, which DispatchCommand rejects.
                    if (action.Length > 0)
                        m_CommandStack.Push(action);
                }
            }

            return done;
        }

        /// <summary>
        /// Splits an action line into an upper-cased verb and the rest as its noun, then dispatches
        /// them.
        /// </summary>
        private bool PerformAction(string theAction)
            {
            bool done = true;

            int i = 0;
            int j = 0;
            string verb = "";
            string noun = "";
            string chr = "";
            string white_space = " \t\r\n";
            char[] white_spaces = { ' ', '\t', '\r', '\n' };
            
            // Skip leading white space
            for (i = 0; i < theAction.Length; i++)
                {
                // When this loop ends, i is at the first character that is not a space, tab, CR or
                // LF, or at the end if the line is all white space.
                chr = theAction.Substring(i, 1);
                if (white_space.IndexOf(chr) < 0)
                    break;
                }

            // Look for first space after verb
            j = theAction.IndexOf(' ', i);
            // Only a space ends the verb. START\tNotepad has no space, so the whole line becomes
            // the verb START\tNOTEPAD, which matches no command.
            if (j < 0)
                {
                verb = theAction.Substring(i).ToUpper();
                noun = "";
                }
            else
                {
                // Example: for \t START  Notepad \r, i is 2 and j is 7, so the verb is START. The
                // next loop moves i past both spaces to 9, and the noun becomes Notepad once the
                // trailing space and CR are trimmed.
                verb = (theAction.Substring(i, j - i)).ToUpper();
                noun = "";

                i = j;
                for (; i < theAction.Length; i++)
                    {
                    chr = theAction.Substring(i, 1);
                    if (white_space.IndexOf(chr) < 0)
                        break;
                    }
                // A verb followed only by white space leaves the noun empty.
                if (i < theAction.Length)
                    {
                    noun = theAction.Substring(i);
                    // Only the ends are trimmed, so spaces inside the noun stay, which keeps REM
                    // text as written.
                    noun = noun.Trim(white_spaces);
                    }

                }

            // Dispatch the Verb and its parts to the action routines.
            done = DispatchCommand(verb, noun);

            return done;
            }

        /// <summary>
        /// Maps an upper-cased verb to its handler. The noun keeps its case, which matters because
        /// it becomes a section or key name. Returns false only for an unknown verb; the handlers'
        /// own results are not passed back.
        /// </summary>
        private bool DispatchCommand(string theCommand, string theArguments)
            {
            bool done = true;

            switch (theCommand)
                {
                case "EXIT": { PerformAction_Exit(theArguments); break; }
                case "END": { PerformAction_End(theArguments); break; }
                case "WAIT": { PerformAction_Wait(theArguments); break; }
                case "START": { PerformAction_Start(theArguments); break; }
                case "LAUNCH": { PerformAction_Launch(theArguments); break; }
                case "CLOSE": { PerformAction_Close(theArguments); break; }
                // STOP runs the same handler as CLOSE.
                case "STOP": { PerformAction_Close(theArguments); break; }
                case "KILL": { PerformAction_Kill(theArguments); break; }
                case "REM": { PerformAction_Remarks(theArguments); break; }
                case "DO": { PerformAction_Do(theArguments); break; }
                case "MENU": { PerformAction_Menu(theArguments); break; }
                default: done = false; break;
                }

            return done;
            }

        /// <summary>
        /// Performs the MENU theMenuName action.
        /// </summary>
        /// <param name="theArguments">theMenuName</param>
        private void PerformAction_Menu(string theArguments)
            {
            // Logged before the dialog opens, because ShowDialog blocks until the user closes it.
            string myAdd = string.Format("MENU {0}\r\n", theArguments);
            AdjustFormWidth(myAdd);
            L_ProcessList.Text += myAdd;

            ShowMenu(theArguments);
            }

        /// <summary>
        /// Peforms the DO action: stacks the actions of the named section.
        /// </summary>
        /// <param name="theArguments">Next action section to perform.</param>
        private void PerformAction_Do(string theArguments)
            {
            // The lines are stacked at once and run as SystemStartup keeps popping, ahead of
            // anything that was pending before this DO.
            StackActions(theArguments);
            }
        /// <summary>
        /// START [Name] from ini file.  Start application if not currently running, otherwise do nothing.
        /// </summary>
        /// <param name="theArguments"></param>
        private void PerformAction_Start(string theArguments)
            {
            StartProcess(theArguments);
            }
        /// <summary>
        /// LAUNCH [Name] from ini file. Always start application
        /// </summary>
        /// <param name="theArguments"></param>
        private void PerformAction_Launch(string theArguments)
            {
            LaunchProcess(theArguments);
            }
        
        /// <summary>
        /// CLOSE [Name] of running application.
        /// </summary>
        /// <param name="theArguments"></param>
        private void PerformAction_Close(string theArguments)
            {
            CloseProcess(theArguments);
            }

        /// <summary>
        /// REM [text] outputs the text to the process list.
        /// </summary>
        /// <param name="theArguments"></param>
        private void PerformAction_Remarks(string theArguments)
            {
            ShowRemarks(theArguments);
            }

        /// <summary>
        /// KILL [name] from Ini file
        /// </summary>
        /// <param name="theArguments"></param>
        private void PerformAction_Kill(string theArguments)
            {
            KillProcess(theArguments);
            }

        /// <summary>
        /// Pause for [time] milliseconds.
        /// </summary>
        /// <param name="theArguments">time delay to wait</param>
        private void PerformAction_Wait(string theArguments)
            {
            // Logged and repainted before sleeping, because Thread.Sleep blocks the UI thread and
            // the form would not redraw during the wait.
            string myAdd = string.Format("WAIT {0}\r\n", theArguments);
            AdjustFormWidth(myAdd);
            L_ProcessList.Text += myAdd;

            // WAIT 1500 sleeps 1.5 seconds. The text goes through Conv.StringToInt32 with 0 as the
            // second argument. Thread.Sleep takes 0 or more milliseconds, and -1 means wait
            // forever.
            int delay = Conv.StringToInt32(theArguments, 0);
            this.Update();
            Thread.Sleep(delay);
            }

        /// <summary>
        /// Left For Special Termination Instructions
        /// </summary>
        /// <param name="theArguments"></param>
        private void PerformAction_End(string theArguments)
            {
            // Only writes the line to the log; the loop goes on with the next action.
            string myAdd = string.Format("END {0}\r\n", theArguments);
            AdjustFormWidth(myAdd);
            L_ProcessList.Text += myAdd;
            this.Update();
            }

        /// <summary>
        /// EXIT the Actions Program
        /// </summary>
        /// <param name="theArguments"></param>
        private void PerformAction_Exit(string theArguments)
            {
            // Repaints the log first. Application.Exit asks every open form to close, which raises
            // FormClosing here and saves the form's size and location.
            this.Update();
            // The lines still pending are dropped, so nothing runs after EXIT.
            m_CommandStack.Clear();
            Application.Exit();
            }

        /// <summary>
        /// Forcibly ends the running process that matches the application's Exe setting. Returns 1
        /// only when Kill did not throw, and 0 otherwise.
        /// </summary>
        private int KillProcess(string theName)
            {
            int result = 0;
            string log_line;

            // Each name reads its own keys: KILL Editor uses Editor.Name, Editor.Exe and so on in
            // the Applications section.
            string app_name = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Name", true);
            string app_exe = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Exe", true);
            string app_target = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Target", true);
            string app_arguments = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Arguments", true);

            // When an application has no delay keys of its own, the shared Delay.Before and
            // Delay.After values loaded in LoadConfig_ApplicationStartParameters are passed in
            // instead.
            int delay_before = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Delay.Before", true), m_DefaultDelayBefore);
            int delay_after = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Delay.After", true), m_DefaultDelayAfter);
            
            log_line = "";

            // With no Exe setting there is nothing to search for, so only the NOT Found line is
            // logged.
            if (!(app_exe.Length > 0))
                {
                log_line += "NOT Found:       ";
                }
            else
                {
                // Is App Already Running?
                Process theProcess = Ctrl.FindProcessByExecutableName(Path.GetFileNameWithoutExtension(app_exe), C_DirectoryLevel, false);
                // The search uses the file name without folder or extension, so an Exe of
                // Tools\editor.exe looks for editor.
                if (theProcess == null)
                    {
                    log_line += "NOT Running:     ";
                    }
                else
                    {
                    // delay_before elapses between finding the process and killing it, and the UI
                    // thread is blocked meanwhile.
                    Thread.Sleep(delay_before);
                    // The process may have exited during the delay, or refuse to be killed.
                    try
                        {
                        theProcess.Kill();
                        Thread.Sleep(delay_after);
                        result = 1;
                        log_line += "Killed:          ";
                        }
                    catch (Exception)
                        {
                        log_line += "Kill Failed:     ";
                        }
                    }
                }

            // Every outcome ends the log line with the section key and its Name value.
            log_line += string.Format("APP={0}, ", theName);
            log_line += string.Format("Name={0} ", app_name);
            log_line += "\r\n";

            AdjustFormWidth(log_line);
            L_ProcessList.Text += log_line;
            this.Update();
            return result;
            }

        /// <summary>
        /// Asks the process's main window to close, then kills the process if it is still there.
        /// This repeats while a process with that executable name is still found, and always
        /// returns 0.
        /// </summary>
        private int CloseProcess(string theName)
            {
            int result = 0;
            string log_line;
            Process theProcess;
            int maxIterations = 0;

            string app_name = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Name", true);
            string app_exe = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Exe", true);
            string app_target = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Target", true);
            string app_arguments = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Arguments", true);

            int delay_before = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Delay.Before", true), m_DefaultDelayBefore);
            int delay_after = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Delay.After", true), m_DefaultDelayAfter);

            theProcess = Ctrl.FindProcessByExecutableName(Path.GetFileNameWithoutExtension(app_exe), C_DirectoryLevel, false);
            if (theProcess == null)
                {
                // Is App Not Running?
                log_line = "";
                log_line += "NOT Running:     ";
                log_line += string.Format("APP={0}, ", theName);
                log_line += string.Format("Name={0} ", app_name);
                log_line += "\r\n";
                AdjustFormWidth(log_line);
                L_ProcessList.Text += log_line;
                }
            else
                {
                // Each pass handles whichever process the search returns, so several instances of
                // one executable are closed one after another.
                while (theProcess != null)
                    {
                    Thread.Sleep(delay_before);
                    // CloseMainWindow only sends a close request, which a process with no window,
                    // or one that prompts the user, can leave running.
                    theProcess.CloseMainWindow();
                    Thread.Sleep(delay_after);

                    // Kill is tried even when the window closed. Killing a process that has
                    // already exited throws, and the empty catch discards that.
                    try
                        {
                        if (theProcess != null)
                            theProcess.Kill();
                        }
                    catch (Exception)
                        {
                        }

                    Thread.Sleep(delay_after);
                    log_line = "";
                    // Closed is logged for every pass, whether CloseMainWindow or Kill ended the
                    // process.
                    log_line += "Closed:          ";
                    log_line += string.Format("APP={0}, ", theName);
                    log_line += string.Format("Name={0} ", app_name);
                    log_line += "\r\n";
                    AdjustFormWidth(log_line);
                    L_ProcessList.Text += log_line;

                    theProcess = Ctrl.FindProcessByExecutableName(Path.GetFileNameWithoutExtension(app_exe), C_DirectoryLevel, false);
                    // Caps the passes. maxIterations is tested before it grows, so after the
                    // eighth pass the loop stops even if the process is still found.
                    if (maxIterations++ > 6) break;
                    }
                }

            this.Update();
            return result;
            }

        /// <summary>
        /// Starts the application only when no process with its Exe name is running. When Target is
        /// empty it searches for the Exe and, with AutoSave on, stores what it found.
        /// </summary>
        private int StartProcess(string theName)
            {
            int result = 0;
            string log_line;

            string app_name = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Name", true);
            string app_exe = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Exe", true);
            string app_target = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Target", true);
            string app_arguments = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Arguments", true);

            int delay_before = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Delay.Before", true), m_DefaultDelayBefore);
            int delay_after = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Delay.After", true), m_DefaultDelayAfter);

            bool already_running = false;
            bool not_found_failure = false;
            bool not_found_saving = false;
            bool not_found_failed = false;

            // Is App Already Running?
            if (IsProcessRunning(app_exe))
                {
                // A running instance ends the work here, and only the Already Running line is
                // written.
                already_running = true;
                }
            else
                {
                // Does App Target Exist?
                if (!(app_target.Length > 0))
                    {
                    // With no stored Target, the Exe name is searched for down to m_SearchDepth.
                    app_target = Globals.FindFile(app_exe, "", "", "", m_SearchDepth);
                    // The search result is written to <name>.Target even when it is empty. The
                    // flag then makes a later start log as Target Saved.
                    if (m_AutoSave)
                        {
                        SaveConfig_Target(theName, app_target);
                        not_found_saving = true;
                        }
                    }

                if (app_target.Length > 0)
                    {
                    // A stored or found path that no longer exists is dropped and counts as not
                    // found.
                    if (!File.Exists(app_target))
                        {
                        app_target = "";
                        not_found_failure = true;
                        }
                    }

                // Start the App
                if (app_target.Length > 0)
                    {
                    // The delays bracket the start, and delay_after runs only when Process.Start
                    // did not throw.
                    Thread.Sleep(delay_before);
                    if (ExecuteApplicationPath(app_target, app_arguments))
                        {
                        Thread.Sleep(delay_after);
                        not_found_failed = false;
                        }
                    else
                        not_found_failed = true;
                    }
                else
                    not_found_failure = true;
                }

            log_line = "";
            // Precedence is Already Running, then Not Found, then Target Saved, then Start Failed,
            // else Start Succeeded. So a freshly found and saved target logs Target Saved whether
            // or not it then started.
            if (already_running)
                log_line += "Already Running: ";
            else if (not_found_failure)
                log_line += "Not Found:       ";
            else if (not_found_saving)
                log_line += "Target Saved:    ";
            else if (not_found_failed)
                log_line += "Start Failed:    ";
            else
                log_line += "Start Succeeded: ";

            log_line += string.Format("APP={0}, ", theName);
            log_line += string.Format("Name={0} ", app_name);

            log_line += "\r\n";

            AdjustFormWidth(log_line);
            L_ProcessList.Text += log_line;
            this.Update();
            return result;
            }

        /// <summary>
        /// Starts the application even if it is already running, and only from the stored Target.
        /// It does no search and saves nothing.
        /// </summary>
        private int LaunchProcess(string theName)
            {
            int result = 0;
            string log_line;

            string app_name = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Name", true);
            string app_exe = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Exe", true);
            string app_target = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Target", true);
            string app_arguments = Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Arguments", true);

            int delay_before = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Delay.Before", true), m_DefaultDelayBefore);
            int delay_after = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_ApplicationsSection, theName + ".Delay.After", true), m_DefaultDelayAfter);

            bool already_running = false;
            bool not_found_failure = false;
            bool not_found_saving = false;
            bool not_found_failed = false;

            // Does App Target Exist?
            if (app_target.Length > 0)
                {
                // A Target that does not exist on disk is cleared and logged as Not Found.
                if (!File.Exists(app_target))
                    {
                    app_target = "";
                    not_found_failure = true;
                    }
                }

            // Start the App
            if (app_target.Length > 0)
                {
                Thread.Sleep(delay_before);
                if (ExecuteApplicationPath(app_target, app_arguments))
                    {
                    Thread.Sleep(delay_after);
                    not_found_failed = false;
                    }
                else
                    not_found_failed = true;
                }
            else
                not_found_failure = true;

            // already_running and not_found_saving stay false in this method, so the log reads Not
            // Found, Start Failed or Start Succeeded.
            log_line = "";
            if (already_running)
                log_line += "Already Running: ";
            else if (not_found_failure)
                log_line += "Not Found:       ";
            else if (not_found_saving)
                log_line += "Target Saved:    ";
            else if (not_found_failed)
                log_line += "Start Failed:    ";
            else
                log_line += "Start Succeeded: ";

            log_line += string.Format("APP={0}, ", theName);
            log_line += string.Format("Name={0} ", app_name);

            log_line += "\r\n";

            AdjustFormWidth(log_line);
            L_ProcessList.Text += log_line;
            this.Update();
        
            return result;
            }

        /// <summary>
        /// True when Ctrl.FindProcessByExecutableName returns a process for the Exe's file name
        /// without folder or extension.
        /// </summary>
        private bool IsProcessRunning(string theExecutableName)
            {
            bool result = false;

            // Is App Already Running?
            Process theProcess = Ctrl.FindProcessByExecutableName(Path.GetFileNameWithoutExtension(theExecutableName), C_DirectoryLevel, false);
            if (theProcess == null)
                result = false;
            else
                result = true;

            return result;
            }

        /// <summary>
        /// Returns true only when the file exists and Process.Start does not throw. An empty or
        /// missing path returns false without writing anything to the log.
        /// </summary>
        private bool ExecuteApplicationPath(string theApplicationPath, string theApplicationArguments = "")
            {
            bool application_started = false;

            if (theApplicationPath.Length > 0)
                {
                if (File.Exists(theApplicationPath))
                    {
                    ProcessStartInfo startInfo;

                    string directory = Path.GetDirectoryName(theApplicationPath);
                    // Changes the whole process's current directory to the application's folder
                    // while it starts. The previous one is restored below, so later relative
                    // paths, such as the config file's, keep their meaning.
                    string previous = Directory.GetCurrentDirectory();
                    Directory.SetCurrentDirectory(directory);
                    string current = Directory.GetCurrentDirectory();

                    // The two branches differ only in whether arguments are passed; each starts
                    // the program in its own folder.
                    if (theApplicationArguments.Length > 0)
                        {
                        startInfo = new ProcessStartInfo(theApplicationPath, theApplicationArguments);
                        startInfo.WorkingDirectory = Path.GetDirectoryName(theApplicationPath);
                        // With UseShellExecute false the file is started directly as a program, so
                        // a document or shortcut path is not opened through its file association.
                        startInfo.UseShellExecute = false;
                        try
                            {
                            Process.Start(startInfo);
                            application_started = true;
                            }
                        catch (Exception theException)
                            {
                            // A failed start is logged as the exception message followed by the
                            // path, both indented, ahead of the status line the caller writes
                            // next.
                            string log_line = string.Format("  {0}\r\n", theException.Message);
                            AdjustFormWidth(log_line);
                            L_ProcessList.Text += log_line;

                            log_line = string.Format("  {0}\r\n", theApplicationPath);
                            AdjustFormWidth(log_line);
                            L_ProcessList.Text += log_line;
                            
                            application_started = false;
                            }

                       
                        }
                    else
                        {
                        startInfo = new ProcessStartInfo(theApplicationPath);
                        startInfo.WorkingDirectory = Path.GetDirectoryName(theApplicationPath);
                        startInfo.UseShellExecute = false;
                        try
                            {
                            Process.Start(startInfo);
                            application_started = true;
                            }
                        catch (Exception theException)
                            {
                            string log_line = string.Format("  {0}\r\n", theException.Message);
                            AdjustFormWidth(log_line);
                            L_ProcessList.Text += log_line;

                            log_line = string.Format("  {0}\r\n", theApplicationPath);
                            AdjustFormWidth(log_line);
                            L_ProcessList.Text += log_line;

                            // This branch also raises m_FormWidth to fit the path, so later log
                            // lines do not shrink the form below that width.
                            Size size = TextRenderer.MeasureText(log_line, L_ProcessList.Font);
                            m_FormWidth = Math.Max(m_FormWidth, size.Width + C_FormWidthMargin);
                            this.Width = m_FormWidth;

                            application_started = false;
                            }
                        }
                    // Reached after both a successful start and a caught failure, because
                    // exceptions from Process.Start are handled inside this block.
                    Directory.SetCurrentDirectory(previous);
                    }
                else
                    {
                    application_started = false;
                    }
                }
            else
                {
                application_started = false;
                }

            return application_started;
            }

        private void ShowRemarks(string theRemarks)
            {
            char[] white_space_to_trim = { '\r', '\n' };
            // Echoes the remark to the log with a REM prefix; a REM with no text logs just REM.
            string myAdd = "REM " + theRemarks.Trim(white_space_to_trim) + "\r\n";
            AdjustFormWidth(myAdd);
            L_ProcessList.Text += myAdd;
            }

        /// <summary>
        /// Shows a modal menu built from the named section of m_ConfigFile. The choice comes back
        /// through m_Menu_FormClosing, which pushes a DO onto the stack.
        /// </summary>
        private void ShowMenu(string theMenuName)
            {
            IniConfigFile ini = new IniConfigFile(m_ConfigFile);
            string[] sections = ini.GetSections();
            // The menu name must be a section of m_ConfigFile. Otherwise the failure goes to the
            // status labels and nothing is pushed.
            if (sections.Contains(theMenuName))
                {
                m_Menu = new Form();
                m_Menu.Text = theMenuName;
                m_Menu.Name = theMenuName;

                // The controls are added and the form is sized before the handlers are attached
                // and the dialog is shown.
                AddMenuControls(ref m_Menu, theMenuName);
                    
                m_Menu.FormClosing += new System.Windows.Forms.FormClosingEventHandler(m_Menu_FormClosing);
                m_Menu.FormClosed += new System.Windows.Forms.FormClosedEventHandler(m_Menu_FormClosed);
                m_Menu.Load += new System.EventHandler(m_Menu_Load);
                // Only a YES pressed in this menu counts.
                m_MenuButton = "";
                // ShowDialog blocks inside SystemStartup's loop, so anything FormClosing pushes is
                // popped as soon as this action returns.
                m_Menu.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here. Its Disposed handler then releases the menu's font and tool tip.
                m_Menu.Dispose();
                }
            else
                {
                L_Status.Text = "Action Failed";
                L_Error.Text = string.Format("Menu {0} Not In {1}", theMenuName, Path.GetFileName(m_ConfigFile));
                }
            }

        void m_Menu_Load(object sender, EventArgs e)
            {
            // Example: a main form loaded at (10, 10) puts the menu at (60, 60).
            Point location = m_FormLocation;
            location.X += 50;
            location.Y += 50;
            m_Menu.Location = location;
            }

        void m_Menu_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
            {
            }

        /// <summary>
        /// Turns the closing menu into the next action. A YES with a checked radio button pushes DO
        /// &lt;key&gt;, so the section named like that key runs next.
        /// </summary>
        void m_Menu_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
            {
            string nextAction = "";

            // Close() called from the YES or NO handlers and the title-bar close button both count
            // as UserClosing. Other reasons, such as Application.Exit or system shutdown, only
            // show a message box.
            if (e.CloseReason == CloseReason.UserClosing)
                {
                // Find Checked Radio Button
                if (m_MenuButton == "YES")
                    {
                    foreach (Control control in m_Menu.Controls)
                        {
                        // Controls are matched by the text of their type name. A radio button's
                        // Name holds the menu key set in AddMenuControls.
                        if (control.GetType().ToString().Contains("RadioButton"))
                            {
                            System.Windows.Forms.RadioButton radioButton = (System.Windows.Forms.RadioButton)control;
                            if (radioButton.Checked)
                                {
                                nextAction = radioButton.Name;
                                // Radio buttons that share one container allow only a single
                                // checked button, so the first checked one found is the choice.
                                break;
                                }
                            }
                        }
                    }
                else
                    {
                    // Covers NO and the title-bar close. Because nextAction stays empty, the
                    // status is replaced below with No Menu Item Selected.
                    L_Status.Text = "NO Button Selected";
                    }

           
                }
            else
                {
                MessageBox.Show(String.Format("Menu Close Reason: {0}", e.CloseReason));
                }

            if (nextAction.Length > 0)
                {
                // Example: for a menu section with keys Work and Home, checking Home and pressing
                // YES pushes DO Home, and the Home section runs once this dialog returns.
                m_CommandStack.Push(string.Format("DO {0}", nextAction));
                L_Status.Text = string.Format("DO {0}", nextAction);
                }
            else
                L_Status.Text = "No Menu Item Selected";
            }

        /// <summary>
        /// Lays out YES and NO side by side at the top, then one radio button per key of the menu
        /// section below them, and sizes the form to fit the radio buttons.
        /// </summary>
        private void AddMenuControls(ref Form theMenu, string theMenuName)
            {
            int X_Size = 0;
            int Y_size = 0;
            System.Drawing.Font myFont = new Font("Tahoma Slashed", 10, System.Drawing.FontStyle.Bold);
            IniConfigFile ini = new IniConfigFile(m_ConfigFile);
            // Each key becomes one choice; its value is used only as label and tool-tip text.
            string[] menu_items = ini.GetKeys(theMenuName);
            Size size;
            Point point;
            
            // Create Tool Tip instances
            System.Windows.Forms.ToolTip myToolTip = new System.Windows.Forms.ToolTip();
            myToolTip.AutomaticDelay = 2000; //Normally 500 milliseconds 
            myToolTip.ShowAlways = true;

            // BUTTON - YES

            Button myButton1 = new System.Windows.Forms.Button();

            point = new System.Drawing.Point(0, 0);
            myButton1.Name = "B_YES";
            myButton1.Text = "YES";
            myButton1.TextAlign = ContentAlignment.MiddleCenter;
            myButton1.Font = myFont;
            // Each button is its measured text width plus 30 pixels wide and its text height plus
            // 8 pixels tall.
            size = TextRenderer.MeasureText(myButton1.Text, myButton1.Font);
            myButton1.Height = size.Height + 8;
            myButton1.Width = size.Width + 30;

            myButton1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MyYES_Button_MouseClick);

            myButton1.Location = point;
            myToolTip.SetToolTip(myButton1, "Close Menu and Perform Selected Action");
            theMenu.Controls.Add(myButton1);
            // NO is placed to the right of YES, at YES's own width.
            point.X += myButton1.Width;

            // BUTTON - NO
            Button myButton2 = new System.Windows.Forms.Button();
            myButton2.Name = "B_NO";
            myButton2.Text = "NO";
            myButton2.TextAlign = ContentAlignment.MiddleCenter;
            myButton2.Font = myFont;
            size = TextRenderer.MeasureText(myButton2.Text, myButton1.Font);
            myButton2.Height = size.Height + 8;
            myButton2.Width = size.Width + 30;

            myButton2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MyNO_Button_MouseClick);

            myButton2.Location = point;
            myToolTip.SetToolTip(myButton2, "Close Menu and Perform NO Action");
            theMenu.Controls.Add(myButton2);
            // Both buttons get the larger width. This happens after NO's location was set from
            // YES's earlier width, and NO is not moved.
            myButton1.Width = Math.Max(myButton1.Width, myButton2.Width);
            myButton2.Width = Math.Max(myButton1.Width, myButton2.Width);

            // Radio buttons start 10 pixels in from the left and 5 pixels below the row of
            // buttons.
            point = new System.Drawing.Point(0, 0);
            point.X += 10;
            point.Y += 5;

            point.Y += myButton1.Height;
            int max_width = 0;
            int max_height = 0;
            foreach (string menuItem in menu_items)
                {
                // A null key ends the list.
                if (menuItem == null) break;

                RadioButton radioButton = new System.Windows.Forms.RadioButton();
                radioButton.Font = myFont;

                string value = ini.GetParameter(theMenuName, menuItem, true);
                radioButton.Name = menuItem;
                radioButton.Text = string.Format("[{0}] - {1}", menuItem, value);
                radioButton.Width = C_Default_FormWidth;
                Size newSize = TextRenderer.MeasureText(radioButton.Text, radioButton.Font);
                // The width is the measured text plus 30 pixels, and the widest radio button sets
                // the form width.
                radioButton.Width = newSize.Width + 30;
                max_width = Math.Max(max_width, radioButton.Width);
                myToolTip.SetToolTip(radioButton, string.Format("Select: {0}", value));
                radioButton.Location = point;
                // Rows step by the radio height less 4, so neighbouring rows overlap by 4 pixels.
                // Example: with 25-pixel buttons and 24-pixel radios, rows start at y = 30, 50 and
                // 70.
                point.Y += radioButton.Height + -4;
                // max_height ends as the bottom edge of the last radio, because rows only move
                // down.
                max_height = Math.Max(max_height, (radioButton.Location.Y + radioButton.Height));
                theMenu.Controls.Add(radioButton);
                }

            // The menu form does not own the font and the tool tip, so they go with it.
            m_Menu.Disposed += delegate { myToolTip.Dispose(); myFont.Dispose(); };

            // Width and Height are outer sizes that include borders and the title bar, which must
            // fit in the 10 and 40 pixels of padding. With no keys both maxima stay 0, giving 10
            // by 40.
            X_Size = max_width + 10;
            Y_size = max_height + C_FormWidthMargin;
            m_Menu.Width = X_Size;
            m_Menu.Height = Y_size;
            }

        /// <summary>
        /// Reponds to NO button press in Menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyNO_Button_MouseClick(object sender, MouseEventArgs e)
            {
            m_MenuButton = "NO";
            m_Menu.Close();
            L_Status.Text = "NO Selected";
            }

        /// <summary>
        /// Reponds to YES button press in Menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyYES_Button_MouseClick(object sender, MouseEventArgs e)
            {
            // Set before Close, because Close raises m_Menu_FormClosing, which reads it.
            m_MenuButton = "YES";
            m_Menu.Close();
            L_Status.Text = "YES Selected";
            }

        /// <summary>
        /// Returns Globals.FindFile's result for the executable name at the given search depth.
        /// </summary>
        private string GetAppPath(string theExe, int theSearchLevel = 10)
        {
            string result = "";

            result = Globals.FindFile(theExe, "", "", "", theSearchLevel);

            return result;
        }


        private void SystemShutdown()
            {

            }

        //===================================================================================
        //===================================================================================
        #region Initialization in File
        
        //----------------------------------------------------------------
        /// <summary>
        /// Near Start of START UP.
        /// </summary>
        /// <returns></returns>
        private bool LoadConfig()
            {
            bool done = true;
            LoadConfig_FormLocationAndSize();
            // Runs from Load before SystemStartup, so the shared delays, search depth and AutoSave
            // setting are in place before the first action.
            LoadConfig_ApplicationStartParameters();
            return done;
            }

        /// <summary>
        /// At end of START UP Sequence.
        /// </summary>
        /// <returns></returns>
        private bool ValidateConfiguration()
            {
            bool done = true;

            return done;
            }
        /// <summary>
        /// Near the end of SHUTDOWN.
        /// </summary>
        private void SaveConfig()
            {
            // Form Location and Size
            SaveConfig_FormLocationAndSize();
            }
        #endregion

        #region Event Handlers
        #region Form Events
        //----------------------------------------------------------------
        /// <summary>
        /// Load is the first event during start-up.  Next, the form itself is "shown" if not flagged otherwise.
        /// </summary>
        private void AutoStart_Form_Load(object sender, EventArgs e)
            {
            // Order matters: settings load first, then all startup actions run inside the Load
            // event, before the form is first shown. The log repaints only where this.Update is
            // called.
            LoadConfig();
            ValidateConfiguration();
            SystemStartup();
            }

        //----------------------------------------------------------------
        /// <summary>
        /// Fires when the form is closing.
        /// </summary>
        /// <param name="sender">Control that created Event.</param>
        /// <param name="e">Event Values</param>
        private void AutoStart_Form_FormClosing(object sender, FormClosingEventArgs e)
            {
            SystemShutdown();
            // Every close writes the current slot's size, scroll-bar state and location back, so
            // resizing persists without pressing SIZE.
            SaveConfig();
            }
        #endregion

        #region Controls

        /// <summary>
        /// Event Handler for TW_SIZE thumbWheel.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TW_SIZE_ValueChanged(object sender, EventArgs e)
            {
            string actionNow = "";
            string actionErr = "";
            string actionStatus = "";

            // If Max is ON, Change Max Sizes
            if (TW_SIZE.ForeColor == Color.Red)
                {
                // Red text marks the count mode set by a right-click in TW_SIZE_MouseUp. Each
                // change keeps Maximum one above Value, so the up arrow never stops, and saves
                // Value as the new count. Example: at Value 3 with Maximum 4, pressing up gives
                // Value 4, Maximum 5 and Sizes=4.
                actionNow = "Change Number of Form Sizes";
                DisplayFunction(actionNow, null);

                TW_SIZE.Maximum = TW_SIZE.Value + 1;
                UpdateConfig_FormSizeMaximumIndex();
                }
            else
                {
                // In select mode the new slot is saved as CurrentSize and that slot's size is
                // reloaded. The reload also moves the form back to the saved location, which all
                // slots share.
                actionNow = "Change Form Size";
                DisplayFunction(actionNow, null);
                
                // UPDATE Current Size Selection
                UpdateConfig_FormSizeCurrentIndex();

                // LOAD FORM SIZE AND LOCATION
                LoadConfig_FormLocationAndSize();
                }

            DisplayStatusError(actionStatus, actionErr);
            }

        /// <summary>
        /// Stores the count-mode Value, not Maximum, as Sizes; on the next load that number becomes
        /// Maximum.
        /// </summary>
        private void UpdateConfig_FormSizeMaximumIndex()
            {
            Globals.ConfigFile.SetParameter(
                C_DisplaySection,
                C_Sizes,
                TW_SIZE.Value.ToString(),
                "Maximum Number of Form Sizes",
                33,
                true);
            }

        private void UpdateConfig_FormSizeCurrentIndex()
            {
            Globals.ConfigFile.SetParameter(
                C_DisplaySection,
                C_CurrentSize,
                TW_SIZE.Value.ToString(),
                "Current ThumbWheel Size Index",
                33,
                true);
            }

        private void LoadConfig_FormLocationAndSize()
            {
            // Setup the Size Thumb Wheel
            TW_SIZE.Minimum = 0;
            // With no Sizes key, slots 0 to 6 are offered; with no CurrentSize either, slot 6 is
            // selected.
            TW_SIZE.Maximum = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_DisplaySection, C_Sizes, true), C_Default_Sizes);
            // A current slot above the maximum, left by lowering the count, gives the last slot.
            TW_SIZE.Value = Math.Min(TW_SIZE.Maximum, Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_DisplaySection, C_CurrentSize, true), C_Default_Sizes));

            // Location is applied first, then the slot's size; both come from the Display section.
            LoadConfig_FormLocation();
            LoadConfig_FormSize();

            // Captured after the slot is applied: m_FormLocation places menus, and m_FormWidth is
            // the lower limit for AdjustFormWidth.
            m_FormLocation = this.Location;
            m_FormWidth = this.Width;
            }



        private void LoadConfig_ApplicationStartParameters()
            {

            // The shared timing and search keys sit in the Applications section beside the
            // per-application keys.
            m_SearchDepth = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_ApplicationsSection, C_SearchDepth, true), C_Default_SearchDepth);

            m_DefaultDelayBefore = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_ApplicationsSection, C_DelayBefore, true), C_DefaultDelay);
            m_DefaultDelayAfter = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_ApplicationsSection, C_DelayAfter, true), C_DefaultDelay);
            // The AutoSave text is checked against YES, TRUE, 1 and NO, FALSE, 0, with false
            // passed as the second argument.
            m_AutoSave = (Conv.ConvertToBoolean(Globals.ConfigFile.GetParameter(C_ApplicationsSection, C_AutoSave, true), false, "YES,TRUE,1", "NO,FALSE,0"));
            }

        private void LoadConfig_FormLocation()
            {
            // SET FORM LOCATION
            Point location = new Point(0, 0); 

            location.X = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_DisplaySection, C_FormLocationX, true), C_Default_PositionX);
            location.Y = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_DisplaySection, C_FormLocationY, true), C_Default_PositionY);
            if (location.X < 1) location.X = C_Default_PositionX; // Ignore Minimized Forms
            if (location.Y < 1) location.Y = C_Default_PositionY;

            this.Location = location;
            }
        private void LoadConfig_FormSize()
            {
            // SET FORM SIZE
            Size formSize = new Size(0, 0);
            formSize.Width = this.Width;
            // Keys carry the slot number: slot 2 reads ScrollBars.2, Form.Width.2 and
            // Form.Height.2, with no scroll bars and 400 by 200 passed in as the fallbacks.
            string sectionScrollBar = "ScrollBars." + TW_SIZE.Value.ToString();
            string sectionFormWidth = "Form.Width." + TW_SIZE.Value.ToString();
            string sectionFormHeight = "Form.Height." + TW_SIZE.Value.ToString();

            this.AutoScroll = Conv.ConvertToBoolean(Globals.ConfigFile.GetParameter(C_DisplaySection, sectionScrollBar, true), false, "YES,TRUE,1", "NO,FALSE,0");
            formSize.Width = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_DisplaySection, sectionFormWidth, true), C_Default_FormWidth);
            formSize.Height = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_DisplaySection, sectionFormHeight, true), C_Default_FormHeight);
            // Size is the outer size including borders, matching the Width and Height values that
            // SaveConfig_FormSize writes.
            this.Size = formSize;
            }

        /// <summary>
        /// Left Click on Size Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void B_SIZE_Click(object sender, EventArgs e)
            {
            // Save Size and Location
            string actionNow = "";
            string actionErr = "";
            string actionStatus = "";

            // Saves the current slot on demand, together with the slot count and the location.
            actionNow = string.Format("Save Form Size={0}", TW_SIZE.Value);
            DisplayFunction(actionNow, null);

            SaveConfig_FormLocationAndSize();

            DisplayStatusError(actionStatus, actionErr);
            }

        private void SaveConfig_FormLocationAndSize()
            {
            // Save Size and Location
            string actionNow = "";
            string actionErr = "";
            string actionStatus = "";

            actionNow = "Save Form Location and Size";
            DisplayFunction(actionNow, null);

            // CurrentSize is written here as well, so the slot in use at close is the one restored
            // on the next Load.
            Globals.ConfigFile.SetParameter(
                C_DisplaySection,
                C_CurrentSize,
                this.TW_SIZE.Value.ToString(),
                "Current ThumbWheel Size Index",
                33,
                true);

            // The size goes under the current slot's keys, then the shared location and the slot
            // count are written.
            SaveConfig_FormSize();
            SaveConfig_FormLocation();

            DisplayStatusError(actionStatus, actionErr);
            }

        private void SaveConfig_FormLocation()
            {
            // Save Size and Location

            if (this.Location.X > 0)
                Globals.ConfigFile.SetParameter(
                    C_DisplaySection,
                    C_FormLocationX,
                    this.Location.X.ToString(),
                    "Form X Location",
                    33,
                    true);

            // As with X above, a coordinate of 0 or less is not saved and the last positive value
            // stays. LoadConfig_FormLocation likewise replaces values below 1 with 10.
            if (Location.Y > 0)
                Globals.ConfigFile.SetParameter(
                    C_DisplaySection,
                    C_FormLocationY,
                    this.Location.Y.ToString(),
                    "Form Y Location",
                    33,
                    true);

            // In select mode Maximum equals the loaded Sizes. After count mode it is one above
            // Value, so Value 4 with Maximum 5 is written here as Sizes=5.
            Globals.ConfigFile.SetParameter(
                C_DisplaySection,
                C_Sizes,
                this.TW_SIZE.Maximum.ToString(),
                "Maximum Form Sizes",
                33,
                true);
            }

        private void SaveConfig_Target(string theApp, string theTarget)
            {
            // Example: a START Editor that finds its file stores it under Editor.Target, so later
            // STARTs use that path without searching.
            string targetName = string.Format("{0}.Target", theApp);
            Globals.ConfigFile.SetParameter(
                C_ApplicationsSection,
                targetName,
                theTarget,
                "Is Found Executable Saved?",
                33,
                true);
         
            }
        /// <summary>
        /// Right Click on SIZE Thumbwheel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TW_SIZE_MouseUp(object sender, MouseEventArgs e)
            {
            string actionNow = "";
            string actionErr = "";
            string actionStatus = "";
            // Right-click toggles TW_SIZE between count mode, shown by red text, and slot-select
            // mode.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                // Entering count mode pushes Value one above itself. ForeColor is already red, so
                // setting Value raises ValueChanged in count mode, which lifts Maximum once more.
                // Example: Value 2 gives Maximum 3, then Value 3, then Maximum 4, and Sizes=3 is
                // saved.
                if (TW_SIZE.ForeColor == SystemColors.ControlText)
                    {
                    TW_SIZE.ForeColor = Color.Red;
                    TW_SIZE.BackColor = SystemColors.Control;

                    TW_SIZE.Maximum = TW_SIZE.Value + 1;
                    TW_SIZE.Value = TW_SIZE.Maximum;

                    // SAVE NEW MAX
                    Globals.ConfigFile.SetParameter(
                        C_DisplaySection,
                        C_Sizes,
                        TW_SIZE.Value.ToString(),
                        "Maximum Number of Form Sizes",
                        33,
                        true);
                    actionNow = "Change Thumbwheel to Set Number of Sizes";
                    DisplayFunction(actionNow, null);

                    }
                else
                    {
                    // Leaving count mode restores the normal colors and reloads the configuration.
                    // Maximum drops back to the saved Sizes, Value is capped at it, and the slot's
                    // size and location apply.
                    actionNow = "Change Thumbwheel to Select Current Size";
                    DisplayFunction(actionNow, null);

                    TW_SIZE.ForeColor = SystemColors.ControlText;
                    TW_SIZE.BackColor = SystemColors.Control;

                    // LOAD FORM SIZE AND LOCATION
                    LoadConfig_FormLocationAndSize();
                    }

                DisplayStatusError(actionStatus, actionErr);
                }
            }
        /// <summary>
        /// Right Click on SIZE Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void B_SIZE_MouseUp(object sender, MouseEventArgs e)
            {
            string actionNow = "";
            string actionErr = "";
            string actionStatus = "";

            // Right-click toggles scroll bars for the current slot. The form grows or shrinks by
            // the system scroll-bar width and height, and the slot is saved at once.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                if (this.AutoScroll)
                    {
                    this.AutoScroll = false;
                    actionNow = "Toggle Scroll Bars OFF";
                    Size size = this.Size;
                    size.Width -= SystemInformation.VerticalScrollBarWidth;
                    this.Size = size;
                    size.Height -= SystemInformation.HorizontalScrollBarHeight;
                    this.Size = size;
                    SaveConfig_FormSize();
                    }
                else
                    {
                    this.AutoScroll = true;
                    actionNow = "Toggle Scroll Bars ON";
                    Size size = this.Size;
                    size.Width += SystemInformation.VerticalScrollBarWidth;
                    this.Size = size;
                    size.Height += SystemInformation.HorizontalScrollBarHeight;
                    this.Size = size;
                    SaveConfig_FormSize();
                    }

                }

            DisplayFunction(actionNow, null);
            DisplayStatusError(actionStatus, actionErr);
            }
        private void SaveConfig_FormSize()
            {
            // Keys follow LoadConfig_FormSize: slot 3 writes ScrollBars.3 as YES or NO,
            // Form.Width.3 and Form.Height.3.
            string myIndex = this.TW_SIZE.Value.ToString();
            string sectionScrollBar = "ScrollBars." + myIndex;
            string sectionFormWidth = "Form.Width." + myIndex;
            string sectionFormHeight = "Form.Height." + myIndex;

            Globals.ConfigFile.SetParameter(
                C_DisplaySection,
                sectionScrollBar,
                Conv.ConvertToString(AutoScroll, "YES", "NO"),
                "ScrollBars:  Size #" + myIndex,
                33,
                true);

            Globals.ConfigFile.SetParameter(
                C_DisplaySection,
                sectionFormWidth,
                this.Width.ToString(),
                "Form Width:  Size #" + myIndex,
                33,
                true);


            Globals.ConfigFile.SetParameter(
                C_DisplaySection,
                sectionFormHeight,
                this.Height.ToString(),
                "Form Height: Size #" + myIndex,
                33,
                true);
            }
        #endregion

        #endregion

        private void B_RESTART_Click(object sender, EventArgs e)
            {
            // SystemStartup clears this text right away and starts the log again from the Config
            // File line.
            L_ProcessList.Text = "RESTART\r\n";
            
            // The section's lines are pushed directly, not through a DO. Lines left pending by an
            // earlier loop limit stay below them on the stack.
            StackActions(m_ActionSection);

            SystemStartup();
      }

        /// <summary>
        /// Sets the form width to fit the text plus 40 pixels, but never below m_FormWidth.
        /// m_FormWidth is not updated, so each call sizes to its own line: with m_FormWidth 400, a
        /// 500-pixel line makes the form 540 wide and a following 300-pixel line returns it to 400.
        /// </summary>
        private void AdjustFormWidth(string myString)
            {
            Size size = TextRenderer.MeasureText(myString, L_ProcessList.Font);
            this.Width = Math.Max(m_FormWidth, size.Width + C_FormWidthMargin);
            }
        }
    }
