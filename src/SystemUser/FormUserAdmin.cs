/*
 * Dialog that adds a user or edits an existing one, in one of three modes chosen by the
 * constructor: add (no argument), edit a PC user (UserInfo) or edit a mobile user (User). The add
 * and mobile-edit modes request the area code list from AreaCodeService. Its callback fills the
 * province box, whose TextChanged handler fills the cities, whose selection fills the counties,
 * and each step calls SetPac to preselect the edited user's area. On OK, btnOK_Click validates the
 * fields and then either calls UserService, whose result comes back through its events, or posts a
 * JSON request through WebServiceHelper and reads the reply at once. getRole and SetRole convert
 * the PC permission tree to and from a '|'-separated string of 0/1 digits.
 */
using ZalteVex.DataManager;
using ZalteVex.DataManager.Service;
using ZalteVex.Zenvarel.Model;
using ZalteVex.Model;
using ZalteVex.Model.BaseInfo;
using ZalteVex.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZalteVex.Zenvarel.SystemUser
{
    public partial class FormUserAdmin : Form
    {
        UserService m_UserService  = null;
        /// <summary>
        /// Set only by the PC-edit constructor; when it is non-null the form edits that user and
        /// the OK button calls ModifyUserInfo.
        /// </summary>
        UserInfo m_User = null;
        AreaCodeService m_areaCodeService = null;
        /// <summary>
        /// County picked in cbx_country, or null when the placeholder or an unmatched name is
        /// selected; GetPac looks the county up again by name rather than reading this.
        /// </summary>
        AreaCodeInfo countryInfo = null;
        /// <summary>
        /// Every area record returned for the logged-in user's code; the city and county lists are
        /// filtered from it by code digits.
        /// </summary>
        List<AreaCodeInfo> m_areaCodeList = null;
        /// <summary>
        /// True only in add mode; it makes SetPac do nothing and makes the area handlers reset each
        /// combo box to its placeholder.
        /// </summary>
        bool AddMode = false;
        /// <summary>
        /// Makes the exact-code selections in SetPac happen once, so later changes by the user are
        /// not overridden.
        /// </summary>
        bool setPacFirstTime = true;
        /// <summary>
        /// Add mode sets AddMode before requesting area codes, so when the reply fills the boxes no
        /// existing area is preselected.
        /// </summary>
        public FormUserAdmin()
        {
            InitializeComponent();
            m_UserService = new UserService();
            m_UserService.AddUserEvent += new EventHandler(UserService_AddUserEvent);
            m_UserService.ModifyUserInfoEvent += new EventHandler(UserService_ModifyUserInfoEvent);
            m_areaCodeList = new List<AreaCodeInfo>();
            m_areaCodeService = new AreaCodeService();
            m_areaCodeService.GetAreaCodeEvent += new EventHandler(m_areaCodeService_GetAreaCodeEvent);
            this.tbx_province.TextChanged += new EventHandler(tbx_province_TextChanged);
            this.cbx_city.SelectedIndexChanged += new EventHandler(cbx_city_SelectedIndexChanged);
            this.cbx_country.SelectedIndexChanged += new EventHandler(cbx_country_SelectedIndexChanged);
            AddMode = true;
            m_areaCodeService.GetAreaCode(GlobeHelper.Instance.User.pac, 4);//获取数据
        }

        /// <summary>
        /// May be raised off the UI thread, so it returns if the form is gone or has no handle, and
        /// otherwise marshals to the UI thread with Invoke. A non-null e means sender holds the
        /// JSON reply, where code 0 is success; a null e means sender holds an error text, which is
        /// shown as is.
        /// </summary>
        void m_areaCodeService_GetAreaCodeEvent(object sender, EventArgs e)
        {
            if (IsDisposed) return;
            if (!IsHandleCreated) return;
            this.Invoke(new MethodInvoker(() => {
                if (e != null)
                {
                    AreaCodeResultInfo result = JsonHelper.JSONToObject<AreaCodeResultInfo>(sender.ToString());//将返回的数据转成数据类
                    if (result.Result.code == 0)
                    {
                        m_areaCodeList = result.Response.List;//获取数据类的list重新赋值集合
                        FillArea();//填充数据
                    }
                    else
                    {
                        MessageBox.Show(this, result.Result.desc, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, sender.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }));
        }

        /// <summary>
        /// Takes the first record whose code characters 3–6 are "0000" as the province, e.g.
        /// "120000". Writing tbx_province.Text raises tbx_province_TextChanged, which builds the
        /// city list. The box is disabled even when no province matched.
        /// </summary>
        private void FillArea()
        {
            if (m_areaCodeList == null) return;
            for (int i = 0; i < m_areaCodeList.Count; i++)
            {
                if (m_areaCodeList[i].Code.Substring(2, 4) == "0000")
                {
                    tbx_province.Text = m_areaCodeList[i].Name;
                    tbx_province.Tag = m_areaCodeList[i];
                    break;
                }
            }
            tbx_province.Enabled = false;
        }

        /// <summary>
        /// Rebuilds the city list with the placeholder at index 0, then every record whose
        /// characters 3–4 are not "00" and whose characters 5–6 are "00", e.g. "120100". The same
        /// records go into cbx_city.Tag, which GetPac, SetPac and the city handler use to map a
        /// selected name back to its record. When the province text is empty, the Tag keeps its
        /// previous value.
        /// </summary>
        void tbx_province_TextChanged(object sender, EventArgs e)
        {
            cbx_city.Items.Clear();
            if (tbx_province.Text != "")
            {
                List<AreaCodeInfo> cityList = new List<AreaCodeInfo>();
                cbx_city.Items.Add("--请选择市--");
                for (int i = 0; i < m_areaCodeList.Count; i++)
                {
                    if (m_areaCodeList[i].Code.Substring(2, 2) != "00" && m_areaCodeList[i].Code.Substring(4, 2) == "00")
                    {
                        cbx_city.Items.Add(m_areaCodeList[i]);
                        cityList.Add(m_areaCodeList[i]);
                    }
                }
                cbx_city.Tag = cityList;
            }
            // Selecting the placeholder from the freshly cleared list (index -1) raises
            // cbx_city_SelectedIndexChanged, which fills the county list.
            if (AddMode) cbx_city.SelectedIndex = 0;
            SetPac();
        }

        /// <summary>
        /// Rebuilds the county list for the chosen city: the placeholder first, then every record
        /// with characters 5–6 not "00" that shares the city's first four characters. For example,
        /// city "120100" keeps "120102" but not "120201".
        /// </summary>
        void cbx_city_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbx_country.Items.Clear();
            if (cbx_city.SelectedItem != null)
            {
                cbx_country.Items.Add("--请选择县区--");

                AreaCodeInfo selectedCity = null;
                if (cbx_city.Tag is List<AreaCodeInfo>)
                {
                    List<AreaCodeInfo> infos = cbx_city.Tag as List<AreaCodeInfo>;
                    for (int i = 0; i < infos.Count; i++)
                    {
                        if (cbx_city.SelectedItem.ToString() == infos[i].Name)
                        {
                            selectedCity = infos[i];
                        }
                    }
                }
                // This selection happens before the new Tag is set, so the county handler runs
                // against the previous list. If the placeholder or an unmatched name is selected,
                // the method stops with only the placeholder listed.
                cbx_country.SelectedIndex = 0;
                if (selectedCity == null) return;
                List<AreaCodeInfo> countrieList = new List<AreaCodeInfo>();
                for (int i = 0; i < m_areaCodeList.Count; i++)
                {
                    if (m_areaCodeList[i].Code.Substring(4, 2) != "00" && selectedCity.Code.Substring(0, 4) == m_areaCodeList[i].Code.Substring(0, 4))
                    {
                        cbx_country.Items.Add(m_areaCodeList[i]);
                        countrieList.Add(m_areaCodeList[i]);
                    }
                }
                cbx_country.Tag = countrieList;
            }
            if (AddMode) cbx_country.SelectedIndex = 0;
            SetPac();
        }

        /// <summary>
        /// Finds the county record whose Name equals the selected item's text, keeping the last
        /// match, then lets SetPac reapply the edited user's area.
        /// </summary>
        void cbx_country_SelectedIndexChanged(object sender, EventArgs e)
        {
            countryInfo = null;
            if (cbx_country.Tag is List<AreaCodeInfo>)
            {
                List<AreaCodeInfo> infos = cbx_country.Tag as List<AreaCodeInfo>;
                foreach (var item in infos)
                {
                    if (cbx_country.SelectedItem.ToString() == item.Name)
                    {
                        countryInfo = item;
                    }
                }
            }
            SetPac();
        }
        /// <summary>
        /// Reply to ModifyUserInfo, handled like the area callback. On code 0 it shows success and
        /// sets DialogResult to OK, which closes a dialog shown modally; otherwise it shows the
        /// server's desc or the raw error text.
        /// </summary>
        void UserService_ModifyUserInfoEvent(object sender, EventArgs e)
        {
            if (IsDisposed) return;
            if (!IsHandleCreated) return;
            this.Invoke(new MethodInvoker(() => {
                if (e != null)
                {
                    UserServiceResultInfo result = JsonHelper.JSONToObject<UserServiceResultInfo>(sender.ToString());//将返回的数据转成数据类
                    if (result.result.code == 0)
                    {
                        MessageBox.Show(this, "修改用户信息成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show(this, result.result.desc, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, sender.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }));
        }

        /// <summary>
        /// Reply to AddUser, with the same flow as the modify reply but an add message.
        /// </summary>
        void UserService_AddUserEvent(object sender, EventArgs e)
        {
            if (IsDisposed) return;
            if (!IsHandleCreated) return;
            this.Invoke(new MethodInvoker(() => {
                if (e != null)
                {
                    UserServiceResultInfo result = JsonHelper.JSONToObject<UserServiceResultInfo>(sender.ToString());//将返回的数据转成数据类
                    if (result.result.code == 0)
                    {
                        MessageBox.Show(this, "添加用户信息成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show(this, result.result.desc, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, sender.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }));
        }

        /// <summary>
        /// In PC-edit mode no area codes are requested and the area boxes get no handlers, so they
        /// stay empty and GetPac falls back to the logged-in user's code. The type radios are
        /// locked to PC, which keeps the permission tree visible.
        /// </summary>
        public FormUserAdmin(UserInfo user)
        {
            InitializeComponent();
            m_User = user;
            m_UserService = new UserService();
            m_UserService.AddUserEvent+=new EventHandler(UserService_AddUserEvent);
            m_UserService.ModifyUserInfoEvent+=new EventHandler(UserService_ModifyUserInfoEvent);
            radioButtonPC.Checked = true;
            radioButtonPC.Enabled = false;
            radioButtonMobile.Enabled = false;
        }
        /// <summary>
        /// Set only by the mobile-edit constructor; it selects the UpdateUserRequest path in
        /// btnOK_Click and supplies the area code that SetPac preselects.
        /// </summary>
        User m_ZenvarelUser = null;
        /// <summary>
        /// Mobile-edit mode wires the same area chain as add mode but leaves AddMode false, so
        /// SetPac preselects this user's area once the codes arrive. Checking the mobile radio
        /// raises its CheckedChanged handler, which hides the permission tree, and the form is
        /// shrunk to its minimum height.
        /// </summary>
        public FormUserAdmin(User user)
        {
            InitializeComponent();
            m_areaCodeList = new List<AreaCodeInfo>();
            m_areaCodeService = new AreaCodeService();
            m_areaCodeService.GetAreaCodeEvent += new EventHandler(m_areaCodeService_GetAreaCodeEvent);
            this.tbx_province.TextChanged += new EventHandler(tbx_province_TextChanged);
            this.cbx_city.SelectedIndexChanged += new EventHandler(cbx_city_SelectedIndexChanged);
            this.cbx_country.SelectedIndexChanged += new EventHandler(cbx_country_SelectedIndexChanged);
            m_ZenvarelUser = user;
            radioButtonMobile.Checked = true;
            radioButtonPC.Enabled = false;
            radioButtonMobile.Enabled = false;
            this.Size = new Size(300, 470);
            m_areaCodeService.GetAreaCode(GlobeHelper.Instance.User.pac, 4);//获取数据
        }

        /// <summary>
        /// Validates in order: account, mobile number format, nickname, then matching passwords;
        /// the first failure shows a message and focuses that field. It then branches on mode: PC
        /// edit, mobile edit, or add (PC or mobile). The UserService calls are answered later
        /// through its events, while the WebServiceHelper calls return their reply synchronously.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string account = tbxAccount.Text;
            string nickname = tbxNickname.Text;
            string password = tbxPassword.Text.Trim();
            string password_ = tbxPassword_.Text.Trim();
            // role is fixed at 1, so the permission string is always built from the tree, even for
            // mobile users whose tree is hidden.
            int role = 1;
            string roleString = string.Empty;
            if (role != 0)
            {
                roleString = this.getRole();
            }
            if (string.IsNullOrEmpty(account))
            {
                MessageBox.Show(this, "请输入用户账号", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                tbxAccount.SelectAll();
                tbxAccount.Focus();
            }
            else
            {
                if (radioButtonMobile.Checked)
                {
                    // Accepts exactly 11 digits: a three-digit prefix from the listed ranges
                    // followed by eight digits. For example, "13812345678" passes and
                    // "12812345678" does not.
                    Regex reg = new Regex("^((1[358][0-9])|(14[57])|(17[0678])|(19[0-9]))\\d{8}$");
                    if (!reg.IsMatch(account))
                    {
                        MessageBox.Show(this, "请输入用户账号-有效的手机号码", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tbxAccount.SelectAll();
                        tbxAccount.Focus();
                        return;
                    }
                }
                if (string.IsNullOrEmpty(nickname))
                {
                    MessageBox.Show(this, "请输入用户名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    tbxNickname.SelectAll();
                    tbxNickname.Focus();
                }
                else if (password != password_)
                {
                    // Passwords are compared after trimming. Two empty fields count as matching,
                    // which the mobile-edit path treats as keeping the old password.
                    MessageBox.Show(this, "两次密码输入不一致，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    tbxPassword.Text = "";
                    tbxPassword_.Text = "";
                    tbxPassword.SelectAll();
                    tbxPassword.Focus();
                }
                else if (m_User != null)
                {
                    // Only the PC path is handled here; in this mode the radios are locked to PC.
                    if (radioButtonPC.Checked)
                    {
                        m_UserService.ModifyUserInfo(m_User.id, nickname, password, role, roleString);
                    }
                }
                else
                {
                    if (m_ZenvarelUser != null)
                    {
                        // The area comes from the selected county, else the city, else the
                        // logged-in user's code.
                        string pac = GetPac();
                        if (radioButtonMobile.Checked)
                        {
                            // The account stays the stored one while the entered number is sent as
                            // mobile; status is always 1 and sex is copied from the edited user.
                            var data = new UpdateUserRequest()
                            {
                                areaCode = pac,
                                mobile = account,
                                realName = nickname,
                                userType = userType,
                                level = userLevel,
                                fireRole = fireRole,
                                account = m_ZenvarelUser.account,
                                status = 1,
                                sex = m_ZenvarelUser.sex
                            };
                            // An empty password leaves both password fields unset, as the
                            // edit-mode hint describes; otherwise both the MD5 hash and the plain
                            // text are sent.
                            if (!string.IsNullOrEmpty(password))
                            {
                                data.password = MD5Helper.md5(password);
                                data.textPassword = password;
                            }
                            bool result;
                            // When result is true, str is the JSON reply and a statusCode of "200"
                            // means success; when it is false, str is shown as the error.
                            string str = WebServiceHelper.UpdateUserHtml(ZalteVex.Utility.JsonHelper.ObjectToJSON(data), out result, account, "");
                            if (result)
                            {
                                var rst = ZalteVex.Utility.JsonHelper.JSONToObject<WebBaseResponse>(str);
                                if (rst.statusCode == "200")
                                {
                                    MessageBox.Show(this, "修改用户信息成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    DialogResult = DialogResult.OK;
                                }
                                else
                                {
                                    MessageBox.Show(this, rst.message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    else
                    {
                        // Adding requires a password, unlike the edit paths.
                        if (string.IsNullOrEmpty(password))
                        {
                            MessageBox.Show(this, "请输入密码", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            tbxPassword.SelectAll();
                            tbxPassword.Focus();
                            return;
                        }
                        string pac = GetPac();
                        if (radioButtonPC.Checked)
                        {
                            // The outcome arrives later in UserService_AddUserEvent.
                            m_UserService.AddUser(account, nickname, password, role, roleString, pac);
                        }
                        else if (radioButtonMobile.Checked)
                        {
                            // Mobile users are created with only the MD5 hash of the password.
                            var data = new AddUserRequest()
                            {
                                areaCode = pac,
                                mobile = account,
                                realName = nickname,
                                userType = userType,
                                level = userLevel,
                                fireRole = fireRole,
                                password = MD5Helper.md5(password)
                            };
                            bool result;
                            string str = WebServiceHelper.AddUserHtml(ZalteVex.Utility.JsonHelper.ObjectToJSON(data), out result, account, pac);
                            if (result)
                            {
                                var rst = ZalteVex.Utility.JsonHelper.JSONToObject<WebBaseResponse>(str);
                                if (rst.statusCode == "200")
                                {
                                    MessageBox.Show(this, "添加用户信息成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    DialogResult = DialogResult.OK;
                                }
                                else
                                {
                                    MessageBox.Show(this, rst.message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Index 0 of each box is the placeholder, so only a real pick counts; a county wins over a
        /// city, and the logged-in user's code is the fallback. The record is found again by name
        /// in the box's Tag list, so picking county "120102" returns it even when city "120100" is
        /// also selected.
        /// </summary>
        private string GetPac()
        {
            string pac = GlobeHelper.Instance.User.pac;
            if (cbx_country.SelectedIndex > 0)
            {
                var list = cbx_country.Tag as List<AreaCodeInfo>;
                foreach (var code in list)
                {
                    if (code.Name == cbx_country.SelectedItem.ToString())
                    {
                        pac = code.Code;
                        break;
                    }
                }
            }
            else if (cbx_city.SelectedIndex > 0)
            {
                var list = cbx_city.Tag as List<AreaCodeInfo>;
                foreach (var code in list)
                {
                    if (code.Name == cbx_city.SelectedItem.ToString())
                    {
                        pac = code.Code;
                        break;
                    }
                }
            }

            return pac;
        }

        /// <summary>
        /// Preselects the edited user's area: the mobile user's areaCode, else the PC user's pac,
        /// else the logged-in user's. A city-level code (ending in "00" but not "0000") selects
        /// that city once and leaves the box editable. Any other code selects the city sharing its
        /// first four characters and locks that box. A county whose code equals the target is then
        /// selected once.
        /// </summary>
        private void SetPac()
        {
            if (AddMode) return;
            string pac = GlobeHelper.Instance.User.pac;
            if (m_ZenvarelUser != null)
                pac = m_ZenvarelUser.areaCode;
            else if (m_User != null)
                pac = m_User.pac;
            // Relies on cbx_city.Tag already holding the list built by tbx_province_TextChanged,
            // and on pac having at least four characters.
            var citys = cbx_city.Tag as List<AreaCodeInfo>;
            foreach (AreaCodeInfo code in citys)
            {
                if (pac.EndsWith("00") && !pac.EndsWith("0000"))
                {
                    if (code.Code == pac)
                    {
                        if (setPacFirstTime)
                        {
                            cbx_city.SelectedItem = code;
                            cbx_city.Enabled = true;
                            setPacFirstTime = false;
                        }
                        break;
                    }
                }
                else if (code.Code.Substring(0, 4) == pac.Substring(0, 4))
                {
                    // When the selection changes, cbx_city_SelectedIndexChanged runs, refills the
                    // counties and calls back into this method, so the county list exists before
                    // the loop below.
                    cbx_city.SelectedItem = code;
                    cbx_city.Enabled = false;
                    break;
                }
            }

            var countries = cbx_country.Tag as List<AreaCodeInfo>;
            if (countries != null)
            {
                foreach (AreaCodeInfo code in countries)
                {
                    if (code.Code == pac)
                    {
                        if (setPacFirstTime)
                        {
                            cbx_country.SelectedItem = code;
                            cbx_country.Enabled = true;
                            setPacFirstTime = false;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the three choice boxes; setting SelectedIndex raises their handlers, so userType,
        /// userLevel and fireRole match the shown defaults. In the edit modes the stored values are
        /// loaded into the controls, and each index taken from the user record must lie within its
        /// box's items or the assignment throws.
        /// </summary>
        private void FormUserAdmin_Load(object sender, EventArgs e)
        {
            cbxUserType.Items.Add("护林员");
            cbxUserType.Items.Add("普通用户");
            cbxUserType.Items.Add("管理员");
            cbxUserType.SelectedIndex = 0;

            cbxUserLevel.Items.Add("普通人员");
            cbxUserLevel.Items.Add("一级责任人");
            cbxUserLevel.Items.Add("二级责任人");
            cbxUserLevel.SelectedIndex = 0;

            cbxFireRole.Items.Add("否");
            cbxFireRole.Items.Add("是");
            cbxFireRole.SelectedIndex = 1;

            if (m_User != null)
            {
                this.Text = "修改用户信息";
                tbxAccount.ReadOnly = true;
                tbxAccount.Text = m_User.account;
                tbxNickname.Text = m_User.nickname;
                // The stored password is preloaded into both fields, so leaving them untouched
                // passes the match check.
                tbxPassword.Text = m_User.password;
                tbxPassword_.Text = m_User.password;
                cbxUserType.SelectedIndex = m_User.type;
                this.SetRole(m_User.role);
                lblPassword.Visible = true;
            }
            else if (m_ZenvarelUser != null)
            {
                this.Text = "修改用户信息";
                tbxAccount.ReadOnly = true;
                tbxAccount.Text = m_ZenvarelUser.account;
                tbxNickname.Text = m_ZenvarelUser.realName;
                // A userType that is none of the three constants leaves the default first entry
                // selected.
                if (m_ZenvarelUser.userType == UserType.FORESTER)
                    cbxUserType.SelectedIndex = 0;
                else if (m_ZenvarelUser.userType == UserType.NORMAL)
                    cbxUserType.SelectedIndex = 1;
                else if (m_ZenvarelUser.userType == UserType.ADMIN)
                    cbxUserType.SelectedIndex = 2;
                cbxUserLevel.SelectedIndex = m_ZenvarelUser.level;
                cbxFireRole.SelectedIndex = m_ZenvarelUser.fireRole;
                lblPassword.Visible = true;
            }
            else
            {
                this.Text = "添加用户信息";
                lblPassword.Visible = false;
            }

            tvRole.ExpandAll();
        }
        /// <summary>
        /// Decodes a string like "1111|10111|1111|0|11|1|000000". Segment i maps to top-level node
        /// i, which is checked, and character j sets child j: '0' unchecks it and any other
        /// character checks it. An index past the tree's nodes throws and is swallowed by the empty
        /// catch, leaving the rest of the tree as it was.
        /// </summary>
        private void SetRole(string role)
        {
            try
            {
                if (!string.IsNullOrEmpty(role))
                {
                    string[] roleNodes = role.Split(new char[] { '|' });
                    for (int i = 0; i < roleNodes.Length; i++)
                    {
                        tvRole.Nodes[i].Checked = true;
                        for (int j = 0; j < roleNodes[i].Length; j++)
                        {
                            if (roleNodes[i][j] == '0')
                            {
                                tvRole.Nodes[i].Nodes[j].Checked = false;
                            }
                            else
                            {
                                tvRole.Nodes[i].Nodes[j].Checked = true;
                            }
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Encodes the tree in SetRole's format: one digit per child of each top-level node (1
        /// checked, 0 not), with segments joined by '|'. With the designer's default checks it
        /// yields "1111|10111|1111|0|11|1|000000". The checks on the top-level nodes themselves are
        /// not stored.
        /// </summary>
        private string getRole()
        {
            string role = "";
            for (int i = 0; i < tvRole.Nodes.Count; i++)
            {
                TreeNode node = tvRole.Nodes[i];
                for (int j = 0; j < node.Nodes.Count; j++)
                {
                    role += Convert.ToInt32(node.Nodes[j].Checked);
                }
                role += "|";
            }
            role = role.Substring(0, (role.Length - 1));//去掉最后的|
            return role;
        }

        /// <summary>
        /// Codes sent in mobile requests; the defaults match the initial selections in
        /// FormUserAdmin_Load, and the handlers below keep them in step with the boxes.
        /// </summary>
        int userType = 0, fireRole = 1, userLevel = 0;
        /// <summary>
        /// Maps combo position to the UserType constants in the order Load fills the box; an index
        /// of -1 keeps the last value.
        /// </summary>
        private void cbxUserType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxUserType.SelectedIndex == 0) userType = UserType.FORESTER;
            else if (cbxUserType.SelectedIndex == 1) userType = UserType.NORMAL;
            else if (cbxUserType.SelectedIndex == 2) userType = UserType.ADMIN;
        }

        /// <summary>
        /// A click on a top-level node copies that node's current checked state to each of its
        /// children; clicks on child nodes do not update the parent.
        /// </summary>
        private void tvRole_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;
            if (node.Level == 0)//父节点
            {
                for (int j = 0; j < node.Nodes.Count; j++)
                {
                    node.Nodes[j].Checked = node.Checked;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shared by both radios: mobile users hide the permission tree and its label, and PC users
        /// show them.
        /// </summary>
        private void radioButtonPC_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonMobile.Checked)
            {
                lblRole.Visible = false;
                tvRole.Visible = false;
            }
            else if (radioButtonPC.Checked)
            {
                lblRole.Visible = true;
                tvRole.Visible = true;
            }
        }

        /// <summary>
        /// Index 0 stores 0 and index 1 stores 1; -1 keeps the last value.
        /// </summary>
        private void cbxFireRole_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxFireRole.SelectedIndex == 0) fireRole = 0;
            else if (cbxFireRole.SelectedIndex == 1) fireRole = 1;
        }

        /// <summary>
        /// Stores the level index 0–2 directly; any other index keeps the previous value.
        /// </summary>
        private void cbxUserLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxUserLevel.SelectedIndex == 0) userLevel = 0;
            else if (cbxUserLevel.SelectedIndex == 1) userLevel = 1;
            else if (cbxUserLevel.SelectedIndex == 2) userLevel = 2;
        }
    }
}
