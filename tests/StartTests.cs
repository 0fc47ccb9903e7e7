/*
 * Runs the program's entry point as a launch would and checks that it opens the main window with
 * the saved settings loaded. START_PATH is cleared and the log folder deleted beforehand, so only
 * the startup code can have restored them. The registered answer closes the window so that the
 * entry point returns.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AnotherEAC3toGUI.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainOpensTheMainWindowWithTheSavedSettingsLoaded()
        {
            new AppSettings().DefaultLanguage = "German, French";
            string title = null;
            Ui.WhenShown<FrmMain>(main => { title = main.Text; main.Close(); });
            AppGlobals.START_PATH = null;
            Directory.Delete(Application.StartupPath + "/Logs/GUI", true);

            typeof(FrmMain).Assembly.EntryPoint.Invoke(null, null);

            Assert.Equal(AppGlobals.AppName, title);
            Assert.Equal(Application.StartupPath, AppGlobals.START_PATH);
            // The spaces after the commas are dropped, so "German, French" becomes two clean
            // entries.
            Assert.Equal(new[] { "German", "French" }, AppGlobals.DefaultLanguage);
            Assert.True(Directory.Exists(Application.StartupPath + "/Logs/GUI"));
        }
    }
}
