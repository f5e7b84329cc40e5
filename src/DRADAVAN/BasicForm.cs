using System;
using System.Windows.Forms;

namespace DRADAVAN
{
    /// <summary>
    /// Base form with a status line (L_Status: the function being performed and its status) and
    /// an error line (L_Error) at the bottom.
    /// </summary>
    public partial class BasicForm : Form
    {
        private Globals m_Globals;
        private String m_Function = "";

        public BasicForm()
        {
            InitializeComponent();
        }  // public BasicForm()

        public Globals Globals
        {
            get { return m_Globals; }
            set { m_Globals = value; }
        }  // public Globals Globals

        /// <summary>
        /// Starts with empty status and error lines, in front of the controls that a derived
        /// form placed over them.
        /// </summary>
        protected void Initialize_Base()
        {
            L_Status.BringToFront();
            L_Error.BringToFront();
            DisplayFunction("", null);
        }  // protected void Initialize_Base()

        /// <summary>
        /// Re-creates the base controls; a derived form then re-creates its own.
        /// </summary>
        protected void ResetControls()
        {
            Controls.Clear();
            InitializeComponent();
        }  // protected void ResetControls()

        /// <summary>
        /// Shows the function being performed. It stays in the status line, ahead of the status
        /// that DisplayStatusError adds.
        /// </summary>
        public void DisplayFunction(String theFunction, String theDetails)
        {
            m_Function = theDetails == null ? theFunction : theFunction + " " + theDetails;
            L_Status.Text = m_Function;
            L_Error.Text = "";
        }  // public void DisplayFunction()

        /// <summary>
        /// Shows the status after the current function, and the error; null or "" shows nothing.
        /// </summary>
        public void DisplayStatusError(String theStatus, String theError)
        {
            L_Status.Text = String.IsNullOrEmpty(theStatus) ? m_Function : m_Function + ": " + theStatus;
            L_Error.Text = theError ?? "";
        }  // public void DisplayStatusError()

        /// <summary>
        /// Reports a help lookup that failed: thePosition is a result of HTML_HelpFile.DisplayHelp.
        /// </summary>
        public void DisplayHelpError(int thePosition)
        {
            switch (thePosition)
            {
                case HTML_HelpFile.c_TopicNotFound:
                    L_Error.Text = "Help Topic Not Found";
                    break;
                case HTML_HelpFile.c_HelpFileNotFound:
                    L_Error.Text = "Help File Not Found";
                    break;
                case HTML_HelpFile.c_BrowserNotStarted:
                    L_Error.Text = "Help Browser Not Available";
                    break;
            }
        }  // public void DisplayHelpError()

        /// <summary>
        /// Shows the help topic named after the control asking for help, or after its parent when
        /// the control is an unnamed part of it.
        /// </summary>
        public void ControlHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Control aControl = (Control)sender;
            String aTopic = aControl.Name.Length > 0 ? aControl.Name : aControl.Parent.Name;
            DisplayFunction("Show Help:", aTopic);
            DisplayHelpError(Globals.HelpFile.DisplayHelp(aTopic, "", ""));
            hlpevent.Handled = true;
        }  // public void ControlHelpRequested()

        /// <summary>
        /// Marks the request handled, so a control without help does not pass it on.
        /// </summary>
        public void ControlHelpNotRequested(object sender, HelpEventArgs hlpevent)
        {
            hlpevent.Handled = true;
        }  // public void ControlHelpNotRequested()

    }  // public partial class BasicForm
}  // namespace DRADAVAN
