/*
 * Checks that the options windows store settings only when OK is pressed. Values entered and
 * confirmed come back in a fresh window and in AppGlobals, while Cancel leaves the stored values
 * as they were. Each test shows FrmMain and registers an answer for the options window before
 * clicking the button that opens it modally. It inspects the settings after the main window is
 * closed. Settings are read through new AppSettings instances, so the checks depend on stored
 * values being visible to every instance.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AnotherEAC3toGUI.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// The form is shown because PerformClick only raises Click on a button that can be
        /// selected, which requires it to be visible.
        /// </summary>
        private static FrmMain ShowMain()
        {
            FrmMain main = new FrmMain();
            main.Show();
            return main;
        }

        [Fact]
        public void OptionsSavedWithOkAreShownAgainAndLoadedIntoAppGlobals()
        {
            string folder = Ui.TempFolder();
            string bdSup2Sub = Path.Combine(folder, "BDSup2Sub.jar");
            string mkvMerge = Path.Combine(folder, "mkvmerge");
            // Empty files are enough here: they give the two tool paths something that exists on
            // disk.
            File.WriteAllText(bdSup2Sub, "");
            File.WriteAllText(mkvMerge, "");
            FrmMain main = ShowMain();
            Ui.WhenShown<FrmOptions>(options =>
            {
                options.txtEAC3toPath.Text = Path.Combine(Ui.Stubs, "eac3to");
                options.txtBDSup2SubPath.Text = bdSup2Sub;
                options.txtMKVMergePath.Text = mkvMerge;
                options.txtStreamFileTypes.Text = "*.m2ts";
                options.txtDefaultOutputFolder.Text = folder;
                options.chkBxOutputSameAsInputStream.Checked = true;
                options.chkBxShutdownAfterBatch.Checked = true;
                options.chkBxDeleteWorkFilesAfterRemux.Checked = false;
                options.chkBxNonForcedCaptions.Checked = true;
                options.rbAAC.Checked = true;
                options.txtDefaultLanguage.Text = "Spanish,English";
                options.cbCaptionResolution.SelectedItem = "480";
                options.chkBxDetectDisk.Checked = true;
                // The advanced options are reached through the options window's own
                // FrmAdvancedOptions, and the OK below stores them together with the main options.
                FrmAdvancedOptions advanced = options.frmAdvancedOptions;
                advanced.chkBxUseOtherLocationForWorkFiles.Checked = true;
                advanced.txtWorkFolder.Text = folder;
                advanced.numUDCaptionSizeDivider.Value = 7;
                advanced.chkBxKillPowerDVD.Checked = true;
                advanced.chkBxAskDefaultFolder.Checked = true;
                advanced.cbThreadPriority.SelectedItem = "BelowNormal";
                Ui.Click(options, "btnOK");
            });
            Ui.Click(main, "gbtnOptions");
            main.Close();

            // A new FrmOptions loads its controls from the stored settings, so each value set
            // above has to reappear.
            FrmOptions shown = new FrmOptions();
            Assert.Equal(Path.Combine(Ui.Stubs, "eac3to"), shown.txtEAC3toPath.Text);
            Assert.Equal(bdSup2Sub, shown.txtBDSup2SubPath.Text);
            Assert.Equal(mkvMerge, shown.txtMKVMergePath.Text);
            Assert.Equal("*.m2ts", shown.txtStreamFileTypes.Text);
            Assert.Equal(folder, shown.txtDefaultOutputFolder.Text);
            Assert.True(shown.chkBxOutputSameAsInputStream.Checked);
            Assert.True(shown.chkBxShutdownAfterBatch.Checked);
            Assert.False(shown.chkBxDeleteWorkFilesAfterRemux.Checked);
            Assert.True(shown.chkBxNonForcedCaptions.Checked);
            Assert.True(shown.rbAAC.Checked);
            Assert.Equal("Spanish,English", shown.txtDefaultLanguage.Text);
            Assert.Equal("480", shown.cbCaptionResolution.SelectedItem);
            Assert.True(shown.chkBxDetectDisk.Checked);
            FrmAdvancedOptions advancedShown = shown.frmAdvancedOptions;
            Assert.True(advancedShown.chkBxUseOtherLocationForWorkFiles.Checked);
            Assert.Equal(folder, advancedShown.txtWorkFolder.Text);
            Assert.Equal(7, advancedShown.numUDCaptionSizeDivider.Value);
            Assert.True(advancedShown.chkBxKillPowerDVD.Checked);
            Assert.True(advancedShown.chkBxAskDefaultFolder.Checked);
            Assert.Equal("BelowNormal", advancedShown.cbThreadPriority.SelectedItem);

            // AppGlobals is updated on OK. The language text is split at commas into an array, so
            // "Spanish,English" becomes two entries, and the caption size divider of 7 appears as
            // PercentageOfSmallestSubIsLikelyForced.
            Assert.Equal(new[] { "Spanish", "English" }, AppGlobals.DefaultLanguage);
            Assert.Equal("*.m2ts", AppGlobals.StreamFileTypes);
            Assert.Equal(7, AppGlobals.PercentageOfSmallestSubIsLikelyForced);
        }

        [Fact]
        public void CancelledOptionsLeaveTheSettingsAlone()
        {
            // A known language is set first so that the check below can tell whether Cancel wrote
            // anything.
            new AppSettings().DefaultLanguage = "English";
            FrmMain main = ShowMain();
            Ui.WhenShown<FrmOptions>(options =>
            {
                options.txtDefaultLanguage.Text = "Klingon";
                options.rbHDCoreAudio.Checked = true;
                Ui.Click(options, "btnCancel");
            });
            Ui.Click(main, "gbtnOptions");
            main.Close();

            Assert.Equal("English", new AppSettings().DefaultLanguage);
            // NotEqual is used rather than Equal because the audio setting held before this test
            // isn't fixed here.
            Assert.NotEqual(AudioOptions.HDCore, new AppSettings().AudioType);
        }

        [Fact]
        public void DownloadOptionsSaveThemselvesOnOk()
        {
            // This instance is created before the window saves, and the asserts below read through
            // it, so they show what OK stored.
            AppSettings settings = new AppSettings();
            settings.DownloadMovieInfo = false;
            settings.DownloadOver1080High = true;
            FrmMain main = ShowMain();
            Ui.WhenShown<FrmDownloadOptions>(options =>
            {
                Ui.Get<CheckBox>(options, "chkDownloadMovieInfo").Checked = true;
                Ui.Get<CheckBox>(options, "chkBxDownloadOnlyOver1080High").Checked = false;
                Ui.Click(options, "btnOK");
            });
            Ui.Click(main, "gbtnDownloadOptions");
            main.Close();

            Assert.True(settings.DownloadMovieInfo);
            Assert.False(settings.DownloadOver1080High);
            // A fresh window shows the saved value, so FrmDownloadOptions loads its check boxes
            // from the settings.
            Assert.True(Ui.Get<CheckBox>(new FrmDownloadOptions(), "chkDownloadMovieInfo").Checked);
        }
    }
}
