/*
 * Runs an Autostart_Form, built from the command-line arguments, on the Windows Forms message
 * loop.
 */
using System;
using System.Windows.Forms;

namespace AutoStart
    {
    static class Program
        {
        [STAThread]
        static void Main(string[] theArgs)
            {
            Application.Run(new Autostart_Form(theArgs));
            }
        }
    }
