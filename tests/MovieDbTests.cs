/*
 * Exercises the movie search, the image download and the windows built on them by driving them as
 * a user would, then checks the tables, images and files they leave behind. Search runs one lookup
 * by calling the search handler directly and records which result event fired, so a test can tell
 * several, one and no matches apart. Image downloads finish later, so those tests wait with
 * Ui.WaitFor, which pumps messages until a flag set by an event or by a message-box answer turns
 * true. Dialogs are answered by Ui's timers, and each timer has to be set up before the call that
 * opens its dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace AnotherEAC3toGUI.Tests
{
    public class MovieDbTests
    {
        /// <summary>
        /// The result starts as "none" and the event that fires overwrites it. The assert inside
        /// means every caller also checks that TheMovieDBNotFound stays false, so a failed lookup
        /// can't pass as a search with no matches.
        /// </summary>
        private static string Search(string name, out DataTable movies)
        {
            MovieSearch search = new MovieSearch();
            string raised = "none";
            search.MovieFound += delegate { raised = "one"; };
            search.MoviesFound += delegate { raised = "several"; };
            search.MovieName = name;
            // The results are read straight after this call, so the helper relies on the handler
            // finishing the search and raising its event before it returns.
            search.gbtnSearch_Click(search, EventArgs.Empty);
            Assert.False(search.TheMovieDBNotFound);
            movies = search.MovieInfoTable;
            return raised;
        }

        [Fact]
        public void MovieSearchFindsSeveralOneOrNone()
        {
            DataTable movies;
            Assert.Equal("several", Search("alien", out movies));
            // The rows are compared in order, so the order of the table's rows is part of what is
            // checked.
            Assert.Equal(new[] { "Alien", "Aliens", "Alien: Resurrection" }, movies.Rows.Cast<DataRow>().Select(r => (string)r["name"]));

            Assert.Equal("one", Search("Blade Runner", out movies));
            Assert.Equal("78", movies.Rows[0]["id"]);
            Assert.Equal("1982-06-25", movies.Rows[0]["released"]);

            Assert.Equal("none", Search("Casablanca", out movies));
            // With no match, MovieInfoTable is left null rather than empty, so code that reads it
            // has to allow for null.
            Assert.Null(movies);
        }

        [Fact]
        public void AFailedLookupIsShownAndTheNextSearchFinds()
        {
            MovieSearch search = new MovieSearch();
            Label error = Ui.Get<Label>(search, "lblError");
            search.MovieName = "Blade Runner";
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Every web request now goes through a proxy that the test expects to fail. The
            // finally block restores the old proxy, so the retry below and later tests use the
            // real network again.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            try
            {
                search.gbtnSearch_Click(search, EventArgs.Empty);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
            Assert.True(search.TheMovieDBNotFound);
            Assert.NotEqual("", error.Text);

            // The retry reuses the same MovieSearch and MovieName, so a success has to clear both
            // the failure flag and the error label left by the first attempt.
            search.gbtnSearch_Click(search, EventArgs.Empty);
            Assert.False(search.TheMovieDBNotFound);
            Assert.Equal("", error.Text);
        }

        /// <summary>
        /// Unfiltered, four sizes come back. Each flag keeps only images strictly over its bound,
        /// and with both flags set an image passes if it meets either one. For example, 1920x1080
        /// fails the height filter because it is exactly 1080 high, and 1000x1500 fails the width
        /// filter because it is exactly 1000 wide.
        /// </summary>
        [Theory]
        [InlineData(false, false, "185x278 1000x1500 1920x1080 92x138")]
        [InlineData(true, false, "1000x1500")]
        [InlineData(false, true, "1920x1080")]
        [InlineData(true, true, "1000x1500 1920x1080")]
        public void ImageDownloadKeepsTheImagesTheFilterAllows(bool over1080High, bool over1000Wide, string kept)
        {
            // The settings written through this instance are the ones MovieImages is expected to
            // read.
            AppSettings settings = new AppSettings();
            settings.DownloadOver1080High = over1080High;
            settings.DownloadOver1000Wide = over1000Wide;
            MovieImages images = new MovieImages();
            bool done = false;
            images.AllImagesDownloaded += delegate { done = true; };

            images.MovieID = "348";
            // ImageCount already matches the filter as soon as MovieID is set, before any download
            // starts.
            Assert.Equal(kept.Split(' ').Length, images.ImageCount);
            images.GetImages();

            // AllImagesDownloaded is raised later, so the test waits for it instead of checking
            // straight after GetImages.
            Assert.True(Ui.WaitFor(() => done));
            Assert.Equal(kept, string.Join(" ", images.MovieImageList.Select(i => i.Img.Width + "x" + i.Img.Height)));
            // Each thumbnail has to fit a 185 by 270 box. In the unfiltered case even the 185x278
            // source is taller than that box, so it gets scaled too.
            foreach (MovieImageInfo image in images.MovieImageList)
                Assert.True(image.ImgThumbnail.Width <= 185 && image.ImgThumbnail.Height <= 270);
        }

        [Fact]
        public void AnImageThatFailsToDownloadIsReported()
        {
            MovieImages images = new MovieImages();
            images.MovieID = "348";
            // Spoiling the first URL makes that single download fail. The failure is expected to
            // show up as a message box whose text carries the HTTP status, not as an exception.
            images.MovieImageList[0].URL += ".missing";
            string error = null;
            System.Windows.Forms.Timer answer = Ui.AnswerMessageBox(DialogResult.OK, text => error = text);
            images.GetImages();
            Assert.True(Ui.WaitFor(() => error != null, 10));
            // If no box appeared, the timer would still be polling. Disposing it stops it from
            // answering a box in a later test.
            answer.Dispose();
            Assert.Contains("404", error);
        }

        [Fact]
        public void SettingTheMovieDuringADownloadLeavesTheDownloadRunning()
        {
            MovieImages images = new MovieImages();
            images.MovieID = "348";
            // ToList takes a copy, so the check at the end looks at the first movie's images even
            // after MovieID changes.
            List<MovieImageInfo> first = images.MovieImageList.ToList();
            bool done = false;
            string error = null;
            // Switching to another movie once the first image has finished must not stop the
            // running download: every image in the first list still ends up with Img set, and no
            // error box appears.
            images.ImageDownloadFinished += (sender, e) => { if (e.DownloadCount == 1) images.MovieID = "679"; };
            images.AllImagesDownloaded += delegate { done = true; };
            using (Ui.AnswerMessageBox(DialogResult.OK, text => error = text))
            {
                images.GetImages();
                // Either flag ends the wait, so a failure shows up as a non-null error below
                // rather than as a timeout.
                Assert.True(Ui.WaitFor(() => done || error != null));
            }
            Assert.Null(error);
            Assert.All(first, image => Assert.NotNull(image.Img));
        }

        [Fact]
        public void DataGridSearchesByNameAndById()
        {
            FrmDataGrid grid = new FrmDataGrid("TheMovieDb Data");
            grid.Show();
            TextBox search = Ui.Get<TextBox>(grid, "txtSearchString");
            ComboBox tables = Ui.Get<ComboBox>(grid, "cbTables");
            DataGridView view = Ui.Get<DataGridView>(grid, "dataGridView");

            search.Text = "alien";
            Ui.Click(grid, "btnSearch");
            // The table is chosen after the search, and the view's DataSource then holds that
            // table's rows for the last search.
            tables.SelectedItem = "movie";
            Assert.Equal(3, ((DataTable)view.DataSource).Rows.Count);

            // With this radio button checked, the same text box is read as a movie ID instead of a
            // name.
            Ui.Get<RadioButton>(grid, "rbMovieID").Checked = true;
            search.Text = "78";
            Ui.Click(grid, "btnSearch");
            tables.SelectedItem = "image";
            Assert.Equal(4, ((DataTable)view.DataSource).Rows.Count);
            grid.Close();
        }

        [Fact]
        public void MovieArtFindsPagesAndDownloadsTheImagesIntoTheGallery()
        {
            // Both filters are off, so the gallery later receives every image found for the chosen
            // movie.
            new AppSettings().DownloadOver1080High = false;
            new AppSettings().DownloadOver1000Wide = false;
            FrmMain main = new FrmMain();
            main.Show();
            List<string> shown = new List<string>();
            string question = null;
            int thumbnails = 0;
            string tagged = null, saveFolder = Ui.TempFolder();
            // The wizard opens modally from the movie-art button, so its steps run from a Ui timer
            // inside that modal loop and have to be registered before the button is clicked.
            Ui.WhenShown<FrmProcessStatus>(status =>
            {
                MovieSearch search = Ui.Get<MovieSearch>(status, "movieSearch");
                MovieFound found = Ui.Get<MovieFound>(status, "moviesFound");
                Button finish = Ui.Get<Button>(status, "gbtnFinish");
                search.MovieName = "Blade Runner";
                Ui.Click(search, "gbtnSearch");
                // A single match enables Finish straight away, and going Back disables it again.
                Assert.True(finish.Enabled);
                Ui.Click(status, "gbtnBack");
                Assert.False(finish.Enabled);
                search.MovieName = "alien";
                Ui.Click(search, "gbtnSearch");
                // With several matches, Next and Back step through them, and MovieName shows the
                // title with its year and a colon turned into " -". For example, "Alien:
                // Resurrection" becomes "Alien - Resurrection (1997)".
                shown.Add(found.MovieName);
                Ui.Click(status, "gbtnNext");
                shown.Add(found.MovieName);
                Ui.Click(status, "gbtnNext");
                shown.Add(found.MovieName);
                Ui.Click(status, "gbtnBack");
                shown.Add(found.MovieName);
                // Finish asks a question that states how many images were found, and this answer
                // is Yes. The view button is then waited for rather than checked at once.
                Ui.AnswerMessageBox(DialogResult.Yes, text => question = text);
                Ui.Click(status, "gbtnFinish");
                Button viewImages = Ui.Get<Button>(status, "gbtnViewImages");
                Assert.True(Ui.WaitFor(() => viewImages.Visible));
                Assert.True(viewImages.Parent.ClientRectangle.Contains(viewImages.Bounds));
                // The gallery also opens modally, so its answer is registered before PerformClick.
                Ui.WhenShown<FrmImageGallery>(gallery =>
                {
                    thumbnails = Ui.Get<List<MovieImageThumbnail>>(gallery, "m_movieImageThumbnail").Count;
                    // This button tags the images over 1080 high. Of these four there is one, and
                    // the window title reports the count.
                    Ui.Click(gallery, "gbtnOver1080High");
                    tagged = gallery.Text;
                    Ui.AnswerFolderBrowser(saveFolder);
                    Ui.Click(gallery, "gbtnSaveSelected");
                    gallery.Close();
                });
                viewImages.PerformClick();
                status.Close();
            });
            Ui.Click(main, "gbtnMovieArt");
            main.Close();

            // Back from the third match returns to the second, which is why Aliens appears twice.
            Assert.Equal(new[] { "Alien (1979)", "Aliens (1986)", "Alien - Resurrection (1997)", "Aliens (1986)" }, shown);
            Assert.Contains("Found 4 images", question);
            Assert.Equal(4, thumbnails);
            Assert.Equal("Movie Image Gallery (1 Images tagged for saving)", tagged);
            // The tagged image is saved under the movie's shown name plus ".jpg", at its full
            // size.
            Assert.Equal(new[] { "Aliens (1986).jpg" }, Directory.GetFiles(saveFolder).Select(Path.GetFileName));
            using (Image saved = Image.FromFile(Path.Combine(saveFolder, "Aliens (1986).jpg")))
                Assert.Equal(new Size(1000, 1500), saved.Size);
        }

        [Fact]
        public void PathInfoGivesTheFiguresOfThePathsVolume()
        {
            string folder = Ui.TempFolder();
            // The drive whose root is the longest prefix of the folder is the volume that holds
            // it, so with nested mount points the innermost one is picked.
            DriveInfo volume = DriveInfo.GetDrives().Where(d => folder.StartsWith(d.RootDirectory.FullName))
                .OrderBy(d => d.RootDirectory.FullName.Length).Last();

            PathInfo info = new PathInfo(folder);

            Assert.Equal((ulong)volume.TotalSize, info.TotalNumberOfBytes);
            Assert.True(info.TotalNumberOfFreeBytes >= info.FreeBytesAvailable);
            Assert.InRange(info.FreeBytesAvailable, 1UL, info.TotalNumberOfBytes);
            // A path that does not exist makes the constructor throw Win32Exception rather than
            // return zeros.
            Assert.Throws<System.ComponentModel.Win32Exception>(() => new PathInfo(Path.Combine(folder, "missing")));
        }
    }
}
