namespace FormsApplication.ChildForms
{
	partial class MergeWindow
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MergeWindow));
			this.dGridView = new System.Windows.Forms.DataGridView();
			this.Target = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.FilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnThumb = new System.Windows.Forms.DataGridViewImageColumn();
			this.buttonDown = new System.Windows.Forms.Button();
			this.buttonUp = new System.Windows.Forms.Button();
			this.buttonExecute = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelCount = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			((System.ComponentModel.ISupportInitialize)(this.dGridView)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dGridView
			// 
			this.dGridView.AllowDrop = true;
			this.dGridView.AllowUserToAddRows = false;
			this.dGridView.AllowUserToDeleteRows = false;
			this.dGridView.AllowUserToResizeRows = false;
			this.dGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dGridView.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Silver;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Target,
            this.FilePath,
            this.ColumnThumb});
			this.dGridView.EnableHeadersVisualStyles = false;
			this.dGridView.Location = new System.Drawing.Point(12, 12);
			this.dGridView.MultiSelect = false;
			this.dGridView.Name = "dGridView";
			this.dGridView.RowHeadersVisible = false;
			this.dGridView.RowTemplate.Height = 21;
			this.dGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dGridView.Size = new System.Drawing.Size(529, 379);
			this.dGridView.TabIndex = 0;
			this.dGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_CellClick);
			this.dGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGV_CellMouseDown);
			this.dGridView.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGV_CellMouseMove);
			this.dGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGV_CellMouseUp);
			this.dGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.DGV_CurrentCellDirtyStateChanged);
			this.dGridView.DragDrop += new System.Windows.Forms.DragEventHandler(this.DGV_DragDrop);
			this.dGridView.DragOver += new System.Windows.Forms.DragEventHandler(this.DGV_DragOver);
			// 
			// Target
			// 
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Silver;
			dataGridViewCellStyle2.NullValue = false;
			this.Target.DefaultCellStyle = dataGridViewCellStyle2;
			this.Target.HeaderText = "";
			this.Target.Name = "Target";
			this.Target.ReadOnly = true;
			// 
			// FilePath
			// 
			this.FilePath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Silver;
			this.FilePath.DefaultCellStyle = dataGridViewCellStyle3;
			this.FilePath.HeaderText = "ファイルのパス";
			this.FilePath.Name = "FilePath";
			this.FilePath.ReadOnly = true;
			// 
			// ColumnThumb
			// 
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle4.NullValue = resources.GetObject("dataGridViewCellStyle12.NullValue");
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Black;
			this.ColumnThumb.DefaultCellStyle = dataGridViewCellStyle4;
			this.ColumnThumb.HeaderText = "サムネイル";
			this.ColumnThumb.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
			this.ColumnThumb.Name = "ColumnThumb";
			this.ColumnThumb.ReadOnly = true;
			this.ColumnThumb.Width = 192;
			// 
			// buttonDown
			// 
			this.buttonDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDown.ForeColor = System.Drawing.Color.Silver;
			this.buttonDown.Location = new System.Drawing.Point(88, 11);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new System.Drawing.Size(75, 23);
			this.buttonDown.TabIndex = 1;
			this.buttonDown.Text = "↓";
			this.buttonDown.UseVisualStyleBackColor = true;
			this.buttonDown.Click += new System.EventHandler(this.ButtonDown_Click);
			// 
			// buttonUp
			// 
			this.buttonUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonUp.ForeColor = System.Drawing.Color.Silver;
			this.buttonUp.Location = new System.Drawing.Point(7, 11);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new System.Drawing.Size(75, 23);
			this.buttonUp.TabIndex = 2;
			this.buttonUp.Text = "↑";
			this.buttonUp.UseVisualStyleBackColor = true;
			this.buttonUp.Click += new System.EventHandler(this.ButtonUp_Click);
			// 
			// buttonExecute
			// 
			this.buttonExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonExecute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonExecute.ForeColor = System.Drawing.Color.Silver;
			this.buttonExecute.Location = new System.Drawing.Point(434, 418);
			this.buttonExecute.Name = "buttonExecute";
			this.buttonExecute.Size = new System.Drawing.Size(107, 23);
			this.buttonExecute.TabIndex = 3;
			this.buttonExecute.Text = "Save";
			this.buttonExecute.UseVisualStyleBackColor = true;
			this.buttonExecute.Click += new System.EventHandler(this.ButtonExecute_Click);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.buttonDown);
			this.panel1.Controls.Add(this.buttonUp);
			this.panel1.ForeColor = System.Drawing.Color.Silver;
			this.panel1.Location = new System.Drawing.Point(12, 406);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(173, 43);
			this.panel1.TabIndex = 4;
			// 
			// labelCount
			// 
			this.labelCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelCount.BackColor = System.Drawing.Color.Transparent;
			this.labelCount.ForeColor = System.Drawing.Color.Silver;
			this.labelCount.Location = new System.Drawing.Point(465, 394);
			this.labelCount.Name = "labelCount";
			this.labelCount.Size = new System.Drawing.Size(76, 18);
			this.labelCount.TabIndex = 5;
			this.labelCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar.Location = new System.Drawing.Point(191, 418);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(237, 23);
			this.progressBar.TabIndex = 6;
			// 
			// MergeWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.ClientSize = new System.Drawing.Size(553, 458);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.labelCount);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.buttonExecute);
			this.Controls.Add(this.dGridView);
			this.MinimumSize = new System.Drawing.Size(569, 496);
			this.Name = "MergeWindow";
			this.ShowIcon = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MergeWindow_FormClosing);
			this.MouseHover += new System.EventHandler(this.MergeWindow_MouseHover);
			((System.ComponentModel.ISupportInitialize)(this.dGridView)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.DataGridView dGridView;
		private System.Windows.Forms.Button buttonDown;
		private System.Windows.Forms.Button buttonUp;
		private System.Windows.Forms.Button buttonExecute;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Target;
		private System.Windows.Forms.DataGridViewTextBoxColumn FilePath;
		private System.Windows.Forms.DataGridViewImageColumn ColumnThumb;
		private System.Windows.Forms.Label labelCount;
		private System.Windows.Forms.ProgressBar progressBar;
	}
}
