/*
 * Drives a dialog that either reports archiving progress or walks the user through picking a movie
 * search result and downloading its images. Assigning MovieName runs the search on movieSearch;
 * its MovieFound and MoviesFound events show one of two result panels. Back and Next then step
 * through the rows of movieSearch.MovieInfoTable by m_selectedIndex, and Finish records the chosen
 * row in m_movieInfo and hands its id to movieImages. Download events come back through
 * updateImageDownloadProgess, which moves to the UI thread before touching controls, and
 * FormClosing decides whether to ask before stopping the download.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AnotherEAC3toGUI
{
    public partial class FrmProcessStatus : Form
    {
        /// <summary>
        /// Set once the user has confirmed stopping; FormClosing then skips its prompt, and callers
        /// can read it through CancelPressed.
        /// </summary>
        private bool m_cancelPressed;
        private MovieInfo m_movieInfo;
        /// <summary>
        /// When true, closing skips the confirmation prompt and only stops any image download.
        /// </summary>
        private bool m_closeWithoutConfirm;
        /// <summary>
        /// Kept so FormClosed can close the gallery if it is still referenced.
        /// </summary>
        private FrmImageGallery m_frmImageGallery;
        /// <summary>
        /// Row index into movieSearch.MovieInfoTable for the result on screen; -1 until a result is
        /// shown, and Back sets it to -1 again when it leaves the results.
        /// </summary>
        private int m_selectedIndex = -1;

        public FrmProcessStatus()
        {
            InitializeComponent();
            m_cancelPressed = false;
            // The designer size becomes the smallest size the user can drag the window to.
            MinimumSize = new Size(Width, Height);
        }

        public bool CloseWithoutConfirm
        {
            get { return m_closeWithoutConfirm; }
            set { m_closeWithoutConfirm = value; }
        }

        public bool CancelPressed
        {
            get { return m_cancelPressed; }
            set { m_cancelPressed = value; }
        }

        public MovieInfo movieInfo
        {
            get { return m_movieInfo; }
            // Also copies poster, name and description into the movieFound panel; this reads the
            // new value back through the getter, so it must not be null.
            set
            {
                m_movieInfo = value;
                movieFound.pbPoster.Image = movieInfo.Poster;
                movieFound.MovieName = movieInfo.MovieName;
                movieFound.MovieDescripton = movieInfo.Descripton;
            }
        }

        /// <summary>
        /// Shows the movieFound panel with a waiting message, shrinks the form by 100 pixels each
        /// way and hides the search panel and the navigation buttons, leaving only the status pane
        /// and the movie details.
        /// </summary>
        public void SetupForMKVMerge()
        {
            movieFound.txtLblMultipleMovies.Text = "The movie will be available in a few minutes.";
            StartPosition = FormStartPosition.Manual;
            movieFound.Visible = true;
            MinimumSize = new Size(Width-100, Height - 100);
            Size = MinimumSize;
            // Stretches the split area down to the top of the progress row.
            splitContainer1.Height = tableLayoutPanelProgress.Top;
            movieSearch.Visible = false;
            gbtnBack.Visible = false;
            gbtnNext.Visible = false;
            gbtnFinish.Visible = false;
        }

        /// <summary>
        /// Switches the form into art-search mode: the status text pane is collapsed, the width
        /// comes from AppSettings.MovieArtSearchWidth (written back in
        /// FrmProcessStatus_FormClosed), the height is held at 500 because the minimum and maximum
        /// heights match, and the main progress bar is hidden.
        /// </summary>
        public void HideProcessInfo()
        {
            Size = new Size(new AppSettings().MovieArtSearchWidth, 500);
            MaximumSize = new Size(1000, 500);
            MinimumSize = new Size(500, 500);
            ControlBox = true;
            MinimizeBox = false;
            MaximizeBox = false;
            Text = "Search for Movie Art";
            StartPosition = FormStartPosition.CenterParent;
            splitContainer1.Panel1Collapsed = true;
            splitContainer1.Panel1MinSize = 0;
            splitContainer1.Panel2Collapsed = false;
            progressBar.Visible = false;

            movieSearch.txtlblMovieNotFound.Text = "\r\n\r\nEnter the movie name:";
            movieFound.txtLblMultipleMovies.Text = "If you would like to search for posters and fan art click 'Finish'. To search for a different movie press 'Back'";
            moviesFound.txtLblMultipleMovies.Text = "Multiple movies have been found with the title entered. If this is the correct movie press ‘Finish’ and we will retrieve posters and fan art, if not press ‘Next’ for the next choice, press ‘Back’ for previous or search again with new criteria.";
            // Finish stays off until a search result handler turns it on.
            gbtnFinish.Enabled = false;
        }

        
        /// <summary>
        /// Setting the name also starts the search at once by calling the search button handler; if
        /// the search raises MovieFound or MoviesFound, the handlers below switch panels.
        /// </summary>
        public string MovieName
        {
            get { return movieSearch.MovieName; }
            set
            {
                movieSearch.MovieName = value;
                // The AppGlobals.NO_MOVIE_SEARCH value skips the search entirely and pins the form
                // at 500 by 300 with only the status pane showing.
                if (value == AppGlobals.NO_MOVIE_SEARCH)
                {
                    MinimumSize = new Size(500, 300);
                    MaximumSize = new Size(500, 300);
                    Size = new Size(500, 300);
                    splitContainer1.Panel1Collapsed = false;
                    // The minimum size of Panel2 is dropped to zero before the height change and
                    // the collapse.
                    splitContainer1.Panel2MinSize = 0;
                    splitContainer1.Height = tableLayoutPanelProgress.Top;
                    splitContainer1.Panel2Collapsed = true;
                    FormBorderStyle = FormBorderStyle.FixedDialog;
                    return;
                }
                Text = "Archiving - " + movieSearch.MovieName;
                movieSearch.gbtnSearch_Click(this, EventArgs.Empty);
                // When the search reports nothing found, the same compact 500 by 300 layout as the
                // no-search case is used.
                if (movieSearch.TheMovieDBNotFound)
                {
                    MinimumSize = new Size(500, 300);
                    MaximumSize = new Size(500, 300);
                    Size = new Size(500, 300);
                    splitContainer1.Panel1Collapsed = false;
                    splitContainer1.Panel2MinSize = 0;
                    splitContainer1.Height = Height - tableLayoutPanel.Height - tableLayoutPanel.Height - progressBar.Height;
                    splitContainer1.Panel2Collapsed = true;
                    FormBorderStyle = FormBorderStyle.FixedDialog;
                }
            }
        }

        private void gbtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles a search with one match: row 0 fills the movieFound panel, Next stays off
        /// because there is nothing to step to, and Back returns to the search.
        /// </summary>
        private void movieSearch_MovieFound(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            m_selectedIndex = 0;
            DataRow movieSelected = movieSearch.MovieInfoTable.Rows[m_selectedIndex];
            movieFound.MovieDBId = (string)movieSelected["id"];
            movieFound.MovieName = createMovieName(movieSelected);
            movieFound.MovieDescripton = (string)movieSelected["overview"];
            // The poster is whatever image movieFound.pbPoster holds when this line runs.
            m_movieInfo = new MovieInfo(movieFound.pbPoster.Image,
                                        movieFound.MovieName,
                                        movieFound.MovieDescripton,
                                        movieFound.MovieDBId);
            
            movieSearch.Visible = false;
            movieFound.Visible = true;
            gbtnBack.Enabled = true;
            gbtnNext.Enabled = false;
            gbtnFinish.Enabled = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Handles a search with several matches: it starts at row 0 in the moviesFound panel with
        /// Next enabled, so the user can step through the rest of the table.
        /// </summary>
        private void moviesSearch_MoviesFound(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            m_selectedIndex = 0;
            DataRow movieSelected = movieSearch.MovieInfoTable.Rows[m_selectedIndex];
            moviesFound.MovieDBId = (string)movieSelected["id"];
            moviesFound.MovieDescripton = (string)movieSelected["overview"];
            moviesFound.MovieName = createMovieName(movieSelected);
            m_movieInfo = new MovieInfo(moviesFound.pbPoster.Image,
                                        moviesFound.MovieName,
                                        moviesFound.MovieDescripton,
                                        moviesFound.MovieDBId);
            movieSearch.Visible = false;
            moviesFound.Visible = true;
            gbtnBack.Enabled = true;
            gbtnNext.Enabled = true;
            gbtnFinish.Enabled = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// From the single-match panel Back always returns to the search; from the multi-match
        /// panel it steps one row back, and stepping back from row 0 leaves the results.
        /// </summary>
        private void gbtnBack_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            gbtnViewImages.Visible = false;
            lblDownloadProcess.Visible = false;
            progressBarDownload.Visible = false;

            if (movieFound.Visible)
            {
                movieFound.Visible = false;
                movieSearch.Visible = true;
                moviesFound.Visible = false;
                gbtnBack.Enabled = false;
                gbtnFinish.Enabled = false;
                Cursor = Cursors.Default;
                return;
            }
            if (moviesFound.Visible)
            {
                // Example with three rows: from index 2 Back gives 1 and Next is enabled again;
                // from 0 it gives -1 and the search panel returns.
                m_selectedIndex--;
                if(m_selectedIndex < 0)
                {
                    moviesFound.Visible = false;
                    movieSearch.Visible = true;
                    gbtnNext.Enabled = false;
                    gbtnBack.Enabled = false;
                    gbtnFinish.Enabled = false;
                    // Cleared so no earlier choice is left behind once the user is back at the
                    // search.
                    m_movieInfo = null;
                    Cursor = Cursors.Default;
                    return; 
                }
                // Next is allowed only while a later row exists; the last row is Rows.Count - 1.
                if(m_selectedIndex >= movieSearch.MovieInfoTable.Rows.Count - 1)
                {
                    gbtnNext.Enabled = false;
                }
                else
                {
                    gbtnNext.Enabled = true;
                }
                DataRow movieSelected = movieSearch.MovieInfoTable.Rows[m_selectedIndex];
                moviesFound.MovieDBId = (string)movieSelected["id"];
                moviesFound.MovieName = createMovieName(movieSelected);
                moviesFound.MovieDescripton = (string)movieSelected["overview"];
                m_movieInfo = new MovieInfo(moviesFound.pbPoster.Image,
                                            moviesFound.MovieName,
                                            moviesFound.MovieDescripton,
                                            moviesFound.MovieDBId);
                movieSearch.Visible = false;
                moviesFound.Visible = true;
                gbtnFinish.Enabled = true;
                // A newly shown row starts unapproved; only Finish sets Approved.
                m_movieInfo.Approved = false;
                Cursor = Cursors.Default;

            }
        }

        /// <summary>
        /// Only reachable from the multi-match panel, the only state that enables Next; the guard
        /// keeps the index from passing the last row.
        /// </summary>
        private void gbtnNext_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            gbtnViewImages.Visible = false;
            lblDownloadProcess.Visible = false;
            progressBarDownload.Visible = false;

            if (m_selectedIndex < movieSearch.MovieInfoTable.Rows.Count - 1)
            {
                m_selectedIndex++;
            }
            // Example with three rows: from index 0 Next gives 1 and stays enabled; from 1 it
            // gives 2, which equals Rows.Count - 1, so Next turns off.
            if (m_selectedIndex >= movieSearch.MovieInfoTable.Rows.Count - 1)
            {
                gbtnNext.Enabled = false;
            }
            else
            {
                gbtnNext.Enabled = true;
            }
            if (m_selectedIndex > 0)
            {
                gbtnBack.Enabled = true;
            }

            DataRow movieSelected = movieSearch.MovieInfoTable.Rows[m_selectedIndex];
            moviesFound.MovieDBId = (string)movieSelected["id"];
            moviesFound.MovieName = createMovieName(movieSelected);
            moviesFound.MovieDescripton = (string)movieSelected["overview"];
            m_movieInfo = new MovieInfo(moviesFound.pbPoster.Image,
                                        moviesFound.MovieName,
                                        moviesFound.MovieDescripton,
                                        moviesFound.MovieDBId);
            movieSearch.Visible = false;
            moviesFound.Visible = true;
            gbtnFinish.Enabled = true;
            m_movieInfo.Approved = false;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds m_movieInfo from whichever result panel is visible, marks it approved, then
        /// fetches the image list for that movie id and asks before downloading; if neither panel
        /// is visible the id stays empty and no download starts.
        /// </summary>
        private void gbtnFinish_Click(object sender, EventArgs e)
        {
            try
            {

                string strDBid = string.Empty;
                if (movieFound.Visible)
                {
                    movieSearch.MovieName = movieFound.MovieName;
                    strDBid = movieFound.MovieDBId;
                      m_movieInfo = new MovieInfo(movieFound.pbPoster.Image,
                                        movieFound.MovieName,
                                        movieFound.MovieDescripton,
                                        movieFound.MovieDBId);
                }
                // Checked after movieFound, so if both panels were visible the multi-match panel
                // would win.
                if (moviesFound.Visible)
                {
                    movieSearch.MovieName = moviesFound.MovieName;
                    strDBid = moviesFound.MovieDBId;
                    m_movieInfo = new MovieInfo(moviesFound.pbPoster.Image,
                                        moviesFound.MovieName,
                                        moviesFound.MovieDescripton,
                                        moviesFound.MovieDBId);

                }
                // A collapsed status pane means art-search mode, so the title names that task
                // instead of the archive.
                Text = (splitContainer1.Panel1Collapsed ? "Searching for posters and fan art" : "Archiving - " + movieSearch.MovieName);
                m_movieInfo.Approved = true;
                gbtnFinish.Enabled = false;
                if (strDBid != string.Empty)
                {
                    Cursor = Cursors.WaitCursor;
                    // Any download still running for an earlier choice is stopped before MovieID
                    // changes.
                    movieImages.StopDownLoad();

                    movieImages.MovieID = strDBid;

                    Cursor = Cursors.Default;
                    // The count shown is read after MovieID has been assigned; answering No leaves
                    // the movie approved but downloads nothing.
                    if (MessageBox.Show("Found " + movieImages.MovieImageList.Count.ToString() + " images would you like to download them?", AppGlobals.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                    // ProgressBar throws if Value goes outside 0..Maximum, and
                    // ImageDownloadStarted writes DownloadCount into Value; with 10 images Maximum
                    // is 11.
                    progressBarDownload.Maximum = movieImages.ImageCount + 1;
                    movieImages.GetImages();
                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above, including the image lookup, goes to the shared
                // error handler instead of escaping the click event.
                AppGlobals.handleError(ex, true);

            }

        }

        /// <summary>
        /// Builds a display name from the row's name and release year and strips each character
        /// Windows forbids in file names; example: name "Alien: Resurrection" released "1997-11-26"
        /// gives "Alien - Resurrection (1997)".
        /// </summary>
        private string createMovieName(DataRow movieRow)
        {
            string moviedbMovieName = (string)movieRow["name"];
            moviedbMovieName = moviedbMovieName.Replace(":", " -");
            DateTime dt;

            // If the release text does not parse as a date, no year is added.
            if (DateTime.TryParse((string)movieRow["released"], out dt))
            {
                moviedbMovieName += " (" + dt.Year.ToString() + ")";
            }

            moviedbMovieName = moviedbMovieName.Replace("\\", " - ");
            moviedbMovieName = moviedbMovieName.Replace("/", " - ");
            moviedbMovieName = moviedbMovieName.Replace('*', ' ');
            moviedbMovieName = moviedbMovieName.Replace('?', ' ');
            moviedbMovieName = moviedbMovieName.Replace('|', ' ');
            moviedbMovieName = moviedbMovieName.Replace('"', ' ');
            moviedbMovieName = moviedbMovieName.Replace('<', ' ');
            moviedbMovieName = moviedbMovieName.Replace('>', ' ');
            return moviedbMovieName;
        }

        /// <summary>
        /// In art-search mode the current width is stored in AppSettings.MovieArtSearchWidth, which
        /// HideProcessInfo reads as the starting width next time.
        /// </summary>
        private void FrmProcessStatus_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (splitContainer1.Panel1Collapsed)
            {
                AppSettings appSetting = new AppSettings();
                appSetting.MovieArtSearchWidth = this.Width;
            }
            movieImages.StopDownLoad();
            if (m_frmImageGallery != null)
                m_frmImageGallery.Close();
        }

        /// <summary>
        /// There are three paths: a close flagged as CloseWithoutConfirm stops the download and
        /// closes silently; once CancelPressed is set no second prompt appears; otherwise the user
        /// is asked, and answering No cancels the close.
        /// </summary>
        private void FrmProcessStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_closeWithoutConfirm)
            {
                movieImages.StopDownLoad();
                return;
            }
            if (CancelPressed)
                return;

            if (MessageBox.Show("Are you sure you want to stop archiving?", AppGlobals.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
            // On Yes the download is stopped and CancelPressed is set so that a later close of
            // this form skips the prompt.
            movieImages.StopDownLoad();
            CancelPressed = true;
            e.Cancel = false;
            Hide();
        }

        #region movieImages events

        /// <summary>
        /// Matches updateImageDownloadProgess so the call can be sent through Control.Invoke.
        /// </summary>
        delegate void updateImageDownloadProgessDelegate(int imageIndex, string statusString);
        /// <summary>
        /// An imageIndex of -1 means all downloads are finished: the progress bar and label hide
        /// and View Images appears; any other value is shown as the progress bar position.
        /// </summary>
        private void updateImageDownloadProgess(int imageIndex, string statusString)
        {
            // Download events may arrive on another thread; Invoke runs this same method on the UI
            // thread, where the else branch does the work.
            if (InvokeRequired)
            {
                updateImageDownloadProgessDelegate del = new updateImageDownloadProgessDelegate(updateImageDownloadProgess);
                Invoke(del, new object[] { imageIndex, statusString });
            }
            else
            {
                progressBarDownload.Visible = imageIndex != -1;
                lblDownloadProcess.Visible = imageIndex != -1;
                gbtnViewImages.Visible = imageIndex == -1;
                lblDownloadProcess.Text = statusString;
                if (progressBarDownload.Visible)
                    progressBarDownload.Value = imageIndex;
            }
        }

        /// <summary>
        /// Passes -1 so the progress display switches to its finished state.
        /// </summary>
        void movieImages_AllImagesDownloaded(object sender, ImageDownloadInfoArgs e)
        {
            string strStatus;
            strStatus = "Images downloaded: " + movieImages.ImageCount.ToString();
            updateImageDownloadProgess(-1, strStatus);
        }

        /// <summary>
        /// The DownloadCount from the event becomes the progress bar position.
        /// </summary>
        void movieImages_ImageDownloadStarted(object sender, ImageDownloadInfoArgs e)
        {
            string strStatus;
            strStatus = "Downloading image " + e.DownloadCount.ToString() + " of " + movieImages.ImageCount.ToString();
            updateImageDownloadProgess(e.DownloadCount, strStatus);
        }
    
        #endregion

        /// <summary>
        /// Opens the gallery modally and disposes it once it closes; it uses the name from
        /// m_movieInfo, so a movie must have been chosen first.
        /// </summary>
        private void gbtnViewImages_Click(object sender, EventArgs e)
        {
            m_frmImageGallery = new FrmImageGallery(m_movieInfo.MovieName, movieImages);
            m_frmImageGallery.ShowDialog(this);
            m_frmImageGallery.Dispose();
        }

        private void FrmProcessStatus_Load(object sender, EventArgs e)
        {
            // Clears the cancel flag before the form is shown.
            m_cancelPressed = false;
            // Hidden here, not in the designer, so Mono gives them their anchor distances first.
            gbtnViewImages.Visible = false;
            progressBarDownload.Visible = false;
            lblDownloadProcess.Visible = false;
        }
    }
}
