namespace ZalteVex.Zenvarel
{
    partial class FireInfoStatisticsForm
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
            this.lblYear = new System.Windows.Forms.Label();
            this.numYear = new System.Windows.Forms.NumericUpDown();
            this.lblMonth = new System.Windows.Forms.Label();
            this.cmbMonth = new System.Windows.Forms.ComboBox();
            this.btnQuery = new System.Windows.Forms.Button();
            this.btnExportExcel = new System.Windows.Forms.Button();
            this.btnExportImage = new System.Windows.Forms.Button();
            this.btnExportPdf = new System.Windows.Forms.Button();
            this.lblInTime = new System.Windows.Forms.Label();
            this.lblOverTime = new System.Windows.Forms.Label();
            this.lblReplied = new System.Windows.Forms.Label();
            this.lblNoFeedback = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.numYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblYear
            // 
            this.lblYear.AutoSize = true;
            this.lblYear.Location = new System.Drawing.Point(12, 17);
            this.lblYear.Name = "lblYear";
            this.lblYear.Text = "年份:";
            // 
            // numYear
            // 
            this.numYear.Location = new System.Drawing.Point(56, 13);
            this.numYear.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
            this.numYear.Minimum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numYear.Name = "numYear";
            this.numYear.Size = new System.Drawing.Size(70, 21);
            this.numYear.Value = new decimal(new int[] { 2000, 0, 0, 0 });
            // 
            // lblMonth
            // 
            this.lblMonth.AutoSize = true;
            this.lblMonth.Location = new System.Drawing.Point(140, 17);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Text = "月份:";
            // 
            // cmbMonth
            // 
            this.cmbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonth.Items.AddRange(new object[] { "1月", "2月", "3月", "4月", "5月", "6月", "7月", "8月", "9月", "10月", "11月", "12月" });
            this.cmbMonth.Location = new System.Drawing.Point(184, 13);
            this.cmbMonth.Name = "cmbMonth";
            this.cmbMonth.Size = new System.Drawing.Size(70, 20);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(270, 11);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 25);
            this.btnQuery.Text = "查询";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportExcel.Location = new System.Drawing.Point(617, 11);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(85, 25);
            this.btnExportExcel.Text = "导出Excel";
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // btnExportImage
            // 
            this.btnExportImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportImage.Location = new System.Drawing.Point(708, 11);
            this.btnExportImage.Name = "btnExportImage";
            this.btnExportImage.Size = new System.Drawing.Size(85, 25);
            this.btnExportImage.Text = "导出图片";
            this.btnExportImage.Click += new System.EventHandler(this.btnExportImage_Click);
            // 
            // btnExportPdf
            // 
            this.btnExportPdf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportPdf.Location = new System.Drawing.Point(799, 11);
            this.btnExportPdf.Name = "btnExportPdf";
            this.btnExportPdf.Size = new System.Drawing.Size(85, 25);
            this.btnExportPdf.Text = "导出PDF";
            this.btnExportPdf.Click += new System.EventHandler(this.btnExportPdf_Click);
            // 
            // lblInTime
            // 
            this.lblInTime.AutoSize = true;
            this.lblInTime.Location = new System.Drawing.Point(12, 48);
            this.lblInTime.Name = "lblInTime";
            this.lblInTime.Text = "2小时内反馈:0";
            // 
            // lblOverTime
            // 
            this.lblOverTime.AutoSize = true;
            this.lblOverTime.Location = new System.Drawing.Point(180, 48);
            this.lblOverTime.Name = "lblOverTime";
            this.lblOverTime.Text = "超过2小时反馈:0";
            // 
            // lblReplied
            // 
            this.lblReplied.AutoSize = true;
            this.lblReplied.Location = new System.Drawing.Point(360, 48);
            this.lblReplied.Name = "lblReplied";
            this.lblReplied.Text = "已处置反馈:0";
            // 
            // lblNoFeedback
            // 
            this.lblNoFeedback.AutoSize = true;
            this.lblNoFeedback.Location = new System.Drawing.Point(520, 48);
            this.lblNoFeedback.Name = "lblNoFeedback";
            this.lblNoFeedback.Text = "未反馈:0";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnCount = 13;
            this.dataGridView1.Columns[0].HeaderText = "编号";
            this.dataGridView1.Columns[1].HeaderText = "日期";
            this.dataGridView1.Columns[2].HeaderText = "时间";
            this.dataGridView1.Columns[3].HeaderText = "上报人";
            this.dataGridView1.Columns[4].HeaderText = "区县";
            this.dataGridView1.Columns[5].HeaderText = "基站";
            this.dataGridView1.Columns[6].HeaderText = "火点经纬度";
            this.dataGridView1.Columns[7].HeaderText = "处置建议";
            this.dataGridView1.Columns[8].HeaderText = "信息描述";
            this.dataGridView1.Columns[9].HeaderText = "反馈人";
            this.dataGridView1.Columns[10].HeaderText = "反馈时间";
            this.dataGridView1.Columns[11].HeaderText = "处置情况";
            this.dataGridView1.Columns[12].HeaderText = "2小时内反馈";
            this.dataGridView1.Location = new System.Drawing.Point(12, 72);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(872, 407);
            // 
            // FireInfoStatisticsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(896, 491);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lblNoFeedback);
            this.Controls.Add(this.lblReplied);
            this.Controls.Add(this.lblOverTime);
            this.Controls.Add(this.lblInTime);
            this.Controls.Add(this.btnExportPdf);
            this.Controls.Add(this.btnExportImage);
            this.Controls.Add(this.btnExportExcel);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.cmbMonth);
            this.Controls.Add(this.lblMonth);
            this.Controls.Add(this.numYear);
            this.Controls.Add(this.lblYear);
            this.MinimizeBox = false;
            this.Name = "FireInfoStatisticsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "火情综合统计";
            ((System.ComponentModel.ISupportInitialize)(this.numYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.NumericUpDown numYear;
        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.ComboBox cmbMonth;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.Button btnExportExcel;
        private System.Windows.Forms.Button btnExportImage;
        private System.Windows.Forms.Button btnExportPdf;
        private System.Windows.Forms.Label lblInTime;
        private System.Windows.Forms.Label lblOverTime;
        private System.Windows.Forms.Label lblReplied;
        private System.Windows.Forms.Label lblNoFeedback;
        private System.Windows.Forms.DataGridView dataGridView1;
    }
}
