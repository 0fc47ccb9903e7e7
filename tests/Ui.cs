using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AnotherEAC3toGUI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AnotherEAC3toGUI.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would: dialogs are answered from a timer on the
    /// test's thread, so the answer also runs inside a modal loop.
    /// </summary>
    static class Ui
    {
        public static readonly string Stubs;
        public static readonly string Disc;

        static Ui()
        {
            // An exception in a dialog's answer then fails the test instead of opening a dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "eac3to")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            Stubs = Path.Combine(dir, "stubs");
            Disc = Path.Combine(Stubs, "disc");
            AppGlobals.START_PATH = Application.StartupPath;
            Directory.CreateDirectory(Application.StartupPath + "/Logs/GUI");
            new AppSettings().EAC3toPath = Path.Combine(Stubs, "eac3to");
        }

        /// <summary>
        /// Runs answer on the first shown form that matches, once; disposing the timer returned
        /// stops the wait.
        /// </summary>
        public static System.Windows.Forms.Timer WhenShown(Func<Form, bool> match, Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form.Visible && match(form))
                    {
                        timer.Dispose();
                        answer(form);
                        return;
                    }
            };
            timer.Start();
            return timer;
        }

        public static void WhenShown<T>(Action<T> answer) where T : Form
        {
            WhenShown(form => form is T, form => answer((T)form));
        }

        /// <summary>
        /// Answers the next message box with the given button and hands on its text.
        /// </summary>
        public static System.Windows.Forms.Timer AnswerMessageBox(DialogResult result, Action<string> text = null)
        {
            return WhenShown(form => form.GetType().Name == "MessageBoxForm", form =>
            {
                if (text != null) text(form.Text + ": " + Get<string>(form, "msgbox_text"));
                form.DialogResult = result;
            });
        }

        /// <summary>
        /// Answers the next folder dialog with the folder and OK.
        /// </summary>
        public static void AnswerFolderBrowser(string folder)
        {
            WhenShown(form => form.GetType().Name == "DialogForm", form =>
            {
                FolderBrowserDialog dialog = Get<FolderBrowserDialog>(form, "owner");
                dialog.SelectedPath = folder;
                Click(dialog, "okButton");
            });
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
        }

        public static void Click(object owner, string button)
        {
            Get<Button>(owner, button).PerformClick();
        }

        /// <summary>
        /// Pumps messages until the condition holds or the time is up.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
