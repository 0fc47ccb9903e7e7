/*
 * A card for one candidate movie image. It shows a thumbnail, the full image's height and width,
 * and a "Tag to save" checkbox. A change to the checkbox raises ImageTagged to the owner, and a
 * click on the thumbnail opens the full image in FrmFullSizeImage. FullImage and Thumbnail are set
 * separately by the caller. The labels come from FullImage, while the picture box shows Thumbnail.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AnotherEAC3toGUI
{
    public class MovieImageThumbnail : UserControl
    {
        // Events
        public event EventHandler ImageTagged;

        // Fields
        public Image m_fullImage;
        private CheckBox chkSave;
        private System.ComponentModel.IContainer components = null;
        private Label lblHeight;
        private Label lblWidth;
        public PictureBox pbThumbNail;

        // Methods
        public MovieImageThumbnail()
        {
            this.InitializeComponent();
        }

        private void chkSave_CheckedChanged(object sender, EventArgs e)
        {
            // Raised on every change of the box, including one made through SaveImageTag, so
            // owners also see changes made in code.
            if (this.ImageTagged != null)
            {
                this.ImageTagged(this, EventArgs.Empty);
            }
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
            this.chkSave = new CheckBox();
            this.lblHeight = new Label();
            this.lblWidth = new Label();
            this.pbThumbNail = new PictureBox();
            ((System.ComponentModel.ISupportInitialize) this.pbThumbNail).BeginInit();
            base.SuspendLayout();
            this.chkSave.AutoSize = true;
            this.chkSave.ForeColor = Color.White;
            this.chkSave.Location = new Point(59, 321);
            this.chkSave.Name = "chkSave";
            this.chkSave.Size = new Size(83, 17);
            this.chkSave.TabIndex = 9;
            this.chkSave.Text = "Tag to save";
            this.chkSave.UseVisualStyleBackColor = true;
            this.chkSave.CheckedChanged += new EventHandler(this.chkSave_CheckedChanged);
            this.lblHeight.AutoSize = true;
            this.lblHeight.ForeColor = Color.White;
            this.lblHeight.Location = new Point(25, 297);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new Size(41, 13);
            this.lblHeight.TabIndex = 10;
            this.lblHeight.Text = "Height:";
            this.lblWidth.AutoSize = true;
            this.lblWidth.ForeColor = Color.White;
            this.lblWidth.Location = new Point(113, 297);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new Size(38, 13);
            this.lblWidth.TabIndex = 11;
            this.lblWidth.Text = "Width:";
            this.pbThumbNail.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.pbThumbNail.BackgroundImageLayout = ImageLayout.Center;
            this.pbThumbNail.Cursor = Cursors.Hand;
            this.pbThumbNail.Location = new Point(15, 17);
            this.pbThumbNail.Margin = new Padding(4);
            this.pbThumbNail.Name = "pbThumbNail";
            this.pbThumbNail.Size = new Size(185, 270);
            this.pbThumbNail.TabIndex = 8;
            this.pbThumbNail.TabStop = false;
            this.pbThumbNail.Click += new EventHandler(this.pbThumbNail_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(66, 66, 66);
            base.Controls.Add(this.lblWidth);
            base.Controls.Add(this.lblHeight);
            base.Controls.Add(this.chkSave);
            base.Controls.Add(this.pbThumbNail);
            base.Name = "MovieImageThumbnail";
            base.Size = new Size(218, 344);
            ((System.ComponentModel.ISupportInitialize) this.pbThumbNail).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void pbThumbNail_Click(object sender, EventArgs e)
        {
            FrmFullSizeImage form = new FrmFullSizeImage(this.m_fullImage);
            form.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            form.Dispose();
        }


        // Properties
        public Image FullImage
        {
            get
            {
                return this.m_fullImage;
            }
            set
            {
                this.m_fullImage = value;
                // The value must not be null, since its Size is read at once to fill both labels.
                this.lblHeight.Text = "Height: " + this.m_fullImage.Size.Height.ToString();
                this.lblWidth.Text = "Width: " + this.m_fullImage.Size.Width.ToString();
            }
        }

        public Size FullImageSize
        {
            get
            {
                // Throws until FullImage has been set, since m_fullImage starts as null.
                return this.m_fullImage.Size;
            }
        }

        public bool SaveImageTag
        {
            get
            {
                return this.chkSave.Checked;
            }
            set
            {
                this.chkSave.Checked = value;
            }
        }

        public Image Thumbnail
        {
            get
            {
                return this.pbThumbNail.Image;
            }
            set
            {
                // Height must still be the old value here. Example: Top 17, height 270 and a
                // 200-pixel image give Top 87 and Height 200, so the bottom edge stays at 287.
                this.pbThumbNail.Top += this.pbThumbNail.Height - value.Height;
                this.pbThumbNail.Height = value.Height;
                this.pbThumbNail.Image = value;
            }
        }
    }
}
