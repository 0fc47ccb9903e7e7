/*
 * A user control where the user types a movie name and searches the database. A click runs the
 * name search and keeps the result's "movie" table for MovieInfoTable. It raises MovieFound for a
 * single match or MoviesFound for several, and otherwise shows a message in lblError.
 * TheMovieDBNotFound tells the host whether the last lookup failed outright.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace AnotherEAC3toGUI
{
    public class MovieSearch : System.Windows.Forms.UserControl
    {
        private IContainer components;
        private TextBox txtMovieName;
        private GlassButton gbtnSearch;
        private Label lblError;
        private DataTable m_movieTable;
        /// <summary>
        /// Reset at the start of each search, and set only when the lookup throws.
        /// </summary>
        private bool m_theMovieDBNotFound;
        public TextBox txtlblMovieNotFound;

        public event EventHandler MoviesFound;
        public event EventHandler MovieFound;

        #region Dispose and InitComponent
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtlblMovieNotFound = new System.Windows.Forms.TextBox();
            this.txtMovieName = new System.Windows.Forms.TextBox();
            this.lblError = new System.Windows.Forms.Label();
            this.gbtnSearch = new AnotherEAC3toGUI.GlassButton();
            this.SuspendLayout();
            // 
            // txtlblMovieNotFound
            // 
            this.txtlblMovieNotFound.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtlblMovieNotFound.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.txtlblMovieNotFound.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtlblMovieNotFound.ForeColor = System.Drawing.Color.White;
            this.txtlblMovieNotFound.Location = new System.Drawing.Point(10, 92);
            this.txtlblMovieNotFound.Margin = new System.Windows.Forms.Padding(4);
            this.txtlblMovieNotFound.Multiline = true;
            this.txtlblMovieNotFound.Name = "txtlblMovieNotFound";
            this.txtlblMovieNotFound.ReadOnly = true;
            this.txtlblMovieNotFound.Size = new System.Drawing.Size(373, 64);
            this.txtlblMovieNotFound.TabIndex = 1;
            this.txtlblMovieNotFound.TabStop = false;
            this.txtlblMovieNotFound.Text = "The movie you\'re archiving was not found in the database. We suggest you try anot" +
                "her name. This will help programs like Media Browser find posters & fan art easi" +
                "er.";
            // 
            // txtMovieName
            // 
            this.txtMovieName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMovieName.Location = new System.Drawing.Point(11, 163);
            this.txtMovieName.Name = "txtMovieName";
            this.txtMovieName.Size = new System.Drawing.Size(368, 24);
            this.txtMovieName.TabIndex = 2;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(36, 271);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 18);
            this.lblError.TabIndex = 4;
            // 
            // gbtnSearch
            // 
            this.gbtnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbtnSearch.Location = new System.Drawing.Point(287, 203);
            this.gbtnSearch.Name = "gbtnSearch";
            this.gbtnSearch.Size = new System.Drawing.Size(92, 32);
            this.gbtnSearch.TabIndex = 3;
            this.gbtnSearch.Text = "Search";
            this.gbtnSearch.Click += new System.EventHandler(this.gbtnSearch_Click);
            // 
            // MovieSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.gbtnSearch);
            this.Controls.Add(this.txtMovieName);
            this.Controls.Add(this.txtlblMovieNotFound);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MovieSearch";
            this.Size = new System.Drawing.Size(400, 400);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public MovieSearch()
        {
            InitializeComponent();
        }

        public bool TheMovieDBNotFound
        {
            get
            {
                return m_theMovieDBNotFound;
            }
        }

        public DataTable MovieInfoTable
        {
            get
            {
                return m_movieTable;
            }
        }

        public string MovieName
        {
            set
            {
                txtMovieName.Text = value;
            }
            get
            {
                return txtMovieName.Text;
            }
        }

        public void gbtnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                m_theMovieDBNotFound = false;
                m_movieTable = theMovieDbSearch.getMovieDataSet(MovieSearchTypes.MovieSearch,
                                                        txtMovieName.Text).Tables["movie"];

                if (m_movieTable != null)
                {
                    lblError.Text = string.Empty;

                    // With exactly one row but no MovieFound handler, nothing is raised, since the
                    // test below needs more than one row.
                    if (m_movieTable.Rows.Count == 1)
                    {
                        if (MovieFound != null)
                        {
                            MovieFound.Invoke(this, EventArgs.Empty);
                            return;
                        }
                    }

                    // Zero rows in a present "movie" table clear the error text and raise nothing.
                    if (m_movieTable.Rows.Count > 1)
                    {
                        if (MoviesFound != null)
                        {
                            MoviesFound.Invoke(this, EventArgs.Empty);
                        }
                    }
                }
                else
                {
                    // A result without a "movie" table counts as not found, but TheMovieDBNotFound
                    // stays false.
                    lblError.Text = "Movie not found....Try again!";
                }
            }
            catch
            {
                // No data set: the lookup itself failed.
                m_theMovieDBNotFound = true;
                lblError.Text = "Search failed....Try again!";
            }
        }
    }
}
