// Host program (stand-in for the GIS desktop host): main window with the two map views, the plug-in's commands and the user dialogs.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZalteVex.ADF.BaseClasses;
using ZalteVex.DataManager;
using ZalteVex.DataManager.Service;
using ZalteVex.Framework;
using ZalteVex.Model;
using ZalteVex.Utility;

namespace ZalteVex.Host
{
    public class MainForm : Form
    {
        private readonly string[] m_args;
        private readonly HostApplication m_application;
        private readonly ToolStrip m_toolBar = new ToolStrip();
        private readonly ToolStripStatusLabel m_status = new ToolStripStatusLabel();
        private ToolStripMenuItem m_kmlView, m_gmapView;
        private readonly List<ToolStripButton> m_buttons = new List<ToolStripButton>();
        private Assembly m_plugin;

        public MainForm(string[] args)
        {
            m_args = args ?? new string[0];
            Text = "ZalteVex 桌面平台";
            Size = new System.Drawing.Size(1100, 760);
            m_application = new HostApplication(this);
            m_application.Updated += (s, e) => { if (InvokeRequired) BeginInvoke(new MethodInvoker(RefreshToolBar)); else RefreshToolBar(); };

            var mapPanel = new Panel { Dock = DockStyle.Fill };
            mapPanel.Controls.Add(m_application.MapControl);
            mapPanel.Controls.Add(m_application.GMapControl);
            var status = new StatusStrip();
            status.Items.Add(m_status);
            Controls.Add(mapPanel);
            Controls.Add(m_toolBar);
            Controls.Add(CreateMenu());
            Controls.Add(status);
            RefreshToolBar();
        }

        public HostApplication HostApplication { get { return m_application; } }

        private MenuStrip CreateMenu()
        {
            var menu = new MenuStrip();
            var file = new ToolStripMenuItem("文件");
            file.DropDownItems.Add("退出", null, (s, e) => Close());
            var view = new ToolStripMenuItem("视图");
            m_kmlView = new ToolStripMenuItem("三维地图(KML)", null, (s, e) => m_application.CurrentViewType = ViewType.Map);
            m_gmapView = new ToolStripMenuItem("平面地图(GMap)", null, (s, e) => m_application.CurrentViewType = ViewType.MapGMap);
            view.DropDownItems.AddRange(new ToolStripItem[] { m_kmlView, m_gmapView });
            var user = new ToolStripMenuItem("用户管理");
            user.DropDownItems.Add("添加桌面用户", null, (s, e) => ShowUserDialog("ZalteVex.Zenvarel.SystemUser.FormUser"));
            user.DropDownItems.Add("修改桌面用户", null, (s, e) => ShowUserDialog("ZalteVex.Zenvarel.SystemUser.FormUser", SampleUser()));
            user.DropDownItems.Add(new ToolStripSeparator());
            user.DropDownItems.Add("添加用户(管理)", null, (s, e) => ShowUserDialog("ZalteVex.Zenvarel.SystemUser.FormUserAdmin"));
            user.DropDownItems.Add("修改桌面用户(管理)", null, (s, e) => ShowUserDialog("ZalteVex.Zenvarel.SystemUser.FormUserAdmin", SampleUser()));
            user.DropDownItems.Add("修改护林员(管理)", null, (s, e) => ShowUserDialog("ZalteVex.Zenvarel.SystemUser.FormUserAdmin", SampleRanger()));
            menu.Items.AddRange(new ToolStripItem[] { file, view, user });
            MainMenuStrip = menu;
            return menu;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadPlugin();
            var quit = m_args.FirstOrDefault(a => a.StartsWith("--quit-after="));
            if (quit != null)
            {
                var timer = new Timer { Interval = (int)(double.Parse(quit.Substring(13)) * 1000) };
                timer.Tick += (s, a) => { timer.Stop(); Close(); };
                timer.Start();
            }
            var click = m_args.FirstOrDefault(a => a.StartsWith("--click="));
            if (click != null)
                BeginInvoke(new MethodInvoker(() => m_buttons.Where(b => b.Name == click.Substring(8)).ToList().ForEach(b => b.PerformClick())));
        }

        private string PluginPath()
        {
            var arg = m_args.FirstOrDefault(a => !a.StartsWith("--"));
            if (!string.IsNullOrEmpty(arg)) return arg;
            var cfg = ApplicationConfigHelper.GetValueByKey("PluginPath");
            if (!string.IsNullOrEmpty(cfg)) return cfg;
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZalteVex.Zenvarel.dll");
        }

        /// <summary>Creates the dockable window, then the commands and the tool, by ProgId.</summary>
        private void LoadPlugin()
        {
            string path = PluginPath();
            if (!File.Exists(path))
            {
                Report("未找到插件: " + path);
                return;
            }
            try { m_plugin = PluginHost.LoadPlugin(path); }
            catch (Exception ex) { Report("插件加载失败: " + ex); return; }
            try
            {
                var def = PluginHost.CreateByProgId(m_plugin, PluginHost.WindowProgId) as IDockableWindowDef;
                if (def != null) PluginHost.DockWindow(m_application, def);
            }
            catch (Exception ex) { Report(PluginHost.WindowProgId + " 创建失败: " + ex); }
            foreach (var progId in PluginHost.CommandProgIds)
            {
                try
                {
                    var command = PluginHost.CreateByProgId(m_plugin, progId) as BaseCommand;
                    if (command == null) { Report("插件中没有 " + progId); continue; }
                    command.OnCreate(m_application);
                    var button = new ToolStripButton(command.Caption, command.Bitmap) { Name = progId, Tag = command, ToolTipText = command.Tooltip,
                        DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
                    button.Click += (s, e) => RunCommand(command);
                    m_buttons.Add(button);
                    m_toolBar.Items.Add(button);
                }
                catch (Exception ex) { Report(progId + " 创建失败: " + ex); }
            }
            if (m_buttons.Count == PluginHost.CommandProgIds.Length) Report("已加载插件: " + path);
            RefreshToolBar();
        }

        private void RunCommand(BaseCommand command)
        {
            try { command.OnClick(); }
            catch (Exception ex) { Report(command.Caption + " 出错: " + ex.Message); Trace.WriteLine(ex); }
            RefreshToolBar();
        }

        private void RefreshToolBar()
        {
            foreach (var b in m_buttons)
            {
                var command = (BaseCommand)b.Tag;
                b.Checked = command.Checked || (command is ITool && m_application.CurrentTool == command);
                b.Enabled = command.Enabled;
            }
            if (m_kmlView != null)
            {
                m_kmlView.Checked = m_application.CurrentViewType == ViewType.Map;
                m_gmapView.Checked = m_application.CurrentViewType == ViewType.MapGMap;
            }
        }

        private void Report(string text)
        {
            m_status.Text = text.Split('\n')[0];
            Console.Error.WriteLine(text);
            Trace.WriteLine(text);
        }

        private static UserInfo SampleUser()
        {
            return UserService.Users.LastOrDefault();
        }

        /// <summary>A ranger of the server data set (mobile user) built by reflection: the host has no compile-time reference to the plug-in.</summary>
        private object SampleRanger()
        {
            var type = m_plugin == null ? null : m_plugin.GetType("ZalteVex.Zenvarel.Model.User");
            if (type == null) return null;
            var values = new Dictionary<string, object>
            {
                { "account", "13912345678" }, { "realName", "赵磊" }, { "areaCode", "510302001" },
                { "userType", -1 }, { "level", 2 }, { "fireRole", 1 }, { "sex", 1 }
            };
            var user = Activator.CreateInstance(type);
            foreach (var kv in values)
            {
                var p = type.GetProperty(kv.Key);
                var f = type.GetField(kv.Key);
                if (p != null) p.SetValue(user, Convert.ChangeType(kv.Value, p.PropertyType));
                else if (f != null) f.SetValue(user, Convert.ChangeType(kv.Value, f.FieldType));
            }
            return user;
        }

        /// <summary>Creates the plug-in's dialog by type name with these arguments and shows it modally.</summary>
        private void ShowUserDialog(string typeName, params object[] args)
        {
            var type = m_plugin == null ? null : m_plugin.GetType(typeName);
            if (type == null || args.Any(a => a == null)) { Report("插件中没有 " + typeName); return; }
            try
            {
                using (var form = (Form)Activator.CreateInstance(type, args))
                    form.ShowDialog(this);
            }
            catch (Exception ex) { Report(typeName + " 出错: " + (ex.InnerException ?? ex).Message); Trace.WriteLine(ex); }
        }
    }
}
