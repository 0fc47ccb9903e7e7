namespace AnotherEAC3toGUI {
    partial class FrmImageGallery {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.panelMain = new System.Windows.Forms.Panel();
            this.txtFileNamePrefix = new System.Windows.Forms.TextBox();
            this.lblFilePrefix = new System.Windows.Forms.Label();
            this.gbtnUntagAll = new AnotherEAC3toGUI.GlassButton();
            this.gbtnTagAll = new AnotherEAC3toGUI.GlassButton();
            this.gbtnTagAllOver1000Wide = new AnotherEAC3toGUI.GlassButton();
            this.gbtnOver1080High = new AnotherEAC3toGUI.GlassButton();
            this.gbtnSaveSelected = new AnotherEAC3toGUI.GlassButton();
            this.movieImages = new AnotherEAC3toGUI.MovieImages(this.components);
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.AutoScroll = true;
            this.panelMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.panelMain.Location = new System.Drawing.Point(0, 31);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(863, 502);
            this.panelMain.TabIndex = 1;
            // 
            // txtFileNamePrefix
            // 
            this.txtFileNamePrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileNamePrefix.Location = new System.Drawing.Point(611, 5);
            this.txtFileNamePrefix.Name = "txtFileNamePrefix";
            this.txtFileNamePrefix.Size = new System.Drawing.Size(247, 20);
            this.txtFileNamePrefix.TabIndex = 2;
            // 
            // lblFilePrefix
            // 
            this.lblFilePrefix.AutoSize = true;
            this.lblFilePrefix.ForeColor = System.Drawing.Color.White;
            this.lblFilePrefix.Location = new System.Drawing.Point(525, 9);
            this.lblFilePrefix.Name = "lblFilePrefix";
            this.lblFilePrefix.Size = new System.Drawing.Size(83, 13);
            this.lblFilePrefix.TabIndex = 3;
            this.lblFilePrefix.Text = "Image file prefix:";
            // 
            // gbtnUntagAll
            // 
            this.gbtnUntagAll.Location = new System.Drawing.Point(161, 2);
            this.gbtnUntagAll.Name = "gbtnUntagAll";
            this.gbtnUntagAll.Size = new System.Drawing.Size(69, 26);
            this.gbtnUntagAll.TabIndex = 5;
            this.gbtnUntagAll.Text = "Un-tag All";
            this.gbtnUntagAll.Click += new System.EventHandler(this.gbtnUntagAll_Click);
            // 
            // gbtnTagAll
            // 
            this.gbtnTagAll.Location = new System.Drawing.Point(99, 2);
            this.gbtnTagAll.Name = "gbtnTagAll";
            this.gbtnTagAll.Size = new System.Drawing.Size(60, 26);
            this.gbtnTagAll.TabIndex = 4;
            this.gbtnTagAll.Text = "Tag All";
            this.gbtnTagAll.Click += new System.EventHandler(this.gbtnTagAll_Click);
            // 
            // gbtnTagAllOver1000Wide
            // 
            this.gbtnTagAllOver1000Wide.Location = new System.Drawing.Point(375, 2);
            this.gbtnTagAllOver1000Wide.Name = "gbtnTagAllOver1000Wide";
            this.gbtnTagAllOver1000Wide.Size = new System.Drawing.Size(142, 27);
            this.gbtnTagAllOver1000Wide.TabIndex = 0;
            this.gbtnTagAllOver1000Wide.Text = "Tag all over 1000 px wide";
            this.gbtnTagAllOver1000Wide.Click += new System.EventHandler(this.gbtnTagAllOver1000Wide_Click);
            // 
            // gbtnOver1080High
            // 
            this.gbtnOver1080High.Location = new System.Drawing.Point(232, 2);
            this.gbtnOver1080High.Name = "gbtnOver1080High";
            this.gbtnOver1080High.Size = new System.Drawing.Size(141, 27);
            this.gbtnOver1080High.TabIndex = 0;
            this.gbtnOver1080High.Text = "Tag all over 1080 px high";
            this.gbtnOver1080High.Click += new System.EventHandler(this.gbtnOver1080High_Click);
            // 
            // gbtnSaveSelected
            // 
            this.gbtnSaveSelected.Location = new System.Drawing.Point(3, 2);
            this.gbtnSaveSelected.Name = "gbtnSaveSelected";
            this.gbtnSaveSelected.Size = new System.Drawing.Size(94, 27);
            this.gbtnSaveSelected.TabIndex = 0;
            this.gbtnSaveSelected.Text = "Save Tagged";
            this.gbtnSaveSelected.Click += new System.EventHandler(this.gbtnSaveSelected_Click);
            // 
            // movieImages
            // 
            this.movieImages.MovieID = null;
            this.movieImages.ThumbnailSize = new System.Drawing.Size(185, 270);
            // 
            // FrmImageGallery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.ClientSize = new System.Drawing.Size(863, 533);
            this.Controls.Add(this.lblFilePrefix);
            this.Controls.Add(this.gbtnUntagAll);
            this.Controls.Add(this.gbtnTagAll);
            this.Controls.Add(this.txtFileNamePrefix);
            this.Controls.Add(this.gbtnTagAllOver1000Wide);
            this.Controls.Add(this.gbtnOver1080High);
            this.Controls.Add(this.gbtnSaveSelected);
            this.Controls.Add(this.panelMain);
            this.Name = "FrmImageGallery";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Movie Image Gallery";
            this.SizeChanged += new System.EventHandler(this.FrmImageGallery_SizeChanged);
            this.ResizeEnd += new System.EventHandler(this.FrmImageGallery_ResizeEnd);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private MovieImages movieImages;
        private GlassButton gbtnSaveSelected;
        private GlassButton gbtnOver1080High;
        private GlassButton gbtnTagAllOver1000Wide;
        private System.Windows.Forms.TextBox txtFileNamePrefix;
        private System.Windows.Forms.Label lblFilePrefix;
        private GlassButton gbtnTagAll;
        private GlassButton gbtnUntagAll;
    }
}
