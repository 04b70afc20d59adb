/*
 * A dialog that either adds a user or edits an existing one, depending on which constructor built
 * it. Passing a UserInfo puts it in edit mode, and the Load handler then fills the fields, locks
 * the account box and checks the permission tree from the stored role string. Clicking OK
 * validates the inputs, encodes the tree back into a role string and calls UserService. The
 * service reports back through AddUserEvent or ModifyUserInfoEvent, whose handlers show the
 * outcome on the UI thread and set DialogResult to OK on success. SetRole and getRole share one
 * role format: a run of '0'/'1' digits per top-level node, joined by '|'.
 */
using ZalteVex.DataManager;
using ZalteVex.DataManager.Service;
using ZalteVex.Model;
using ZalteVex.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalteVex.Zenvarel.SystemUser
{
    public class FormUser : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox tbxNickname;
        private System.Windows.Forms.TextBox tbxPassword;
        private System.Windows.Forms.TextBox tbxPassword_;
        private System.Windows.Forms.Label lblRole;
        private System.Windows.Forms.TreeView tvRole;
        private System.Windows.Forms.TextBox tbxAccount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblPassword;

        /// <summary>
        /// Each form instance creates its own service, and both constructors subscribe to its two
        /// result events.
        /// </summary>
        private UserService m_UserService = null;

        /// <summary>
        /// Null means add mode; otherwise this is the user being edited, and it decides the title,
        /// whether the account box is read-only and whether an empty password is accepted.
        /// </summary>
        private UserInfo m_User = null;

        private System.ComponentModel.IContainer components = null;

        public FormUser()
        {
            this.InitializeComponent();
            this.m_UserService = new UserService();
            this.m_UserService.AddUserEvent += new EventHandler(UserService_AddUserEvent);
            this.m_UserService.ModifyUserInfoEvent += new EventHandler(UserService_ModifyUserInfoEvent);
        }

        /// <summary>
        /// When e is non-null, sender's text is parsed as a JSON result whose code 0 means success.
        /// When e is null, sender's text is shown to the user unchanged.
        /// </summary>
        private void UserService_ModifyUserInfoEvent(object sender, EventArgs e)
        {
            // As for the add result: a result that arrives after the form has closed is dropped.
            if (this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }
            // Invoke runs the body on the form's thread, so the message boxes and DialogResult are
            // touched there whatever thread raised the event.
            Invoke(new MethodInvoker(delegate
            {
                if (e != null)
                {
                    UserServiceResultInfo resultInfo = JsonHelper.JSONToObject<UserServiceResultInfo>(sender.ToString());
                    if (resultInfo.result.code == 0)
                    {
                        MessageBox.Show(this, "修改用户信息成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Setting DialogResult on a form shown with ShowDialog closes it, so the
                        // dialog stays open only when the service reports a failure.
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show(this, resultInfo.result.desc, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this, sender.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }));
        }

        private void UserService_AddUserEvent(object sender, EventArgs e)
        {
            if (this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }
            Invoke(new MethodInvoker(delegate
            {
                if (e != null)
                {
                    UserServiceResultInfo resultInfo = JsonHelper.JSONToObject<UserServiceResultInfo>(sender.ToString());
                    if(resultInfo.result.code == 0)
                    {
                        MessageBox.Show(this, "添加用户信息成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show(this, resultInfo.result.desc, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this, sender.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }));
        }

        /// <summary>
        /// Edit-mode constructor; the stored user is applied to the controls in FormUser_Load, not
        /// here.
        /// </summary>
        public FormUser(UserInfo user)
        {
            InitializeComponent();
            this.m_User = user;
            this.m_UserService = new UserService();
            this.m_UserService.AddUserEvent += new EventHandler(UserService_AddUserEvent);
            this.m_UserService.ModifyUserInfoEvent += new EventHandler(UserService_ModifyUserInfoEvent);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string account = this.tbxAccount.Text;
            string nickname = this.tbxNickname.Text;

            string password = this.tbxPassword.Text.Trim();
            string password_ = this.tbxPassword_.Text.Trim();
            // authentitctionState is fixed at 1, so the check below always passes and the mode is
            // always the role string read from the tree.
            int authentitctionState = 1;
            string authentitctionMode = string.Empty;
            if (authentitctionState != 0)
            {
                authentitctionMode = this.getRole();
            }
            // The account and nickname are not trimmed, so whitespace-only text passes these
            // checks; the passwords are trimmed before they are compared.
            if (string.IsNullOrEmpty(account))
            {
                MessageBox.Show(this, "请输入用户账号", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.tbxAccount.SelectAll();
                this.tbxAccount.Focus();
                return;
            }
            if (string.IsNullOrEmpty(nickname))
            {
                MessageBox.Show(this, "请输入用户名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.tbxNickname.SelectAll();
                this.tbxNickname.Focus();
                return;
            }
            if (password != password_)
            {
                MessageBox.Show(this, "两次密码输入不一致，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.tbxPassword.Text = "";
                this.tbxPassword_.Text = "";
                this.tbxPassword.SelectAll();
                this.tbxPassword.Focus();
                return;
            }
            // In edit mode an empty password is passed on to ModifyUserInfo, which matches the
            // hint shown in lblPassword; only add mode rejects it.
            if(this.m_User != null)
            {
                this.m_UserService.ModifyUserInfo(m_User.id, nickname, password, authentitctionState, authentitctionMode);
            }
            else
            {
                if(string.IsNullOrEmpty(password))
                {
                    MessageBox.Show(this, "请输入密码", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.tbxPassword.SelectAll();
                    this.tbxPassword.Focus();
                    return;
                }
                // The new user is created under the pac of the currently logged-in user held by
                // GlobeHelper.
                this.m_UserService.AddUser(account, nickname, password, authentitctionState, authentitctionMode,GlobeHelper.Instance.User.pac);
            }
        }

        private void FormUser_Load(object sender, EventArgs e)
        {
            if (m_User != null)
            {
                this.Text = "修改用户信息";
                this.tbxAccount.ReadOnly = true;
                this.tbxAccount.Text = m_User.account;
                this.tbxNickname.Text = m_User.nickname;
                this.tbxPassword.Text = string.Empty;
                this.tbxPassword_.Text = string.Empty;

                // Roles are applied before the tree is expanded, and they overwrite the default
                // checks set in InitializeComponent.
                SetRole(m_User.role);
                this.lblPassword.Visible = true;
            }
            else
            {
                this.Text = "添加用户信息";
                this.lblPassword.Visible = false;
            }
            this.tvRole.ExpandAll();


        }
        /// <summary>
        /// Group i of the '|'-split string maps to top-level node i, and character j of that group
        /// maps to child j. For example, "1011|00" checks Map and its 1st, 3rd and 4th children,
        /// then checks Fire Hotspot and clears its first two children. Any character other than '0'
        /// counts as checked. An index beyond the tree throws, and the empty catch stops parsing
        /// silently while keeping the boxes already set.
        /// </summary>
        private void SetRole(string role)
        {
            try
            {
                if (!string.IsNullOrEmpty(role))
                {
                    string[] roleNodes = role.Split('|');
                    for (int i = 0; i < roleNodes.Length; i++)
                    {
                        this.tvRole.Nodes[i].Checked = true;
                        for (int j = 0; j < roleNodes[i].Length; j++)
                        {
                            if (roleNodes[i][j] == '0')
                            {
                                this.tvRole.Nodes[i].Nodes[j].Checked = false;
                            }
                            else
                            {
                                this.tvRole.Nodes[i].Nodes[j].Checked = true;
                            }
                        }
                    }
                }
                else
                {

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Each top-level node writes one digit per child, 1 if checked; the top-level node's own
        /// check is not encoded. With the designer defaults the result is
        /// "1111|10111|1111|0|11|1|000000", and the final Substring drops the trailing '|'.
        /// </summary>
        private string getRole()
        {
            string roleNode = "";
            for(int i = 0;i<this.tvRole.Nodes.Count;i++)
            {
                TreeNode parentNode = this.tvRole.Nodes[i];
                for(int j = 0;j<parentNode.Nodes.Count;j++)
                {
                    roleNode += Convert.ToInt32(parentNode.Nodes[j].Checked).ToString();
                }
                roleNode += "|";
            }
            roleNode = roleNode.Substring(0,roleNode.Length - 1);
            return roleNode;
        }

        /// <summary>
        /// Clicking a top-level node copies its Checked value to all of its children. Clicking a
        /// child never changes its parent, so the parent's box can disagree with its children.
        /// </summary>
        private void tvRole_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode treeNode = e.Node;
            if (treeNode.Level == 0)
            {
                for (int i = 0; i < treeNode.Nodes.Count; i++)
                {
                    treeNode.Nodes[i].Checked = treeNode.Checked;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order and count of the tree nodes built here define the role string's layout, so
        /// reordering, adding or removing nodes changes what stored role strings mean to SetRole
        /// and getRole.
        /// </summary>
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
            this.lblRole = new System.Windows.Forms.Label();
            this.tvRole = new System.Windows.Forms.TreeView();
            this.tbxAccount = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户名:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(36, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "密  码:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "重复密码:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(155, 358);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(55, 358);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tbxNickname
            // 
            this.tbxNickname.Location = new System.Drawing.Point(85, 44);
            this.tbxNickname.Name = "tbxNickname";
            this.tbxNickname.Size = new System.Drawing.Size(165, 23);
            this.tbxNickname.TabIndex = 1;
            // 
            // tbxPassword
            // 
            this.tbxPassword.Location = new System.Drawing.Point(85, 76);
            this.tbxPassword.Name = "tbxPassword";
            this.tbxPassword.Size = new System.Drawing.Size(165, 23);
            this.tbxPassword.TabIndex = 2;
            this.tbxPassword.UseSystemPasswordChar = true;
            // 
            // tbxPassword_
            // 
            this.tbxPassword_.Location = new System.Drawing.Point(85, 108);
            this.tbxPassword_.Name = "tbxPassword_";
            this.tbxPassword_.Size = new System.Drawing.Size(165, 23);
            this.tbxPassword_.TabIndex = 3;
            this.tbxPassword_.UseSystemPasswordChar = true;
            // 
            // lblRole
            // 
            this.lblRole.AutoSize = true;
            this.lblRole.Location = new System.Drawing.Point(20, 147);
            this.lblRole.Name = "lblRole";
            this.lblRole.Size = new System.Drawing.Size(59, 17);
            this.lblRole.TabIndex = 12;
            this.lblRole.Text = "用户权限:";
            // 
            // tvRole
            // 
            this.tvRole.CheckBoxes = true;
            this.tvRole.Location = new System.Drawing.Point(85, 147);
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
            this.tvRole.TabIndex = 4;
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
            this.label6.Location = new System.Drawing.Point(36, 15);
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
            this.lblPassword.Location = new System.Drawing.Point(60, 327);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(164, 17);
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "如不重设密码请保持密码为空";
            this.lblPassword.Visible = false;
            // 
            // FormUser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(284, 402);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.tbxAccount);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tvRole);
            this.Controls.Add(this.lblRole);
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
            this.MaximumSize = new System.Drawing.Size(300, 440);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 440);
            this.Name = "FormUser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户";
            this.Load += new System.EventHandler(this.FormUser_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
