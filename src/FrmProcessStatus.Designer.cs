namespace AnotherEAC3toGUI
{
    partial class FrmProcessStatus
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.gbtnCancel = new GlassButton();
            this.tableLayoutPanelProgress = new System.Windows.Forms.TableLayoutPanel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.gbtnViewImages = new GlassButton();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.lblDownloadProcess = new System.Windows.Forms.Label();
            this.gbtnFinish = new GlassButton();
            this.gbtnNext = new GlassButton();
            this.gbtnBack = new GlassButton();
            this.movieSearch = new MovieSearch();
            this.movieFound = new MovieFound();
            this.moviesFound = new MovieFound();
            this.movieImages = new MovieImages(this.components);
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanelProgress.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.gbtnCancel, 1, 1);
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 518);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 21.05263F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 78.94736F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(715, 53);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // gbtnCancel
            // 
            this.gbtnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbtnCancel.Location = new System.Drawing.Point(313, 14);
            this.gbtnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbtnCancel.Name = "gbtnCancel";
            this.gbtnCancel.Size = new System.Drawing.Size(88, 25);
            this.gbtnCancel.TabIndex = 0;
            this.gbtnCancel.Text = "Cancel";
            this.gbtnCancel.Click += new System.EventHandler(this.gbtnCancel_Click);
            // 
            // tableLayoutPanelProgress
            // 
            this.tableLayoutPanelProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelProgress.ColumnCount = 3;
            this.tableLayoutPanelProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 444F));
            this.tableLayoutPanelProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProgress.Controls.Add(this.progressBar, 1, 1);
            this.tableLayoutPanelProgress.Location = new System.Drawing.Point(0, 474);
            this.tableLayoutPanelProgress.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tableLayoutPanelProgress.Name = "tableLayoutPanelProgress";
            this.tableLayoutPanelProgress.RowCount = 2;
            this.tableLayoutPanelProgress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.4902F));
            this.tableLayoutPanelProgress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 74.5098F));
            this.tableLayoutPanelProgress.Size = new System.Drawing.Size(715, 44);
            this.tableLayoutPanelProgress.TabIndex = 1;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(139, 16);
            this.progressBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(436, 23);
            this.progressBar.TabIndex = 34;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.txtStatus);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gbtnViewImages);
            this.splitContainer1.Panel2.Controls.Add(this.progressBarDownload);
            this.splitContainer1.Panel2.Controls.Add(this.lblDownloadProcess);
            this.splitContainer1.Panel2.Controls.Add(this.gbtnFinish);
            this.splitContainer1.Panel2.Controls.Add(this.gbtnNext);
            this.splitContainer1.Panel2.Controls.Add(this.gbtnBack);
            this.splitContainer1.Panel2.Controls.Add(this.movieSearch);
            this.splitContainer1.Panel2.Controls.Add(this.movieFound);
            this.splitContainer1.Panel2.Controls.Add(this.moviesFound);
            this.splitContainer1.Size = new System.Drawing.Size(715, 474);
            this.splitContainer1.SplitterDistance = 260;
            this.splitContainer1.SplitterWidth = 6;
            this.splitContainer1.TabIndex = 2;
            // 
            // txtStatus
            // 
            this.txtStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.txtStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStatus.ForeColor = System.Drawing.Color.White;
            this.txtStatus.Location = new System.Drawing.Point(0, 0);
            this.txtStatus.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtStatus.Size = new System.Drawing.Size(256, 470);
            this.txtStatus.TabIndex = 3;
            // 
            // gbtnViewImages
            // 
            this.gbtnViewImages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gbtnViewImages.Location = new System.Drawing.Point(90, 436);
            this.gbtnViewImages.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbtnViewImages.Name = "gbtnViewImages";
            this.gbtnViewImages.Size = new System.Drawing.Size(98, 25);
            this.gbtnViewImages.TabIndex = 8;
            this.gbtnViewImages.Text = "View Images";
            this.gbtnViewImages.Click += new System.EventHandler(this.gbtnViewImages_Click);
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarDownload.Location = new System.Drawing.Point(53, 445);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(166, 11);
            this.progressBarDownload.TabIndex = 6;
            // 
            // lblDownloadProcess
            // 
            this.lblDownloadProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDownloadProcess.ForeColor = System.Drawing.Color.White;
            this.lblDownloadProcess.Location = new System.Drawing.Point(41, 423);
            this.lblDownloadProcess.Name = "lblDownloadProcess";
            this.lblDownloadProcess.Size = new System.Drawing.Size(184, 18);
            this.lblDownloadProcess.TabIndex = 7;
            this.lblDownloadProcess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbtnFinish
            // 
            this.gbtnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gbtnFinish.Enabled = false;
            this.gbtnFinish.Location = new System.Drawing.Point(374, 436);
            this.gbtnFinish.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbtnFinish.Name = "gbtnFinish";
            this.gbtnFinish.Size = new System.Drawing.Size(65, 25);
            this.gbtnFinish.TabIndex = 3;
            this.gbtnFinish.Text = "Finish";
            this.gbtnFinish.Click += new System.EventHandler(this.gbtnFinish_Click);
            // 
            // gbtnNext
            // 
            this.gbtnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gbtnNext.Enabled = false;
            this.gbtnNext.Location = new System.Drawing.Point(303, 436);
            this.gbtnNext.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbtnNext.Name = "gbtnNext";
            this.gbtnNext.Size = new System.Drawing.Size(65, 25);
            this.gbtnNext.TabIndex = 2;
            this.gbtnNext.Text = "Next -->";
            this.gbtnNext.Click += new System.EventHandler(this.gbtnNext_Click);
            // 
            // gbtnBack
            // 
            this.gbtnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gbtnBack.Enabled = false;
            this.gbtnBack.Location = new System.Drawing.Point(232, 436);
            this.gbtnBack.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbtnBack.Name = "gbtnBack";
            this.gbtnBack.Size = new System.Drawing.Size(65, 25);
            this.gbtnBack.TabIndex = 1;
            this.gbtnBack.Text = "<-- Back";
            this.gbtnBack.Click += new System.EventHandler(this.gbtnBack_Click);
            // 
            // movieSearch
            // 
            this.movieSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.movieSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.movieSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.movieSearch.ForeColor = System.Drawing.Color.White;
            this.movieSearch.Location = new System.Drawing.Point(0, 4);
            this.movieSearch.Margin = new System.Windows.Forms.Padding(6);
            this.movieSearch.MovieName = "";
            this.movieSearch.Name = "movieSearch";
            this.movieSearch.Size = new System.Drawing.Size(438, 418);
            this.movieSearch.TabIndex = 0;
            this.movieSearch.MoviesFound += new System.EventHandler(this.moviesSearch_MoviesFound);
            this.movieSearch.MovieFound += new System.EventHandler(this.movieSearch_MovieFound);
            // 
            // movieFound
            // 
            this.movieFound.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.movieFound.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.movieFound.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.movieFound.ForeColor = System.Drawing.Color.White;
            this.movieFound.Location = new System.Drawing.Point(0, 4);
            this.movieFound.Margin = new System.Windows.Forms.Padding(6);
            this.movieFound.MovieDBId = "";
            this.movieFound.MovieDescripton = "";
            this.movieFound.MovieName = "";
            this.movieFound.Name = "movieFound";
            this.movieFound.Size = new System.Drawing.Size(438, 418);
            this.movieFound.TabIndex = 5;
            this.movieFound.Visible = false;
            // 
            // moviesFound
            // 
            this.moviesFound.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.moviesFound.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.moviesFound.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moviesFound.Location = new System.Drawing.Point(0, 4);
            this.moviesFound.Margin = new System.Windows.Forms.Padding(6);
            this.moviesFound.MovieDBId = "";
            this.moviesFound.MovieDescripton = "";
            this.moviesFound.MovieName = "";
            this.moviesFound.Name = "moviesFound";
            this.moviesFound.Size = new System.Drawing.Size(438, 418);
            this.moviesFound.TabIndex = 4;
            this.moviesFound.Visible = false;
            // 
            // movieImages
            // 
            this.movieImages.DownloadImageFilter = ImageFilter.AllImages;
            this.movieImages.MovieID = null;
            this.movieImages.ThumbnailSize = new System.Drawing.Size(185, 270);
            this.movieImages.AllImagesDownloaded += new MovieImages.AllImagesDownloadedHandler(movieImages_AllImagesDownloaded);
            this.movieImages.ImageDownloadStarted += new MovieImages.ImageDownloadStartedHandler(movieImages_ImageDownloadStarted);
            // 
            // FrmProcessStatus
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.ClientSize = new System.Drawing.Size(715, 572);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.tableLayoutPanelProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1129, 878);
            this.MinimizeBox = false;
            this.Name = "FrmProcessStatus";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Status";
            this.Load += new System.EventHandler(this.FrmProcessStatus_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmProcessStatus_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmProcessStatus_FormClosing);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanelProgress.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private GlassButton gbtnCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProgress;
        public System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.TextBox txtStatus;
        private MovieSearch movieSearch;
        private GlassButton gbtnNext;
        private GlassButton gbtnBack;
        private GlassButton gbtnFinish;
        private MovieFound moviesFound;
        private MovieFound movieFound;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.Label lblDownloadProcess;
        private GlassButton gbtnViewImages;
        public MovieImages movieImages;
    }
}
