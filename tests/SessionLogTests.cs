/*
 * Checks the session log viewer. It reads the session files in the Logs/GUI folder beside the
 * program and shows their entries with the link markup replaced. Clicking a link opens the linked
 * eac3to log in its own viewer. ClickLink simulates that click at a text position, and
 * EmptyGuiLogFolder clears the folder so the viewer sees only the file the test writes. A missing
 * log file is reported in a message box and leaves an empty viewer.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AnotherEAC3toGUI.Tests
{
    public class SessionLogTests
    {
        /// <summary>
        /// Clicks the link that stands at the given place in the log's text box.
        /// </summary>
        internal static void ClickLink(RichTextBoxEx box, int charIndex)
        {
            System.Drawing.Point point = box.GetPositionFromCharIndex(charIndex);
            // OnMouseClick is protected, so it is called through reflection to deliver the click
            // without a real mouse.
            MethodInfo onMouseClick = typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
            // The 2-pixel offset moves the point inside the character's cell instead of onto its
            // top-left edge.
            onMouseClick.Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X + 2, point.Y + 2, 0) });
        }

        internal static void EmptyGuiLogFolder()
        {
            // CreateDirectory returns the folder even when it already exists, so this also works
            // on a first run.
            foreach (string file in Directory.GetFiles(Directory.CreateDirectory(Application.StartupPath + "/Logs/GUI").FullName))
                File.Delete(file);
        }

        [Fact]
        public void LogShowsTheEntriesAndALinkOpensTheEac3toLog()
        {
            EmptyGuiLogFolder();
            string eac3toLog = Path.Combine(Ui.TempFolder(), "Movie - Log.txt");
            File.WriteAllText(eac3toLog, "eac3to's own log");
            // Entries are separated by lines holding the marker character. The bracketed link is
            // expected to appear as an "EAC3ToLog: " line with the path, and the time in the file
            // name comes back in the window title.
            File.WriteAllText(Application.StartupPath + "/Logs/GUI/Session~2026-12-01 09_05_00 - Log.txt",
                "first entry, no link\r\nÛ\r\nsecond entry [URL=file://" + eac3toLog + "/URL]\r\nÛ");

            FrmMain main = new FrmMain();
            main.Show();
            string shownText = null, title = null, clicked = null, eac3toLogShown = null;
            Ui.WhenShown<FrmGuiLog>(log =>
            {
                title = log.Text;
                RichTextBoxEx box = Ui.Get<RichTextBoxEx>(log, "richTextBoxEx");
                shownText = box.Text;
                box.LinkClicked += (sender, e) => clicked = e.LinkText;
                Ui.WhenShown<FrmEAC3ToLog>(viewer =>
                {
                    eac3toLogShown = Ui.Get<RichTextBox>(viewer, "richTextBox").Text;
                    viewer.Close();
                });
                // Adding 1 lands inside the path instead of on its first character.
                ClickLink(box, shownText.IndexOf(eac3toLog) + 1);
                log.Close();
            });
            string error = null;
            // The eac3to log is held open for writing with read sharing while the viewer opens it,
            // and no error box may appear.
            using (new FileStream(eac3toLog, FileMode.Open, FileAccess.Write, FileShare.Read))
            using (Ui.AnswerMessageBox(DialogResult.OK, text => error = text))
                Ui.Click(main, "gbtnLog");
            main.Close();

            Assert.StartsWith("Log 1 of 1 - Date: ", title);
            Assert.EndsWith(" - Time: 09:05", title);
            Assert.Contains("first entry, no link", shownText);
            Assert.Contains("second entry", shownText);
            Assert.Contains("EAC3ToLog: " + eac3toLog, shownText);
            Assert.DoesNotContain("[URL=", shownText);
            Assert.Equal(eac3toLog, clicked);
            Assert.Equal("eac3to's own log", eac3toLogShown);
            Assert.Null(error);
        }

        [Fact]
        public void AMissingEac3toLogOpensEmptyAndCopiesNothing()
        {
            string error = null;
            Ui.AnswerMessageBox(DialogResult.OK, text => error = text);
            // The constructor reports the missing file itself, before the form is shown, so the
            // answer has to be registered first.
            FrmEAC3ToLog viewer = new FrmEAC3ToLog(Path.Combine(Ui.TempFolder(), "Movie - Log.txt"));
            Assert.NotNull(error);
            viewer.Show();
            Ui.Click(viewer, "gbtnCopyClipboard");
            Assert.Equal("", Ui.Get<RichTextBox>(viewer, "richTextBox").Text);
            viewer.Dispose();
        }
    }
}
