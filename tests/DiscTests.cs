/*
 * Tests the main window and its eac3to dialogs end to end. Most tests open Ui.Disc through FrmMain
 * or FrmAnalyzing and answer the track dialog and message boxes through Ui handlers registered
 * before the click that shows them. They then check the built command lines, the files written to
 * a temporary output folder and the session log. Settings and AppGlobals are shared program state,
 * so the constructor resets the values the tests rely on, and some tests change them on purpose.
 * Further tests cover the legal path check and the error log.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AnotherEAC3toGUI.Tests
{
    public class DiscTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test writes into its own temporary
        /// folder.
        /// </summary>
        private readonly string m_output = Ui.TempFolder();

        /// <summary>
        /// Resets the stored settings that other tests change, such as default language, audio type
        /// and download, so each test starts from English, FLAC and m_output. LoadSettings then
        /// refreshes the AppGlobals copies.
        /// </summary>
        public DiscTests()
        {
            AppSettings settings = new AppSettings();
            settings.DefaultLanguage = "English";
            settings.AudioType = AudioOptions.FLAC;
            settings.DefaultOutputFolder = m_output;
            settings.OutputFolderSameAsInputStream = false;
            settings.WorkFileLocationDifferent = false;
            settings.KillPowerDVD = false;
            settings.DownloadMovieInfo = false;
            Program.LoadSettings();
        }

        private string Out(string name)
        {
            // Joins with a backslash, as AnalyzeTitle does, so the expected paths compare equal as
            // strings.
            return m_output + "\\" + name;
        }

        /// <summary>
        /// Titles are numbered from 1 as eac3to lists them, so title 1 is list index 0.
        /// </summary>
        private static FrmMain MainWithTitle(int title, string movieName)
        {
            FrmMain main = new FrmMain();
            main.Show();
            main.OpenDisc(Ui.Disc);
            Ui.Get<ListBox>(main, "lbTitles").SelectedIndex = title - 1;
            Ui.Get<TextBox>(main, "txtMovieName").Text = movieName;
            return main;
        }

        /// <summary>
        /// Select Tracks for the title; answer gets the track dialog.
        /// </summary>
        private static FrmMain SelectTracks(int title, string movieName, Action<FrmCommandLine> answer)
        {
            FrmMain main = MainWithTitle(title, movieName);
            // The handler is registered before the click because the track dialog is modal and
            // would otherwise block the test.
            Ui.WhenShown(answer);
            Ui.Click(main, "gbtnSelectTracks");
            return main;
        }

        private static string CommandFor(int title)
        {
            string command = null;
            // Closing the dialog without Add Batch or OK makes FrmMain neither queue nor log the
            // command; only its arguments are kept.
            SelectTracks(title, "Movie", tracks => { command = tracks.CommandLineArgs; tracks.Close(); }).Close();
            return command;
        }

        [Fact]
        public void Eac3toListsItsBannerAndAnswersACommandThroughItsLog()
        {
            // Given only a folder, FrmAnalyzing reports eac3to's banner.
            FrmAnalyzing banner = new FrmAnalyzing(Ui.Disc);
            banner.ShowDialog();
            Assert.StartsWith("eac3to stand-in", banner.EAC3toResponse);

            FrmAnalyzing analyzing = new FrmAnalyzing(Ui.Disc, '"' + Ui.Disc + "\" 1)" + new LogInfo().LOG_SWITCH);
            analyzing.ShowDialog();
            Assert.False(analyzing.CancelledPressed);
            Assert.Contains("command line: eac3to", analyzing.EAC3toResponse);
            // Track 4 is the French AC3 line that an English default leaves out in the track
            // selection tests.
            Assert.Contains("\r\n4: AC3, French, 5.1 channels, 448kbps, 48kHz\r\n", analyzing.EAC3toResponse);
        }

        [Fact]
        public void AToolThatCannotStartIsReportedAndTheProgramGoesOn()
        {
            AppSettings settings = new AppSettings();
            string eac3to = settings.EAC3toPath;
            settings.EAC3toPath = Path.Combine(Ui.Stubs, "missing");
            string error = null;
            // Registered before the run so the modal error box is answered instead of blocking.
            Ui.AnswerMessageBox(DialogResult.OK, text => error = text);
            try
            {
                new FrmAnalyzing(Ui.Disc, '"' + Ui.Disc + '"').ShowDialog();
            }
            finally
            {
                // Restored in finally because the stored path outlives this test and the
                // constructor does not reset it.
                settings.EAC3toPath = eac3to;
            }
            Assert.NotNull(error);
        }

        [Fact]
        public void OpenDiscListsTheTitles()
        {
            FrmMain main = new FrmMain();
            main.Show();
            main.OpenDisc(Ui.Disc);
            // Only the numbered title lines of the listing remain, in eac3to's order.
            Assert.Equal(new[] { "1) 00001.mpls", "2) 00002.mpls" }, Ui.Get<ListBox>(main, "lbTitles").Items.Cast<string>());
            main.Close();
        }

        [Fact]
        public void SelectTracksPicksTheDefaultLanguageTracks()
        {
            // With English as the default, tracks 1, 2, 3 and 5 are chosen and French track 4 is
            // skipped. FLAC gives the DTS master a .flac output.
            Assert.Equal("\"" + Ui.Disc + "\" 1) 1: \"" + Out("Movie - Chapters.txt") + "\" 2: \"" + Out("Movie 1080p h264.mkv") +
                "\" 3: \"" + Out("Movie - 3 DTS Master.flac") + "\" 5: \"" + Out("Movie - 5 English Subtitle.sup") +
                "\" -log=\"" + Out("Movie - Log.txt") + "\"", CommandFor(1));

            // With Core, title 2 keeps its AC3 track as .ac3 and names the video VC-1.
            new AppSettings().AudioType = AudioOptions.Core;
            Assert.Equal("\"" + Ui.Disc + "\" 2) 1: \"" + Out("Movie - Chapters.txt") + "\" 2: \"" + Out("Movie 1080p VC-1.mkv") +
                "\" 3: \"" + Out("Movie - 3 AC3.ac3") + "\" 5: \"" + Out("Movie - 5 English Subtitle.sup") +
                "\" -log=\"" + Out("Movie - Log.txt") + "\"", CommandFor(2));
        }

        [Fact]
        public void CheckingACoreLineBuildsItsMasterIntoTheCommandAndKeepsDotsInTheName()
        {
            string command = null;
            // Both start opposite to the expected values, so a handler that never runs fails the
            // asserts.
            bool addSubtitle = true, masterChecked = false;
            SelectTracks(1, "Film.2010", tracks =>
            {
                addSubtitle = tracks.AddSubtitleInDefaultLanguage;
                ListView list = Ui.Get<ListView>(tracks, "lvStreamTracks");
                // Unchecks the master line and checks its core line. The asserts show the master
                // ends up checked again and the core output is added with -core.
                list.Items[2].Checked = false;
                list.Items[3].Checked = true;
                masterChecked = list.Items[2].Checked;
                command = tracks.CommandLineArgs;
                tracks.Close();
            }).Close();
            Assert.False(addSubtitle);
            Assert.True(masterChecked);
            // The dot in "Film.2010" survives into every output name.
            Assert.Contains(" 3: \"" + Out("Film.2010 - 3 DTS Core.dts") + "\" -core 5:", command);
            Assert.EndsWith("-log=\"" + Out("Film.2010 - Log.txt") + "\"", command);
        }

        [Fact]
        public void ShortLinesAreSkippedAndASubTrackWithoutColonBuilds()
        {
            // Fills logList directly, so the dialog reads these lines without running eac3to.
            AppGlobals.logList.Clear();
            AppGlobals.logList.AddRange(new[] { "1: Chapters, 16 chapters", "2: DTS Master Audio, English, 5.1 channels", "ok", "   joined from 2 files" });
            FrmCommandLine tracks = new FrmCommandLine(Ui.Disc, "1)", Out("Movie.mkv"), false);
            ListView list = Ui.Get<ListView>(tracks, "lvStreamTracks");
            // Four lines give three items, because "ok" is skipped as too short.
            Assert.Equal(3, list.Items.Count);
            list.Items[2].Checked = true;
            // The unnumbered line builds an output with no track prefix, named from its text with
            // an .ac3 extension.
            Assert.Contains(" 2: \"" + Out("Movie - 2 DTS Master.flac") + "\" \"" + Out("Movie -  joined from 2 files.ac3") + "\"", tracks.CommandLineArgs);
            tracks.Dispose();
        }

        [Theory]
        [InlineData(AudioOptions.FLAC, "3: \"{0}\\Movie - 3 DTS Master.flac\" 5:")]
        [InlineData(AudioOptions.FLACwithCore, "3: \"{0}\\Movie - 3 DTS Master.flac\" 3: \"{0}\\Movie - 3 DTS Core.dts\" -core 5:")]
        [InlineData(AudioOptions.HDCore, "3: \"{0}\\Movie - 3 DTS Master.dtshd\" 5:")]
        [InlineData(AudioOptions.Core, "3: \"{0}\\Movie - 3 DTS Core.dts\" -core 5:")]
        [InlineData(AudioOptions.AAC, "3: \"{0}\\Movie - 3 DTS Master.m4a\" 5:")]
        public void EachAudioOptionNamesTheDtsMasterOutput(AudioOptions audio, string expected)
        {
            new AppSettings().AudioType = audio;
            // {0} is replaced with this test's output folder.
            Assert.Contains(string.Format(expected, m_output), CommandFor(1));
        }

        [Fact]
        public void SelectTracksRefusesAMissingOrIllegalMovieName()
        {
            // " " trims to an empty name, and "Alien?" holds a reserved character.
            foreach (string name in new[] { " ", "Alien?" })
            {
                string message = null;
                Ui.AnswerMessageBox(DialogResult.OK, text => message = text);
                FrmMain main = MainWithTitle(1, name);
                // Cleared after OpenDisc filled it, so staying empty proves the title was never
                // analysed.
                AppGlobals.logList.Clear();
                Ui.Click(main, "gbtnSelectTracks");
                main.Close();
                Assert.Contains(name == " " ? "Enter the movie name" : AppGlobals.BadCharStringMsg, message);
                Assert.Empty(AppGlobals.logList);
            }
        }

        [Fact]
        public void RunCommandWritesTheTracksAndEac3tosLog()
        {
            // Run Command closes with OK, so the main window writes the session log entry.
            FrmMain main = SelectTracks(1, "Movie", tracks => Ui.Click(tracks, "gbtnRunCommand"));
            string log = Path.Combine(m_output, "Movie - Log.txt");
            // Polls for "Done." in eac3to's log because the output files appear after the click
            // returns.
            Assert.True(Ui.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("Done.")));
            Assert.Equal("DTS Master Audio, English, 5.1 channels, 24 bits, 48kHz\n", File.ReadAllText(Path.Combine(m_output, "Movie - 3 DTS Master.flac")));
            Assert.Equal("Subtitle (PGS), English\n", File.ReadAllText(Path.Combine(m_output, "Movie - 5 English Subtitle.sup")));
            Assert.Contains(AppGlobals.URLStartTag + Out("Movie - Log.txt") + AppGlobals.URLCloseTag,
                File.ReadAllText(Ui.Get<string>(main, "m_sessionLogFile")));
            main.Close();
        }

        [Fact]
        public void BatchRunsEveryQueuedCommandAndLogsEach()
        {
            // Empties the GUI log folder so the log window shows only this test's entries.
            SessionLogTests.EmptyGuiLogFolder();
            FrmMain main = SelectTracks(1, "First", tracks => Ui.Click(tracks, "gbtnAddBatch"));
            Ui.Get<ListBox>(main, "lbTitles").SelectedIndex = 1;
            Ui.Get<TextBox>(main, "txtMovieName").Text = "Second";
            Ui.WhenShown<FrmCommandLine>(tracks => Ui.Click(tracks, "gbtnAddBatch"));
            Ui.Click(main, "gbtnSelectTracks");
            Button runBatch = Ui.Get<Button>(main, "gbtnRunBatch");
            Assert.Equal("Run Batch (2)", runBatch.Text);
            // Queuing alone runs nothing.
            Assert.False(File.Exists(Path.Combine(m_output, "First - Log.txt")));

            // PerformClick returns only after the whole batch has run.
            runBatch.PerformClick();

            Assert.Equal("Run Batch (0)", runBatch.Text);
            Assert.Equal("Chapters, 16 chapters\n", File.ReadAllText(Path.Combine(m_output, "First - Chapters.txt")));
            Assert.Equal("VC-1, 1080p24 /1.001 (16:9)\n", File.ReadAllText(Path.Combine(m_output, "Second 1080p VC-1.mkv")));
            FrmProcessStatus status = Application.OpenForms.OfType<FrmProcessStatus>().Single();
            Assert.Equal(2, status.progressBar.Value);
            Assert.Equal(2, status.txtStatus.Lines.Count(line => line.StartsWith("eac3to ")));
            status.Close();

            string shown = null;
            // The log window shows each entry's link as "EAC3ToLog: " followed by the eac3to log
            // path.
            Ui.WhenShown<FrmGuiLog>(log => { shown = Ui.Get<RichTextBoxEx>(log, "richTextBoxEx").Text; log.Close(); });
            Ui.Click(main, "gbtnLog");
            main.Close();
            Assert.Contains("EAC3ToLog: " + Out("First - Log.txt"), shown);
            Assert.Contains("EAC3ToLog: " + Out("Second - Log.txt"), shown);
        }

        [Fact]
        public void ArchiveSelectsByItselfLooksTheMovieUpAndRunsEac3to()
        {
            // Turned on here; the constructor turns it off again for the next test.
            new AppSettings().DownloadMovieInfo = true;
            FrmMain main = MainWithTitle(1, "Blade Runner");

            // No handler is registered for the track dialog, so in archive mode it must choose the
            // tracks and return OK by itself for eac3to to run.
            Ui.Click(main, "gbtnArchive");

            FrmProcessStatus status = Application.OpenForms.OfType<FrmProcessStatus>().Single();
            Assert.Equal("Archiving - Blade Runner", status.Text);
            Assert.Equal("Blade Runner (1982)", Ui.Get<MovieFound>(status, "movieFound").MovieName);
            Assert.True(status.CloseWithoutConfirm);
            Assert.True(File.Exists(Path.Combine(m_output, "Blade Runner - 3 DTS Master.flac")));
            status.Close();
            main.Close();
        }

        [Fact]
        public void ArchiveWithNoTrackDetectedAllowsOneAudioTrackOnly()
        {
            // No track matches a Spanish default, so the dialog reports that it cannot detect the
            // audio.
            new AppSettings().DefaultLanguage = "Spanish";
            Program.LoadSettings();
            FrmMain main = MainWithTitle(1, "Movie");
            string detection = null, warning = null;
            bool addSubtitle = false, runEnabled = true;
            Ui.AnswerMessageBox(DialogResult.OK, text => detection = text);
            Ui.WhenShown<FrmCommandLine>(tracks =>
            {
                addSubtitle = tracks.AddSubtitleInDefaultLanguage;
                ListView list = Ui.Get<ListView>(tracks, "lvStreamTracks");
                list.Items[2].Checked = true;
                // Registered before item 4 is checked, because that second audio track raises the
                // warning.
                Ui.AnswerMessageBox(DialogResult.OK, text => warning = text);
                list.Items[4].Checked = true;
                runEnabled = Ui.Get<Button>(tracks, "gbtnRunCommand").Enabled;
                // Add Batch does not return OK, so the archive click returns before RunCommands
                // and no status window opens.
                Ui.Click(tracks, "gbtnAddBatch");
            });
            Ui.Click(main, "gbtnArchive");
            main.Close();
            Assert.Contains("Unable to detect audio track", detection);
            Assert.True(addSubtitle);
            Assert.Contains("only select one audio track", warning);
            Assert.False(runEnabled);
            Assert.Empty(Application.OpenForms.OfType<FrmProcessStatus>());
        }

        [Fact]
        public void PathNamesWithReservedCharactersAreIllegal()
        {
            // Backslashes, a colon, spaces, a hyphen and brackets are all legal.
            Assert.True(AppGlobals.isPathNameLegal(@"C:\Movies\Alien - Resurrection (1997)"));
            foreach (char bad in "?[]/=+<>;\",*|")
                Assert.False(AppGlobals.isPathNameLegal("Alien" + bad));
        }

        [Fact]
        public void HandledErrorsAreAppendedToTheErrorLog()
        {
            string errorLog = Path.Combine(Application.StartupPath, "ErrorLog.txt");
            // Deleted first, so both messages must come from this test, which shows the second
            // call appends instead of replacing.
            File.Delete(errorLog);
            AppGlobals.handleError(new InvalidOperationException("first"), true, true);
            AppGlobals.handleError(new InvalidOperationException("second"), true, true);
            string text = File.ReadAllText(errorLog);
            Assert.Contains("ErrorMessage: first", text);
            Assert.Contains("ErrorMessage: second", text);
        }
    }
}
