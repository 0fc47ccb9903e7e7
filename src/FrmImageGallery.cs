/*
 * Shows a movie's images as a centred grid of thumbnails that can be tagged, and saves the tagged
 * full-size images as numbered JPEG files. The constructor wraps each image of the given
 * MovieImages in a thumbnail inside the scrolling panel, and every handler walks that one list.
 * placeThumbnails redoes the layout at construction, after a drag resize and when the window state
 * changes. Tag events refresh a count in the title, and saving uses the prefix typed in the text
 * box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace AnotherEAC3toGUI {
    public partial class FrmImageGallery : Form {
        /// <summary>
        /// Starts as FormWindowState.Normal, the enum's zero value, so a SizeChanged while still
        /// normal causes no relayout.
        /// </summary>
        private FormWindowState m_LastState;
        List<MovieImageThumbnail> m_movieImageThumbnail = new List<MovieImageThumbnail>();

        public FrmImageGallery(string ImageFilePrefix, MovieImages movieImgs) {
            InitializeComponent();
            
            m_movieImageThumbnail = new List<MovieImageThumbnail>();
            movieImages = movieImgs;

            txtFileNamePrefix.Text = ImageFilePrefix;

            // Index i pairs each full image with its thumbnail; subscribing here is what lets tag
            // changes reach the title.
            for (int i = 0; i < movieImages.ImageCount; i++) {
                MovieImageThumbnail imgThumb = new MovieImageThumbnail();
                imgThumb.FullImage = movieImages.MovieImageList[i].Img;
                imgThumb.Thumbnail = movieImages.MovieImageList[i].ImgThumbnail;
                m_movieImageThumbnail.Add(imgThumb);
                panelMain.Controls.Add(imgThumb);

                imgThumb.ImageTagged += new EventHandler(movieThumbnail_ImageTagged);
            }

            placeThumbnails();
        }

        /// <summary>
        /// Recounts every thumbnail on each event instead of keeping a running total, so the title
        /// matches whatever the sender changed.
        /// </summary>
        private void movieThumbnail_ImageTagged(object sender, EventArgs e) {
            int TagCount = 0;
            foreach (MovieImageThumbnail im in m_movieImageThumbnail) {
                if (im.SaveImageTag)
                    TagCount++;
            }
            this.Text = "Movie Image Gallery (" + TagCount.ToString() + " Images tagged for saving)";
        }

        private void placeThumbnails() {
            //while filling re-alignment, autoscroll causes the last picture to get cut off - if autoscroll is off, every thing goes fine!

            panelMain.AutoScroll = false;

            if (m_movieImageThumbnail == null)
                return;

            if (m_movieImageThumbnail.Count == 0)
                return;

            // First pass finds row lengths: a row closes once its summed width exceeds the panel
            // width minus the current thumbnail's width, so with 200-px thumbnails in an 863-px
            // panel, 800 > 663 closes a row of four.
            List<int> thumbRows = new List<int>();
            int rowWidth = 0;
            int rowCount = 0;
            foreach (MovieImageThumbnail m in m_movieImageThumbnail) {
                rowWidth += m.Width;
                rowCount++;

                if (rowWidth > panelMain.Width - m.Width) {
                    rowWidth = 0;
                    thumbRows.Add(rowCount);
                    rowCount = 0;
                }
            }

            // With no full row, everything forms one row; otherwise a leftover partial row is
            // added, and a leftover of zero is skipped so the second pass never indexes past the
            // list.
            if (thumbRows.Count == 0) {
                //only one row, add all thumbnails!
                thumbRows.Add(m_movieImageThumbnail.Count);
            } else {
                if (rowCount > 0) {
                    //add whatever was left
                    thumbRows.Add(rowCount);
                }
            }

            int left;
            int rowBegin = 0;
            int thumbCount = 0;
            int rowIndex = 0;
            int halfImgWidth = panelMain.Width / 2;
            // Second pass centres each row using the width of its first thumbnail for every
            // member: three 200-px thumbnails give 431 - 200 - 100 = 131, spanning 131 to 731.
            // Rows stack by thumbnail height below a 10-px margin.
            foreach (MovieImageThumbnail m in m_movieImageThumbnail) {
                if (thumbCount == 0) {
                    left = thumbRows[rowIndex] % 2 == 1 ? m.Width / 2 : 0;
                    rowBegin = halfImgWidth - (thumbRows[rowIndex] / 2 * m.Width) - left;
                }

                m.Left = rowBegin;
                m.Top = rowIndex * m.Height + 10;
                rowBegin += m.Width;

                thumbCount++;
                if (thumbRows[rowIndex] == thumbCount) {
                    rowIndex++;
                    thumbCount = 0;
                }
            }

            panelMain.AutoScroll = true;
        }

        private void FrmImageGallery_SizeChanged(object sender, EventArgs e) {
            //only size changed if maximized / restored / etc!
            if (m_LastState != this.WindowState) {
                placeThumbnails();

                m_LastState = this.WindowState;
            }
        }

        /// <summary>
        /// Covers drag resizes, which the window-state check in the SizeChanged handler ignores.
        /// </summary>
        private void FrmImageGallery_ResizeEnd(object sender, EventArgs e) {
            //do after resizing:
            placeThumbnails();
        }

        private void gbtnSaveSelected_Click(object sender, EventArgs e) {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            AppSettings appSettings = new AppSettings();
            dlg.SelectedPath = appSettings.ImagePath;
            dlg.Description = "Select the folder to save images in.";
            try {
                if (dlg.ShowDialog() == DialogResult.OK) {
                    bool imagesSaved = false;
                    string filename;
                    string baseName;
                    int fnameCounter;
                    foreach (MovieImageThumbnail imgThumb in m_movieImageThumbnail) {
                        if (imgThumb.SaveImageTag) {
                            imagesSaved = true;
                            baseName = System.IO.Path.Combine(dlg.SelectedPath, txtFileNamePrefix.Text);
                            filename = baseName;

                            //ensure the filename is unique!
                            fnameCounter = 1;
                            // Tries prefix.jpg, then prefix_2.jpg, prefix_3.jpg and so on; each
                            // saved file then exists, so later tagged images get the next free
                            // suffix.
                            while (System.IO.File.Exists(filename + ".jpg")) {
                                fnameCounter++;
                                filename = baseName + "_" + fnameCounter.ToString();
                            }

                            filename += ".jpg";

                            imgThumb.FullImage.Save(filename);
                        }
                    }
                    // The folder becomes the next default even when nothing was tagged.
                    appSettings.ImagePath = dlg.SelectedPath;

                    if (!imagesSaved)
                        MessageBox.Show("No images tagged!", AppGlobals.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            } catch (Exception ex) {
                // An exception ends the loop; files already written stay on disk.
                AppGlobals.handleError(ex, true);
            } finally {
                dlg.Dispose();
            }
        }

        private void gbtnTagAll_Click(object sender, EventArgs e) {
            foreach (MovieImageThumbnail imgThumb in m_movieImageThumbnail) {
               imgThumb.SaveImageTag = true;
            }
        }

        private void gbtnUntagAll_Click(object sender, EventArgs e) {
            foreach (MovieImageThumbnail imgThumb in m_movieImageThumbnail) {
                imgThumb.SaveImageTag = false;
            }
        }

        /// <summary>
        /// These filters only add tags and compare strictly, so an image exactly 1080 high or 1000
        /// wide is left unchanged.
        /// </summary>
        private void gbtnOver1080High_Click(object sender, EventArgs e) {
            foreach (MovieImageThumbnail imgThumb in m_movieImageThumbnail) {
                if (imgThumb.FullImageSize.Height > 1080) {
                    imgThumb.SaveImageTag = true;
                }
            }        
        }

        private void gbtnTagAllOver1000Wide_Click(object sender, EventArgs e) {
            foreach (MovieImageThumbnail imgThumb in m_movieImageThumbnail) {
                if (imgThumb.FullImageSize.Width > 1000) {
                    imgThumb.SaveImageTag = true;
                }
            }        
        }
    }
}
