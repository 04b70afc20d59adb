namespace ZalteVex.Zenvarel
{
    partial class ZenvarelDockableWindow
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZenvarelDockableWindow));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btn_track = new System.Windows.Forms.ToolStripButton();
            this.btn_clearTrack = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_setting = new System.Windows.Forms.ToolStripButton();
            this.panel_main = new System.Windows.Forms.Panel();
            this.treeView_userList = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnTracking = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_track,
            this.btn_clearTrack,
            this.toolStripSeparator1,
            this.btn_setting,
            this.btnTracking});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(312, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btn_track
            // 
            this.btn_track.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btn_track.Image = ((System.Drawing.Image)(resources.GetObject("btn_track.Image")));
            this.btn_track.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_track.Name = "btn_track";
            this.btn_track.Size = new System.Drawing.Size(60, 22);
            this.btn_track.Text = "轨迹管理";
            this.btn_track.Click += new System.EventHandler(this.btn_track_Click);
            // 
            // btn_clearTrack
            // 
            this.btn_clearTrack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btn_clearTrack.Image = ((System.Drawing.Image)(resources.GetObject("btn_clearTrack.Image")));
            this.btn_clearTrack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_clearTrack.Name = "btn_clearTrack";
            this.btn_clearTrack.Size = new System.Drawing.Size(60, 22);
            this.btn_clearTrack.Text = "清除轨迹";
            this.btn_clearTrack.Click += new System.EventHandler(this.btn_clearTrack_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_setting
            // 
            this.btn_setting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btn_setting.Image = ((System.Drawing.Image)(resources.GetObject("btn_setting.Image")));
            this.btn_setting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_setting.Name = "btn_setting";
            this.btn_setting.Size = new System.Drawing.Size(36, 22);
            this.btn_setting.Text = "设置";
            this.btn_setting.Click += new System.EventHandler(this.btn_setting_Click);
            // 
            // panel_main
            // 
            this.panel_main.Controls.Add(this.treeView_userList);
            this.panel_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_main.Location = new System.Drawing.Point(0, 25);
            this.panel_main.Name = "panel_main";
            this.panel_main.Size = new System.Drawing.Size(312, 448);
            this.panel_main.TabIndex = 1;
            // 
            // treeView_userList
            // 
            this.treeView_userList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView_userList.ImageIndex = 0;
            this.treeView_userList.ImageList = this.imageList1;
            this.treeView_userList.Location = new System.Drawing.Point(0, 0);
            this.treeView_userList.Name = "treeView_userList";
            this.treeView_userList.SelectedImageIndex = 0;
            this.treeView_userList.Size = new System.Drawing.Size(312, 448);
            this.treeView_userList.TabIndex = 0;
            this.treeView_userList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_userList_NodeMouseClick);
            this.treeView_userList.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_userList_NodeMouseDoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Zenvarel16.png");
            this.imageList1.Images.SetKeyName(1, "Area.png");
            // 
            // timer1
            // 
            this.timer1.Interval = 20000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnTracking
            // 
            this.btnTracking.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnTracking.Enabled = false;
            this.btnTracking.Image = ((System.Drawing.Image)(resources.GetObject("btnTracking.Image")));
            this.btnTracking.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTracking.Name = "btnTracking";
            this.btnTracking.Size = new System.Drawing.Size(36, 22);
            this.btnTracking.Text = "回放";
            this.btnTracking.Click += new System.EventHandler(this.btnTracking_Click);
            // 
            // ZenvarelDockableWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_main);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ZenvarelDockableWindow";
            this.Size = new System.Drawing.Size(312, 473);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel_main.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panel_main;
        private System.Windows.Forms.TreeView treeView_userList;
        private System.Windows.Forms.ToolStripButton btn_track;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripButton btn_setting;
        private System.Windows.Forms.ToolStripButton btn_clearTrack;
        private System.Windows.Forms.ToolStripButton btnTracking;

    }
}
