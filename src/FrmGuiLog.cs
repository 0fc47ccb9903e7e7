/*
 * Shows the GUI log text files from the application's log folder one at a time, starting with the
 * newest. First, previous, next and last buttons step through the files, and another button copies
 * the shown file's raw text. The constructor collects the files and sorts them by last write time.
 * Every navigation path sets m_fileIndex, calls LoadLogFile to fill the rich text box, then calls
 * SetNaviButtonEnable to update the buttons and the title. Link markers embedded in a log become
 * clickable links that open the referenced file in FrmEAC3ToLog.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Microsoft.Win32;
using System.Collections.Generic;

namespace AnotherEAC3toGUI
{
    public class FrmGuiLog : System.Windows.Forms.Form
    {

        #region Designer generated code
        private System.ComponentModel.IContainer components;
        private GlassButton gbtnCopyClipboard;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.Windows.Forms.Panel panelTop;
        private RichTextBoxEx richTextBoxEx;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGuiLog));
            this.panelTop = new System.Windows.Forms.Panel();
            this.gbtnPrevious = new AnotherEAC3toGUI.GlassButton();
            this.gbtnNext = new AnotherEAC3toGUI.GlassButton();
            this.gbtnLast = new AnotherEAC3toGUI.GlassButton();
            this.gbtnFirst = new AnotherEAC3toGUI.GlassButton();
            this.gbtnCopyClipboard = new AnotherEAC3toGUI.GlassButton();
            this.richTextBoxEx = new AnotherEAC3toGUI.RichTextBoxEx();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.panelTop.Controls.Add(this.gbtnPrevious);
            this.panelTop.Controls.Add(this.gbtnNext);
            this.panelTop.Controls.Add(this.gbtnLast);
            this.panelTop.Controls.Add(this.gbtnFirst);
            this.panelTop.Controls.Add(this.gbtnCopyClipboard);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(607, 34);
            this.panelTop.TabIndex = 0;
            // 
            // gbtnPrevious
            // 
            this.gbtnPrevious.AccessibleDescription = "Play";
            this.gbtnPrevious.Enabled = false;
            this.gbtnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("gbtnPrevious.Image")));
            this.gbtnPrevious.Location = new System.Drawing.Point(194, 5);
            this.gbtnPrevious.Name = "gbtnPrevious";
            this.gbtnPrevious.Size = new System.Drawing.Size(35, 25);
            this.gbtnPrevious.TabIndex = 17;
            this.gbtnPrevious.TabStop = false;
            this.gbtnPrevious.Click += new System.EventHandler(this.gbtnPrevious_Click);
            // 
            // gbtnNext
            // 
            this.gbtnNext.AccessibleDescription = "Play";
            this.gbtnNext.Enabled = false;
            this.gbtnNext.Image = ((System.Drawing.Image)(resources.GetObject("gbtnNext.Image")));
            this.gbtnNext.Location = new System.Drawing.Point(237, 5);
            this.gbtnNext.Name = "gbtnNext";
            this.gbtnNext.Size = new System.Drawing.Size(35, 25);
            this.gbtnNext.TabIndex = 16;
            this.gbtnNext.TabStop = false;
            this.gbtnNext.Click += new System.EventHandler(this.gbtnNext_Click);
            // 
            // gbtnLast
            // 
            this.gbtnLast.AccessibleDescription = "End";
            this.gbtnLast.Enabled = false;
            this.gbtnLast.Image = ((System.Drawing.Image)(resources.GetObject("gbtnLast.Image")));
            this.gbtnLast.Location = new System.Drawing.Point(280, 5);
            this.gbtnLast.Name = "gbtnLast";
            this.gbtnLast.Size = new System.Drawing.Size(35, 25);
            this.gbtnLast.TabIndex = 15;
            this.gbtnLast.TabStop = false;
            this.gbtnLast.Click += new System.EventHandler(this.gbtnLast_Click);
            // 
            // gbtnFirst
            // 
            this.gbtnFirst.AccessibleDescription = "Start";
            this.gbtnFirst.Enabled = false;
            this.gbtnFirst.Image = ((System.Drawing.Image)(resources.GetObject("gbtnFirst.Image")));
            this.gbtnFirst.Location = new System.Drawing.Point(151, 5);
            this.gbtnFirst.Name = "gbtnFirst";
            this.gbtnFirst.Size = new System.Drawing.Size(35, 25);
            this.gbtnFirst.TabIndex = 14;
            this.gbtnFirst.TabStop = false;
            this.gbtnFirst.Click += new System.EventHandler(this.gbtnFirst_Click);
            // 
            // gbtnCopyClipboard
            // 
            this.gbtnCopyClipboard.Location = new System.Drawing.Point(10, 5);
            this.gbtnCopyClipboard.Name = "gbtnCopyClipboard";
            this.gbtnCopyClipboard.Size = new System.Drawing.Size(120, 24);
            this.gbtnCopyClipboard.TabIndex = 4;
            this.gbtnCopyClipboard.Text = "Copy to Clipboard";
            this.gbtnCopyClipboard.Click += new System.EventHandler(this.gbtnCopyClipboard_Click);
            // 
            // richTextBoxEx
            // 
            this.richTextBoxEx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxEx.Location = new System.Drawing.Point(0, 34);
            this.richTextBoxEx.Name = "richTextBoxEx";
            this.richTextBoxEx.Size = new System.Drawing.Size(607, 444);
            this.richTextBoxEx.TabIndex = 1;
            this.richTextBoxEx.Text = "";
            this.richTextBoxEx.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextBoxEx_LinkClicked);
            // 
            // FrmGuiLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(607, 478);
            this.Controls.Add(this.richTextBoxEx);
            this.Controls.Add(this.panelTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGuiLog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Log";
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Position in m_fileInfoList of the shown file; index 0 is the oldest file by last write
        /// time.
        /// </summary>
        private int m_fileIndex;
        private List<FileInfo> m_fileInfoList = new List<FileInfo>();
        /// <summary>
        /// Raw contents of the shown file, separators and link tags included, exactly as copied to
        /// the clipboard.
        /// </summary>
        private string m_logText;
        private GlassButton gbtnFirst;
        private GlassButton gbtnLast;
        private GlassButton gbtnPrevious;
        private GlassButton gbtnNext;

        public FrmGuiLog()
        {
            InitializeComponent();

            DirectoryInfo guiLogDir = new DirectoryInfo(Application.StartupPath + "\\" + AppGlobals.GUI_LOG_FOLDER);
            FileInfo[] logFiles = guiLogDir.GetFiles("*.txt");
            // Add each FileInfo to fileInfoList
            foreach (FileInfo fi in logFiles)
                m_fileInfoList.Add(fi);

            // With no log files nothing is loaded, the title stays "Log" and all four navigation
            // buttons keep the disabled state set in the designer.
            if (m_fileInfoList.Count > 0)
            {
                // Sort fileInfoList using a File LastWrite comparer
                m_fileInfoList.Sort(delegate(FileInfo fi1, FileInfo fi2)
                    { return fi1.LastWriteTime.CompareTo(fi2.LastWriteTime); });
                // Currently the last log is set as the file index
                m_fileIndex = m_fileInfoList.Count - 1;

                LoadLogFile(m_fileInfoList[m_fileIndex].FullName);
                SetNaviButtonEnable();
            }
        }

        public void SetNaviButtonEnable()
        {
            try
            {
                // At the last index Next and Last are disabled, and at index 0 First and Previous
                // are disabled; with a single file all four end up disabled.
                if (m_fileIndex < m_fileInfoList.Count - 1)
                {
                    gbtnLast.Enabled = true;
                    gbtnNext.Enabled = true;
                }
                else
                {
                    gbtnLast.Enabled = false;
                    gbtnNext.Enabled = false;
                }

                if (m_fileIndex == 0)
                {
                    gbtnFirst.Enabled = false;
                    gbtnPrevious.Enabled = false;
                }
                else
                {
                    gbtnFirst.Enabled = true;
                    gbtnPrevious.Enabled = true;
                }

                // Try set date and time values from name
                // File name format: 'yyyy-mm-dd~hh mm_ss.txt'
                string fileName = m_fileInfoList[m_fileIndex].Name;
                // Only the part after the first '~' is used; a name without '~' throws here, so
                // the catch reports it after the button states are already set and the title keeps
                // its old text.
                String fileDate = fileName.Split('~')[1];
                fileDate = fileDate.Replace(AppGlobals.LogSuffix, string.Empty).Trim();

                DateTime date = DateTime.Parse(fileDate.Split(' ')[0]);
                string time = fileDate.Split(' ')[1];
                string hh = time.Split('_')[0];
                string mm = time.Split('_')[1];
                // Each part is zero-padded to two digits, so a time part of "9_5" becomes "09:05".
                time = hh.PadLeft(2, '0') + ":" + mm.PadLeft(2, '0');

                // The position is shown 1-based, so the third of five files gives "Log 3 of 5".
                Text = "Log " + (m_fileIndex + 1) + " of " + m_fileInfoList.Count +
                    " - Date: " + date.ToShortDateString() + " - Time: " + time;
            }
            catch (Exception ex)
            {
                AppGlobals.handleError(ex, true);
            }
        }

        private bool LoadLogFile(String logFileName)
        {
            try
            {
                richTextBoxEx.Clear();

                // Open the file for reading
                StreamReader sr = new StreamReader(logFileName);
                // Read the file
                string fileContents = sr.ReadToEnd();
                // Save current log text for copy to clipboard
                m_logText = fileContents;

                sr.Close();

                // The file is split on a single separator character, and the pieces are appended
                // in order with nothing added between them.
                string[] splitLogText = fileContents.Split('Û');
                richTextBoxEx.BackColor = Color.White;

                // Append each line with the rich text box
                foreach (string line in splitLogText)
                    if (line.Length > 0)
                    {
                        // If line contains a file URL
                        int urlIndex = line.IndexOf(AppGlobals.URLStartTag);
                        // A tag found at position 0 is not greater than 0, so that piece is
                        // appended as plain text with the tag left visible.
                        if (urlIndex > 0)
                        {
                            // Append rest of the line
                            string newLine = line.Remove(urlIndex);
                            // The text before the tag goes first, then a line break and a label,
                            // so the link follows the label on a new line.
                            richTextBoxEx.AppendText(newLine + "\r\nEAC3ToLog: ");
                            // Note that "\r\n" is required AFTER the inserted string to get it on the newline

                            // Extract link text
                            string linkText = line.Substring(urlIndex + AppGlobals.URLStartTag.Length);
                            // Only the text up to the close tag becomes the link; anything after
                            // the close tag in that piece is never appended.
                            linkText = linkText.Substring(0, linkText.IndexOf(AppGlobals.URLCloseTag));

                            richTextBoxEx.InsertLink(linkText);
                        }
                        else
                        {
                            richTextBoxEx.AppendText(line);
                        }
                    }

                return true;
            }
            catch (Exception ex)
            {
                // On any read or parse failure false is returned, and the box keeps whatever was
                // appended before the failure.
                AppGlobals.handleError(ex, true);
                return false;
            }
        }

        /// <summary>
        /// Only generated when user clicks on link.
        /// </summary>
        private void richTextBoxEx_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The link text is used as a file path and is checked at click time, since the file
            // can be gone by then.
            if (File.Exists(e.LinkText))
                new FrmEAC3ToLog(e.LinkText).ShowDialog(this);
            else
                MessageBox.Show("Log file has been moved or deleted!",
                    AppGlobals.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void gbtnFirst_Click(object sender, EventArgs e)
        {
            m_fileIndex = 0;
            LoadLogFile(m_fileInfoList[m_fileIndex].FullName);
            SetNaviButtonEnable();
        }

        private void gbtnPrevious_Click(object sender, EventArgs e)
        {
            // There is no bounds check here; this relies on SetNaviButtonEnable having disabled
            // Previous at index 0.
            m_fileIndex--;
            LoadLogFile(m_fileInfoList[m_fileIndex].FullName);
            SetNaviButtonEnable();
        }

        private void gbtnNext_Click(object sender, EventArgs e)
        {
            // Likewise, Next is only enabled while m_fileIndex is below the last index.
            m_fileIndex++;
            LoadLogFile(m_fileInfoList[m_fileIndex].FullName);
            SetNaviButtonEnable();
        }

        private void gbtnLast_Click(object sender, EventArgs e)
        {
            m_fileIndex = m_fileInfoList.Count - 1;
            LoadLogFile(m_fileInfoList[m_fileIndex].FullName);
            SetNaviButtonEnable();
        }

        private void gbtnCopyClipboard_Click(object sender, EventArgs e)
        {
            // Nothing is copied before a file has loaded, so the clipboard stays unchanged.
            if (!string.IsNullOrEmpty(m_logText))
                Clipboard.SetText(m_logText);
        }
    }
}
