/*
 * Modal dialog for advanced settings. The constructor fills the controls from a new AppSettings
 * instance and from AppGlobals. The checkbox enables or disables the work-folder text box and
 * browse button. Browsing fills the text box from a folder picker. FormClosing keeps the dialog
 * open when OK is chosen with a separate work folder that does not exist. The setting controls are
 * public and the OK handler is empty, so nothing in this class writes the chosen values back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Diagnostics;

namespace AnotherEAC3toGUI
{
    /// <summary>
    /// Advanced Options.  
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class FrmAdvancedOptions : Form
    {

        private IContainer components;
        private GlassButton btnCancel;
        private GlassButton btnOK;
        public CheckBox chkBxUseOtherLocationForWorkFiles;
        private GroupBox gbWorkFileLocation;
        public TextBox txtWorkFolder;
        private GlassButton gbtnBrowseWorkFolder;
        private Label lblIfSubtitle;
        private Label lblCaptionFileSizeQuestion;
        public NumericUpDown numUDCaptionSizeDivider;
        public CheckBox chkBxKillPowerDVD;
        public CheckBox chkBxAskDefaultFolder;
        private Label lblThreadPriority;
        public ComboBox cbThreadPriority;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkBxUseOtherLocationForWorkFiles = new System.Windows.Forms.CheckBox();
            this.gbWorkFileLocation = new System.Windows.Forms.GroupBox();
            this.txtWorkFolder = new System.Windows.Forms.TextBox();
            this.gbtnBrowseWorkFolder = new AnotherEAC3toGUI.GlassButton();
            this.numUDCaptionSizeDivider = new System.Windows.Forms.NumericUpDown();
            this.lblIfSubtitle = new System.Windows.Forms.Label();
            this.lblCaptionFileSizeQuestion = new System.Windows.Forms.Label();
            this.chkBxKillPowerDVD = new System.Windows.Forms.CheckBox();
            this.chkBxAskDefaultFolder = new System.Windows.Forms.CheckBox();
            this.cbThreadPriority = new System.Windows.Forms.ComboBox();
            this.lblThreadPriority = new System.Windows.Forms.Label();
            this.btnCancel = new AnotherEAC3toGUI.GlassButton();
            this.btnOK = new AnotherEAC3toGUI.GlassButton();
            this.gbWorkFileLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDCaptionSizeDivider)).BeginInit();
            this.SuspendLayout();
            // 
            // chkBxUseOtherLocationForWorkFiles
            // 
            this.chkBxUseOtherLocationForWorkFiles.AutoSize = true;
            this.chkBxUseOtherLocationForWorkFiles.ForeColor = System.Drawing.Color.White;
            this.chkBxUseOtherLocationForWorkFiles.Location = new System.Drawing.Point(127, 16);
            this.chkBxUseOtherLocationForWorkFiles.Name = "chkBxUseOtherLocationForWorkFiles";
            this.chkBxUseOtherLocationForWorkFiles.Size = new System.Drawing.Size(225, 17);
            this.chkBxUseOtherLocationForWorkFiles.TabIndex = 43;
            this.chkBxUseOtherLocationForWorkFiles.Text = "Work file location different than output file.";
            this.chkBxUseOtherLocationForWorkFiles.UseVisualStyleBackColor = true;
            this.chkBxUseOtherLocationForWorkFiles.CheckedChanged += new System.EventHandler(this.chkBxUseOtherLocationForWorkFiles_CheckedChanged);
            // 
            // gbWorkFileLocation
            // 
            this.gbWorkFileLocation.Controls.Add(this.txtWorkFolder);
            this.gbWorkFileLocation.Controls.Add(this.gbtnBrowseWorkFolder);
            this.gbWorkFileLocation.ForeColor = System.Drawing.Color.White;
            this.gbWorkFileLocation.Location = new System.Drawing.Point(12, 36);
            this.gbWorkFileLocation.Name = "gbWorkFileLocation";
            this.gbWorkFileLocation.Size = new System.Drawing.Size(463, 43);
            this.gbWorkFileLocation.TabIndex = 44;
            this.gbWorkFileLocation.TabStop = false;
            this.gbWorkFileLocation.Text = "Work file location";
            // 
            // txtWorkFolder
            // 
            this.txtWorkFolder.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtWorkFolder.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtWorkFolder.Enabled = false;
            this.txtWorkFolder.Location = new System.Drawing.Point(9, 16);
            this.txtWorkFolder.Name = "txtWorkFolder";
            this.txtWorkFolder.Size = new System.Drawing.Size(377, 20);
            this.txtWorkFolder.TabIndex = 1;
            // 
            // gbtnBrowseWorkFolder
            // 
            this.gbtnBrowseWorkFolder.Enabled = false;
            this.gbtnBrowseWorkFolder.Location = new System.Drawing.Point(392, 14);
            this.gbtnBrowseWorkFolder.Name = "gbtnBrowseWorkFolder";
            this.gbtnBrowseWorkFolder.Size = new System.Drawing.Size(57, 23);
            this.gbtnBrowseWorkFolder.TabIndex = 2;
            this.gbtnBrowseWorkFolder.Text = "Browse";
            this.gbtnBrowseWorkFolder.Click += new System.EventHandler(this.gbtnBrowseWorkFolder_Click);
            // 
            // numUDCaptionSizeDivider
            // 
            this.numUDCaptionSizeDivider.Location = new System.Drawing.Point(94, 92);
            this.numUDCaptionSizeDivider.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUDCaptionSizeDivider.Name = "numUDCaptionSizeDivider";
            this.numUDCaptionSizeDivider.Size = new System.Drawing.Size(48, 20);
            this.numUDCaptionSizeDivider.TabIndex = 45;
            this.numUDCaptionSizeDivider.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblIfSubtitle
            // 
            this.lblIfSubtitle.AutoSize = true;
            this.lblIfSubtitle.ForeColor = System.Drawing.Color.White;
            this.lblIfSubtitle.Location = new System.Drawing.Point(12, 94);
            this.lblIfSubtitle.Name = "lblIfSubtitle";
            this.lblIfSubtitle.Size = new System.Drawing.Size(80, 13);
            this.lblIfSubtitle.TabIndex = 46;
            this.lblIfSubtitle.Text = "If caption file is ";
            // 
            // lblCaptionFileSizeQuestion
            // 
            this.lblCaptionFileSizeQuestion.AutoSize = true;
            this.lblCaptionFileSizeQuestion.ForeColor = System.Drawing.Color.White;
            this.lblCaptionFileSizeQuestion.Location = new System.Drawing.Point(148, 94);
            this.lblCaptionFileSizeQuestion.Name = "lblCaptionFileSizeQuestion";
            this.lblCaptionFileSizeQuestion.Size = new System.Drawing.Size(335, 13);
            this.lblCaptionFileSizeQuestion.TabIndex = 47;
            this.lblCaptionFileSizeQuestion.Text = "times smaller than other caption files, assume it is a forced caption file.";
            // 
            // chkBxKillPowerDVD
            // 
            this.chkBxKillPowerDVD.AutoSize = true;
            this.chkBxKillPowerDVD.ForeColor = System.Drawing.Color.White;
            this.chkBxKillPowerDVD.Location = new System.Drawing.Point(160, 157);
            this.chkBxKillPowerDVD.Name = "chkBxKillPowerDVD";
            this.chkBxKillPowerDVD.Size = new System.Drawing.Size(168, 17);
            this.chkBxKillPowerDVD.TabIndex = 48;
            this.chkBxKillPowerDVD.Text = "Kill PowerDVD when analizing";
            this.chkBxKillPowerDVD.UseVisualStyleBackColor = true;
            // 
            // chkBxAskDefaultFolder
            // 
            this.chkBxAskDefaultFolder.AutoSize = true;
            this.chkBxAskDefaultFolder.ForeColor = System.Drawing.Color.White;
            this.chkBxAskDefaultFolder.Location = new System.Drawing.Point(109, 134);
            this.chkBxAskDefaultFolder.Name = "chkBxAskDefaultFolder";
            this.chkBxAskDefaultFolder.Size = new System.Drawing.Size(289, 17);
            this.chkBxAskDefaultFolder.TabIndex = 49;
            this.chkBxAskDefaultFolder.Text = "Ask to set as default folder when changing output folder";
            this.chkBxAskDefaultFolder.UseVisualStyleBackColor = true;
            // 
            // cbThreadPriority
            // 
            this.cbThreadPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThreadPriority.FormattingEnabled = true;
            this.cbThreadPriority.Location = new System.Drawing.Point(231, 180);
            this.cbThreadPriority.Name = "cbThreadPriority";
            this.cbThreadPriority.Size = new System.Drawing.Size(121, 21);
            this.cbThreadPriority.TabIndex = 50;
            // 
            // lblThreadPriority
            // 
            this.lblThreadPriority.AutoSize = true;
            this.lblThreadPriority.ForeColor = System.Drawing.Color.White;
            this.lblThreadPriority.Location = new System.Drawing.Point(54, 184);
            this.lblThreadPriority.Name = "lblThreadPriority";
            this.lblThreadPriority.Size = new System.Drawing.Size(172, 13);
            this.lblThreadPriority.TabIndex = 51;
            this.lblThreadPriority.Text = "EAC3to/MKVMerge Thread Priority";
            this.lblThreadPriority.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(260, 224);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 27);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(160, 224);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(78, 27);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Ok";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmAdvancedOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(499, 265);
            this.Controls.Add(this.lblThreadPriority);
            this.Controls.Add(this.cbThreadPriority);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkBxAskDefaultFolder);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkBxKillPowerDVD);
            this.Controls.Add(this.lblCaptionFileSizeQuestion);
            this.Controls.Add(this.lblIfSubtitle);
            this.Controls.Add(this.numUDCaptionSizeDivider);
            this.Controls.Add(this.chkBxUseOtherLocationForWorkFiles);
            this.Controls.Add(this.gbWorkFileLocation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAdvancedOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAdvancedOptions_FormClosing);
            this.gbWorkFileLocation.ResumeLayout(false);
            this.gbWorkFileLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDCaptionSizeDivider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public FrmAdvancedOptions()
        {
            InitializeComponent();

            AppSettings SavedSettings = new AppSettings();
            // Setting Checked to true here raises CheckedChanged, which is already wired, so a
            // saved true enables the folder controls that the designer left disabled.
            chkBxUseOtherLocationForWorkFiles.Checked = SavedSettings.WorkFileLocationDifferent;
            chkBxAskDefaultFolder.Checked = SavedSettings.AskDefaultFolder;
            txtWorkFolder.Text = SavedSettings.WorkPath;
            numUDCaptionSizeDivider.Value = Convert.ToDecimal(AppGlobals.PercentageOfSmallestSubIsLikelyForced);
            chkBxKillPowerDVD.Checked = SavedSettings.KillPowerDVD;
            String savedPriority = SavedSettings.ProcessPriority;

            // The items are the enum names, which are the same strings GetSelectedProcessPriority
            // compares the saved setting against.
            foreach (string name in Enum.GetNames(typeof(ProcessPriorityClass)))
			{
                cbThreadPriority.Items.Add(name);
			}

            // A saved value that matches no name leaves the list with no selection.
            cbThreadPriority.SelectedItem = savedPriority;

        }

        private void chkBxUseOtherLocationForWorkFiles_CheckedChanged(object sender, EventArgs e)
        {
            txtWorkFolder.Enabled = chkBxUseOtherLocationForWorkFiles.Checked;
            gbtnBrowseWorkFolder.Enabled = chkBxUseOtherLocationForWorkFiles.Checked;
        }

        /// <summary>
        /// The picker opens at the current text, and the text box changes only when the picker
        /// returns OK.
        /// </summary>
        private void gbtnBrowseWorkFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.ShowNewFolderButton = true;
            folderBrowserDialog1.SelectedPath = txtWorkFolder.Text;
            folderBrowserDialog1.Description = "Select the folder for the work files.";

            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                txtWorkFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
        }

        private void FrmAdvancedOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // DialogResult is OK here when the dialog is closed by the OK button, because that
            // button's DialogResult is OK. An empty or nonexistent folder with the checkbox ticked
            // cancels the close and moves focus to the folder box; Cancel and an unticked box
            // close normally.
            if (!Directory.Exists(txtWorkFolder.Text) && DialogResult == DialogResult.OK && chkBxUseOtherLocationForWorkFiles.Checked)
            {
                MessageBox.Show("Work file location does not exist!", AppGlobals.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtWorkFolder.Focus();
                e.Cancel = true;
            }
        }
    }
}
