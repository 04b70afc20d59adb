using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalteVex.DataManager;
using ZalteVex.DataManager.Service;
using ZalteVex.Model;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Service;
using ZalteVex.Zenvarel.SystemUser;

namespace ZalteVex.Zenvarel.Tests
{
    /// <summary>
    /// The user dialogs driven through their controls and OK button, against the host's
    /// UserService / AreaCodeService stand-ins and the ForestAll server stand-in.
    /// </summary>
    [Collection("server")]
    public class UserDialogTests : IDisposable
    {
        /// <summary>
        /// The role stored on a new desktop user when no role is chosen; the edit test derives its
        /// expected role from this by replacing only the first character with '0'.
        /// </summary>
        private const string DefaultRole = "1111|10111|1111|0|11|1|000000";
        private readonly ServerFixture m_fixture;
        /// <summary>
        /// Captured when the test instance is created, before the constructor replaces it, so
        /// Dispose can put back whatever context the runner had.
        /// </summary>
        private readonly SynchronizationContext m_oldContext = SynchronizationContext.Current;

        public UserDialogTests(ServerFixture fixture)
        {
            m_fixture = fixture;
            // The host calls the dialogs from its UI thread, where service replies are posted back.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(m_oldContext);
        }

        [Fact]
        public void FormUserAdmin_AddsMobileUser_ServerListsItInChosenArea()
        {
            const string phone = "13712345678";
            try
            {
                using (var form = new FormUserAdmin())
                {
                    form.Show();
                    // The province box is filled only after the form is shown, so the test waits
                    // for it before choosing a city and district.
                    Assert.True(ServerFixture.WaitFor(() => Get<TextBox>(form, "tbx_province").Text == "四川省"));
                    // With the mobile type chosen the account must be a phone number, and the new
                    // user is looked for on the server rather than in UserService.
                    Get<RadioButton>(form, "radioButtonMobile").Checked = true;
                    Fill(form, phone, "测试护林员", "abc123", "abc123");
                    Select(Get<ComboBox>(form, "cbx_city"), "成都市");
                    Select(Get<ComboBox>(form, "cbx_country"), "锦江区");

                    // No wait condition is passed, so the success text must already be shown by
                    // the time btnOK_Click returns.
                    Assert.Equal(new[] { "添加用户信息成功" }, ClickOK(form));
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }

                ZenvarelUserInfo ranger = null;
                var done = new ManualResetEvent(false);
                var service = new ZenvarelUserService();
                // The handler picks the new account out of the returned list; ranger stays null if
                // it is absent, which the NotNull assert then reports.
                service.GetEntitiesEvent += (s, e) => { ranger = e.Entity.list.FirstOrDefault(u => u.account == phone); done.Set(); };
                service.GetEntities(GlobeHelper.Instance.User.pac);
                // Fails instead of hanging if the server never replies within ten seconds.
                Assert.True(done.WaitOne(10000));
                Assert.NotNull(ranger);
                Assert.Equal("测试护林员", ranger.realName);
                // The district chosen in the combo box must be stored as this area code.
                Assert.Equal("510104", ranger.areaCode);
                Assert.Equal(UserType.FORESTER, ranger.userType);
            }
            finally
            {
                RemoveServerUser(phone);
            }
        }

        [Fact]
        public void FormUser_AddsThenEditsDesktopUser()
        {
            const string account = "zhangsan_t";
            try
            {
                using (var form = new FormUser())
                {
                    form.Show();
                    Assert.Equal("添加用户信息", form.Text);
                    Fill(form, account, "张三", "pw1", "pw1");
                    // FormUser sets DialogResult only once its reply arrives, so the test waits
                    // for both the OK result and at least one message.
                    Assert.Equal(new[] { "添加用户信息成功" }, ClickOK(form, () => form.DialogResult == DialogResult.OK));
                }
                UserInfo user = UserService.Users.Single(u => u.account == account);
                // The tuple compares all four fields at once; pac and role are values the dialog
                // fills in itself, since the test sets neither.
                Assert.Equal(("张三", "pw1", "510000", DefaultRole), (user.nickname, user.password, user.pac, user.role));

                // Passing an existing user puts the dialog into edit mode: new title, read-only
                // account and a blank password box.
                using (var form = new FormUser(user))
                {
                    form.Show();
                    Assert.Equal("修改用户信息", form.Text);
                    Assert.True(Get<TextBox>(form, "tbxAccount").ReadOnly);
                    Assert.Equal(account, Get<TextBox>(form, "tbxAccount").Text);
                    Assert.Equal("张三", Get<TextBox>(form, "tbxNickname").Text);
                    Assert.Equal("", Get<TextBox>(form, "tbxPassword").Text);
                    Assert.True(Get<Label>(form, "lblPassword").Visible);

                    Get<TextBox>(form, "tbxNickname").Text = "张三丰";
                    // Unchecking the first child of the first role node must clear exactly the
                    // first character of the role string.
                    Get<TreeView>(form, "tvRole").Nodes[0].Nodes[0].Checked = false;
                    Assert.Equal(new[] { "修改用户信息成功" }, ClickOK(form, () => form.DialogResult == DialogResult.OK));
                }
                // An empty password keeps the old one.
                Assert.Equal(("张三丰", "pw1", "0" + DefaultRole.Substring(1)), (user.nickname, user.password, user.role));
            }
            finally
            {
                // Removes the account from the static list even on failure, so other tests do not
                // see it.
                UserService.Users.RemoveAll(u => u.account == account);
            }
        }

        [Fact]
        public void FormUser_EditReplyAfterDialogClosed_IsDropped()
        {
            var form = new FormUser(new UserInfo { id = 98, account = "r", nickname = "名" });
            form.Show();
            // The form is disposed before its reply arrives; the test passes only if the late
            // handler call below throws nothing.
            form.Dispose();
            // The service's reply to an edit sent before the dialog was closed.
            Call(form, "UserService_ModifyUserInfoEvent", "{\"result\":{\"code\":0,\"desc\":\"成功\"}}", EventArgs.Empty);
        }

        [Fact]
        public void Checks_ShowTheirMessageAndSendNothing()
        {
            using (var form = new FormUserAdmin())
            {
                form.Show();
                Assert.True(ServerFixture.WaitFor(() => Get<TextBox>(form, "tbx_province").Text == "四川省"));
                Get<RadioButton>(form, "radioButtonMobile").Checked = true;
                // Each row is account, nickname, password, confirmation and expected message, and
                // each fails one more check than the row above it.
                var cases = new[]
                {
                    new[] { "", "名", "a", "a", "请输入用户账号" },
                    new[] { "12345", "名", "a", "a", "请输入用户账号-有效的手机号码" },
                    new[] { "13712345670", "", "a", "a", "请输入用户名" },
                    new[] { "13712345670", "名", "", "", "请输入密码" },
                    new[] { "13712345670", "名", "a", "b", "两次密码输入不一致，请重新输入" },
                };
                foreach (var c in cases)
                {
                    Fill(form, c[0], c[1], c[2], c[3]);
                    // Exactly one message per row means checking stops at the first failed check.
                    Assert.Equal(new[] { c[4] }, ClickOK(form));
                }
                // Differing passwords are cleared.
                Assert.Equal("", Get<TextBox>(form, "tbxPassword").Text + Get<TextBox>(form, "tbxPassword_").Text);
                // A desktop account need not be a phone number.
                Get<RadioButton>(form, "radioButtonPC").Checked = true;
                // The same "12345" that failed the phone check as a mobile account passes here,
                // leaving only the empty nickname to report.
                Fill(form, "12345", "", "a", "a");
                Assert.Equal(new[] { "请输入用户名" }, ClickOK(form));
                // None shows the dialog stayed open after every failed check.
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
        }

        [Fact]
        public void RoleString_RoundTripsThroughTheTree()
        {
            const string role = "0101|01010|0011|1|10|0|101010";
            var forms = new Form[]
            {
                new FormUser(new UserInfo { id = 99, account = "r", role = role }),
                new FormUserAdmin(new UserInfo { id = 99, account = "r", type = 1, role = role }),
            };
            foreach (var form in forms)
            {
                using (form)
                {
                    form.Show();
                    // getRole must rebuild from the tree exactly the string that was loaded into
                    // it, for both dialog types.
                    Assert.Equal(role, Call(form, "getRole"));
                }
            }
        }

        #region Helpers
        private static T Get<T>(object form, string name) { return PlaybackTests.Field<T>(form, name); }

        private static object Call(object form, string name, params object[] args) { return RangerWindowTests.Call(form, name, args); }

        private static void Fill(Form form, string account, string nickname, string password, string password_)
        {
            Get<TextBox>(form, "tbxAccount").Text = account;
            Get<TextBox>(form, "tbxNickname").Text = nickname;
            Get<TextBox>(form, "tbxPassword").Text = password;
            Get<TextBox>(form, "tbxPassword_").Text = password_;
        }

        private static void Select(ComboBox box, string name)
        {
            // First throws when no item matches, so a missing city or district fails the test at
            // this point.
            box.SelectedItem = box.Items.Cast<object>().First(i => i.ToString() == name);
        }

        /// <summary>
        /// Clicks OK, waits for the condition (if any) while closing every MessageBox the dialog
        /// shows, and returns their texts.
        /// </summary>
        private static List<string> ClickOK(Form form, Func<bool> until = null)
        {
            var texts = new List<string>();
            // A WinForms timer ticks on the thread that pumps messages, polling for message boxes
            // every 50 ms.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The matching forms are copied with ToList because Close changes
                    // Application.OpenForms during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                // Invokes the private handler directly, so the button need not be visible or
                // focused.
                Call(form, "btnOK_Click", form, EventArgs.Empty);
                // Also requiring a captured text keeps the timer alive until the reply's message
                // box has been read and closed.
                if (until != null) Assert.True(ServerFixture.WaitFor(() => until() && texts.Count > 0));
            }
            return texts;
        }

        private void RemoveServerUser(string account)
        {
            var users = (JArray)typeof(ForestAllServer.Server).GetField("m_users", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_fixture.Server);
            // Holds the server's own lock so removal does not overlap the server's use of the same
            // list.
            lock (typeof(ForestAllServer.Server).GetField("m_lock", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_fixture.Server))
            {
                // Matches are copied first because removing a token while enumerating the JArray
                // would break the enumeration.
                foreach (var user in users.Where(u => (string)u["account"] == account).ToList()) user.Remove();
            }
        }
        #endregion
    }
}
