/*
 * Builds an eac3to command line from the track listing in AppGlobals.logList, and either starts
 * eac3to with it or hands it back to the caller. The constructor copies the matching log lines
 * into a checkable list. DetectTracks ticks tracks according to AppSettings and the default
 * languages. BuildCommandLine turns every checked line into a track number plus an output path
 * under the container folder, and ends the text with a -log option. Each check change rebuilds the
 * argument text through the ItemChecked handler. In automatic mode the form closes itself on load
 * when detection succeeds, and callers then read CommandLineArgs, LogFileName and VideoStreamName.
 */
using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

namespace AnotherEAC3toGUI
{
    /// <summary>
    /// Form to build and run the EAC3to command line
    /// </summary>
    public class FrmCommandLine : Form
    {
        #region Form designer
        private System.ComponentModel.IContainer components;
        private GlassButton gbtnRunCommand;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.RichTextBox rtextEAC3toPath;
        private System.Windows.Forms.Label lblEAC3toPath;
        private System.Windows.Forms.Label lblCommandLineArgs;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView lvStreamTracks;
        private System.Windows.Forms.ColumnHeader Track;
        private GlassButton gbtnAddBatch;
        public System.Windows.Forms.RichTextBox rtextCommandLineArgs;
        public System.Windows.Forms.CheckBox chkBoxDoNotRunMKVMerge;
        private System.Windows.Forms.CheckBox chkForceCaptions;
        /// <summary>
        /// Set only by the Add Batch button in manual mode, so the caller can tell a batch request
        /// from a plain close.
        /// </summary>
        public bool AddBatchPressed = false;
        /// <summary>
        /// Set by DetectTracks to the opposite of its result, so it is true exactly when no audio
        /// track could be picked automatically.
        /// </summary>
        public bool AddSubtitleInDefaultLanguage = false;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.chkForceCaptions = new System.Windows.Forms.CheckBox();
            this.rtextCommandLineArgs = new System.Windows.Forms.RichTextBox();
            this.rtextEAC3toPath = new System.Windows.Forms.RichTextBox();
            this.lblEAC3toPath = new System.Windows.Forms.Label();
            this.lblCommandLineArgs = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chkBoxDoNotRunMKVMerge = new System.Windows.Forms.CheckBox();
            this.lvStreamTracks = new System.Windows.Forms.ListView();
            this.Track = new System.Windows.Forms.ColumnHeader(1);
            this.gbtnRunCommand = new AnotherEAC3toGUI.GlassButton();
            this.gbtnAddBatch = new AnotherEAC3toGUI.GlassButton();
            this.tableLayoutPanel4.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel4.ColumnCount = 5;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.gbtnRunCommand, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.gbtnAddBatch, 3, 1);
            this.tableLayoutPanel4.Controls.Add(this.chkForceCaptions, 4, 1);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 432);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(497, 51);
            this.tableLayoutPanel4.TabIndex = 42;
            // 
            // chkForceCaptions
            // 
            this.chkForceCaptions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkForceCaptions.ForeColor = System.Drawing.Color.White;
            this.chkForceCaptions.Location = new System.Drawing.Point(380, 11);
            this.chkForceCaptions.Name = "chkForceCaptions";
            this.chkForceCaptions.Size = new System.Drawing.Size(117, 33);
            this.chkForceCaptions.TabIndex = 2;
            this.chkForceCaptions.Text = "Force Captions";
            this.chkForceCaptions.UseVisualStyleBackColor = true;
            this.chkForceCaptions.Visible = false;
            // 
            // rtextCommandLineArgs
            // 
            this.rtextCommandLineArgs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtextCommandLineArgs.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtextCommandLineArgs.Location = new System.Drawing.Point(0, 0);
            this.rtextCommandLineArgs.Name = "rtextCommandLineArgs";
            this.rtextCommandLineArgs.Size = new System.Drawing.Size(499, 157);
            this.rtextCommandLineArgs.TabIndex = 43;
            this.rtextCommandLineArgs.Text = "";
            // 
            // rtextEAC3toPath
            // 
            this.rtextEAC3toPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rtextEAC3toPath.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtextEAC3toPath.Location = new System.Drawing.Point(3, 25);
            this.rtextEAC3toPath.Multiline = false;
            this.rtextEAC3toPath.Name = "rtextEAC3toPath";
            this.rtextEAC3toPath.Size = new System.Drawing.Size(499, 23);
            this.rtextEAC3toPath.TabIndex = 44;
            this.rtextEAC3toPath.Text = "";
            // 
            // lblEAC3toPath
            // 
            this.lblEAC3toPath.AutoSize = true;
            this.lblEAC3toPath.ForeColor = System.Drawing.Color.White;
            this.lblEAC3toPath.Location = new System.Drawing.Point(10, 9);
            this.lblEAC3toPath.Name = "lblEAC3toPath";
            this.lblEAC3toPath.Size = new System.Drawing.Size(68, 13);
            this.lblEAC3toPath.TabIndex = 45;
            this.lblEAC3toPath.Text = "EAC3to Path";
            // 
            // lblCommandLineArgs
            // 
            this.lblCommandLineArgs.AutoSize = true;
            this.lblCommandLineArgs.ForeColor = System.Drawing.Color.White;
            this.lblCommandLineArgs.Location = new System.Drawing.Point(9, 62);
            this.lblCommandLineArgs.Name = "lblCommandLineArgs";
            this.lblCommandLineArgs.Size = new System.Drawing.Size(130, 13);
            this.lblCommandLineArgs.TabIndex = 46;
            this.lblCommandLineArgs.Text = "Command Line Arguments";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.splitContainer1.Location = new System.Drawing.Point(3, 78);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.rtextCommandLineArgs);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chkBoxDoNotRunMKVMerge);
            this.splitContainer1.Panel2.Controls.Add(this.lvStreamTracks);
            this.splitContainer1.Size = new System.Drawing.Size(499, 361);
            this.splitContainer1.SplitterDistance = 157;
            this.splitContainer1.TabIndex = 47;
            // 
            // chkBoxDoNotRunMKVMerge
            // 
            this.chkBoxDoNotRunMKVMerge.AutoSize = true;
            this.chkBoxDoNotRunMKVMerge.Checked = true;
            this.chkBoxDoNotRunMKVMerge.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxDoNotRunMKVMerge.ForeColor = System.Drawing.Color.White;
            this.chkBoxDoNotRunMKVMerge.Location = new System.Drawing.Point(27, 133);
            this.chkBoxDoNotRunMKVMerge.Name = "chkBoxDoNotRunMKVMerge";
            this.chkBoxDoNotRunMKVMerge.Size = new System.Drawing.Size(181, 17);
            this.chkBoxDoNotRunMKVMerge.TabIndex = 29;
            this.chkBoxDoNotRunMKVMerge.Text = "Do Not Run MKVMerge in Batch";
            this.chkBoxDoNotRunMKVMerge.UseVisualStyleBackColor = true;
            this.chkBoxDoNotRunMKVMerge.Visible = false;
            // 
            // lvStreamTracks
            // 
            this.lvStreamTracks.CheckBoxes = true;
            this.lvStreamTracks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Track});
            this.lvStreamTracks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvStreamTracks.FullRowSelect = true;
            this.lvStreamTracks.Location = new System.Drawing.Point(0, 0);
            this.lvStreamTracks.MultiSelect = false;
            this.lvStreamTracks.Name = "lvStreamTracks";
            this.lvStreamTracks.ShowItemToolTips = true;
            this.lvStreamTracks.Size = new System.Drawing.Size(499, 200);
            this.lvStreamTracks.TabIndex = 28;
            this.lvStreamTracks.UseCompatibleStateImageBehavior = false;
            this.lvStreamTracks.View = System.Windows.Forms.View.Details;
            this.lvStreamTracks.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvStreamTracks_ItemChecked);
            this.lvStreamTracks.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvStreamTracks_ItemCheck);
            // 
            // Track
            // 
            this.Track.Text = "Track";
            this.Track.Width = 700;
            // 
            // gbtnRunCommand
            // 
            this.gbtnRunCommand.Location = new System.Drawing.Point(136, 11);
            this.gbtnRunCommand.Name = "gbtnRunCommand";
            this.gbtnRunCommand.Size = new System.Drawing.Size(90, 33);
            this.gbtnRunCommand.TabIndex = 1;
            this.gbtnRunCommand.Text = "Run Command";
            this.gbtnRunCommand.Click += new System.EventHandler(this.gbtnRunCommand_Click);
            // 
            // gbtnAddBatch
            // 
            this.gbtnAddBatch.Location = new System.Drawing.Point(248, 11);
            this.gbtnAddBatch.Name = "gbtnAddBatch";
            this.gbtnAddBatch.Size = new System.Drawing.Size(93, 33);
            this.gbtnAddBatch.TabIndex = 1;
            this.gbtnAddBatch.Text = "Add Batch";
            this.gbtnAddBatch.Click += new System.EventHandler(this.gbtnAddBatch_Click);
            // 
            // FrmCommandLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(64,64,64);
            this.ClientSize = new System.Drawing.Size(503, 483);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.lblCommandLineArgs);
            this.Controls.Add(this.lblEAC3toPath);
            this.Controls.Add(this.rtextEAC3toPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmCommandLine";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EAC3To Command Line";
            this.Load += new System.EventHandler(this.FrmCommandLine_Load);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Full path of the output container. BuildCommandLine splits it into a folder and a file
        /// name to derive every output path, and returns an empty command when it is null.
        /// </summary>
        protected string m_outputFile;
        protected string m_selectedTrackList;
        protected string m_streamsFolder;
        /// <summary>
        /// Starts equal to the hide argument but is cleared when detection fails. The form then
        /// stays open for manual selection while m_runAutomatic keeps the automatic behaviour.
        /// </summary>
        protected bool m_hide;
        protected bool m_runAutomatic;
        /// <summary>
        /// Both of these are filled in by BuildCommandLine, so they reflect the last build, that
        /// is, the last check change.
        /// </summary>
        public string LogFileName = String.Empty;
        public string VideoStreamName = String.Empty;
        #endregion
        #region Class Constructor
        /// <summary>
        /// Class constructor
        /// </summary>
        public FrmCommandLine(string streamsFolder, string selectedTrackList, string outputFile, bool hide)
        {
            // Controls must exist before the list below is filled and before DetectTracks and
            // BuildCommandLine read them.
            this.InitializeComponent();

            m_outputFile = outputFile;
            m_selectedTrackList = selectedTrackList;
            m_streamsFolder = streamsFolder;
            m_hide = hide;
            m_runAutomatic = hide;
            AppSettings settings = new AppSettings();
            // The path is shown with surrounding quotes, which are stripped again where the
            // program is started.
            rtextEAC3toPath.Text = '"' + settings.EAC3toPath + '"';

            // Scans the captured eac3to output once. A dashed separator line makes the following
            // line the column caption, and track-like lines become checkable items in log order,
            // which later steps rely on when they look at neighbouring items.
            for (int i = 0; i < AppGlobals.logList.Count; i++)
            {
                if (AppGlobals.logList[i].Contains("----------"))
                {
                    lvStreamTracks.Columns[0].Text = AppGlobals.logList[i + 1];
                }

                // Keeps lines with ':' second or third (e.g. "1:" or "12:"), or indented lines that
                // start with a space. Each Substring is taken only where the line is long enough.
                if (AppGlobals.logList[i].Length > 0 &&
                (AppGlobals.logList[i].Length > 1 && AppGlobals.logList[i].Substring(1, 1) == ":" ||
                AppGlobals.logList[i].Length > 2 && AppGlobals.logList[i].Substring(2, 1) == ":" ||
                AppGlobals.logList[i].Substring(0, 1) == " "))
                {
                    lvStreamTracks.Items.Add(AppGlobals.logList[i]);
                }
            }
            // Detection runs after the list is filled, because it only checks items that already
            // exist.
            if (DetectTracks() == false)
            {
                System.Windows.Forms.MessageBox.Show("Unable to detect audio track in default language, please manually select!", AppGlobals.AppName,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                // With no audio track picked, the user must select one. The ItemChecked handler
                // re-enables the button on the next valid check change.
                gbtnRunCommand.Enabled = false;
                if (m_runAutomatic == true)
                {
                    // The force-captions box is only shown, pre-checked, when automatic mode could
                    // not find an audio track.
                    chkForceCaptions.Visible = true;
                    chkForceCaptions.Checked = true;
                }
                m_hide = false;
            }
            if (m_runAutomatic == true)
            {
                // In automatic mode the buttons act as a plain confirm and cancel, and the control
                // box is hidden so the dialog can only be left through them.
                gbtnRunCommand.Text = "Ok";
                gbtnAddBatch.Text = "Cancel";
                this.ControlBox = false;
            }
            // Builds the first command text from whatever DetectTracks checked.
            rtextCommandLineArgs.Text = BuildCommandLine();
        }
        #endregion
        #region Auto-detect language and build new container
        /// <summary>
        /// Automatically select tracks as per settings
        /// </summary>
        private bool DetectTracks()
        {
            AppSettings settings = new AppSettings();
            // True for the FLAC, HDCore and AAC settings, where the lossless DTS Master, TrueHD or
            // RAW/PCM track itself is picked. Other settings look for a core or embedded
            // sub-track, or for an AC3 or DTS-ES track.
            bool noTrueHDOrDTSMaster = settings.AudioType == AudioOptions.FLAC | settings.AudioType == AudioOptions.HDCore | settings.AudioType == AudioOptions.AAC;
            // Guards every audio pick so that only the first matching track is selected across all
            // items and languages.
            bool detected = false;


            for (int i = 0; i < lvStreamTracks.Items.Count; i++)
            {
                // Chapters and 1080p video lines are checked whatever the audio settings.
                if (lvStreamTracks.Items[i].Text.Contains("Chapters"))
                {
                    lvStreamTracks.Items[i].Checked = true;
                }

                if (lvStreamTracks.Items[i].Text.Contains("1080p"))
                {
                    lvStreamTracks.Items[i].Checked = true;
                }

                //Scan other languages
                for (int j = 0; j < AppGlobals.DefaultLanguage.GetLength(0); j++)
                {
                    // Runs the audio tests once per default language, so a track in any listed
                    // language can be picked, but only the first match wins because of the
                    // detected flag.
                    if (noTrueHDOrDTSMaster == true)
                    {
                        if ((lvStreamTracks.Items[i].Text.Contains("DTS Master") && lvStreamTracks.Items[i].Text.Contains(AppGlobals.DefaultLanguage[j]) && detected == false))
                        {
                            lvStreamTracks.Items[i].Checked = true;
                            detected = true;
                        }
                        else if ((lvStreamTracks.Items[i].Text.Contains("TrueHD") && lvStreamTracks.Items[i].Text.Contains(AppGlobals.DefaultLanguage[j]) && detected == false))
                        {
                            lvStreamTracks.Items[i].Checked = true;
                            detected = true;
                        }
                        else if ((lvStreamTracks.Items[i].Text.Contains("RAW/PCM") && lvStreamTracks.Items[i].Text.Contains(AppGlobals.DefaultLanguage[j]) && detected == false))
                        {
                            lvStreamTracks.Items[i].Checked = true;
                            detected = true;
                        }
                    }
                    else
                    {
                        //Scan for core first
                        if ((lvStreamTracks.Items[i].Text.Contains("(core:") && lvStreamTracks.Items[i - 1].Text.Contains("DTS Master")) && detected == false)
                        {
                            lvStreamTracks.Items[i - 1].Checked = true;
                            lvStreamTracks.Items[i].Checked = true;
                            detected = true;
                        }

                        if ((lvStreamTracks.Items[i].Text.Contains("(embedded") && lvStreamTracks.Items[i - 1].Text.Contains("TrueHD")
                            && lvStreamTracks.Items[i - 1].Checked == true))
                        {
                            lvStreamTracks.Items[i - 1].Checked = true;
                            lvStreamTracks.Items[i].Checked = true;
                            detected = true;
                        }
                        // Within one AC3 line, 7.1 is tested before 5.1, and the second test is
                        // skipped once the first has matched.
                        if (lvStreamTracks.Items[i].Text.Contains("AC3") && lvStreamTracks.Items[i].Text.Contains(AppGlobals.DefaultLanguage[j]) && detected == false)
                        {
                            if (lvStreamTracks.Items[i].Text.Contains("7.1 channels"))
                            {
                                lvStreamTracks.Items[i].Checked = true;
                                detected = true;
                            }
                            if (lvStreamTracks.Items[i].Text.Contains("5.1 channels") && detected == false)
                            {
                                lvStreamTracks.Items[i].Checked = true;
                                detected = true;
                            }
                        }
                        if (lvStreamTracks.Items[i].Text.Contains("DTS-ES") && lvStreamTracks.Items[i].Text.Contains(AppGlobals.DefaultLanguage[j]) && detected == false)
                        {
                            if (lvStreamTracks.Items[i].Text.Contains("7.1 channels") && detected == false)
                            {
                                lvStreamTracks.Items[i].Checked = true;
                                detected = true;
                            }
                            if (lvStreamTracks.Items[i].Text.Contains("5.1 channels") && detected == false)
                            {
                                lvStreamTracks.Items[i].Checked = true;
                                detected = true;
                            }
                        }
                    }
                }
                // Subtitles are checked only for the first default language, and this is
                // independent of the audio pick.
                if (lvStreamTracks.Items[i].Text.Contains("Subtitle") && lvStreamTracks.Items[i].Text.Contains(AppGlobals.DefaultLanguage[0]))
                {
                    lvStreamTracks.Items[i].Checked = true;
                }
            }

            // Fallback when the main scan found nothing in a lossless mode: the first AC3 5.1 or
            // 7.1 track in the first default language is taken, skipping any line that mentions
            // TrueHD.
            if (detected == false)
            {
                //We may have a TrueHD or DTS-HD but nothing else we can work with
                if (noTrueHDOrDTSMaster == true)
                {
                    for (int i = 0; i < lvStreamTracks.Items.Count; i++)
                    {
                        if (lvStreamTracks.Items[i].Text.Contains("AC3") && lvStreamTracks.Items[i].Text.Contains(AppGlobals.DefaultLanguage[0]) && detected == false)
                        {
                            if (lvStreamTracks.Items[i].Text.Contains("5.1 channels") && !lvStreamTracks.Items[i].Text.Contains("TrueHD"))
                            {
                                lvStreamTracks.Items[i].Checked = true;
                                detected = true;
                            }
                            if (lvStreamTracks.Items[i].Text.Contains("7.1 channels") && !lvStreamTracks.Items[i].Text.Contains("TrueHD"))
                            {
                                lvStreamTracks.Items[i].Checked = true;
                                detected = true;
                            }
                        }
                    }
                }
            }
            //Detection has failed see if we find a subtitle track in default language
            AddSubtitleInDefaultLanguage = detected == false;
            return detected;
        }

        /// <summary>
        /// Rebuilds the whole argument string from the checked items in list order. Each checked
        /// line adds "N:" and a quoted output path, and the result ends with a -log option naming
        /// LogFileName.
        /// </summary>
        private string BuildCommandLine()
        {            
            if (m_outputFile == null)
            {
                return String.Empty;
            }
            // Example: "C:\Movies\Film.mkv" gives containerName "Film.mkv" and containerFolder
            // "C:\Movies", unless a separate work path is configured.
            string[] folders = m_outputFile.Split('\\');
            AppSettings settings = new AppSettings();

            bool noTrueHDOrDTSMaster = settings.AudioType == AudioOptions.FLAC | settings.AudioType == AudioOptions.HDCore | settings.AudioType == AudioOptions.AAC;
            string containerName = folders[folders.GetUpperBound(0)];
            string containerFolder = settings.WorkFileLocationDifferent ? settings.WorkPath : m_outputFile.Replace("\\" + containerName, String.Empty);
            // Drops only the extension, so "Film.2010.mkv" gives "Film.2010".
            string containerNameNoExt = Path.GetFileNameWithoutExtension(containerName);
          // The quoted source folder and the caller's selected-track text come first, and each
          // checked track is appended after them.
          string strTrackList = '"' + m_streamsFolder + '"' + " " + m_selectedTrackList;
          // Holds the index of the parent line for the last core or embedded item handled.
          int indexOfCoreMasterTrack = -1;

            foreach (ListViewItem arrItem in lvStreamTracks.Items)
            {
              if (arrItem.Checked == true)
              {
                // Example: "3: AC3, English" gives "3". An indented line without a colon gives "".
                string strTrackNumber = arrItem.Text.Substring(0, Math.Max(arrItem.Text.IndexOf(':'), 0));
                // Indented lines carry no track number of their own, so only non-indented lines
                // add their "N:" prefix. Example: "3: AC3, English" appends " 3:".
                if (arrItem.Text.Substring(0, 1) != " ")
                {
                  strTrackList += " " + arrItem.Text.Substring(0, arrItem.Text.IndexOf(':') + 1);
                }

                // The branches are tested in this order, so a line is routed by the first keyword
                // it contains. Chapters and video come before any audio or subtitle test.
                if (arrItem.Text.Contains("Chapters"))
                {
                  strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + AppGlobals.chapterSuffix + '"';
                }
                else if (arrItem.Text.Contains("1080p"))
                {
                  VideoStreamName = CreateOutputVideoStreamName(containerFolder + '\\' + containerNameNoExt + " 1080p", arrItem.Text);
                  strTrackList = strTrackList + ' ' + '"' + VideoStreamName + '"';
                }
                else if (arrItem.Text.Contains("480p"))
                {
                  VideoStreamName = CreateOutputVideoStreamName(containerFolder + '\\' + containerNameNoExt + " 480p", arrItem.Text);
                  strTrackList = strTrackList + ' ' + '"' + VideoStreamName + '"';
                }
                else if (arrItem.Text.Contains("DTS Master") && arrItem.Text.Contains(AppGlobals.DefaultLanguage[0]))
                {
                  // With FLAC or Core, the DTS Master line gets the FLAC suffix. With Core, the
                  // "(core" branch later rewrites "Master.flac" to "Core.dts".
                  if (settings.AudioType == AudioOptions.FLAC | settings.AudioType == AudioOptions.Core)
                  {
                    strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.DTSMasterFlacSuffix + '"';
                  }
                  if (settings.AudioType == AudioOptions.HDCore)
                  {
                    strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.DTSMasterSuffix + '"';
                  }
                  if (settings.AudioType == AudioOptions.AAC)
                  {
                    strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.DTSMasterAACSuffix + '"';
                  }
                  if (settings.AudioType == AudioOptions.FLACwithCore)
                  {
                    strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.DTSMasterFlacSuffix + '"';
                    // FLACwithCore adds a second output for the same track number, using the DTS
                    // core suffix, next to the FLAC file.
                    strTrackList = strTrackList + ' ' + strTrackNumber + ": " + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.DTSCoreSuffix + '"';
                  }
                }
                else if (arrItem.Text.Contains("(core"))
                {
                  // The parent master track is the item just above the core line and is forced
                  // checked. If it was not, the command is built again with it.
                  indexOfCoreMasterTrack = arrItem.Index - 1;
                  if (!lvStreamTracks.Items[indexOfCoreMasterTrack].Checked)
                  {
                    lvStreamTracks.Items[indexOfCoreMasterTrack].Checked = true;
                    // The recursive call starts over, so the master line's output path is already
                    // in the string before this core line is handled again.
                    return BuildCommandLine();
                  }
                    // Unless both files are wanted, the master's "Master.flac" output name already
                    // in the string is renamed to "Core.dts", and the -core option follows.
                    if (settings.AudioType != AudioOptions.FLACwithCore)
                    {
                        strTrackList = strTrackList.Replace("Master.flac", "Core.dts");
                    }
                  strTrackList = strTrackList + " -core";
                }
                else if (arrItem.Text.Contains("TrueHD") && arrItem.Text.Contains(AppGlobals.DefaultLanguage[0]))
                {
                  if (settings.AudioType == AudioOptions.FLAC | settings.AudioType == AudioOptions.Core)
                  {
                    strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.TrueHDFlacSuffix + '"';
                  }
                  if (settings.AudioType == AudioOptions.HDCore)
                  {
                    strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.TrueHDSuffix + '"';
                  }
                  if (settings.AudioType == AudioOptions.AAC)
                  {
                    strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.TrueHDAACSuffix + '"';
                  }
                  if (settings.AudioType == AudioOptions.FLACwithCore)
                  {
                    strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.TrueHDFlacSuffix + '"';
                    // For FLACwithCore, a TrueHD track also gets an output path with the embedded
                    // AC3 suffix next to its FLAC output.
                    strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.EmbeddedAC3Suffix + '"';
                  }
                }
                else if (arrItem.Text.Contains("(embedded"))
                {
                    indexOfCoreMasterTrack = arrItem.Index - 1;
                  // Same rule as for a core line: the TrueHD line above is forced checked and the
                  // command is rebuilt before this line is handled.
                  if (!lvStreamTracks.Items[indexOfCoreMasterTrack].Checked)
                  {
                    lvStreamTracks.Items[indexOfCoreMasterTrack].Checked = true;
                    return BuildCommandLine();
                  }
                    // Outside FLACwithCore, the TrueHD output name "TrueHD.flac" is rewritten to
                    // "AC3.ac3".
                    if (settings.AudioType != AudioOptions.FLACwithCore)
                    {
                        strTrackList = strTrackList.Replace("TrueHD.flac", "AC3.ac3");
                    }
                }
                else if (arrItem.Text.Contains("RAW/PCM") && arrItem.Text.Contains(AppGlobals.DefaultLanguage[0]))
                {
                  if (settings.AudioType == AudioOptions.FLAC)
                  {
                    strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.RAWPCMFlacSuffix + '"';
                  }
                  if (settings.AudioType == AudioOptions.HDCore)
                  {
                    strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.RAWPCMSuffix + '"';
                  }
                  if (settings.AudioType == AudioOptions.AAC)
                  {
                    strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.RAWPCMAACSuffix + '"';
                  }
                }
                else if (arrItem.Text.Contains("DTS-ES") && arrItem.Text.Contains(AppGlobals.DefaultLanguage[0]))
                {
                  strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.DTSESSuffix + '"';
                }
                else if (arrItem.Text.Contains("Subtitle") && arrItem.Text.Contains(AppGlobals.DefaultLanguage[0]))
                {
                  // Subtitles in the first default language are named with that language and the
                  // SUP suffix.
                  strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + " " + AppGlobals.DefaultLanguage[0] + AppGlobals.SUPSubtitleSuffix + '"';
                }
                else if (arrItem.Text.Contains("Subtitle") && !arrItem.Text.Contains(AppGlobals.DefaultLanguage[0]))
                {
                  // The language part is everything after ": ", with commas removed. Example: "5:
                  // Subtitle (PGS), French" gives "Subtitle (PGS) French".
                  string strLanguage = arrItem.Text.Substring(arrItem.Text.IndexOf(":") + 2);
                  strLanguage = strLanguage.Replace(",", String.Empty);
                  strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + " " + strLanguage + ".sup" + '"';
                }
                else if (!arrItem.Text.Contains("(core") && !arrItem.Text.Contains("(embedded"))
                {
                  string trackSuffix = String.Empty;
                  // With more than one colon, the text between the first ": " and the last colon
                  // is used. Example: "2: AC3, 5.1 channels, 640kbps, dialnorm: -27dB" gives "AC3
                  // 5_1 channels 640kbps dialnorm" after the commas are removed and dots are
                  // replaced.
                  if (arrItem.Text.IndexOf(':') != arrItem.Text.LastIndexOf(':'))
                  {
                    trackSuffix = arrItem.Text.Substring(arrItem.Text.IndexOf(":") + 2, arrItem.Text.LastIndexOf(":") - (arrItem.Text.IndexOf(":") + 2));
                  }
                  else
                  {
                    trackSuffix = arrItem.Text.Substring(arrItem.Text.IndexOf(":") + 2);
                  }
                  trackSuffix = trackSuffix.Replace(",", String.Empty);
                    trackSuffix = trackSuffix.Replace(".", "_");
                  // In the lossless modes a DTS Master or TrueHD line still gets the mode's
                  // suffix. Every other line is written out as "<name> - N <description>.ac3".
                  if (trackSuffix.Contains("DTS Master") && noTrueHDOrDTSMaster != false)
                  {
                    if (settings.AudioType == AudioOptions.FLAC)
                    {
                      strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.DTSMasterFlacSuffix + '"';
                    }
                    if (settings.AudioType == AudioOptions.HDCore)
                    {
                      strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.DTSMasterSuffix + '"';
                    }
                    if (settings.AudioType == AudioOptions.AAC)
                    {
                      strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.DTSMasterAACSuffix + '"';
                    }
                  }
                  else if (trackSuffix.Contains("TrueHD") && noTrueHDOrDTSMaster != false)
                  {
                    if (settings.AudioType == AudioOptions.FLAC)
                    {
                      strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.TrueHDFlacSuffix + '"';
                    }
                    if (settings.AudioType == AudioOptions.HDCore)
                    {
                      strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.TrueHDSuffix + '"';
                    }
                    if (settings.AudioType == AudioOptions.AAC)
                    {
                      strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + AppGlobals.TrueHDAACSuffix + '"';
                    }
                  }
                  else
                  {
                    strTrackList = strTrackList + ' ' + '"' + containerFolder + '\\' + containerNameNoExt + " - " + strTrackNumber + " " + trackSuffix.Trim() + ".ac3" + '"';
                  }

                }
              }
            }

            // The log file sits next to the other outputs. Callers read it through LogFileName.
            LogFileName = containerFolder + '\\' + containerNameNoExt + AppGlobals.LogSuffix;
            strTrackList = strTrackList + " -log=" + '"' + LogFileName + '"';
            return strTrackList;
        }
        #endregion
        #region Helpers
        /// <summary>
        /// Create output name for video stream
        /// </summary>
        private string CreateOutputVideoStreamName(string outputVideoStream, string trackName)
        {
            // The codec is found by substring, tested in the order h264, VC-1, MPEG2. Anything
            // else gets ".mkv". Example: base "C:\Movies\Film 1080p" with a VC-1 track gives that
            // base plus VC1File.
            if (trackName.Contains("h264"))
            {
                return outputVideoStream + AppGlobals.h264File;
            }
            else if (trackName.Contains("VC-1"))
            {
                return outputVideoStream + AppGlobals.VC1File;
            }
            else if (trackName.Contains("MPEG2"))
            {
                return outputVideoStream + AppGlobals.MPEG2File;
            }
            else
            {
                return outputVideoStream + ".mkv";
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Get the command line args we are going to run eac3to with
        /// </summary>
        public string CommandLineArgs
        {
            // Returns the text box contents, so any edits the user typed after the last rebuild
            // are included.
            get { return rtextCommandLineArgs.Text; }
        }
        #endregion
        #region Event Handlers
        private void gbtnRunCommand_Click(object sender, EventArgs e)
        {
            // In manual mode eac3to is started directly, using the path with its display quotes
            // trimmed and the streams folder as the working directory. The process is not waited
            // for: Close only releases this handle. In automatic mode the caller runs the command.
            if (m_runAutomatic == false)
            {
                Process cmd = new Process();
                ProcessStartInfo info = new ProcessStartInfo(rtextEAC3toPath.Text.Trim('"'), rtextCommandLineArgs.Text);
                info.WindowStyle = ProcessWindowStyle.Normal;
                info.WorkingDirectory = m_streamsFolder;
                cmd.StartInfo = info;
                cmd.Start();
                cmd.Close();
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Runs after each check change, including ones made in code. In automatic mode more than
        /// one checked audio track disables Run. The warning appears only once the dialog is
        /// visible for manual selection, and the command text is rebuilt in every case.
        /// </summary>
        private void lvStreamTracks_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (CountAudioTracks() > 1 && m_runAutomatic)
            {
                //For automatic remuxing we want to make sure we only show one audio track, once the
                //dialog is shown for manual selection
                if (m_hide == false)
                {
                    System.Windows.Forms.MessageBox.Show("For automatic remuxing, only select one audio track!", AppGlobals.AppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    gbtnRunCommand.Enabled = false;
                }
            }
            else
            {
                gbtnRunCommand.Enabled = true;
            }
            rtextCommandLineArgs.Text = BuildCommandLine();
        }

        private void FrmCommandLine_Load(object sender, EventArgs e)
        {
            // When automatic detection succeeded, m_hide is still true and the dialog closes
            // before it is shown, reporting OK.
            if (m_hide == true)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        private void gbtnAddBatch_Click(object sender, EventArgs e)
        {
          // Manual mode flags a batch request. Automatic mode treats this button as Cancel.
          if (m_runAutomatic == false)
          {
            AddBatchPressed = true;
          }
          else
          {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
          }
          this.Close();
        }

        /// <summary>
        /// Runs before the check state changes. Unchecking a DTS Master or TrueHD line also
        /// unchecks the "(core:" or "(embedded" line right below it, which cannot be used without
        /// its parent. The end-of-list test keeps the next-item lookup in range.
        /// </summary>
        private void lvStreamTracks_ItemCheck(object sender, ItemCheckEventArgs e)
        {
          ListViewItem theItem = lvStreamTracks.Items[e.Index];
          if (theItem.Text.Contains("DTS Master") && e.Index != lvStreamTracks.Items.Count - 1 && lvStreamTracks.Items[e.Index + 1].Text.Contains("(core:"))
          {
            if (e.NewValue == CheckState.Unchecked)
            {
              lvStreamTracks.Items[e.Index + 1].Checked = false;
            }
          }
          if (theItem.Text.Contains("TrueHD") && e.Index != lvStreamTracks.Items.Count - 1 && lvStreamTracks.Items[e.Index + 1].Text.Contains("(embedded"))
          {
            if (e.NewValue == CheckState.Unchecked)
            {
              lvStreamTracks.Items[e.Index + 1].Checked = false;
            }
          }
        }

        #region Properties
        /// <summary>
        /// Force the captions checkbox?
        /// </summary>
        public bool ForceCaptions
        {
          // Reflects the box that the constructor shows and checks only when automatic detection
          // fails.
          get { return chkForceCaptions.Checked; }
        }
        #endregion
      #endregion
      #region Helpers
      /// <summary>
      /// Checks to see how many audio tracks we have selected
      /// </summary>
      /// <returns>Number of audio tracks chosen</returns>
      private int CountAudioTracks()
        {
            int iTotalAudioTracks = 0;
            foreach (ListViewItem arrItem in lvStreamTracks.Items)
            {
                // Because | binds tighter than &&, the test reads: checked, and (TrueHD, DTS or
                // AC3), and (not "(embedded" or "(core"). So an embedded line is not counted,
                // while a "(core" line that names DTS is counted.
                if (arrItem.Checked == true && (arrItem.Text.Contains("TrueHD") | arrItem.Text.Contains("DTS") | arrItem.Text.Contains("AC3") && !arrItem.Text.Contains("(embedded") | arrItem.Text.Contains("(core")))
                {
                    iTotalAudioTracks++;
                }
             
            }
            return iTotalAudioTracks;
        }
        #endregion
    }
}
