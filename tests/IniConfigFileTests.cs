/*
 * Tests for IniConfigFile that start each case from a freshly deleted file, drive it through
 * SetParameter and the read calls, and check both the returned values and the exact text on disk.
 * A new file is stamped with a divider and a ConfigControl section. Each section written later
 * sits under that same divider, and trailing comments are padded with tabs. An empty value removes
 * a key, and an empty key removes a section together with the divider above it. The backup test
 * uses the shared Globals.ConfigFile instead of a file made by New.
 */
using System;
using System.IO;
using System.Linq;
using DRADAVAN;
using Xunit;

namespace Tests
{
    /// <summary>
    /// IniConfigFile over the kernel32 profile functions.
    /// </summary>
    public class IniConfigFileTests
    {
        /// <summary>
        /// Deleting first means the constructor never sees a file left by an earlier run, so each
        /// test begins from the freshly stamped file that the first test checks.
        /// </summary>
        static IniConfigFile New(string theName)
        {
            string aPath = Path.Combine(UI.Dir, theName);
            File.Delete(aPath);
            return new IniConfigFile(aPath);
        }

        /// <summary>
        /// Reads the whole file from disk on every call, so each assertion sees what was actually
        /// written at that point.
        /// </summary>
        static string Text(IniConfigFile theIni) { return File.ReadAllText(theIni.ConfigFilename); }

        /// <summary>
        /// The divider written above every section: CRLF, a semicolon comment line of equals signs,
        /// then CRLF; the assertions match it literally.
        /// </summary>
        const string c_Divider = "\r\n;===============================================================================\r\n";

        [Fact]
        public void NewFileIsStampedAndParametersRoundTripWithComments()
        {
            IniConfigFile aIni = New("new.ini");
            // The stamp begins with the divider and then the ConfigControl section, whose
            // Application entry comes from APP.GetApplicationConfigInfo().
            Assert.StartsWith(c_Divider + "[ConfigControl]\r\nApplication=" + APP.GetApplicationConfigInfo(), Text(aIni));
            Assert.Contains("\r\nCreated=", Text(aIni));
            Assert.Contains("\r\n; Accesses to Determine Help File Browser or Config File Editor Are Not Marked\r\n", Text(aIni));

            aIni.SetParameter("Sec", "Key", "value", "a comment");
            // "Key=value" is 9 characters and gets three tabs; "Key=longer value here" (21) gets
            // two and "A=1" (3) gets four, so with 8-wide tabs each comment starts at column 32.
            Assert.Contains(c_Divider + "[Sec]\r\nKey=value\t\t\t; a comment\r\n", Text(aIni));
            // Section and key are matched without regard to case: "sec" and "KEY" find the entry
            // written as "Sec" and "Key".
            Assert.Equal("value", aIni.GetParameter("sec", "KEY"));

            aIni.SetParameter("Sec", "Key", "longer value here", "a comment");
            aIni.SetParameter("Sec", "Other", "2");
            Assert.Contains("[Sec]\r\nKey=longer value here\t\t; a comment\r\nOther=2\r\n", Text(aIni));
            Assert.Equal("longer value here", aIni.GetParameter("Sec", "Key", false));
            // A key that is not in the section reads back as an empty string.
            Assert.Equal("", aIni.GetParameter("Sec", "Missing"));
        }

        [Fact]
        public void EmptyValueDeletesTheKeyAndEmptyKeyTheSectionWithItsDivider()
        {
            IniConfigFile aIni = New("delete.ini");
            // Snapshot of the stamped file, used to show that removing the only added section
            // restores the text exactly.
            string aStamped = Text(aIni);
            aIni.SetParameter("Gone", "A", "1", "", 33, false);
            aIni.SetParameter("Gone", "B", "2", "", 33, false);
            // An empty value removes key A and leaves B in place.
            aIni.SetParameter("Gone", "A", "", "", 33, false);
            Assert.EndsWith(c_Divider + "[Gone]\r\nB=2\r\n", Text(aIni));

            // An empty key removes the whole section along with the divider above it, so the text
            // equals the snapshot again.
            aIni.SetParameter("Gone", "", "", "", 33, false);
            Assert.Equal(aStamped, Text(aIni));
            Assert.False(aIni.SectionExists("Gone"));

            // Without a divider above it, only the section goes.
            aIni.SetParameter("Kept", "A", "1", "note", 33, false);
            File.AppendAllText(aIni.ConfigFilename, "[Bare]\r\nB=2\r\n");
            aIni.SetParameter("Bare", "", "", "", 33, false);
            // Kept's own lines, which sit just above Bare, come through untouched.
            Assert.EndsWith("[Kept]\r\nA=1\t\t\t\t; note\r\n", Text(aIni));
        }

        [Fact]
        public void SectionsKeysLinesAndTheWalkListTheFile()
        {
            IniConfigFile aIni = New("list.ini");
            aIni.SetParameter("A", "One", "1", "first");
            aIni.SetParameter("A", "Two", "2");
            aIni.SetParameter("B", "Three", "3");

            // The returned lists may end in null entries, so only the names before the first null
            // are compared.
            Assert.Equal(new[] { "ConfigControl", "A", "B" }, aIni.GetSections().TakeWhile(s => s != null));
            Assert.Equal(new[] { "One", "Two" }, aIni.GetKeys("A").TakeWhile(k => k != null));
            // An empty key returns the section's key names, each followed by CRLF.
            Assert.Equal("One\r\nTwo\r\n", aIni.GetParameter("A", ""));
            // The lines come back as key=value without the trailing comment, followed by two empty
            // strings.
            Assert.Equal(new[] { "One=1", "Two=2", "", "" }, aIni.GetSectionLines("A", aIni.ConfigFilename));
            // The 23 characters are "[A]" plus CRLF (5) and the key line with its tabs, comment
            // and CRLF (18). Passing true keeps both the header and the comment.
            Assert.Equal("[A]\r\nOne=1\t\t\t\t; first\r\n", aIni.GetSection("A", aIni.ConfigFilename, true).Substring(0, 23));
            Assert.True(aIni.SectionExists("B"));
            // Surrounding spaces are trimmed, and everything from the semicolon on is dropped,
            // including the line break.
            Assert.Equal("x", aIni.StripComments("  x ; note\r\n"));

            string aWalk = "";
            // GetFirstParameter and GetNextParameter return false once no entry is left, and the
            // GetCurrent calls read the entry they last moved to. ConfigControl is skipped because
            // its Created value differs from run to run.
            for (bool more = aIni.GetFirstParameter(); more; more = aIni.GetNextParameter())
                if (aIni.GetCurrentSection() != "ConfigControl")
                    aWalk += aIni.GetCurrentSection() + "." + aIni.GetCurrentKey() + "=" + aIni.GetCurrentValue() + " ";
            Assert.Equal("A.One=1 A.Two=2 B.Three=3 ", aWalk);
        }

        [Fact]
        public void BackupNumbersItsCopiesAndDeleteRemovesTheFile()
        {
            // The instance itself is discarded; the test then works on the static
            // Globals.ConfigFile.
            new Globals(0);
            // Copies from earlier runs are removed so that numbering starts again at
            // Config(1).ini.
            foreach (string f in Directory.GetFiles(UI.Dir, "Config(*")) File.Delete(f);
            IniConfigFile aIni = Globals.ConfigFile;
            // The first backup becomes Config(1).ini and the second Config(2).ini, so only the
            // second one holds the [Later] section added in between.
            aIni.Backup();
            aIni.SetParameter("Later", "Key", "1");
            aIni.Backup();
            Assert.False(File.ReadAllText(Path.Combine(UI.Dir, "Config(1).ini")).Contains("[Later]"));
            Assert.Equal(Text(aIni), File.ReadAllText(Path.Combine(UI.Dir, "Config(2).ini")));
            // A name given that exists is overwritten.
            aIni.Backup(Path.Combine(UI.Dir, "Config(1).ini"));
            Assert.Equal(Text(aIni), File.ReadAllText(Path.Combine(UI.Dir, "Config(1).ini")));

            // Delete removes the config file itself from disk.
            aIni.Delete();
            Assert.False(File.Exists(aIni.ConfigFilename));
        }
    }
}
