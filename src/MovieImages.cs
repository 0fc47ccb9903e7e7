/*
 * Lists a movie's images from the database and downloads them in the background. Setting MovieID
 * runs the image lookup on the caller's thread and rebuilds a shared list of MovieImageInfo
 * entries, keeping only rows that pass a size filter read from AppSettings. GetImages then starts
 * a worker thread that fetches each entry, stores the full image and a thumbnail within
 * ThumbnailSize, and raises start, finish and all-done events on that worker thread. With no
 * MovieID set, the list is empty and a worker reports zero images at once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Data;
using System.Threading;

namespace AnotherEAC3toGUI
{
    /// <summary>
    /// Holds one search result for display; Approved is false on every new instance.
    /// </summary>
    public class MovieInfo
    {
        public Image Poster;
        public string MovieName;
        public string Descripton;
        public string TheMovieDbID;
        public bool Approved;

        public MovieInfo(Image poster, string name, string description, string ID)
        {
            Poster = poster;
            MovieName = name;
            Descripton = description;
            TheMovieDbID = ID;
            Approved = false;
        }
    }

    /// <summary>
    /// One image entry: type, size and URL come from the lookup row, while Img and ImgThumbnail
    /// stay null until the worker downloads it.
    /// </summary>
    public class MovieImageInfo
    {
        public Image Img;
        public Image ImgThumbnail;
        public string ImageType;
        public Size ImageSize;
        public string URL;
        public MovieImageInfo(string imageType, Size imageSize, string url)
        {
            ImageType = imageType;
            ImageSize = imageSize;
            URL = url;
        }
    }

	public class MovieImages : System.ComponentModel.Component
	{

        /// <summary>
        /// Shared by the lookup on the caller's thread and the download worker, which enumerates a
        /// copy taken when it starts.
        /// </summary>
        private List<MovieImageInfo> m_movieImageInfoList = new List<MovieImageInfo>();
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// A thumbnail is scaled only when an image's listed size exceeds this in width or height.
        /// </summary>
        private Size m_thumbnailSize = new Size(185, 270);
        private Thread m_imageThread;
        private string m_movieID;
        /// <summary>
        /// Cleared whenever the list is rebuilt, and set only when a worker gets through every
        /// entry without an error.
        /// </summary>
        private bool m_imagesDownloaded = false;
        private ImageFilter m_imageFilter;

        #region Events

        public event ImageDownloadStartedHandler ImageDownloadStarted;
        public event ImageDownloadFinishedHandler ImageDownloadFinished;
        public event AllImagesDownloadedHandler AllImagesDownloaded;

        /// <summary>
        /// Each handler gets a 1-based image number, except AllImagesDownloaded, which gets the
        /// list count.
        /// </summary>
        public delegate void ImageDownloadStartedHandler(object sender, ImageDownloadInfoArgs e);
        public delegate void ImageDownloadFinishedHandler(object sender, ImageDownloadInfoArgs e);
        public delegate void AllImagesDownloadedHandler(object sender, ImageDownloadInfoArgs e);

        #endregion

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
            components = new System.ComponentModel.Container();

        }

		#region Construction

		public MovieImages()
		{
			InitializeComponent();
		}

		public MovieImages(System.ComponentModel.IContainer container)
		{
			container.Add(this);

			InitializeComponent();
		}

		#endregion

        /// <summary>
        /// Runs on the caller's thread and blocks on the network lookup. A null data set throws
        /// before the clear, so the previous list stays. A result with no "image" table leaves the
        /// list empty.
        /// </summary>
        private void GetMovieImageList()
        {
            try
            {
                DataSet movieInfo = theMovieDbSearch.getMovieDataSet(MovieSearchTypes.ImageSearch, m_movieID);

                DataTable movieImageTable = movieInfo.Tables["image"];
                m_movieImageInfoList.Clear();
                m_imagesDownloaded = false;
                AppSettings appSettings = new AppSettings();

                // The settings are read fresh on every lookup, overwriting any value set through
                // DownloadImageFilter.
                if (appSettings.DownloadOver1000Wide && appSettings.DownloadOver1080High)
                {
                    m_imageFilter = ImageFilter.Over1080HighAndOver1000Wide;
                }
                else if (appSettings.DownloadOver1000Wide)
                {
                    m_imageFilter = ImageFilter.OnlyOver1000Wide;
                }
                else if (appSettings.DownloadOver1080High)
                {
                    m_imageFilter = ImageFilter.OnlyOver1080High;
                }
                else
                {
                    m_imageFilter = ImageFilter.AllImages;
                }

                if (movieImageTable == null)
                    return;
                foreach (DataRow row in movieImageTable.Rows)
                {
                    switch (m_imageFilter)
                    {
                        case ImageFilter.Over1080HighAndOver1000Wide:
                            // The single | means either limit is enough: a 1920 by 800 image
                            // passes on width alone.
                            if (Convert.ToInt32(row["width"]) > 1000 | Convert.ToInt32(row["height"]) > 1080)
                            {
                                m_movieImageInfoList.Add(new MovieImageInfo((string)row["size"],
                                                new Size(Convert.ToInt32(row["width"]), Convert.ToInt32(row["height"])), (string)row["url"]));
                            }
                            break;
                        case ImageFilter.OnlyOver1000Wide:
                            if (Convert.ToInt32(row["width"]) > 1000)
                            {
                                m_movieImageInfoList.Add(new MovieImageInfo((string)row["size"],
                                                new Size(Convert.ToInt32(row["width"]), Convert.ToInt32(row["height"])), (string)row["url"]));
                            }
                            break;
                        // Limits are strict: a 1920 by 1080 image is dropped here, since 1080 is
                        // not above 1080.
                        case ImageFilter.OnlyOver1080High:
                            if (Convert.ToInt32(row["height"]) > 1080)
                            {
                                m_movieImageInfoList.Add(new MovieImageInfo((string)row["size"],
                                                new Size(Convert.ToInt32(row["width"]), Convert.ToInt32(row["height"])), (string)row["url"]));
                            }
                            break;
                        default://don't skip any
                            m_movieImageInfoList.Add(new MovieImageInfo((string)row["size"],
                                            new Size(Convert.ToInt32(row["width"]), Convert.ToInt32(row["height"])), (string)row["url"]));
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing size or url value fails the string cast, and a non-numeric width or
                // height fails Convert. Both land here and reach whoever set MovieID.
                throw ex;
            }
        }

        public Size ThumbnailSize
        {
            get
            {
                return m_thumbnailSize;
            }
            set
            {
                m_thumbnailSize = value;
            }
        }

        public ImageFilter DownloadImageFilter
        {
            set
            {
                // Only GetMovieImageList reads this field, and it assigns it from AppSettings
                // first, so a value set here does not change which images are listed.
                m_imageFilter = value;
            }
            get
            {
                return m_imageFilter;
            }
        }

        /// <summary>
        /// Each call starts another thread over the same shared list, and only the latest thread is
        /// kept for StopDownLoad. A thread goes through the entries the list held when it started,
        /// so setting MovieID while one runs does not disturb it.
        /// </summary>
        public void GetImages()
        {
            m_imageThread = new Thread(new ThreadStart(GetImagesWorker));
            m_imageThread.Start();
        }

        private void GetImagesWorker()
        {
            try
            {
                int imageCount = 0;

                // The copy holds the same entry objects, so images written below reach those
                // entries even if MovieID has since replaced the list.
                foreach (MovieImageInfo imgInfo in m_movieImageInfoList.ToArray())
                {
                    if (ImageDownloadStarted != null)
                    {
                        // Numbers run from 1. With three entries the events go Started 1, Finished
                        // 1, and so on up to Finished 3, then AllImagesDownloaded with 3.
                        ImageDownloadStarted(this, new ImageDownloadInfoArgs(imageCount + 1));
                    }
                    byte[] imageData = theMovieDbSearch.GetBytesFromUrl(imgInfo.URL);
                    // The stream stays open, since the image reads from it for as long as it lives.
                    MemoryStream ms = new MemoryStream(imageData);
                    Image img = Image.FromStream(ms);
                    imgInfo.Img = img;

                    // Uses the size listed by the lookup, not the decoded image's own size. With
                    // the default 185 by 270, a 1000 by 1500 poster becomes 180 by 270. A 150 by
                    // 200 one is kept as is, so Img and ImgThumbnail are the same Image object.
                    if (imgInfo.ImageSize.Width > m_thumbnailSize.Width | imgInfo.ImageSize.Height > m_thumbnailSize.Height)
                    {
                        imgInfo.ImgThumbnail = theMovieDbSearch.ResizeImage(img, m_thumbnailSize.Width,
                                                        m_thumbnailSize.Height, false);
                    }
                    else
                    {
                        imgInfo.ImgThumbnail = img;
                    }

                    if (ImageDownloadFinished != null)
                    {
                        ImageDownloadFinished(this, new ImageDownloadInfoArgs(imageCount + 1));
                    }
                    imageCount++;
                }

                m_imagesDownloaded = true;
                if (AllImagesDownloaded != null)
                {
                    // Reports the count of the live list, which equals the copy's count unless
                    // MovieID rebuilt the list meanwhile.
                    AllImagesDownloaded(this, new ImageDownloadInfoArgs(m_movieImageInfoList.Count));
                }
            }
            // An exception left on this thread would end the program. Stopping is not an error.
            catch (Exception ex) when (!(ex is ThreadAbortException))
            {
                // A failed download stops the loop, so later entries stay without images and the
                // downloaded flag is not set.
                AppGlobals.handleError(ex, true);
            }

        }

        public int ImageCount
        {
            get
            {
                return m_movieImageInfoList.Count;
            }
        }

        public bool ImagesDownloaded
        {
            get
            {
                return m_imagesDownloaded;
            }
        }

        public void StopDownLoad()
        {
            // Only the most recently started worker is aborted. The abort reaches it as
            // ThreadAbortException, which the worker's catch lets through.
            if (m_imageThread != null && m_imageThread.IsAlive)
            {
                m_imageThread.Abort();
            }
        }

        public List<MovieImageInfo> MovieImageList
        {
            get
            {
                // Returns the live list, not a copy, so callers see it cleared and refilled
                // whenever MovieID is set.
                return m_movieImageInfoList;
            }
        }

        public string MovieID
        {
            set
            {
                m_movieID = value;
                // Reads the field back through the getter. A null value is stored, but the old
                // list and flag stay in place.
                if (MovieID != null)
                {
                    GetMovieImageList();
                }
            }
            get
            {
                return m_movieID;
            }
        }
    }
}
