/*
 * Shows an image at its natural size in a scrolling dialog. The picture box is resized to the
 * image, and AutoScroll adds scroll bars when the image is larger than the window. The caller must
 * pass a non-null image, since its Size is read first.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AnotherEAC3toGUI
{
    public class FrmFullSizeImage : Form
    {
        // Fields
        private IContainer components;
        private PictureBox pictureBox;

        // Methods
        public FrmFullSizeImage(Image img)
        {
            this.InitializeComponent();
            this.pictureBox.Size = img.Size;
            this.pictureBox.Image = img;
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
            this.pictureBox = new PictureBox();
            ((ISupportInitialize) this.pictureBox).BeginInit();
            base.SuspendLayout();
            this.pictureBox.Location = new Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(36, 25);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            base.ClientSize = new Size(601, 392);
            base.Controls.Add(this.pictureBox);
            base.Name = "FrmFullSizeImage";
            this.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Full Size Image";
            ((ISupportInitialize) this.pictureBox).EndInit();
            base.ResumeLayout(false);
        }
    }
}
