/*
 * Small dialog that loads three image-download flags from AppSettings into checkboxes when it is
 * built. When OK is clicked, it copies the checkbox states into the same properties of a new
 * AppSettings instance, after which the button's OK result closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AnotherEAC3toGUI;

namespace AnotherEAC3toGUI
{
    /// <summary>
    /// Options to save the movie information and images locally
    /// </summary>
    public class FrmDownloadOptions : Form
    {

        private IContainer components;
        private GlassButton btnCancel;
        private GlassButton btnOK;
        private CheckBox chkDownloadMovieInfo;
        private CheckBox chkBxDownloadOnlyOver1080High;
        private CheckBox chkBxDownloadOnlyOver1000Wide;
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
            this.chkDownloadMovieInfo = new System.Windows.Forms.CheckBox();
            this.chkBxDownloadOnlyOver1080High = new System.Windows.Forms.CheckBox();
            this.chkBxDownloadOnlyOver1000Wide = new System.Windows.Forms.CheckBox();
            this.btnCancel = new AnotherEAC3toGUI.GlassButton();
            this.btnOK = new AnotherEAC3toGUI.GlassButton();
            this.SuspendLayout();
            // 
            // chkDownloadMovieInfo
            // 
            this.chkDownloadMovieInfo.AutoSize = true;
            this.chkDownloadMovieInfo.Location = new System.Drawing.Point(12, 24);
            this.chkDownloadMovieInfo.Name = "chkDownloadMovieInfo";
            this.chkDownloadMovieInfo.Size = new System.Drawing.Size(269, 17);
            this.chkDownloadMovieInfo.TabIndex = 1;
            this.chkDownloadMovieInfo.Text = "Download movie info && images from themoviedb.org";
            this.chkDownloadMovieInfo.UseVisualStyleBackColor = true;
            // 
            // chkBxDownloadOnlyOver1080High
            // 
            this.chkBxDownloadOnlyOver1080High.AutoSize = true;
            this.chkBxDownloadOnlyOver1080High.Location = new System.Drawing.Point(12, 47);
            this.chkBxDownloadOnlyOver1080High.Name = "chkBxDownloadOnlyOver1080High";
            this.chkBxDownloadOnlyOver1080High.Size = new System.Drawing.Size(270, 17);
            this.chkBxDownloadOnlyOver1080High.TabIndex = 2;
            this.chkBxDownloadOnlyOver1080High.Text = "Download all images over 1080 pixels high (Posters)";
            this.chkBxDownloadOnlyOver1080High.UseVisualStyleBackColor = true;
            // 
            // chkBxDownloadOnlyOver1000Wide
            // 
            this.chkBxDownloadOnlyOver1000Wide.AutoSize = true;
            this.chkBxDownloadOnlyOver1000Wide.Location = new System.Drawing.Point(12, 70);
            this.chkBxDownloadOnlyOver1000Wide.Name = "chkBxDownloadOnlyOver1000Wide";
            this.chkBxDownloadOnlyOver1000Wide.Size = new System.Drawing.Size(288, 17);
            this.chkBxDownloadOnlyOver1000Wide.TabIndex = 3;
            this.chkBxDownloadOnlyOver1000Wide.Text = "Download all images over 1000 pixels wide (Backdrops)";
            this.chkBxDownloadOnlyOver1000Wide.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(157, 113);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 27);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(67, 113);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(78, 27);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "Ok";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmDownloadOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.ClientSize = new System.Drawing.Size(311, 152);
            this.Controls.Add(this.chkBxDownloadOnlyOver1000Wide);
            this.Controls.Add(this.chkBxDownloadOnlyOver1080High);
            this.Controls.Add(this.chkDownloadMovieInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDownloadOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Image Download Options";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public FrmDownloadOptions()
        {
            InitializeComponent();
            AppSettings SavedSettings = new AppSettings();
            // Each checkbox mirrors the AppSettings property of the matching name.
            chkDownloadMovieInfo.Checked = SavedSettings.DownloadMovieInfo;
            chkBxDownloadOnlyOver1080High.Checked = SavedSettings.DownloadOver1080High;
            chkBxDownloadOnlyOver1000Wide.Checked = SavedSettings.DownloadOver1000Wide;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Uses a new instance rather than the one read in the constructor, and sets exactly
            // the three properties that were loaded there.
            AppSettings SavedSettings = new AppSettings();
            SavedSettings.DownloadMovieInfo = chkDownloadMovieInfo.Checked;
            SavedSettings.DownloadOver1080High = chkBxDownloadOnlyOver1080High.Checked;
            SavedSettings.DownloadOver1000Wide = chkBxDownloadOnlyOver1000Wide.Checked;
        }
    }
}
