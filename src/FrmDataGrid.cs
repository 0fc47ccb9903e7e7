/*
 * Shows the tables of a movie-database lookup in a read-only grid. The two-argument constructor
 * runs the image lookup for one movie ID and binds its "image" table at once. Otherwise the user
 * types a query and picks name or ID search. Search then fills the Tables list with every table
 * name in the result, and picking a name binds that table to the grid. The result is kept in a
 * field so the list and the grid both use the same data set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace AnotherEAC3toGUI
{
    public class FrmDataGrid : Form
    {
        private DataSet m_dataSet;
        private IContainer components;
        private DataGridView dataGridView;
        private Button btnSearch;
        private RadioButton rbMovieName;
        private RadioButton rbMovieID;
        private TextBox txtSearchString;
        private ComboBox cbTables;
        private Label lblTables;

        public FrmDataGrid(string text)
        {
            InitializeComponent();
            this.Text = text;
        }

        public FrmDataGrid(string text,string movieID)
        {
            InitializeComponent();
            this.Text = text;
            try
            {
                // Moves the grid to the top edge of the form for this lookup.
                dataGridView.Top = 0;
                m_dataSet = theMovieDbSearch.getMovieDataSet(MovieSearchTypes.ImageSearch, movieID);
                dataGridView.DataSource = m_dataSet.Tables["image"];
            }
            catch
            {
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            MovieSearchTypes searchType = MovieSearchTypes.MovieSearch;
            // Movie ID search runs the image lookup, so the listed tables are those of the image
            // result.
            if (rbMovieID.Checked)
            {
                searchType = MovieSearchTypes.ImageSearch;
            }
            m_dataSet = theMovieDbSearch.getMovieDataSet(searchType, txtSearchString.Text);

            cbTables.Items.Clear();
            foreach (DataTable table in m_dataSet.Tables)
            {
                cbTables.Items.Add(table.TableName);
            }
        }

        private void cbTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            dataGridView.DataSource = m_dataSet.Tables[(string)cbTables.SelectedItem];
        }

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
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.btnSearch = new System.Windows.Forms.Button();
            this.rbMovieName = new System.Windows.Forms.RadioButton();
            this.rbMovieID = new System.Windows.Forms.RadioButton();
            this.txtSearchString = new System.Windows.Forms.TextBox();
            this.cbTables = new System.Windows.Forms.ComboBox();
            this.lblTables = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(0, 34);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.Size = new System.Drawing.Size(721, 241);
            this.dataGridView.TabIndex = 0;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(225, 5);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // rbMovieName
            // 
            this.rbMovieName.AutoSize = true;
            this.rbMovieName.Checked = true;
            this.rbMovieName.Location = new System.Drawing.Point(306, 10);
            this.rbMovieName.Name = "rbMovieName";
            this.rbMovieName.Size = new System.Drawing.Size(85, 17);
            this.rbMovieName.TabIndex = 2;
            this.rbMovieName.TabStop = true;
            this.rbMovieName.Text = "Movie Name";
            this.rbMovieName.UseVisualStyleBackColor = true;
            // 
            // rbMovieID
            // 
            this.rbMovieID.AutoSize = true;
            this.rbMovieID.Location = new System.Drawing.Point(398, 10);
            this.rbMovieID.Name = "rbMovieID";
            this.rbMovieID.Size = new System.Drawing.Size(65, 17);
            this.rbMovieID.TabIndex = 3;
            this.rbMovieID.Text = "MovieID";
            this.rbMovieID.UseVisualStyleBackColor = true;
            // 
            // txtSearchString
            // 
            this.txtSearchString.Location = new System.Drawing.Point(14, 6);
            this.txtSearchString.Name = "txtSearchString";
            this.txtSearchString.Size = new System.Drawing.Size(205, 20);
            this.txtSearchString.TabIndex = 4;
            // 
            // cbTables
            // 
            this.cbTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTables.FormattingEnabled = true;
            this.cbTables.Location = new System.Drawing.Point(537, 7);
            this.cbTables.Name = "cbTables";
            this.cbTables.Size = new System.Drawing.Size(121, 21);
            this.cbTables.TabIndex = 5;
            this.cbTables.SelectedIndexChanged += new System.EventHandler(this.cbTables_SelectedIndexChanged);
            // 
            // lblTables
            // 
            this.lblTables.AutoSize = true;
            this.lblTables.Location = new System.Drawing.Point(496, 12);
            this.lblTables.Name = "lblTables";
            this.lblTables.Size = new System.Drawing.Size(39, 13);
            this.lblTables.TabIndex = 6;
            this.lblTables.Text = "Tables";
            // 
            // FrmDataGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(721, 275);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.lblTables);
            this.Controls.Add(this.cbTables);
            this.Controls.Add(this.txtSearchString);
            this.Controls.Add(this.rbMovieID);
            this.Controls.Add(this.rbMovieName);
            this.Controls.Add(this.btnSearch);
            this.Name = "FrmDataGrid";
            this.Text = "FrmDataGrid";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
