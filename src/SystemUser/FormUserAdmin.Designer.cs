namespace ZalteVex.Zenvarel.SystemUser
{
    partial class FormUserAdmin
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("地图操作");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("信息查询");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("地图量算");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("地图打印");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("地图", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("查询显示");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("档案管理");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("周边分析");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("自动接收设置");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("报警设置");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("火灾热点", new System.Windows.Forms.TreeNode[] {
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10});
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("视频监控管理");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("视频录像设置");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("火情监测");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("NVR");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("视频监控", new System.Windows.Forms.TreeNode[] {
            treeNode12,
            treeNode13,
            treeNode14,
            treeNode15});
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("损失计算");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("损失计算", new System.Windows.Forms.TreeNode[] {
            treeNode17});
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("GPS");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("信息公告");
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("巡护管理", new System.Windows.Forms.TreeNode[] {
            treeNode19,
            treeNode20});
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("报表管理");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("报表管理", new System.Windows.Forms.TreeNode[] {
            treeNode22});
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("系统设置");
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("用户管理");
            System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode("基础信息管理");
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("缓存管理");
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("数据分配管理");
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("火情研判");
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("系统", new System.Windows.Forms.TreeNode[] {
            treeNode24,
            treeNode25,
            treeNode26,
            treeNode27,
            treeNode28,
            treeNode29});
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tbxNickname = new System.Windows.Forms.TextBox();
            this.tbxPassword = new System.Windows.Forms.TextBox();
            this.tbxPassword_ = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxUserType = new System.Windows.Forms.ComboBox();
            this.lblRole = new System.Windows.Forms.Label();
            this.tvRole = new System.Windows.Forms.TreeView();
            this.tbxAccount = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbx_province = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cbx_city = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cbx_country = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.radioButtonPC = new System.Windows.Forms.RadioButton();
            this.radioButtonMobile = new System.Windows.Forms.RadioButton();
            this.cbxUserLevel = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cbxFireRole = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户名:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "密  码:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "重复密码:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(155, 529);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(55, 529);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tbxNickname
            // 
            this.tbxNickname.Location = new System.Drawing.Point(85, 39);
            this.tbxNickname.Name = "tbxNickname";
            this.tbxNickname.Size = new System.Drawing.Size(165, 23);
            this.tbxNickname.TabIndex = 1;
            // 
            // tbxPassword
            // 
            this.tbxPassword.Location = new System.Drawing.Point(85, 66);
            this.tbxPassword.Name = "tbxPassword";
            this.tbxPassword.Size = new System.Drawing.Size(165, 23);
            this.tbxPassword.TabIndex = 2;
            // 
            // tbxPassword_
            // 
            this.tbxPassword_.Location = new System.Drawing.Point(85, 93);
            this.tbxPassword_.Name = "tbxPassword_";
            this.tbxPassword_.Size = new System.Drawing.Size(165, 23);
            this.tbxPassword_.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 238);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 17);
            this.label4.TabIndex = 10;
            this.label4.Text = "用户类型:";
            // 
            // cbxUserType
            // 
            this.cbxUserType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUserType.FormattingEnabled = true;
            this.cbxUserType.Location = new System.Drawing.Point(85, 234);
            this.cbxUserType.Name = "cbxUserType";
            this.cbxUserType.Size = new System.Drawing.Size(165, 25);
            this.cbxUserType.TabIndex = 9;
            this.cbxUserType.SelectedIndexChanged += new System.EventHandler(this.cbxUserType_SelectedIndexChanged);
            // 
            // lblRole
            // 
            this.lblRole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRole.AutoSize = true;
            this.lblRole.Location = new System.Drawing.Point(22, 328);
            this.lblRole.Name = "lblRole";
            this.lblRole.Size = new System.Drawing.Size(59, 17);
            this.lblRole.TabIndex = 12;
            this.lblRole.Text = "用户权限:";
            // 
            // tvRole
            // 
            this.tvRole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tvRole.CheckBoxes = true;
            this.tvRole.Location = new System.Drawing.Point(85, 325);
            this.tvRole.Name = "tvRole";
            treeNode1.Checked = true;
            treeNode1.Name = "节点6";
            treeNode1.Text = "地图操作";
            treeNode2.Checked = true;
            treeNode2.Name = "节点7";
            treeNode2.Text = "信息查询";
            treeNode3.Checked = true;
            treeNode3.Name = "节点8";
            treeNode3.Text = "地图量算";
            treeNode4.Checked = true;
            treeNode4.Name = "节点10";
            treeNode4.Text = "地图打印";
            treeNode5.Checked = true;
            treeNode5.Name = "节点5";
            treeNode5.Text = "地图";
            treeNode6.Checked = true;
            treeNode6.Name = "节点11";
            treeNode6.Text = "查询显示";
            treeNode7.Name = "节点12";
            treeNode7.Text = "档案管理";
            treeNode8.Checked = true;
            treeNode8.Name = "节点13";
            treeNode8.Text = "周边分析";
            treeNode9.Checked = true;
            treeNode9.Name = "节点14";
            treeNode9.Text = "自动接收设置";
            treeNode10.Checked = true;
            treeNode10.Name = "节点15";
            treeNode10.Text = "报警设置";
            treeNode11.Checked = true;
            treeNode11.Name = "节点0";
            treeNode11.Text = "火灾热点";
            treeNode12.Checked = true;
            treeNode12.Name = "节点16";
            treeNode12.Text = "视频监控管理";
            treeNode13.Checked = true;
            treeNode13.Name = "节点17";
            treeNode13.Text = "视频录像设置";
            treeNode14.Checked = true;
            treeNode14.Name = "节点18";
            treeNode14.Text = "火情监测";
            treeNode15.Checked = true;
            treeNode15.Name = "节点1";
            treeNode15.Text = "NVR";
            treeNode16.Checked = true;
            treeNode16.Name = "节点1";
            treeNode16.Text = "视频监控";
            treeNode17.Name = "节点1";
            treeNode17.Text = "损失计算";
            treeNode18.Name = "节点2";
            treeNode18.Text = "损失计算";
            treeNode19.Checked = true;
            treeNode19.Name = "节点3";
            treeNode19.Text = "GPS";
            treeNode20.Checked = true;
            treeNode20.Name = "节点4";
            treeNode20.Text = "信息公告";
            treeNode21.Checked = true;
            treeNode21.Name = "节点2";
            treeNode21.Text = "巡护管理";
            treeNode22.Checked = true;
            treeNode22.Name = "节点0";
            treeNode22.Text = "报表管理";
            treeNode23.Name = "节点3";
            treeNode23.Text = "报表管理";
            treeNode24.Name = "节点28";
            treeNode24.Text = "系统设置";
            treeNode25.Name = "节点29";
            treeNode25.Text = "用户管理";
            treeNode26.Name = "节点5";
            treeNode26.Text = "基础信息管理";
            treeNode27.Name = "节点30";
            treeNode27.Text = "缓存管理";
            treeNode28.Name = "节点0";
            treeNode28.Text = "数据分配管理";
            treeNode29.Name = "节点1";
            treeNode29.Text = "火情研判";
            treeNode30.Name = "节点4";
            treeNode30.Text = "系统";
            this.tvRole.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode11,
            treeNode16,
            treeNode18,
            treeNode21,
            treeNode23,
            treeNode30});
            this.tvRole.Size = new System.Drawing.Size(165, 168);
            this.tvRole.TabIndex = 12;
            this.tvRole.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvRole_NodeMouseClick);
            // 
            // tbxAccount
            // 
            this.tbxAccount.Location = new System.Drawing.Point(85, 12);
            this.tbxAccount.Name = "tbxAccount";
            this.tbxAccount.Size = new System.Drawing.Size(165, 23);
            this.tbxAccount.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(38, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 17);
            this.label6.TabIndex = 14;
            this.label6.Text = "账  号:";
            // 
            // lblPassword
            // 
            this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPassword.AutoSize = true;
            this.lblPassword.ForeColor = System.Drawing.Color.Red;
            this.lblPassword.Location = new System.Drawing.Point(60, 498);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(164, 17);
            this.lblPassword.TabIndex = 13;
            this.lblPassword.Text = "如不重设密码请保持密码为空";
            this.lblPassword.Visible = false;
            // 
            // tbx_province
            // 
            this.tbx_province.Location = new System.Drawing.Point(85, 120);
            this.tbx_province.Name = "tbx_province";
            this.tbx_province.Size = new System.Drawing.Size(165, 23);
            this.tbx_province.TabIndex = 4;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(29, 123);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(55, 17);
            this.label13.TabIndex = 94;
            this.label13.Text = "所 属 省:";
            // 
            // cbx_city
            // 
            this.cbx_city.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_city.FormattingEnabled = true;
            this.cbx_city.Location = new System.Drawing.Point(85, 147);
            this.cbx_city.Name = "cbx_city";
            this.cbx_city.Size = new System.Drawing.Size(165, 25);
            this.cbx_city.TabIndex = 5;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(29, 151);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(55, 17);
            this.label17.TabIndex = 96;
            this.label17.Text = "所 属 市:";
            // 
            // cbx_country
            // 
            this.cbx_country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_country.FormattingEnabled = true;
            this.cbx_country.Location = new System.Drawing.Point(85, 177);
            this.cbx_country.Name = "cbx_country";
            this.cbx_country.Size = new System.Drawing.Size(165, 25);
            this.cbx_country.TabIndex = 6;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(25, 180);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(59, 17);
            this.label10.TabIndex = 98;
            this.label10.Text = "所属县局:";
            // 
            // radioButtonPC
            // 
            this.radioButtonPC.AutoSize = true;
            this.radioButtonPC.Checked = true;
            this.radioButtonPC.Location = new System.Drawing.Point(85, 209);
            this.radioButtonPC.Name = "radioButtonPC";
            this.radioButtonPC.Size = new System.Drawing.Size(77, 21);
            this.radioButtonPC.TabIndex = 7;
            this.radioButtonPC.TabStop = true;
            this.radioButtonPC.Text = "PC端用户";
            this.radioButtonPC.UseVisualStyleBackColor = true;
            this.radioButtonPC.CheckedChanged += new System.EventHandler(this.radioButtonPC_CheckedChanged);
            // 
            // radioButtonMobile
            // 
            this.radioButtonMobile.AutoSize = true;
            this.radioButtonMobile.Location = new System.Drawing.Point(168, 209);
            this.radioButtonMobile.Name = "radioButtonMobile";
            this.radioButtonMobile.Size = new System.Drawing.Size(86, 21);
            this.radioButtonMobile.TabIndex = 8;
            this.radioButtonMobile.Text = "移动端用户";
            this.radioButtonMobile.UseVisualStyleBackColor = true;
            this.radioButtonMobile.CheckedChanged += new System.EventHandler(this.radioButtonPC_CheckedChanged);
            // 
            // cbxUserLevel
            // 
            this.cbxUserLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUserLevel.FormattingEnabled = true;
            this.cbxUserLevel.Location = new System.Drawing.Point(85, 266);
            this.cbxUserLevel.Name = "cbxUserLevel";
            this.cbxUserLevel.Size = new System.Drawing.Size(165, 25);
            this.cbxUserLevel.TabIndex = 10;
            this.cbxUserLevel.SelectedIndexChanged += new System.EventHandler(this.cbxUserLevel_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 270);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 17);
            this.label5.TabIndex = 101;
            this.label5.Text = "责任级别:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(21, 300);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 17);
            this.label7.TabIndex = 103;
            this.label7.Text = "接收火情:";
            // 
            // cbxFireRole
            // 
            this.cbxFireRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFireRole.FormattingEnabled = true;
            this.cbxFireRole.Location = new System.Drawing.Point(85, 296);
            this.cbxFireRole.Name = "cbxFireRole";
            this.cbxFireRole.Size = new System.Drawing.Size(165, 25);
            this.cbxFireRole.TabIndex = 11;
            this.cbxFireRole.SelectedIndexChanged += new System.EventHandler(this.cbxFireRole_SelectedIndexChanged);
            // 
            // FormUserAdmin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(284, 574);
            this.Controls.Add(this.cbxFireRole);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cbxUserLevel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.radioButtonMobile);
            this.Controls.Add(this.radioButtonPC);
            this.Controls.Add(this.cbx_country);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cbx_city);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.tbx_province);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.tbxAccount);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tvRole);
            this.Controls.Add(this.lblRole);
            this.Controls.Add(this.cbxUserType);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbxPassword_);
            this.Controls.Add(this.tbxPassword);
            this.Controls.Add(this.tbxNickname);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(300, 612);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 470);
            this.Name = "FormUserAdmin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户";
            this.Load += new System.EventHandler(this.FormUserAdmin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox tbxNickname;
        private System.Windows.Forms.TextBox tbxPassword;
        private System.Windows.Forms.TextBox tbxPassword_;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbxUserType;
        private System.Windows.Forms.Label lblRole;
        private System.Windows.Forms.TreeView tvRole;
        private System.Windows.Forms.TextBox tbxAccount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox tbx_province;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cbx_city;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cbx_country;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton radioButtonPC;
        private System.Windows.Forms.RadioButton radioButtonMobile;
        private System.Windows.Forms.ComboBox cbxUserLevel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbxFireRole;
    }
}
