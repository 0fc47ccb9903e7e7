/*
 * Shows text in a read-only rich text box. The text comes either from a log file or from a string
 * the caller passes with a window caption. It can be copied to the clipboard, and clicking a
 * detected link starts it as a process.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace AnotherEAC3toGUI
{
    public class FrmEAC3ToLog : Form
    {
        // Fields
        private IContainer components;
        private RichTextBox richTextBox;

        private GlassButton gbtnCopyClipboard;
        /// <summary>
        /// The text the copy button uses. It stays null when the log file could not be read.
        /// </summary>
        private string m_text;
        private Panel panelTop;

        // Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.richTextBox = new RichTextBox();
            this.panelTop = new Panel();
            this.gbtnCopyClipboard = new GlassButton();
            this.panelTop.SuspendLayout();
            base.SuspendLayout();
            this.richTextBox.BorderStyle = BorderStyle.None;
            this.richTextBox.Dock = DockStyle.Fill;
            this.richTextBox.Location = new Point(0, 34);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ReadOnly = true;
            this.richTextBox.Size = new Size(552, 377);
            this.richTextBox.TabIndex = 5;
            this.richTextBox.Text = "";
            this.richTextBox.LinkClicked += new LinkClickedEventHandler(this.richTextBox_LinkClicked);
            this.panelTop.BackColor = Color.FromArgb(66, 66, 66);
            this.panelTop.Controls.Add(this.gbtnCopyClipboard);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(552, 34);
            this.panelTop.TabIndex = 4;
            this.gbtnCopyClipboard.Location = new Point(10, 5);
            this.gbtnCopyClipboard.Name = "gbtnCopyClipboard";
            this.gbtnCopyClipboard.Size = new Size(120, 24);
            this.gbtnCopyClipboard.TabIndex = 4;
            this.gbtnCopyClipboard.Text = "Copy to Clipboard";
            this.gbtnCopyClipboard.Click += new EventHandler(this.gbtnCopyClipboard_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(552, 411);
            base.Controls.Add(this.richTextBox);
            base.Controls.Add(this.panelTop);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmEAC3ToLog";
            this.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "EAC3To Log";
            this.panelTop.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        // Constructors
        public FrmEAC3ToLog(string fileName)
        {
            this.InitializeComponent();
            try
            {
                // FileMode.Open throws if the file is missing. The error goes to handleError and
                // the form opens empty. The file is only read, and may still be open for writing.
                System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                System.IO.StreamReader reader = new System.IO.StreamReader(stream);
                m_text = reader.ReadToEnd();
                this.richTextBox.Text = m_text;
                // Closing the reader also closes the underlying FileStream.
                reader.Close();
            }
            catch (Exception ex)
            {
                AppGlobals.handleError(ex, true);
            }
        }

        public FrmEAC3ToLog(string textString, string caption)
        {
            this.InitializeComponent();
            this.richTextBox.Text = textString;
            m_text = textString;
            // A fixed-width font keeps column-aligned tool output lined up. The file constructor
            // keeps the default font.
            this.richTextBox.Font = new Font(new FontFamily("Courier New"), 8.25f);
            this.Text = caption;
        }

       
        private void gbtnCopyClipboard_Click(object sender, EventArgs e)
        {
            // The clipboard takes no empty text, as when the log could not be read.
            if (!String.IsNullOrEmpty(m_text)) Clipboard.SetText(m_text);
        }

        private void richTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The clicked link's text is handed to Process.Start as the file name to run.
            Process p = new Process();
            p.StartInfo.FileName = e.LinkText;
            p.Start();
        }
    }

}
