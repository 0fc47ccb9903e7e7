using System;
using System.IO;
using System.Windows.Forms;

namespace AnotherEAC3toGUI
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // LogInfo.LOG_SWITCH builds eac3to's log path from this folder.
            AppGlobals.START_PATH = Application.StartupPath;
            LoadSettings();
            // FrmGuiLog lists this folder and throws when it is missing.
            Directory.CreateDirectory(Application.StartupPath + "\\" + AppGlobals.GUI_LOG_FOLDER);

            Application.Run(new FrmMain());
        }

        /// <summary>
        /// Copies the saved settings that the forms read from AppGlobals.
        /// </summary>
        internal static void LoadSettings()
        {
            AppSettings settings = new AppSettings();
            AppGlobals.DefaultLanguage = settings.DefaultLanguage.Split(',');
            for (int i = 0; i < AppGlobals.DefaultLanguage.Length; i++)
                AppGlobals.DefaultLanguage[i] = AppGlobals.DefaultLanguage[i].Trim();
            AppGlobals.StreamFileTypes = settings.StreamFileTypes;
            AppGlobals.PercentageOfSmallestSubIsLikelyForced = settings.LikleySubDivisor;
        }
    }
}
