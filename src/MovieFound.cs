/*
 * A user control that shows a movie's title, description and poster. Title and description pass
 * straight through to read-only text boxes. Setting MovieDBId runs the image lookup, collects the
 * URLs of rows whose size is "cover", and downloads, scales and shows the first one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace AnotherEAC3toGUI
{
	public class MovieFound : System.Windows.Forms.UserControl
	{
		private string m_movieDBId = string.Empty;
		private List<string> m_coverList = new List<string>();
		private System.ComponentModel.IContainer components;
		private TextBox txtLblMovieDescription;
		private TextBox txtLblMovieTitle;
		public PictureBox pbPoster;
		public TextBox txtLblMultipleMovies;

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AnotherEAC3toGUI.MovieFound));
			txtLblMovieDescription = new System.Windows.Forms.TextBox();
			txtLblMovieTitle = new System.Windows.Forms.TextBox();
			txtLblMultipleMovies = new System.Windows.Forms.TextBox();
			pbPoster = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(pbPoster)).BeginInit();
			SuspendLayout();
			// 
			// txtLblMovieDescription
			// 
			txtLblMovieDescription.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			txtLblMovieDescription.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
			txtLblMovieDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtLblMovieDescription.ForeColor = System.Drawing.Color.White;
			txtLblMovieDescription.Location = new System.Drawing.Point(207, 15);
			txtLblMovieDescription.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			txtLblMovieDescription.Multiline = true;
			txtLblMovieDescription.Name = "txtLblMovieDescription";
			txtLblMovieDescription.ReadOnly = true;
			txtLblMovieDescription.Size = new System.Drawing.Size(178, 270);
			txtLblMovieDescription.TabIndex = 6;
			txtLblMovieDescription.TabStop = false;
			// 
			// txtLblMovieTitle
			// 
			txtLblMovieTitle.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
			txtLblMovieTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtLblMovieTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtLblMovieTitle.ForeColor = System.Drawing.Color.White;
			txtLblMovieTitle.Location = new System.Drawing.Point(15, 293);
			txtLblMovieTitle.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			txtLblMovieTitle.Multiline = true;
			txtLblMovieTitle.Name = "txtLblMovieTitle";
			txtLblMovieTitle.ReadOnly = true;
			txtLblMovieTitle.Size = new System.Drawing.Size(379, 42);
			txtLblMovieTitle.TabIndex = 12;
			txtLblMovieTitle.TabStop = false;
			// 
			// txtLblMultipleMovies
			// 
			txtLblMultipleMovies.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			txtLblMultipleMovies.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
			txtLblMultipleMovies.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtLblMultipleMovies.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtLblMultipleMovies.ForeColor = System.Drawing.Color.White;
			txtLblMultipleMovies.Location = new System.Drawing.Point(6, 341);
			txtLblMultipleMovies.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			txtLblMultipleMovies.Multiline = true;
			txtLblMultipleMovies.Name = "txtLblMultipleMovies";
			txtLblMultipleMovies.ReadOnly = true;
			txtLblMultipleMovies.Size = new System.Drawing.Size(388, 75);
			txtLblMultipleMovies.TabIndex = 13;
			txtLblMultipleMovies.TabStop = false;
			txtLblMultipleMovies.Text = resources.GetString("txtLblMultipleMovies.Text");
			// 
			// pbPoster
			// 
			pbPoster.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			pbPoster.Location = new System.Drawing.Point(15, 15);
			pbPoster.Name = "pbPoster";
			pbPoster.Size = new System.Drawing.Size(185, 270);
			pbPoster.TabIndex = 5;
			pbPoster.TabStop = false;
			// 
			// MovieFound
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
			Controls.Add(txtLblMultipleMovies);
			Controls.Add(txtLblMovieTitle);
			Controls.Add(pbPoster);
			Controls.Add(txtLblMovieDescription);
			Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			ForeColor = System.Drawing.Color.White;
			Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			Name = "MovieFound";
			Size = new System.Drawing.Size(400, 422);
			((System.ComponentModel.ISupportInitialize)(pbPoster)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		public MovieFound()
		{			
			InitializeComponent();
		}

		public string MovieDBId
		{
			get
			{
				return m_movieDBId;
			}
			set
			{
				try
				{
					m_movieDBId = value;
					m_coverList.Clear();

					// Runs on the caller's thread. A null result or a missing "image" table throws
					// here, and the catch clears the poster.
					DataTableCollection tables = theMovieDbSearch.getMovieDataSet(MovieSearchTypes.ImageSearch, m_movieDBId).Tables;
					DataTable movieImageTable = tables["image"];
					foreach (DataRow row in movieImageTable.Rows)
					{
						if (row["size"].ToString() == "cover")
						{
							m_coverList.Add((string)row["url"]);
						}
					}

					// With no cover rows, the poster keeps whatever image it showed before.
					if (m_coverList.Count > 0)
					{
						byte[] imageData = theMovieDbSearch.GetBytesFromUrl(m_coverList[0]);
						MemoryStream ms = new MemoryStream(imageData);
						Image img = Image.FromStream(ms);
						// Scaled to the picture box width, then down to its height if still too
						// tall. Smaller images are enlarged too, since the flag is false.
						img = theMovieDbSearch.ResizeImage(img, pbPoster.Width, pbPoster.Height, false);
						ms.Close();
						pbPoster.Image = img;
					}
				}
				catch
				{
					pbPoster.Image = null;
				}

			}
		}

		public string MovieDescripton
		{
			set
			{
				txtLblMovieDescription.Text = value;
			}
			get
			{
				return txtLblMovieDescription.Text;
			}
		}

		public string MovieName
		{
			set
			{
				txtLblMovieTitle.Text = value;
			}
			get
			{
				return txtLblMovieTitle.Text;
			}
		}
	}
}
