/*
 * An options dialog for external tool paths, stream file types, the output folder, audio mode,
 * captions and the optical drive. The constructor loads saved settings into the controls, the
 * browse buttons fill the path boxes through file or folder dialogs, and FormClosing checks the
 * output folder unless the dialog was cancelled. The input controls are public, so code outside
 * the class can read their values after the dialog closes. A separate advanced-options form is
 * kept in a field and rebuilt under the rules in btnAdvancedOptions_Click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
 
namespace AnotherEAC3toGUI
{
	class FrmOptions : Form
	{
		/// <summary>
		/// Becomes true the first time the advanced dialog closes with anything but Cancel, and
		/// never goes back to false. After that, a later Cancel keeps the existing advanced form
		/// instead of replacing it.
		/// </summary>
		bool m_advancedOptionsChanged = false;
		private System.ComponentModel.IContainer components = null;
		#region Initialize FormComponents

		private TableLayoutPanel tableLayoutPanel;
		private Label lblEAC3toPath;
		private GlassButton btnCancel;
		private GlassButton btnBrowseEAC3To;
		private Label lblFileTypes;
		private GlassButton btnStreamTypeDefault;
		public TextBox txtEAC3toPath;
		public TextBox txtStreamFileTypes;
		private GroupBox gbDefaultOutputPath;
		private GlassButton gbtnBrowseOutputFolder;
		public CheckBox chkBxOutputSameAsInputStream;
		public TextBox txtDefaultOutputFolder;
		private Label lblBDSup2SubPath;
		public TextBox txtBDSup2SubPath;
		private GlassButton btnBrowseBDSup2Sub;
		private Label lblMKVMergePath;
		public TextBox txtMKVMergePath;
		private GlassButton btnBrowseMKVMerge;
		public CheckBox chkBxShutdownAfterBatch;
		private Label lblDefaultLanguage;
		public TextBox txtDefaultLanguage;
		public CheckBox chkBxDeleteWorkFilesAfterRemux;
		private GlassButton btnAdvancedOptions;
		private TableLayoutPanel tableLayoutPanel1;
		public CheckBox chkBxNonForcedCaptions;
		private GroupBox gbAudioOptions;
		public RadioButton rbHDCoreAudio;
		/// <summary>
		/// This button is hidden in InitializeComponent and sits at the same spot as rbHDCoreAudio.
		/// Only the constructor can check it, when the saved audio type is FLACwithCore.
		/// </summary>
		public RadioButton rbFLACCoreAudio;
		public RadioButton rbFlacAudio;
		public RadioButton rbCoreOnlyAudio;
		public RadioButton rbAAC;
		private GlassButton btnOK;
		private GlassButton gbtnAudioOptions;
		private Label lblCaptionResolution;
		public ComboBox cbCaptionResolution;
		private GroupBox gbOpticalDrive;
		public ComboBox cbDefaultOpticalDrive;
		private Label lblDefaultOpticalDrive;
		public CheckBox chkBxDetectDisk;

		/// <summary>
		/// Every control field must be built here before the constructor writes saved values into
		/// them. Each SuspendLayout call is matched by a ResumeLayout near the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.txtEAC3toPath = new System.Windows.Forms.TextBox();
			this.btnBrowseEAC3To = new AnotherEAC3toGUI.GlassButton();
			this.gbtnAudioOptions = new AnotherEAC3toGUI.GlassButton();
			this.lblEAC3toPath = new System.Windows.Forms.Label();
			this.txtStreamFileTypes = new System.Windows.Forms.TextBox();
			this.btnStreamTypeDefault = new AnotherEAC3toGUI.GlassButton();
			this.lblBDSup2SubPath = new System.Windows.Forms.Label();
			this.txtBDSup2SubPath = new System.Windows.Forms.TextBox();
			this.btnBrowseBDSup2Sub = new AnotherEAC3toGUI.GlassButton();
			this.lblMKVMergePath = new System.Windows.Forms.Label();
			this.txtMKVMergePath = new System.Windows.Forms.TextBox();
			this.btnBrowseMKVMerge = new AnotherEAC3toGUI.GlassButton();
			this.lblFileTypes = new System.Windows.Forms.Label();
			this.lblDefaultLanguage = new System.Windows.Forms.Label();
			this.txtDefaultLanguage = new System.Windows.Forms.TextBox();
			this.chkBxNonForcedCaptions = new System.Windows.Forms.CheckBox();
			this.chkBxShutdownAfterBatch = new System.Windows.Forms.CheckBox();
			this.btnAdvancedOptions = new AnotherEAC3toGUI.GlassButton();
			this.btnCancel = new AnotherEAC3toGUI.GlassButton();
			this.gbDefaultOutputPath = new System.Windows.Forms.GroupBox();
			this.txtDefaultOutputFolder = new System.Windows.Forms.TextBox();
			this.gbtnBrowseOutputFolder = new AnotherEAC3toGUI.GlassButton();
			this.chkBxOutputSameAsInputStream = new System.Windows.Forms.CheckBox();
			this.chkBxDeleteWorkFilesAfterRemux = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.gbAudioOptions = new System.Windows.Forms.GroupBox();
			this.rbAAC = new System.Windows.Forms.RadioButton();
			this.rbCoreOnlyAudio = new System.Windows.Forms.RadioButton();
			this.rbHDCoreAudio = new System.Windows.Forms.RadioButton();
			this.rbFLACCoreAudio = new System.Windows.Forms.RadioButton();
			this.rbFlacAudio = new System.Windows.Forms.RadioButton();
			this.btnOK = new AnotherEAC3toGUI.GlassButton();
			this.cbCaptionResolution = new System.Windows.Forms.ComboBox();
			this.lblCaptionResolution = new System.Windows.Forms.Label();
			this.gbOpticalDrive = new System.Windows.Forms.GroupBox();
			this.cbDefaultOpticalDrive = new System.Windows.Forms.ComboBox();
			this.lblDefaultOpticalDrive = new System.Windows.Forms.Label();
			this.chkBxDetectDisk = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel.SuspendLayout();
			this.gbDefaultOutputPath.SuspendLayout();
			this.gbAudioOptions.SuspendLayout();
			this.gbOpticalDrive.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 3;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
			this.tableLayoutPanel.Controls.Add(this.txtEAC3toPath, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.btnBrowseEAC3To, 2, 0);
			this.tableLayoutPanel.Controls.Add(this.gbtnAudioOptions, 2, 4);
			this.tableLayoutPanel.Controls.Add(this.lblEAC3toPath, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.txtStreamFileTypes, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.btnStreamTypeDefault, 2, 3);
			this.tableLayoutPanel.Controls.Add(this.lblBDSup2SubPath, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.txtBDSup2SubPath, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.btnBrowseBDSup2Sub, 2, 1);
			this.tableLayoutPanel.Controls.Add(this.lblMKVMergePath, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.txtMKVMergePath, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.btnBrowseMKVMerge, 2, 2);
			this.tableLayoutPanel.Controls.Add(this.lblFileTypes, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.lblDefaultLanguage, 0, 4);
			this.tableLayoutPanel.Controls.Add(this.txtDefaultLanguage, 1, 4);
			this.tableLayoutPanel.Location = new System.Drawing.Point(9, 4);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 6;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(485, 146);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// txtEAC3toPath
			// 
			this.txtEAC3toPath.Location = new System.Drawing.Point(128, 3);
			this.txtEAC3toPath.Name = "txtEAC3toPath";
			this.txtEAC3toPath.Size = new System.Drawing.Size(241, 20);
			this.txtEAC3toPath.TabIndex = 1;
			// 
			// btnBrowseEAC3To
			// 
			this.btnBrowseEAC3To.Location = new System.Drawing.Point(382, 3);
			this.btnBrowseEAC3To.Name = "btnBrowseEAC3To";
			this.btnBrowseEAC3To.Size = new System.Drawing.Size(58, 22);
			this.btnBrowseEAC3To.TabIndex = 2;
			this.btnBrowseEAC3To.Text = "Browse";
			this.btnBrowseEAC3To.Click += new System.EventHandler(this.btnBrowseEAC3To_Click);
			// 
			// gbtnAudioOptions
			// 
			this.gbtnAudioOptions.Enabled = false;
			this.gbtnAudioOptions.Location = new System.Drawing.Point(382, 115);
			this.gbtnAudioOptions.Name = "gbtnAudioOptions";
			this.gbtnAudioOptions.Size = new System.Drawing.Size(93, 22);
			this.gbtnAudioOptions.TabIndex = 14;
			this.gbtnAudioOptions.Text = "Advanced Audio Options";
			this.gbtnAudioOptions.Visible = false;
			// 
			// lblEAC3toPath
			// 
			this.lblEAC3toPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblEAC3toPath.ForeColor = System.Drawing.Color.White;
			this.lblEAC3toPath.Location = new System.Drawing.Point(26, 0);
			this.lblEAC3toPath.Name = "lblEAC3toPath";
			this.lblEAC3toPath.Size = new System.Drawing.Size(96, 23);
			this.lblEAC3toPath.TabIndex = 0;
			this.lblEAC3toPath.Text = "EAC3To Path";
			this.lblEAC3toPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtStreamFileTypes
			// 
			this.txtStreamFileTypes.Location = new System.Drawing.Point(128, 87);
			this.txtStreamFileTypes.Name = "txtStreamFileTypes";
			this.txtStreamFileTypes.Size = new System.Drawing.Size(241, 20);
			this.txtStreamFileTypes.TabIndex = 7;
			// 
			// btnStreamTypeDefault
			// 
			this.btnStreamTypeDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnStreamTypeDefault.Location = new System.Drawing.Point(382, 87);
			this.btnStreamTypeDefault.Name = "btnStreamTypeDefault";
			this.btnStreamTypeDefault.Size = new System.Drawing.Size(58, 22);
			this.btnStreamTypeDefault.TabIndex = 8;
			this.btnStreamTypeDefault.Text = "Default";
			this.btnStreamTypeDefault.Click += new System.EventHandler(this.btnStreamTypeDefault_Click);
			// 
			// lblBDSup2SubPath
			// 
			this.lblBDSup2SubPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblBDSup2SubPath.ForeColor = System.Drawing.Color.White;
			this.lblBDSup2SubPath.Location = new System.Drawing.Point(26, 28);
			this.lblBDSup2SubPath.Name = "lblBDSup2SubPath";
			this.lblBDSup2SubPath.Size = new System.Drawing.Size(96, 23);
			this.lblBDSup2SubPath.TabIndex = 3;
			this.lblBDSup2SubPath.Text = "BDSup2Sub Path";
			this.lblBDSup2SubPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtBDSup2SubPath
			// 
			this.txtBDSup2SubPath.Location = new System.Drawing.Point(128, 31);
			this.txtBDSup2SubPath.Name = "txtBDSup2SubPath";
			this.txtBDSup2SubPath.Size = new System.Drawing.Size(241, 20);
			this.txtBDSup2SubPath.TabIndex = 3;
			// 
			// btnBrowseBDSup2Sub
			// 
			this.btnBrowseBDSup2Sub.Location = new System.Drawing.Point(382, 31);
			this.btnBrowseBDSup2Sub.Name = "btnBrowseBDSup2Sub";
			this.btnBrowseBDSup2Sub.Size = new System.Drawing.Size(58, 22);
			this.btnBrowseBDSup2Sub.TabIndex = 4;
			this.btnBrowseBDSup2Sub.Text = "Browse";
			this.btnBrowseBDSup2Sub.Click += new System.EventHandler(this.btnBrowseBDSup2Sub_Click);
			// 
			// lblMKVMergePath
			// 
			this.lblMKVMergePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMKVMergePath.ForeColor = System.Drawing.Color.White;
			this.lblMKVMergePath.Location = new System.Drawing.Point(26, 56);
			this.lblMKVMergePath.Name = "lblMKVMergePath";
			this.lblMKVMergePath.Size = new System.Drawing.Size(96, 23);
			this.lblMKVMergePath.TabIndex = 3;
			this.lblMKVMergePath.Text = "MKVMerge Path";
			this.lblMKVMergePath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtMKVMergePath
			// 
			this.txtMKVMergePath.AcceptsReturn = true;
			this.txtMKVMergePath.Location = new System.Drawing.Point(128, 59);
			this.txtMKVMergePath.Name = "txtMKVMergePath";
			this.txtMKVMergePath.Size = new System.Drawing.Size(241, 20);
			this.txtMKVMergePath.TabIndex = 5;
			// 
			// btnBrowseMKVMerge
			// 
			this.btnBrowseMKVMerge.Location = new System.Drawing.Point(382, 59);
			this.btnBrowseMKVMerge.Name = "btnBrowseMKVMerge";
			this.btnBrowseMKVMerge.Size = new System.Drawing.Size(58, 22);
			this.btnBrowseMKVMerge.TabIndex = 6;
			this.btnBrowseMKVMerge.Text = "Browse";
			this.btnBrowseMKVMerge.Click += new System.EventHandler(this.btnBrowseMKVMerge_Click);
			// 
			// lblFileTypes
			// 
			this.lblFileTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblFileTypes.ForeColor = System.Drawing.Color.White;
			this.lblFileTypes.Location = new System.Drawing.Point(26, 84);
			this.lblFileTypes.Name = "lblFileTypes";
			this.lblFileTypes.Size = new System.Drawing.Size(96, 23);
			this.lblFileTypes.TabIndex = 0;
			this.lblFileTypes.Text = "Stream File Types";
			this.lblFileTypes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDefaultLanguage
			// 
			this.lblDefaultLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDefaultLanguage.ForeColor = System.Drawing.Color.White;
			this.lblDefaultLanguage.Location = new System.Drawing.Point(26, 112);
			this.lblDefaultLanguage.Name = "lblDefaultLanguage";
			this.lblDefaultLanguage.Size = new System.Drawing.Size(96, 23);
			this.lblDefaultLanguage.TabIndex = 10;
			this.lblDefaultLanguage.Text = "Default Language";
			this.lblDefaultLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDefaultLanguage
			// 
			this.txtDefaultLanguage.Location = new System.Drawing.Point(128, 115);
			this.txtDefaultLanguage.Name = "txtDefaultLanguage";
			this.txtDefaultLanguage.Size = new System.Drawing.Size(241, 20);
			this.txtDefaultLanguage.TabIndex = 9;
			// 
			// chkBxNonForcedCaptions
			// 
			this.chkBxNonForcedCaptions.AutoSize = true;
			this.chkBxNonForcedCaptions.ForeColor = System.Drawing.Color.White;
			this.chkBxNonForcedCaptions.Location = new System.Drawing.Point(12, 206);
			this.chkBxNonForcedCaptions.Name = "chkBxNonForcedCaptions";
			this.chkBxNonForcedCaptions.Size = new System.Drawing.Size(239, 17);
			this.chkBxNonForcedCaptions.TabIndex = 12;
			this.chkBxNonForcedCaptions.Text = "Add non-forced captions for default language";
			this.chkBxNonForcedCaptions.UseVisualStyleBackColor = true;
			// 
			// chkBxShutdownAfterBatch
			// 
			this.chkBxShutdownAfterBatch.AutoSize = true;
			this.chkBxShutdownAfterBatch.ForeColor = System.Drawing.Color.White;
			this.chkBxShutdownAfterBatch.Location = new System.Drawing.Point(12, 160);
			this.chkBxShutdownAfterBatch.Name = "chkBxShutdownAfterBatch";
			this.chkBxShutdownAfterBatch.Size = new System.Drawing.Size(201, 17);
			this.chkBxShutdownAfterBatch.TabIndex = 10;
			this.chkBxShutdownAfterBatch.Text = "Shut down computer after batch runs";
			this.chkBxShutdownAfterBatch.UseVisualStyleBackColor = true;
			// 
			// btnAdvancedOptions
			// 
			this.btnAdvancedOptions.Location = new System.Drawing.Point(49, 264);
			this.btnAdvancedOptions.Name = "btnAdvancedOptions";
			this.btnAdvancedOptions.Size = new System.Drawing.Size(109, 22);
			this.btnAdvancedOptions.TabIndex = 13;
			this.btnAdvancedOptions.Text = "Advanced Options";
			this.btnAdvancedOptions.Click += new System.EventHandler(this.btnAdvancedOptions_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(257, 392);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 30);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// gbDefaultOutputPath
			// 
			this.gbDefaultOutputPath.Controls.Add(this.txtDefaultOutputFolder);
			this.gbDefaultOutputPath.Controls.Add(this.gbtnBrowseOutputFolder);
			this.gbDefaultOutputPath.ForeColor = System.Drawing.Color.White;
			this.gbDefaultOutputPath.Location = new System.Drawing.Point(12, 334);
			this.gbDefaultOutputPath.Name = "gbDefaultOutputPath";
			this.gbDefaultOutputPath.Size = new System.Drawing.Size(482, 43);
			this.gbDefaultOutputPath.TabIndex = 15;
			this.gbDefaultOutputPath.TabStop = false;
			this.gbDefaultOutputPath.Text = "Default Output Folder";
			// 
			// txtDefaultOutputFolder
			// 
			this.txtDefaultOutputFolder.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.txtDefaultOutputFolder.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
			this.txtDefaultOutputFolder.Location = new System.Drawing.Point(9, 16);
			this.txtDefaultOutputFolder.Name = "txtDefaultOutputFolder";
			this.txtDefaultOutputFolder.Size = new System.Drawing.Size(397, 20);
			this.txtDefaultOutputFolder.TabIndex = 1;
			// 
			// gbtnBrowseOutputFolder
			// 
			this.gbtnBrowseOutputFolder.Location = new System.Drawing.Point(414, 14);
			this.gbtnBrowseOutputFolder.Name = "gbtnBrowseOutputFolder";
			this.gbtnBrowseOutputFolder.Size = new System.Drawing.Size(57, 23);
			this.gbtnBrowseOutputFolder.TabIndex = 2;
			this.gbtnBrowseOutputFolder.Text = "Browse";
			this.gbtnBrowseOutputFolder.Click += new System.EventHandler(this.gbtnBrowseOutputFolder_Click);
			// 
			// chkBxOutputSameAsInputStream
			// 
			this.chkBxOutputSameAsInputStream.AutoSize = true;
			this.chkBxOutputSameAsInputStream.ForeColor = System.Drawing.Color.White;
			this.chkBxOutputSameAsInputStream.Location = new System.Drawing.Point(12, 310);
			this.chkBxOutputSameAsInputStream.Name = "chkBxOutputSameAsInputStream";
			this.chkBxOutputSameAsInputStream.Size = new System.Drawing.Size(218, 17);
			this.chkBxOutputSameAsInputStream.TabIndex = 14;
			this.chkBxOutputSameAsInputStream.Text = "Output folder same as input stream folder";
			this.chkBxOutputSameAsInputStream.UseVisualStyleBackColor = true;
			this.chkBxOutputSameAsInputStream.CheckedChanged += new System.EventHandler(this.chkBxSameAsStream_CheckedChanged);
			// 
			// chkBxDeleteWorkFilesAfterRemux
			// 
			this.chkBxDeleteWorkFilesAfterRemux.AutoSize = true;
			this.chkBxDeleteWorkFilesAfterRemux.ForeColor = System.Drawing.Color.White;
			this.chkBxDeleteWorkFilesAfterRemux.Location = new System.Drawing.Point(12, 183);
			this.chkBxDeleteWorkFilesAfterRemux.Name = "chkBxDeleteWorkFilesAfterRemux";
			this.chkBxDeleteWorkFilesAfterRemux.Size = new System.Drawing.Size(197, 17);
			this.chkBxDeleteWorkFilesAfterRemux.TabIndex = 11;
			this.chkBxDeleteWorkFilesAfterRemux.Text = "Delete all work files after MKVMerge";
			this.chkBxDeleteWorkFilesAfterRemux.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 114F));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// gbAudioOptions
			// 
			this.gbAudioOptions.Controls.Add(this.rbAAC);
			this.gbAudioOptions.Controls.Add(this.rbCoreOnlyAudio);
			this.gbAudioOptions.Controls.Add(this.rbHDCoreAudio);
			this.gbAudioOptions.Controls.Add(this.rbFLACCoreAudio);
			this.gbAudioOptions.Controls.Add(this.rbFlacAudio);
			this.gbAudioOptions.ForeColor = System.Drawing.Color.White;
			this.gbAudioOptions.Location = new System.Drawing.Point(257, 150);
			this.gbAudioOptions.Name = "gbAudioOptions";
			this.gbAudioOptions.Size = new System.Drawing.Size(237, 110);
			this.gbAudioOptions.TabIndex = 16;
			this.gbAudioOptions.TabStop = false;
			this.gbAudioOptions.Text = "Audio Options";
			// 
			// rbAAC
			// 
			this.rbAAC.AutoSize = true;
			this.rbAAC.Location = new System.Drawing.Point(8, 38);
			this.rbAAC.Name = "rbAAC";
			this.rbAAC.Size = new System.Drawing.Size(222, 17);
			this.rbAAC.TabIndex = 1;
			this.rbAAC.TabStop = true;
			this.rbAAC.Text = "Create AAC Audio if HD Audio is avaliable";
			this.rbAAC.UseVisualStyleBackColor = true;
			// 
			// rbCoreOnlyAudio
			// 
			this.rbCoreOnlyAudio.AutoSize = true;
			this.rbCoreOnlyAudio.Location = new System.Drawing.Point(8, 83);
			this.rbCoreOnlyAudio.Name = "rbCoreOnlyAudio";
			this.rbCoreOnlyAudio.Size = new System.Drawing.Size(133, 17);
			this.rbCoreOnlyAudio.TabIndex = 4;
			this.rbCoreOnlyAudio.TabStop = true;
			this.rbCoreOnlyAudio.Text = "Core Only (DD or DTS)";
			this.rbCoreOnlyAudio.UseVisualStyleBackColor = true;
			// 
			// rbHDCoreAudio
			// 
			this.rbHDCoreAudio.AutoSize = true;
			this.rbHDCoreAudio.Location = new System.Drawing.Point(8, 60);
			this.rbHDCoreAudio.Name = "rbHDCoreAudio";
			this.rbHDCoreAudio.Size = new System.Drawing.Size(171, 17);
			this.rbHDCoreAudio.TabIndex = 3;
			this.rbHDCoreAudio.TabStop = true;
			this.rbHDCoreAudio.Text = "HD Audio track with core track";
			this.rbHDCoreAudio.UseVisualStyleBackColor = true;
			// 
			// rbFLACCoreAudio
			// 
			this.rbFLACCoreAudio.AutoSize = true;
			this.rbFLACCoreAudio.Location = new System.Drawing.Point(8, 60);
			this.rbFLACCoreAudio.Name = "rbFLACCoreAudio";
			this.rbFLACCoreAudio.Size = new System.Drawing.Size(221, 17);
			this.rbFLACCoreAudio.TabIndex = 2;
			this.rbFLACCoreAudio.TabStop = true;
			this.rbFLACCoreAudio.Text = "Create FLAC if HD available w/core track";
			this.rbFLACCoreAudio.UseVisualStyleBackColor = true;
			this.rbFLACCoreAudio.Visible = false;
			this.rbFLACCoreAudio.CheckedChanged += new System.EventHandler(this.rbFLACCoreAudio_CheckedChanged);
			// 
			// rbFlacAudio
			// 
			this.rbFlacAudio.AutoSize = true;
			this.rbFlacAudio.Location = new System.Drawing.Point(8, 16);
			this.rbFlacAudio.Name = "rbFlacAudio";
			this.rbFlacAudio.Size = new System.Drawing.Size(197, 17);
			this.rbFlacAudio.TabIndex = 0;
			this.rbFlacAudio.TabStop = true;
			this.rbFlacAudio.Text = "Create FLAC if HD Audio is avaliable";
			this.rbFlacAudio.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(166, 392);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 30);
			this.btnOK.TabIndex = 17;
			this.btnOK.Text = "Ok";
			// 
			// cbCaptionResolution
			// 
			this.cbCaptionResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCaptionResolution.FormattingEnabled = true;
			this.cbCaptionResolution.Items.AddRange(new object[] {
            "1080",
            "480"});
			this.cbCaptionResolution.Location = new System.Drawing.Point(120, 229);
			this.cbCaptionResolution.Name = "cbCaptionResolution";
			this.cbCaptionResolution.Size = new System.Drawing.Size(80, 21);
			this.cbCaptionResolution.TabIndex = 18;
			// 
			// lblCaptionResolution
			// 
			this.lblCaptionResolution.AutoSize = true;
			this.lblCaptionResolution.ForeColor = System.Drawing.Color.White;
			this.lblCaptionResolution.Location = new System.Drawing.Point(18, 232);
			this.lblCaptionResolution.Name = "lblCaptionResolution";
			this.lblCaptionResolution.Size = new System.Drawing.Size(96, 13);
			this.lblCaptionResolution.TabIndex = 19;
			this.lblCaptionResolution.Text = "Caption Resolution";
			// 
			// gbOpticalDrive
			// 
			this.gbOpticalDrive.Controls.Add(this.cbDefaultOpticalDrive);
			this.gbOpticalDrive.Controls.Add(this.lblDefaultOpticalDrive);
			this.gbOpticalDrive.Controls.Add(this.chkBxDetectDisk);
			this.gbOpticalDrive.ForeColor = System.Drawing.Color.White;
			this.gbOpticalDrive.Location = new System.Drawing.Point(257, 269);
			this.gbOpticalDrive.Name = "gbOpticalDrive";
			this.gbOpticalDrive.Size = new System.Drawing.Size(237, 54);
			this.gbOpticalDrive.TabIndex = 20;
			this.gbOpticalDrive.TabStop = false;
			// 
			// cbDefaultOpticalDrive
			// 
			this.cbDefaultOpticalDrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDefaultOpticalDrive.FormattingEnabled = true;
			this.cbDefaultOpticalDrive.Location = new System.Drawing.Point(140, 22);
			this.cbDefaultOpticalDrive.Name = "cbDefaultOpticalDrive";
			this.cbDefaultOpticalDrive.Size = new System.Drawing.Size(53, 21);
			this.cbDefaultOpticalDrive.TabIndex = 21;
			// 
			// lblDefaultOpticalDrive
			// 
			this.lblDefaultOpticalDrive.AutoSize = true;
			this.lblDefaultOpticalDrive.ForeColor = System.Drawing.Color.White;
			this.lblDefaultOpticalDrive.Location = new System.Drawing.Point(29, 25);
			this.lblDefaultOpticalDrive.Name = "lblDefaultOpticalDrive";
			this.lblDefaultOpticalDrive.Size = new System.Drawing.Size(105, 13);
			this.lblDefaultOpticalDrive.TabIndex = 20;
			this.lblDefaultOpticalDrive.Text = "Default Optical Drive";
			// 
			// chkBxDetectDisk
			// 
			this.chkBxDetectDisk.AutoSize = true;
			this.chkBxDetectDisk.Location = new System.Drawing.Point(8, 0);
			this.chkBxDetectDisk.Name = "chkBxDetectDisk";
			this.chkBxDetectDisk.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.chkBxDetectDisk.Size = new System.Drawing.Size(153, 17);
			this.chkBxDetectDisk.TabIndex = 0;
			this.chkBxDetectDisk.Text = "Detect disk when inserted";
			this.chkBxDetectDisk.UseVisualStyleBackColor = true;
			// 
			// FrmOptions
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(503, 431);
			this.Controls.Add(this.gbOpticalDrive);
			this.Controls.Add(this.lblCaptionResolution);
			this.Controls.Add(this.cbCaptionResolution);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gbAudioOptions);
			this.Controls.Add(this.chkBxNonForcedCaptions);
			this.Controls.Add(this.chkBxOutputSameAsInputStream);
			this.Controls.Add(this.gbDefaultOutputPath);
			this.Controls.Add(this.tableLayoutPanel);
			this.Controls.Add(this.chkBxDeleteWorkFilesAfterRemux);
			this.Controls.Add(this.btnAdvancedOptions);
			this.Controls.Add(this.chkBxShutdownAfterBatch);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmOptions";
			this.Padding = new System.Windows.Forms.Padding(9);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOptions_FormClosing);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.gbDefaultOutputPath.ResumeLayout(false);
			this.gbDefaultOutputPath.PerformLayout();
			this.gbAudioOptions.ResumeLayout(false);
			this.gbAudioOptions.PerformLayout();
			this.gbOpticalDrive.ResumeLayout(false);
			this.gbOpticalDrive.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Built together with this form. btnAdvancedOptions_Click may dispose of it and put a
		/// fresh instance in its place.
		/// </summary>
		public FrmAdvancedOptions frmAdvancedOptions = new FrmAdvancedOptions();

		#region Constructor
		public FrmOptions()
		{
			InitializeComponent();
			// Supplies every saved value copied into the controls below.
			AppSettings appSettings = new AppSettings();

			//Populate controls with saved settings
			if (File.Exists(appSettings.EAC3toPath)) { this.txtEAC3toPath.Text = appSettings.EAC3toPath; }
			// A path is copied into its box only if the file exists, so a stale path leaves the
			// box empty.
			if (File.Exists(appSettings.BDSup2SubPath)) { this.txtBDSup2SubPath.Text = appSettings.BDSup2SubPath; }
			if (File.Exists(appSettings.MKVMergePath)) { this.txtMKVMergePath.Text = appSettings.MKVMergePath; }
			this.txtStreamFileTypes.Text = appSettings.StreamFileTypes;
			this.chkBxOutputSameAsInputStream.Checked = appSettings.OutputFolderSameAsInputStream;
			this.txtDefaultOutputFolder.Text = appSettings.DefaultOutputFolder;
			this.chkBxShutdownAfterBatch.Checked = appSettings.ShutDownAfterBatch;
			this.chkBxDeleteWorkFilesAfterRemux.Checked = appSettings.DeleteWorkFilesAfterRemux;
			this.chkBxNonForcedCaptions.Checked = appSettings.AddNonForcedCaptionsForDefaultLanguage;
            // Any audio type not matched by the four tests falls through to Core Only.
            if (appSettings.AudioType == AudioOptions.FLAC)
            {
                this.rbFlacAudio.Checked = true;
            }
            else if (appSettings.AudioType == AudioOptions.FLACwithCore)
            {
                this.rbFLACCoreAudio.Checked = true;
            }
            else if (appSettings.AudioType == AudioOptions.HDCore)
            {
                this.rbHDCoreAudio.Checked = true;
            }
            else if(appSettings.AudioType == AudioOptions.AAC){
                this.rbAAC.Checked = true;
            }
            else
            {
                this.rbCoreOnlyAudio.Checked = true;
            }
			this.txtDefaultLanguage.Text = appSettings.DefaultLanguage;
			// Only "1080" and "480" are in the list, so a saved value matching neither selects
			// nothing.
			this.cbCaptionResolution.SelectedItem = appSettings.CaptionResolution;

			//Optical Drive options
			List<string> allDrives = AppGlobals.GetOpticalDrives();
			foreach (string drive in allDrives)
			{
				this.cbDefaultOpticalDrive.Items.Add(drive);
			}
			//Pick first drive if none is specified in settings
			if (appSettings.DefaultOpticalDrive == String.Empty && this.cbDefaultOpticalDrive.Items.Count > 0)
			{
				this.cbDefaultOpticalDrive.SelectedIndex = 0;
			}
			//Select drive in settings
			if (this.cbDefaultOpticalDrive.Items.Contains(appSettings.DefaultOpticalDrive))
			{
				this.cbDefaultOpticalDrive.SelectedItem = appSettings.DefaultOpticalDrive;
			}
			this.chkBxDetectDisk.Checked = appSettings.DetectDiskWhenInserted;
		}
		#endregion
		#region Control events
		private void btnStreamTypeDefault_Click(object sender, EventArgs e)
		{
			this.txtStreamFileTypes.Text = AppGlobals.DefaultStreamFileTypes;

		}

		private void btnBrowseEAC3To_Click(object sender, EventArgs e)
		{
			OpenFileDialog fileDialog = new OpenFileDialog();

			fileDialog.DefaultExt = ".exe";
			fileDialog.FileName = "eac3to.exe";
			if (File.Exists(this.txtEAC3toPath.Text))
			{
				// Opens the dialog in the folder of the current path, but only if that file still
				// exists.
				fileDialog.InitialDirectory = new FileInfo(this.txtEAC3toPath.Text).DirectoryName;
			}
			fileDialog.Filter = "Application|*.exe; |All Files|*.*";
			if (fileDialog.ShowDialog(this) == DialogResult.OK)
				this.txtEAC3toPath.Text = fileDialog.FileName;
		}
		private void btnBrowseBDSup2Sub_Click(object sender, EventArgs e)
		{
			OpenFileDialog fileDialog = new OpenFileDialog();

			fileDialog.DefaultExt = ".jar";
			if (File.Exists(this.txtBDSup2SubPath.Text))
			{
				fileDialog.InitialDirectory = new FileInfo(this.txtBDSup2SubPath.Text).DirectoryName;
			}
			fileDialog.FileName = "BDSup2Sub.jar";
			fileDialog.Filter = "Java Apps|*.jar; |All Files|*.*";
			if (fileDialog.ShowDialog(this) == DialogResult.OK)
				this.txtBDSup2SubPath.Text = fileDialog.FileName;

		}

		private void btnBrowseMKVMerge_Click(object sender, EventArgs e)
		{
			OpenFileDialog fileDialog = new OpenFileDialog();

			fileDialog.DefaultExt = ".exe";
			if (File.Exists(this.txtMKVMergePath.Text))
			{
				fileDialog.InitialDirectory = new FileInfo(this.txtMKVMergePath.Text).DirectoryName;
			}
			fileDialog.FileName = "mkvmerge.exe";
			fileDialog.Filter = "Application|*.exe; |All Files|*.*";
			if (fileDialog.ShowDialog(this) == DialogResult.OK)
				this.txtMKVMergePath.Text = fileDialog.FileName;
		}

		/// <summary>
		/// While the output folder follows the input stream, the folder box and its browse button
		/// are disabled.
		/// </summary>
		private void chkBxSameAsStream_CheckedChanged(object sender, EventArgs e)
		{
			//Disable browse button if checked
			gbtnBrowseOutputFolder.Enabled = !chkBxOutputSameAsInputStream.Checked;

			//Disable text box if checked
			txtDefaultOutputFolder.Enabled = !chkBxOutputSameAsInputStream.Checked;
		}

		private void gbtnBrowseOutputFolder_Click(object sender, EventArgs e)
		{

			FolderBrowserDialog fb = new FolderBrowserDialog();
			fb.ShowNewFolderButton = true;
			// Starts the browser at the folder already typed in the box.
			fb.SelectedPath = this.txtDefaultOutputFolder.Text;
			fb.Description = "Select the default output folder.";
			if (fb.ShowDialog(this) == DialogResult.OK)
			{
				this.txtDefaultOutputFolder.Text = fb.SelectedPath;
			}
		}

		private void FrmOptions_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// A Cancel result skips validation, so the user can always close the dialog.
				if (this.DialogResult == DialogResult.Cancel)
				{
					return;
				}

				//If user has not checked 'same as input stream' and there is no valid output directory selected
				if (!Directory.Exists(this.txtDefaultOutputFolder.Text) && !chkBxOutputSameAsInputStream.Checked)
				{
					MessageBox.Show("Default output folder does not exist. Please select an existing folder!", AppGlobals.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
				}

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		private void btnAdvancedOptions_Click(object sender, EventArgs e)
		{
			//Cancel = No change. Clear advanced options to default
			if (this.frmAdvancedOptions.ShowDialog(this) == DialogResult.Cancel
				&& m_advancedOptionsChanged == false)
			{
				this.frmAdvancedOptions.Dispose();
				this.frmAdvancedOptions = new FrmAdvancedOptions();
			}
			else
			{
				m_advancedOptionsChanged = true;
			}
		}

		private void rbFLACCoreAudio_CheckedChanged(object sender, EventArgs e)
		{
			// Enables the advanced audio button only while FLAC-with-core is checked. Both
			// controls start hidden.
			gbtnAudioOptions.Enabled = rbFLACCoreAudio.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			// components stays null in this class, so only the base disposal runs unless something
			// assigns it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
