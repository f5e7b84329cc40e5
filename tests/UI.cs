/*
 * Helpers that the UI tests share: paths beside the test assembly, starting Autostart_Form on a
 * written Config.ini, and reflection access to non-public fields and methods. They also simulate
 * clicks, answer modal windows from a timer, and find controls at any depth. Parallel test runs
 * are turned off for the assembly, because tests share Config.ini, static library state and the
 * open-forms list.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoStart;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts AutoStart as Program does, on a Config.ini beside the test assembly, and reads or
    /// works its controls.
    /// </summary>
    static class UI
    {
        /// <summary>
        /// The folder the test assembly runs from, which holds Config.ini, the backups and the FTP
        /// folder.
        /// </summary>
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string Config = Path.Combine(Dir, "Config.ini");

        public static void WriteIni(string thePath, string theText)
        {
            // Each LF becomes CRLF, so callers write "\n"; text that already holds CRLF would end
            // up as CR CR LF.
            File.WriteAllText(thePath, theText.Replace("\n", "\r\n"));
        }

        public static Autostart_Form Start(string theConfig, params string[] theArgs)
        {
            WriteIni(Config, theConfig);
            Autostart_Form aForm = new Autostart_Form(theArgs);
            // Show raises Load, and DoEvents then handles the queued messages, so the controls are
            // set before the test reads them.
            aForm.Show();
            Application.DoEvents();
            return aForm;
        }

        public static T Get<T>(object theObject, string theName)
        {
            // Base types are searched one by one because GetField on a derived type does not
            // return private fields declared in its base classes.
            for (Type t = theObject.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(theName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(theObject);
            }
            throw new MissingFieldException(theName);
        }

        public static object Call(object theObject, string theName, params object[] theArgs)
        {
            for (Type t = theObject.GetType(); t != null; t = t.BaseType)
            {
                // DeclaredOnly restricts each step to the methods of that one type, so the most
                // derived declaration is found first; the protected OnMouse methods come from
                // Control further up.
                MethodInfo m = t.GetMethod(theName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null) return m.Invoke(theObject, theArgs);
            }
            throw new MissingMethodException(theName);
        }

        public static string List(Form theForm) { return Get<Label>(theForm, "L_ProcessList").Text; }
        public static string Status(Form theForm) { return Get<Label>(theForm, "L_Status").Text; }
        public static string Error(Form theForm) { return Get<Label>(theForm, "L_Error").Text; }

        public static void Click(Control theControl, MouseButtons theButton = MouseButtons.Left)
        {
            // Calling the protected handlers directly raises the control's click and mouse-up
            // events without real mouse input.
            Call(theControl, "OnMouseClick", new MouseEventArgs(theButton, 1, 1, 1, 0));
            Call(theControl, "OnMouseUp", new MouseEventArgs(theButton, 1, 1, 1, 0));
        }

        /// <summary>
        /// Runs theAnswer on the next modal window (a dialog, message box or menu) once it is
        /// shown, while the code under test waits in it.
        /// </summary>
        public static void Answer(Action<Form> theAnswer)
        {
            // Forms open before the call are excluded, so the match is a window opened by the code
            // under test.
            Form[] aBefore = Application.OpenForms.Cast<Form>().ToArray();
            // This Windows Forms timer ticks through the message loop, which keeps running while a
            // modal window is shown, so the tick fires while the tested call is blocked.
            Timer aTimer = new Timer { Interval = 200 };
            aTimer.Tick += (s, e) =>
            {
                // Until such a window appears, the tick returns and tries again 200 ms later.
                Form aDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !aBefore.Contains(f) && f.Visible && f.Modal);
                if (aDialog == null) return;
                // The timer stops before answering, so each Answer acts on exactly one window.
                aTimer.Stop();
                theAnswer(aDialog);
            };
            aTimer.Start();
        }

        /// <summary>
        /// Types theFilename into a file dialog and accepts it.
        /// </summary>
        public static void Choose(Form theDialog, string theFilename)
        {
            Control aName = All(theDialog).First(c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown);
            aName.Text = theFilename;
            ((Button)All(theDialog).First(c => c is Button && (c.Text.Contains("Open") || c.Text.Contains("Save")))).PerformClick();
        }

        public static Button Button(Form theForm, string theText)
        {
            // The ampersand that marks a mnemonic is removed before the text is compared.
            return (Button)All(theForm).First(c => c is Button && c.Text.Replace("&", "") == theText);
        }

        /// <summary>
        /// Depth first: each control is yielded before its children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control theParent)
        {
            foreach (Control c in theParent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }
    }
}
