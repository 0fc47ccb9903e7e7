/*
 * Runs the external tool, chosen by the path in AppSettings, on a worker thread while the dialog
 * stays responsive. With no command line, the tool's standard output is captured. With a command,
 * it is launched through the shell instead. In both cases the lines of the tool's log file are
 * then appended to the response. Cancel aborts the worker thread and kills running processes by
 * name, then marks the dialog as cancelled.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

namespace AnotherEAC3toGUI
{
    /// <summary>
    /// Modal wait dialog. It runs the tool once on a worker thread when its timer first fires, then
    /// closes itself. Callers read EAC3toResponse and CancelledPressed once it has closed. The
    /// constructors handle pending messages before they start the timer, so that it cannot fire
    /// before the dialog is shown.
    /// </summary>
    public class FrmAnalyzing : Form
    {
        private IContainer components;
        private Label lblResettingView;
        private System.Windows.Forms.Timer timerStartAnalyzing;
        private PictureBox pictureBox1;
        private TableLayoutPanel tableLayoutPanel4;
        private GlassButton gbtnCancel;
        protected string m_EAC3toResponse = string.Empty;
        protected bool m_CancelledPressed;
        protected string m_workingDirectory = string.Empty;
        protected string m_EAC3toCommand = string.Empty;
        protected Thread m_EAC3toThread;
        protected bool m_useShell;
        /// <summary>
        /// Read from the registry once, when the dialog is constructed. A settings change made
        /// afterwards does not affect a dialog that already exists.
        /// </summary>
        protected bool m_killPowerDVD = new AppSettings().KillPowerDVD;

        public FrmAnalyzing()
        {
            InitializeComponent();
            Application.DoEvents();
            timerStartAnalyzing.Enabled = true;
        }

        public FrmAnalyzing(string workingDirectory)
        {
            InitializeComponent();

            m_workingDirectory = workingDirectory;
            Application.DoEvents();
            timerStartAnalyzing.Enabled = true;
        }
        public FrmAnalyzing(string workingDirectory, string EAC3toCommand)
        {
            InitializeComponent();

            m_workingDirectory = workingDirectory;
            m_EAC3toCommand = EAC3toCommand;
            Application.DoEvents();
            timerStartAnalyzing.Enabled = true;
        }

        private void KillPowerDVD()
        {
           // Looks at every process on the machine and kills each whose name matches, not only one
           // started by this program.
           if (m_killPowerDVD)
           {
               //Kill any process PowerDVD is running
               Process[] allRunningProcesses = Process.GetProcesses();
               foreach (Process currentProcess in allRunningProcesses)
               {
                   if (currentProcess.ProcessName == "PowerDVD")
                   {
                       // A process that is exiting or may not be killed is left as it is.
                       try { currentProcess.Kill(); } catch (Exception) { }
                   }
               }
           }
        }

        private void timerStartAnalyzing_Tick(object sender, EventArgs e)
        {
            TopMost = true;
            KillPowerDVD();
            
            // Must happen before the wait loop. DoEvents in that loop processes timer messages,
            // and a timer still enabled would tick again and start a second run of the tool.
            timerStartAnalyzing.Enabled = false;

            m_EAC3toThread = new Thread(runEAC3to);
            m_EAC3toThread.Priority = ThreadPriority.Highest;
            m_EAC3toThread.Start();

            // Spins on the UI thread, pumping messages, until the worker ends. This keeps the
            // dialog painted and lets the Cancel click be handled while the tool runs.
            while (m_EAC3toThread.IsAlive)
            {
                Application.DoEvents();
            }

            Close();
        }

        private void runEAC3to()
        {
            // A tool that cannot be started is reported here, since an exception left on this
            // thread would end the program. Cancel's abort is not an error.
            try
            {
                Process eac3toProcess = new Process();
                // Passing a command switches to shell launch. Redirecting output requires
                // UseShellExecute to be false, so output is redirected only when there is no
                // command.
                m_useShell = m_EAC3toCommand != string.Empty;
                ProcessStartInfo eac3toStartInfo = m_EAC3toCommand == string.Empty ? new ProcessStartInfo(new AppSettings().EAC3toPath) : new ProcessStartInfo(new AppSettings().EAC3toPath, m_EAC3toCommand);
                eac3toStartInfo.WorkingDirectory = m_workingDirectory;
                eac3toStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                eac3toStartInfo.CreateNoWindow = true;
                eac3toStartInfo.UseShellExecute = m_useShell;
                eac3toStartInfo.RedirectStandardOutput = !m_useShell;

                eac3toProcess.StartInfo = eac3toStartInfo;
                eac3toProcess.Start();

                // Output is read to the end before WaitForExit. This way a child that fills the
                // pipe buffer cannot block while this thread waits for it to exit.
                if (!m_useShell && m_EAC3toCommand.Length == 0)
                {
                    m_EAC3toResponse = eac3toProcess.StandardOutput.ReadToEnd();
                }
            
                eac3toProcess.WaitForExit();
                eac3toProcess.Close();

                //Load log files into EAC3toResponse
                AppGlobals.readLogFile(Application.StartupPath + "\\" + AppGlobals.LOGNAME);

                // Joins the log lines with CRLF and appends them directly after any captured
                // output. For example, lines "a" and "b" add "a\r\nb".
                for (int i = 0; i < AppGlobals.logList.Count; i++)
                {
                    m_EAC3toResponse += AppGlobals.logList[i];
                    if (i < AppGlobals.logList.Count - 1) m_EAC3toResponse += "\r\n";
                }
            }
            catch (Exception ex) when (!(ex is ThreadAbortException))
            {
                AppGlobals.handleError(ex, true);
            }
        }

        public string EAC3toResponse
        {
            // Adds a trailing CRLF to every response, even an empty one.
            get { return m_EAC3toResponse + "\r\n"; }
        }

        private void gbtnCancel_Click(object sender, EventArgs e)
        {
            try{
                // Aborting raises ThreadAbortException in runEAC3to, which its catch filter lets
                // pass. The process kill that follows ends the child, which the aborted thread no
                // longer waits on.
                m_EAC3toThread.Abort();
                //Kill any process eac3to is running
                Process[] allRunningProcesses = Process.GetProcesses();
                foreach(Process currentProcess in allRunningProcesses)
                {
                    if (currentProcess.ProcessName == "eac3to") 
                    {
                        currentProcess.Kill();
                    }
                }
                // Set on both the success path and the error path, so callers see a cancel even
                // when the kill loop threw.
                m_CancelledPressed = true;
                Close();
            }catch(Exception ex){
                m_CancelledPressed = true;
                AppGlobals.handleError(ex, true, true);
                Close();
            }
        }

        public bool CancelledPressed
        {
            get { return m_CancelledPressed; }
        }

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
            this.components = new System.ComponentModel.Container();
            this.lblResettingView = new System.Windows.Forms.Label();
            this.timerStartAnalyzing = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.gbtnCancel = new AnotherEAC3toGUI.GlassButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblResettingView
            // 
            this.lblResettingView.AutoSize = true;
            this.lblResettingView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResettingView.ForeColor = System.Drawing.Color.Black;
            this.lblResettingView.Location = new System.Drawing.Point(9, 14);
            this.lblResettingView.Name = "lblResettingView";
            this.lblResettingView.Size = new System.Drawing.Size(179, 16);
            this.lblResettingView.TabIndex = 0;
            this.lblResettingView.Text = "Analyzing....Please Wait!";
            // 
            // timerStartAnalyzing
            // 
            this.timerStartAnalyzing.Interval = 200;
            this.timerStartAnalyzing.Tick += new System.EventHandler(this.timerStartAnalyzing_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::AnotherEAC3toGUI.Properties.Resources.big_flower;
            this.pictureBox1.Location = new System.Drawing.Point(190, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(42, 38);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.gbtnCancel, 1, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(5, 50);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(230, 26);
            this.tableLayoutPanel4.TabIndex = 43;
            // 
            // gbtnCancel
            // 
            this.gbtnCancel.Location = new System.Drawing.Point(84, 3);
            this.gbtnCancel.Name = "gbtnCancel";
            this.gbtnCancel.Size = new System.Drawing.Size(61, 23);
            this.gbtnCancel.TabIndex = 1;
            this.gbtnCancel.Text = "Cancel";
            this.gbtnCancel.Click += new System.EventHandler(this.gbtnCancel_Click);
            // 
            // FrmAnalyzing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(239, 81);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblResettingView);
            this.Cursor = System.Windows.Forms.Cursors.AppStarting;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmAnalyzing";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


    }
}
