/*
 * Runs eac3to from the main window. OpenDisc runs it on a chosen folder and keeps the numbered
 * title lines from AppGlobals.logList. AnalyzeTitle then runs it on the selected title, so that
 * FrmCommandLine can build one command from the track listing. That command starts at once from
 * the dialog, waits in m_batch for Run Batch, or, for Archive, goes straight to RunCommands.
 * Commands that are started or finished are appended to one session log file per window, each with
 * a link to eac3to's own log. The top-row buttons open the settings, download, art, log and data
 * dialogs, and accepted settings are stored and then copied into AppGlobals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AnotherEAC3toGUI
{
    /// <summary>
    /// Main window. Opens a disc folder, lets eac3to extract a title's tracks now, in a batch or
    /// as an archive run, and opens the option, movie art and log dialogs.
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// Stays null, because InitializeComponent below creates no container, so Dispose skips it.
        /// </summary>
        private IContainer components;
        private Panel panelTop;
        private GlassButton gbtnOptions;
        private GlassButton gbtnDownloadOptions;
        private GlassButton gbtnMovieArt;
        private GlassButton gbtnLog;
        private GlassButton gbtnDataGrid;
        private GlassButton gbtnOpenDisc;
        private Label lblStreamFolder;
        private ListBox lbTitles;
        private Label lblMovieName;
        private TextBox txtMovieName;
        private GlassButton gbtnSelectTracks;
        private GlassButton gbtnArchive;
        private GlassButton gbtnRunBatch;

        /// <summary>
        /// Set by OpenDisc and used as eac3to's working folder and first argument. It is empty
        /// until a disc is opened, but no title can be selected before then.
        /// </summary>
        private string m_streamFolder = string.Empty;
        /// <summary>
        /// Each queued command is its working folder, its eac3to arguments and its eac3to log.
        /// </summary>
        private List<string[]> m_batch = new List<string[]>();
        /// <summary>
        /// Fixed once in the constructor, so every command from this window appends to the same
        /// file.
        /// </summary>
        private string m_sessionLogFile;

        /// <summary>
        /// The time in the session log name uses underscores because Windows file names cannot
        /// contain colons.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            Text = AppGlobals.AppName;
            // FrmGuiLog's title reads the date and time after the '~'.
            m_sessionLogFile = Application.StartupPath + "\\" + AppGlobals.GUI_LOG_FOLDER + "\\Session~" +
                DateTime.Now.ToString("yyyy-MM-dd HH_mm_ss") + AppGlobals.LogSuffix;
        }

        #region Options and viewers
        /// <summary>
        /// Nothing is saved unless the dialog returns OK. The dialog's controls are written to the
        /// stored settings, then Program.LoadSettings refreshes the copies the forms read from
        /// AppGlobals. Without that call, a new default language or file-type list would not reach
        /// the other forms.
        /// </summary>
        private void gbtnOptions_Click(object sender, EventArgs e)
        {
            FrmOptions frmOptions = new FrmOptions();
            if (frmOptions.ShowDialog(this) != DialogResult.OK)
                return;

            AppSettings settings = new AppSettings();
            settings.EAC3toPath = frmOptions.txtEAC3toPath.Text;
            settings.BDSup2SubPath = frmOptions.txtBDSup2SubPath.Text;
            settings.MKVMergePath = frmOptions.txtMKVMergePath.Text;
            settings.StreamFileTypes = frmOptions.txtStreamFileTypes.Text;
            settings.DefaultOutputFolder = frmOptions.txtDefaultOutputFolder.Text;
            settings.OutputFolderSameAsInputStream = frmOptions.chkBxOutputSameAsInputStream.Checked;
            settings.ShutDownAfterBatch = frmOptions.chkBxShutdownAfterBatch.Checked;
            settings.DeleteWorkFilesAfterRemux = frmOptions.chkBxDeleteWorkFilesAfterRemux.Checked;
            settings.AddNonForcedCaptionsForDefaultLanguage = frmOptions.chkBxNonForcedCaptions.Checked;
            // The first checked radio button wins, and if none of the four is checked the audio
            // type falls back to Core.
            if (frmOptions.rbFlacAudio.Checked) settings.AudioType = AudioOptions.FLAC;
            else if (frmOptions.rbFLACCoreAudio.Checked) settings.AudioType = AudioOptions.FLACwithCore;
            else if (frmOptions.rbHDCoreAudio.Checked) settings.AudioType = AudioOptions.HDCore;
            else if (frmOptions.rbAAC.Checked) settings.AudioType = AudioOptions.AAC;
            else settings.AudioType = AudioOptions.Core;
            settings.DefaultLanguage = frmOptions.txtDefaultLanguage.Text;
            // With no selection, the stored value is left as it was instead of being cleared.
            if (frmOptions.cbCaptionResolution.SelectedItem != null)
                settings.CaptionResolution = frmOptions.cbCaptionResolution.SelectedItem.ToString();
            if (frmOptions.cbDefaultOpticalDrive.SelectedItem != null)
                settings.DefaultOpticalDrive = frmOptions.cbDefaultOpticalDrive.SelectedItem.ToString();
            settings.DetectDiskWhenInserted = frmOptions.chkBxDetectDisk.Checked;

            FrmAdvancedOptions advanced = frmOptions.frmAdvancedOptions;
            settings.WorkFileLocationDifferent = advanced.chkBxUseOtherLocationForWorkFiles.Checked;
            settings.WorkPath = advanced.txtWorkFolder.Text;
            // The cast truncates the spinner's decimal toward zero, so 4.9 becomes 4.
            settings.LikleySubDivisor = (int)advanced.numUDCaptionSizeDivider.Value;
            settings.KillPowerDVD = advanced.chkBxKillPowerDVD.Checked;
            settings.AskDefaultFolder = advanced.chkBxAskDefaultFolder.Checked;
            if (advanced.cbThreadPriority.SelectedItem != null)
                settings.ProcessPriority = advanced.cbThreadPriority.SelectedItem.ToString();

            Program.LoadSettings();
        }

        private void gbtnDownloadOptions_Click(object sender, EventArgs e)
        {
            new FrmDownloadOptions().ShowDialog(this);
        }

        private void gbtnMovieArt_Click(object sender, EventArgs e)
        {
            FrmProcessStatus frmProcessStatus = new FrmProcessStatus();
            frmProcessStatus.HideProcessInfo();
            // A search has nothing to stop, so closing asks no question.
            frmProcessStatus.CloseWithoutConfirm = true;
            frmProcessStatus.ShowDialog(this);
        }

        private void gbtnLog_Click(object sender, EventArgs e)
        {
            new FrmGuiLog().ShowDialog(this);
        }

        private void gbtnDataGrid_Click(object sender, EventArgs e)
        {
            new FrmDataGrid("TheMovieDb Data").ShowDialog(this);
        }
        #endregion

        #region Disc, tracks, batch and archive
        /// <summary>
        /// The browser starts at the last folder used. The choice is stored before the listing, so
        /// it is kept even if the listing is then cancelled.
        /// </summary>
        private void gbtnOpenDisc_Click(object sender, EventArgs e)
        {
            AppSettings settings = new AppSettings();
            FolderBrowserDialog fb = new FolderBrowserDialog();
            fb.SelectedPath = settings.StreamPath;
            fb.Description = "Select the disc folder.";
            if (fb.ShowDialog(this) != DialogResult.OK)
                return;
            settings.StreamPath = fb.SelectedPath;
            OpenDisc(fb.SelectedPath);
        }

        /// <summary>
        /// Lets eac3to list the folder's titles and shows them.
        /// </summary>
        internal void OpenDisc(string streamFolder)
        {
            m_streamFolder = streamFolder;
            lblStreamFolder.Text = streamFolder;
            lbTitles.Items.Clear();
            // The quotes keep a folder path that contains spaces together as one argument.
            FrmAnalyzing frmAnalyzing = new FrmAnalyzing(streamFolder, '"' + streamFolder + '"' + new LogInfo().LOG_SWITCH);
            frmAnalyzing.ShowDialog(this);
            // A cancelled listing leaves the list empty, so no title is selected and AnalyzeTitle
            // refuses to run.
            if (frmAnalyzing.CancelledPressed)
                return;

            // eac3to numbers its titles as "1) 00001.mpls".
            foreach (string line in AppGlobals.logList)
            {
                // A ')' at index 1 or 2 marks a title number of one or two digits, such as "1)
                // 00001.mpls" or "12) ...". Lines without ')' give -1, and lines with a later
                // bracket, such as an aspect ratio, are skipped.
                int index = line.IndexOf(')');
                if (index == 1 || index == 2)
                    lbTitles.Items.Add(line);
            }
            // Selecting the first title lets Select Tracks and Archive work without a click on the
            // list.
            if (lbTitles.Items.Count > 0)
                lbTitles.SelectedIndex = 0;
            else
                MessageBox.Show("No titles found in " + streamFolder, AppGlobals.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Lets eac3to list the selected title's tracks into AppGlobals.logList. Returns false when
        /// a title or a usable movie name is missing or the listing was cancelled.
        /// </summary>
        private bool AnalyzeTitle(out string title, out string outputFile)
        {
            // Out parameters must be assigned before the early returns, so both start as null.
            title = outputFile = null;
            string movieName = txtMovieName.Text.Trim();
            string message = null;
            // The checks run in this order, so only the first problem is reported.
            if (lbTitles.SelectedItem == null)
                message = "Open a disc and select a title first!";
            else if (movieName == string.Empty)
                message = "Enter the movie name!";
            else if (!AppGlobals.isPathNameLegal(movieName))
                message = "The movie name " + AppGlobals.BadCharStringMsg;
            if (message != null)
            {
                MessageBox.Show(message, AppGlobals.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            string line = lbTitles.SelectedItem.ToString();
            // Keeps the number with its bracket, so "2) 00002.mpls" gives "2)", which follows the
            // quoted folder in eac3to's arguments.
            title = line.Substring(0, line.IndexOf(')') + 1);
            FrmAnalyzing frmAnalyzing = new FrmAnalyzing(m_streamFolder, '"' + m_streamFolder + "\" " + title + new LogInfo().LOG_SWITCH);
            frmAnalyzing.ShowDialog(this);
            if (frmAnalyzing.CancelledPressed)
                return false;

            // With DefaultOutputFolder D:\Out and the name Movie, the output file is
            // D:\Out\Movie.mkv. With the same-as-input option set, the disc folder is used
            // instead.
            AppSettings settings = new AppSettings();
            // FrmCommandLine splits the output file on backslashes.
            outputFile = (settings.OutputFolderSameAsInputStream ? m_streamFolder : settings.DefaultOutputFolder) + "\\" + movieName + ".mkv";
            return true;
        }

        /// <summary>
        /// false opens the track dialog in its normal mode. Add Batch is checked before the dialog
        /// result, so a queued command is not logged here. Any other close that is not OK leaves
        /// nothing behind.
        /// </summary>
        private void gbtnSelectTracks_Click(object sender, EventArgs e)
        {
            string title, outputFile;
            if (!AnalyzeTitle(out title, out outputFile))
                return;
            FrmCommandLine frmCommandLine = new FrmCommandLine(m_streamFolder, title, outputFile, false);
            DialogResult result = frmCommandLine.ShowDialog(this);
            if (frmCommandLine.AddBatchPressed)
            {
                // The entry layout is folder, arguments and eac3to log path, which RunCommands
                // reads by index 0, 1 and 2.
                m_batch.Add(new string[] { m_streamFolder, frmCommandLine.CommandLineArgs, frmCommandLine.LogFileName });
                ShowBatchCount();
            }
            else if (result == DialogResult.OK)
            {
                // Run Command has started eac3to.
                WriteSessionLog(frmCommandLine.CommandLineArgs, frmCommandLine.LogFileName);
            }
        }

        /// <summary>
        /// true opens the track dialog in archive mode. Only an OK result runs anything, and the
        /// single command bypasses the queue.
        /// </summary>
        private void gbtnArchive_Click(object sender, EventArgs e)
        {
            string title, outputFile;
            if (!AnalyzeTitle(out title, out outputFile))
                return;
            FrmCommandLine frmCommandLine = new FrmCommandLine(m_streamFolder, title, outputFile, true);
            if (frmCommandLine.ShowDialog(this) != DialogResult.OK)
                return;
            string[] command = { m_streamFolder, frmCommandLine.CommandLineArgs, frmCommandLine.LogFileName };
            // The movie name is passed only when movie information download is on; otherwise the
            // NO_MOVIE_SEARCH value goes in its place.
            RunCommands(new List<string[]> { command }, new AppSettings().DownloadMovieInfo ? txtMovieName.Text.Trim() : AppGlobals.NO_MOVIE_SEARCH);
        }

        private void gbtnRunBatch_Click(object sender, EventArgs e)
        {
            // A batch passes NO_MOVIE_SEARCH, so it never looks a movie up.
            RunCommands(m_batch, AppGlobals.NO_MOVIE_SEARCH);
            // RunCommands returns only after its loop ends, because each run is shown modally. The
            // queue can therefore be replaced here, and the button reset to "Run Batch (0)" and
            // disabled.
            m_batch = new List<string[]>();
            ShowBatchCount();
        }

        private void ShowBatchCount()
        {
            // Keeps the label and enabled state in step with the queue, and an empty queue gives
            // the same state InitializeComponent sets at start.
            gbtnRunBatch.Text = "Run Batch (" + m_batch.Count + ")";
            gbtnRunBatch.Enabled = m_batch.Count > 0;
        }

        /// <summary>
        /// Runs each command with eac3to under the status window, which stays open for the movie
        /// pick and its images.
        /// </summary>
        private void RunCommands(List<string[]> commands, string movieName)
        {
            // The status window is modeless, so it stays open after this method returns.
            FrmProcessStatus frmProcessStatus = new FrmProcessStatus();
            frmProcessStatus.Show(this);
            frmProcessStatus.MovieName = movieName;
            // One step per command, so two queued commands leave the bar at 2.
            frmProcessStatus.progressBar.Maximum = commands.Count;
            frmProcessStatus.progressBar.Step = 1;
            foreach (string[] command in commands)
            {
                frmProcessStatus.txtStatus.AppendText("eac3to " + command[1] + "\r\n");
                FrmAnalyzing frmAnalyzing = new FrmAnalyzing(command[0], command[1]);
                // Each run is modal over the status window, so commands run one at a time in queue
                // order.
                frmAnalyzing.ShowDialog(frmProcessStatus);
                if (frmAnalyzing.CancelledPressed)
                    break;
                WriteSessionLog(command[1], command[2]);
                // The status window's cancel is checked only between commands, after the finished
                // one is already logged.
                if (frmProcessStatus.CancelPressed)
                    break;
                frmProcessStatus.progressBar.PerformStep();
            }
            // Set after the loop, so closing the finished window asks for no confirmation.
            frmProcessStatus.CloseWithoutConfirm = true;
        }

        /// <summary>
        /// Adds an entry to this run's session log, with a link to the eac3to log. FrmGuiLog splits
        /// the entries on 'Û'.
        /// </summary>
        private void WriteSessionLog(string commandLineArgs, string eac3toLogFile)
        {
            // AppendAllText creates the file on first use, inside the folder Program.Main created.
            // The date follows the current culture's format.
            File.AppendAllText(m_sessionLogFile, DateTime.Now + " eac3to " + commandLineArgs + " " +
                AppGlobals.URLStartTag + eac3toLogFile + AppGlobals.URLCloseTag + "\r\n" + 'Û' + "\r\n");
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The title list anchors on all sides so it grows with the window, while the movie name
        /// and the lower buttons stay anchored to the bottom. Run Batch starts disabled at count 0,
        /// the same state ShowBatchCount gives an empty queue.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.gbtnOptions = new AnotherEAC3toGUI.GlassButton();
            this.gbtnDownloadOptions = new AnotherEAC3toGUI.GlassButton();
            this.gbtnMovieArt = new AnotherEAC3toGUI.GlassButton();
            this.gbtnLog = new AnotherEAC3toGUI.GlassButton();
            this.gbtnDataGrid = new AnotherEAC3toGUI.GlassButton();
            this.gbtnOpenDisc = new AnotherEAC3toGUI.GlassButton();
            this.lblStreamFolder = new System.Windows.Forms.Label();
            this.lbTitles = new System.Windows.Forms.ListBox();
            this.lblMovieName = new System.Windows.Forms.Label();
            this.txtMovieName = new System.Windows.Forms.TextBox();
            this.gbtnSelectTracks = new AnotherEAC3toGUI.GlassButton();
            this.gbtnArchive = new AnotherEAC3toGUI.GlassButton();
            this.gbtnRunBatch = new AnotherEAC3toGUI.GlassButton();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.panelTop.Controls.Add(this.gbtnOptions);
            this.panelTop.Controls.Add(this.gbtnDownloadOptions);
            this.panelTop.Controls.Add(this.gbtnMovieArt);
            this.panelTop.Controls.Add(this.gbtnLog);
            this.panelTop.Controls.Add(this.gbtnDataGrid);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(600, 34);
            this.panelTop.TabIndex = 0;
            // 
            // gbtnOptions
            // 
            this.gbtnOptions.Location = new System.Drawing.Point(10, 5);
            this.gbtnOptions.Name = "gbtnOptions";
            this.gbtnOptions.Size = new System.Drawing.Size(90, 24);
            this.gbtnOptions.TabIndex = 0;
            this.gbtnOptions.Text = "Options";
            this.gbtnOptions.Click += new System.EventHandler(this.gbtnOptions_Click);
            // 
            // gbtnDownloadOptions
            // 
            this.gbtnDownloadOptions.Location = new System.Drawing.Point(106, 5);
            this.gbtnDownloadOptions.Name = "gbtnDownloadOptions";
            this.gbtnDownloadOptions.Size = new System.Drawing.Size(120, 24);
            this.gbtnDownloadOptions.TabIndex = 1;
            this.gbtnDownloadOptions.Text = "Download Options";
            this.gbtnDownloadOptions.Click += new System.EventHandler(this.gbtnDownloadOptions_Click);
            // 
            // gbtnMovieArt
            // 
            this.gbtnMovieArt.Location = new System.Drawing.Point(232, 5);
            this.gbtnMovieArt.Name = "gbtnMovieArt";
            this.gbtnMovieArt.Size = new System.Drawing.Size(90, 24);
            this.gbtnMovieArt.TabIndex = 2;
            this.gbtnMovieArt.Text = "Movie Art";
            this.gbtnMovieArt.Click += new System.EventHandler(this.gbtnMovieArt_Click);
            // 
            // gbtnLog
            // 
            this.gbtnLog.Location = new System.Drawing.Point(328, 5);
            this.gbtnLog.Name = "gbtnLog";
            this.gbtnLog.Size = new System.Drawing.Size(70, 24);
            this.gbtnLog.TabIndex = 3;
            this.gbtnLog.Text = "Log";
            this.gbtnLog.Click += new System.EventHandler(this.gbtnLog_Click);
            // 
            // gbtnDataGrid
            // 
            this.gbtnDataGrid.Location = new System.Drawing.Point(404, 5);
            this.gbtnDataGrid.Name = "gbtnDataGrid";
            this.gbtnDataGrid.Size = new System.Drawing.Size(120, 24);
            this.gbtnDataGrid.TabIndex = 4;
            this.gbtnDataGrid.Text = "TheMovieDb Data";
            this.gbtnDataGrid.Click += new System.EventHandler(this.gbtnDataGrid_Click);
            // 
            // gbtnOpenDisc
            // 
            this.gbtnOpenDisc.Location = new System.Drawing.Point(10, 45);
            this.gbtnOpenDisc.Name = "gbtnOpenDisc";
            this.gbtnOpenDisc.Size = new System.Drawing.Size(100, 27);
            this.gbtnOpenDisc.TabIndex = 1;
            this.gbtnOpenDisc.Text = "Open Disc";
            this.gbtnOpenDisc.Click += new System.EventHandler(this.gbtnOpenDisc_Click);
            // 
            // lblStreamFolder
            // 
            this.lblStreamFolder.AutoSize = true;
            this.lblStreamFolder.ForeColor = System.Drawing.Color.White;
            this.lblStreamFolder.Location = new System.Drawing.Point(120, 52);
            this.lblStreamFolder.Name = "lblStreamFolder";
            this.lblStreamFolder.TabIndex = 2;
            // 
            // lbTitles
            // 
            this.lbTitles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbTitles.BackColor = System.Drawing.Color.White;
            this.lbTitles.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitles.Location = new System.Drawing.Point(10, 80);
            this.lbTitles.Name = "lbTitles";
            this.lbTitles.Size = new System.Drawing.Size(580, 124);
            this.lbTitles.TabIndex = 3;
            // 
            // lblMovieName
            // 
            this.lblMovieName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblMovieName.AutoSize = true;
            this.lblMovieName.ForeColor = System.Drawing.Color.White;
            this.lblMovieName.Location = new System.Drawing.Point(10, 219);
            this.lblMovieName.Name = "lblMovieName";
            this.lblMovieName.TabIndex = 4;
            this.lblMovieName.Text = "Movie Name";
            // 
            // txtMovieName
            // 
            this.txtMovieName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtMovieName.Location = new System.Drawing.Point(90, 216);
            this.txtMovieName.Name = "txtMovieName";
            this.txtMovieName.Size = new System.Drawing.Size(500, 20);
            this.txtMovieName.TabIndex = 5;
            // 
            // gbtnSelectTracks
            // 
            this.gbtnSelectTracks.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.gbtnSelectTracks.Location = new System.Drawing.Point(10, 250);
            this.gbtnSelectTracks.Name = "gbtnSelectTracks";
            this.gbtnSelectTracks.Size = new System.Drawing.Size(100, 30);
            this.gbtnSelectTracks.TabIndex = 6;
            this.gbtnSelectTracks.Text = "Select Tracks";
            this.gbtnSelectTracks.Click += new System.EventHandler(this.gbtnSelectTracks_Click);
            // 
            // gbtnArchive
            // 
            this.gbtnArchive.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.gbtnArchive.Location = new System.Drawing.Point(116, 250);
            this.gbtnArchive.Name = "gbtnArchive";
            this.gbtnArchive.Size = new System.Drawing.Size(100, 30);
            this.gbtnArchive.TabIndex = 7;
            this.gbtnArchive.Text = "Archive";
            this.gbtnArchive.Click += new System.EventHandler(this.gbtnArchive_Click);
            // 
            // gbtnRunBatch
            // 
            this.gbtnRunBatch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.gbtnRunBatch.Enabled = false;
            this.gbtnRunBatch.Location = new System.Drawing.Point(222, 250);
            this.gbtnRunBatch.Name = "gbtnRunBatch";
            this.gbtnRunBatch.Size = new System.Drawing.Size(120, 30);
            this.gbtnRunBatch.TabIndex = 8;
            this.gbtnRunBatch.Text = "Run Batch (0)";
            this.gbtnRunBatch.Click += new System.EventHandler(this.gbtnRunBatch_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ClientSize = new System.Drawing.Size(600, 290);
            this.Controls.Add(this.gbtnRunBatch);
            this.Controls.Add(this.gbtnArchive);
            this.Controls.Add(this.gbtnSelectTracks);
            this.Controls.Add(this.txtMovieName);
            this.Controls.Add(this.lblMovieName);
            this.Controls.Add(this.lbTitles);
            this.Controls.Add(this.lblStreamFolder);
            this.Controls.Add(this.gbtnOpenDisc);
            this.Controls.Add(this.panelTop);
            this.MinimumSize = new System.Drawing.Size(560, 280);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
