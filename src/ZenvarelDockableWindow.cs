/*
 * Shows the signed-in user's area tree, built from the user's pac code, with FORESTER users under
 * the areas, and keeps their online state and map markers current. The work is a chain of
 * asynchronous service replies. Form_Shown calls Run, which requests the area list once. That
 * reply builds the area tree and requests all users, and the users reply hangs user nodes in the
 * tree and starts timer1. On each tick the user service is queried again, and the online-list
 * reply adjusts coordinates, refreshes the map layer and recolours nodes. nodeDict is shared by
 * all these steps and maps area codes and user accounts to their tree nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TD.SandDock;
using ZalteVex.Framework;
using System.IO;
using ZalteVex.DataManager;
using ZalteVex.Utility;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Service;
using ZalteVex.Carto;
using ZalteVex.Framework.GMapOverlay;
using ZalteVex.Carto.GMapOverlay;
using ZalteVex.Zenvarel.Tracking.Layer;
using ZalteVex.Zenvarel.Utility;
using System.Runtime.InteropServices.ComTypes;
using ZalteVex.Geomtry;
using ZalteVex.Carto.Methods;

namespace ZalteVex.Zenvarel
{
    [Guid("570F57BB-3B3E-425C-9DC7-91CA961C9956")]
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("ZalteVex.Zenvarel.ZenvarelDockableWindow")]
	[ToolboxItem(false)]
    public partial class ZenvarelDockableWindow : UserControl, IDockableWindow, IDockableWindowDef
    {
        /// <summary>
        /// Host application, set in OnCreate. Every map, view-type and dock lookup goes through it,
        /// so the methods that use it assume OnCreate ran with a hook that is an IApplication.
        /// </summary>
        private IApplication m_application;
        /// <summary>
        /// Holds the most recently constructed window; each constructor call overwrites it.
        /// </summary>
        private static ZenvarelDockableWindow m_instance;
        public static ZenvarelDockableWindow Instance
        {
            get
            {
                return m_instance;
            }
        } 
        private IDataManager m_dataManager = null;//数据管理器
        private ZalteVex.Model.UserInfo userInfo = null;//用户信息
        /// <summary>
        /// Avatar folder under the default settings directory. The constructor creates it, and
        /// AvatarImageHelper resolves avatar paths inside it.
        /// </summary>
        private readonly string m_AvatarDir = DefaultPathHelper.DefaultSettingsDirectory() + "\\Avatar";
        private AreaCodeService m_AreaCodeService = null;

        /// <summary>
        /// 人员service
        /// </summary>
        private ZenvarelUserService m_ZenvarelUserService = null;

        /// <summary>
        /// True until Run sends the first area request. After that Run only restarts the timer, so
        /// the area tree is built once per window.
        /// </summary>
        private bool isFirstRun = true;
        /// <summary>
        /// 外层所有列表的人员信息（轨迹管理和设备回放管理）
        /// </summary>
        private List<ZalteVex.Zenvarel.Entity.ZenvarelUserInfo> tempAllUsers = new List<ZalteVex.Zenvarel.Entity.ZenvarelUserInfo>();
        /// <summary>
        /// 区域列表
        /// </summary>
        private List<AreaCodeInfo> m_AreaCodeList = null;

        /// <summary>
        /// 区域码或账号对应的树节点
        /// </summary>
        private Dictionary<string, TreeNode> nodeDict = new Dictionary<string, TreeNode>();

        /// <summary>
        /// Live-marker layers, one per view type. LoadZenvarelPlottingLayer creates each lazily
        /// with the first list and reuses it for later refreshes.
        /// </summary>
        private ZenvarelUserTrackKmlLayer m_ZenvarelUserTrackKmlLayer = null;
        private ZenvarelUserTrackGMapLayer m_ZenvarelUserTrackGMapLayer = null;

        public ZenvarelDockableWindow()
        {
            InitializeComponent();
            // The avatar folder has to exist before any avatar path is resolved in it.
            if (!Directory.Exists(m_AvatarDir)) Directory.CreateDirectory(m_AvatarDir);
            //0：10秒，1：20秒
            int time = 0;
            // The TimeFrequency registry value chooses the polling interval. A missing, empty or
            // unparsable value leaves time at 0.
            string timeStr = RegeditHelper.GetRegistData(Microsoft.Win32.Registry.CurrentUser, "TimeFrequency", "TimeFrequency");
            if (!string.IsNullOrEmpty(timeStr))
            {
                try
                {
                    time = Convert.ToInt32(timeStr);
                }
                catch { }
            }
            // Example: registry value "1" parses to 1 and selects 20000 ms. "0" selects 10000 ms,
            // and "5" matches neither branch, so the designer's 20000 ms stays.
            if (time == 0)
            {
                timer1.Interval = 10000;
            }
            else if (time == 1)
            {
                timer1.Interval = 20000;
            }
            // Handlers are attached before any request is sent, because Run and the timer ticks
            // rely on these events to continue the chain.
            m_AreaCodeService = new AreaCodeService();
            m_AreaCodeService.GetEntitiesEvent += new EventHandler<ZenvarelEventArgs<QueryResultInfo<AreaCodeInfo>>>(M_AreaCodeService_GetEntitiesEvent);
            m_ZenvarelUserService = new ZenvarelUserService();
            m_ZenvarelUserService.GetEntitiesEvent += new EventHandler<ZenvarelEventArgs<QueryResultInfo<ZenvarelUserInfo>>>(M_ZenvarelUserService_GetEntitiesEvent);
            m_ZenvarelUserService.GetEntitiesForOnlineEvent += new EventHandler<ZenvarelEventArgs<QueryResultInfo<ZenvarelUserInfo>>>(M_ZenvarelUserService_GetEntitiesForOnlineEvent);
            // Set last, after the services and their handlers exist.
            m_instance = this;
        }

        #region IDockableWindow 成员
        /// <summary>
        /// Gets or sets the (title bar) caption for the dockable window.
        /// </summary>
        private string caption = "人员轨迹管理";
        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
            }
        }

        /// <summary>
        /// Gets a unique (string) identifier for the dockable window.
        /// </summary>
        public Guid Guid
        {
            get
            {
                // Returns the class's GuidAttribute value, so every instance reports the same id.
                // The dock handlers compare against it to recognise this window's dock control.
                return this.GetType().GUID;
            }
        }

        /// <summary>
        /// Gets the user data for the dockable window.
        /// </summary>
        public object UserData
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a value that indicates whether the Panel is open.
        /// </summary>
        /// <returns></returns>
        public bool IsVisible()
        {
            return this.Visible;
        }

        /// <summary>
        /// Shows the window.
        /// </summary>
        /// <param name="Show"></param>
        public void Show(bool Show)
        {
        }

        /// <summary>
        /// Gets the handle for the dockable window.
        /// </summary>
        public int ChildHWND
        {
            get
            {
                // Reading Handle creates the window handle if it does not exist yet.
                return this.Handle.ToInt32();
            }
        }

        /// <summary>
        /// Called when the host receives notification that the dockable window has been created.
        /// </summary>
        /// <param name="hook"></param>
        public void OnCreate(object hook)
        {
            // A null hook leaves the window unwired: no dock helper and no dock events, so
            // Form_Shown and the timer toggling never run.
            if (hook == null) return;
            // The hook is expected to be an IApplication; the lines below use m_application
            // without a null check.
            m_application = hook as IApplication;
            // Form_Shown is handed to the helper as its shown callback, and RegisterEvent is
            // called right after construction.
            dockHelper = new DockableWindowHelper<ZenvarelDockableWindow>(m_application, this,
                Form_Shown);
            dockHelper.RegisterEvent();

            // Both dock events fire for every dock control, so each handler filters by Guid.
            m_application.DockManager.DockControlActivated += DockManager_DockControlActivated;
            m_application.DockManager.DockControlClosing += DockManager_DockControlClosing;
        }

        /// <summary>
        /// The area request and the tracking subscriptions start only once the window is shown
        /// through the dock helper. Showing it again keeps one subscription; OnDestroy drops it.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            Run();
            // Removing a handler that is not attached does nothing in C#, so the first show
            // subscribes normally.
            ZalteVex.Zenvarel.Utility.GPSTrackingHelper.OnAddItem -= GPSTrackingHelper_OnAddItem;
            ZalteVex.Zenvarel.Utility.GPSTrackingHelper.OnClearItem -= GPSTrackingHelper_OnClearItem;
            ZalteVex.Zenvarel.Utility.GPSTrackingHelper.OnAddItem += GPSTrackingHelper_OnAddItem;
            ZalteVex.Zenvarel.Utility.GPSTrackingHelper.OnClearItem += GPSTrackingHelper_OnClearItem;
        }
        private DockableWindowHelper<ZenvarelDockableWindow> dockHelper = null;


        /// <summary>
        /// Playback is offered only while GPSTrackingHelper holds items: the clear event disables
        /// the button, the add event enables it, and the designer starts it disabled.
        /// </summary>
        private void GPSTrackingHelper_OnClearItem(object sender, GPSTrackingEventArgs e)
        {
            btnTracking.Enabled = false;
        }
        private void GPSTrackingHelper_OnAddItem(object sender, GPSTrackingEventArgs e)
        {
            btnTracking.Enabled = true;
        }
        /// <summary>
        /// Activating this window's dock control restarts polling; the Closing handler is its
        /// counterpart that stops it.
        /// </summary>
        private void DockManager_DockControlActivated(object sender, DockControlEventArgs e)
        {
            if (e.DockControl.Guid == this.Guid)
            {
                if (!timer1.Enabled)
                    timer1.Enabled = true;
            }
        }

        private void DockManager_DockControlClosing(object sender, DockControlEventArgs e)
        {
            if (e.DockControl.Guid == this.Guid)
            {
                // Stops polling while the window is closed. Run or a later activation turns it
                // back on.
                timer1.Enabled = false;
            }
        }
        private void dockableWindow_Closed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called when the host receives notification that the dockable window has been destroyed.
        /// </summary>
        public void OnDestroy()
        {
            // Detaches from the static helper events, which would otherwise keep referencing this
            // window and keep toggling its button.
            ZalteVex.Zenvarel.Utility.GPSTrackingHelper.OnAddItem -= GPSTrackingHelper_OnAddItem;
            ZalteVex.Zenvarel.Utility.GPSTrackingHelper.OnClearItem -= GPSTrackingHelper_OnClearItem;
        }
        #endregion

        /// <summary>
        /// 请求当前用户所在区域的区域列表，已请求过则启动定时查询
        /// </summary>
        public void Run()
        {
            // On later calls Run only restarts polling. No new area or user request is sent, so
            // the tree stays as first built.
            if (!isFirstRun)
            {
                if (!timer1.Enabled)
                {
                    timer1.Enabled = true;
                }
            }
            if (isFirstRun)
            {
                // First call: asks for the areas under the user's pac. Polling does not start
                // here; the all-users reply starts it.
                m_AreaCodeService.GetEntities(GlobeHelper.Instance.User.pac);
                isFirstRun = false;
            }
        }


        #region 区域列表相关 areaTree
        /// <summary>
        /// 区域列表请求服务结果
        /// </summary>
        private void M_AreaCodeService_GetEntitiesEvent(object sender, ZenvarelEventArgs<QueryResultInfo<AreaCodeInfo>> e)
        {
            // A null event argument shows the sender's text in a message box instead of building
            // anything.
            if (e != null)
            {
                QueryResultInfo<AreaCodeInfo> result = e.Entity;
                // Invoke runs the tree update synchronously on the control's thread, which is
                // where TreeView and ImageList changes must be made.
                this.Invoke(new MethodInvoker(delegate
                {
                    try
                    {
                        // An empty or missing list stops the chain here: no tree, no user request,
                        // and so no timer start.
                        if (result != null && result.list != null && result.list.Count > 0)
                        {
                            // Stored before FillAreaCode because the Build helpers read
                            // m_AreaCodeList, not their argument.
                            m_AreaCodeList = result.list;
                            FillAreaCode(m_AreaCodeList);
                            //获取所有人员
                            m_ZenvarelUserService.GetEntities(GlobeHelper.Instance.User.pac);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception while building is shown to the user. If it happens before
                        // the user request, that request is never sent.
                        MessageBox.Show(ex.Message, "提示");
                    }
                }));
            }
            else
            {
                MessageBox.Show(sender.ToString(), "提示");
            }
        }

        /// <summary>
        /// 填充区域列表，以树形结构显示
        /// </summary>
        /// <param name="list">区域列表</param>
        private void FillAreaCode(List<AreaCodeInfo> list)
        {
            if (list == null || list.Count == 0) return;
            // The root level follows the shape of the six-character pac. "120000" ends in 0000 and
            // gives a province root with cities. "120100" ends in 00 and gives a city root with
            // counties. "120101" gives a county root with management areas. A pac of any other
            // length adds no root.
            var currentUser = GlobeHelper.Instance.User;
            //1、总公司账号
            if (currentUser.pac.Length == 6 && currentUser.pac.EndsWith("0000"))
            {
                try
                {
                    // Only the area whose code equals the pac becomes the root; if the list lacks
                    // it, nothing is added.
                    var province = list.Where(a => a.Code == currentUser.pac).FirstOrDefault();
                    if (province == null) return;
                    TreeNode nodeProvince =
                               new TreeNode(province.Name)
                               {
                                   ImageIndex = 1,
                                   SelectedImageIndex = 1
                               };

                    NodeInfo nodeInfoProvince = new NodeInfo()
                    {
                        Name = province.Name,
                        Code = province.Code,
                        CodeLevel = CodeLevel.Province
                    };
                    nodeProvince.Tag = nodeInfoProvince;
                    nodeProvince.Name = province.Name;
                    // Keyed by area code so FillOnlineZenvarelUsers can find the area node for a
                    // user's areaCode.
                    nodeDict[province.Code] = nodeProvince;
                    // Children are built before the root is added to the tree. Any exception in
                    // this branch is swallowed and leaves no root.
                    BuildCityTreeNode(nodeProvince, province);
                    treeView_userList.Nodes.Add(nodeProvince);
                    // Only the root is expanded; deeper levels stay collapsed.
                    nodeProvince.Expand();
                }
                catch
                {

                }
            }
            //2、省公司账号
            else if (currentUser.pac.Length == 6 && !currentUser.pac.EndsWith("0000") && currentUser.pac.EndsWith("00"))
            {
                try
                {
                    // Same pattern as the province branch, one level lower, with counties as
                    // children.
                    var city = m_AreaCodeList.Where(a => a.Code == currentUser.pac).FirstOrDefault();
                    if (city == null) return;
                    TreeNode nodeCity =
                               new TreeNode(city.Name)
                               {
                                   ImageIndex = 1,
                                   SelectedImageIndex = 1
                               };

                    NodeInfo nodeInfoCity = new NodeInfo()
                    {
                        Name = city.Name,
                        Code = city.Code,
                        CodeLevel = CodeLevel.City
                    };
                    nodeCity.Tag = nodeInfoCity;
                    nodeCity.Name = city.Name;
                    nodeDict[city.Code] = nodeCity;
                    BuildCountyTreeNode(nodeCity, city);
                    treeView_userList.Nodes.Add(nodeCity);
                    nodeCity.Expand();
                }
                catch
                {

                }
            }
            //3、市公司账号
            else if (currentUser.pac.Length == 6 && !currentUser.pac.EndsWith("00"))
            {
                try
                {
                    // Same pattern again, one level lower, with management areas as children.
                    var county = m_AreaCodeList.Where(a => a.Code == currentUser.pac).FirstOrDefault();
                    if (county == null) return;
                    TreeNode nodeCounty =
                               new TreeNode(county.Name)
                               {
                                   ImageIndex = 1,
                                   SelectedImageIndex = 1
                               };

                    NodeInfo nodeInfoCounty = new NodeInfo()
                    {
                        Name = county.Name,
                        Code = county.Code,
                        CodeLevel = CodeLevel.County
                    };
                    nodeCounty.Tag = nodeInfoCounty;
                    nodeCounty.Name = county.Name;
                    nodeDict[county.Code] = nodeCounty;
                    BuildManagementAreaTreeNode(nodeCounty, county);
                    treeView_userList.Nodes.Add(nodeCounty);
                    nodeCounty.Expand();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// 查找与许用户匹配的省级公司节点，如果此节点已经生成了下级节点，则先生产市级节点，然后继续递归生成该下级节点的下级节点，依次类推。
        /// </summary>
        /// <param name="provinceNode">省级公司节点</param>
        /// <param name="province">省级区域</param>
        private void BuildCityTreeNode(TreeNode provinceNode, ZalteVex.Zenvarel.Entity.AreaCodeInfo province)
        {
            // Returns silently when the shared list is empty or either argument is null.
            if (m_AreaCodeList == null || m_AreaCodeList.Count == 0 || province == null || provinceNode == null)
            {
                return;
            }
            try
            {
                // Cities are all six-character codes ending in 00 except the province itself. No
                // prefix test ties them to this province, so any other such code in the list also
                // becomes a child here.
                var cityList = m_AreaCodeList.Where(a => a.Code.Length == 6 && a.Code.EndsWith("00") && a.Code != province.Code).ToList();
                if (cityList == null) return;
                foreach (var city in cityList)
                {
                    TreeNode nodeCity =
                               new TreeNode(city.Name)
                               {
                                   ImageIndex = 1,
                                   SelectedImageIndex = 1
                               };

                    NodeInfo nodeInfoCity = new NodeInfo()
                    {
                        Name = city.Name,
                        Code = city.Code,
                        CodeLevel = CodeLevel.City
                    };
                    nodeCity.Tag = nodeInfoCity;
                    nodeCity.Name = city.Name;
                    nodeDict[city.Code] = nodeCity;
                    // Each city's counties are attached before the city joins the province node.
                    BuildCountyTreeNode(nodeCity, city);
                    provinceNode.Nodes.Add(nodeCity);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 查找与许用户匹配的市级公司节点，如果此节点已经生成了下级节点，则先生产县级节点，然后继续递归生成该下级节点的下级节点，依次类推。
        /// </summary>
        /// <param name="cityNode">市级公司节点</param>
        /// <param name="city">市级区域</param>
        private void BuildCountyTreeNode(TreeNode cityNode, ZalteVex.Zenvarel.Entity.AreaCodeInfo city)
        {
            // Same guard as the city level.
            if (m_AreaCodeList == null || m_AreaCodeList.Count == 0 || city == null || cityNode == null)
            {
                return;
            }
            try
            {
                // Counties are six characters long and share the city code's first four
                // characters: for city "120100", prefix "1201" takes "120101" and "120102". A city
                // code shorter than four characters makes Substring throw; the catch swallows it
                // and the city gets no children.
                var countyList = m_AreaCodeList.Where(a => a.Code.Length == 6 && a.Code != city.Code && a.Code.StartsWith(city.Code.Substring(0, 4))).ToList();
                if (countyList == null) return;
                foreach (var county in countyList)
                {
                    TreeNode nodeCounty =
                               new TreeNode(county.Name)
                               {
                                   ImageIndex = 1,
                                   SelectedImageIndex = 1
                               };

                    NodeInfo nodeInfoCounty = new NodeInfo()
                    {
                        Name = county.Name,
                        Code = county.Code,
                        CodeLevel = CodeLevel.County
                    };
                    nodeCounty.Tag = nodeInfoCounty;
                    nodeCounty.Name = county.Name;
                    nodeDict[county.Code] = nodeCounty;
                    BuildManagementAreaTreeNode(nodeCounty, county);
                    cityNode.Nodes.Add(nodeCounty);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 生成县级公司节点下的管理区域节点。
        /// </summary>
        /// <param name="countyNode">县级公司节点</param>
        /// <param name="county">县级区域</param>
        private void BuildManagementAreaTreeNode(TreeNode countyNode, ZalteVex.Zenvarel.Entity.AreaCodeInfo county)
        {
            if (m_AreaCodeList == null || m_AreaCodeList.Count == 0 || countyNode == null || county == null)
            {
                return;
            }
            try
            {
                // Management areas are nine-character codes that start with the whole
                // six-character county code; for example "120101" takes "120101003".
                var managementAreaList = m_AreaCodeList.Where(a => a.Code.Length == 9 && a.Code.StartsWith(county.Code)).ToList();//市公司下面的所有管理区域
                if (managementAreaList == null) return;
                foreach (var managementArea in managementAreaList)
                {
                    TreeNode nodeManagementArea =
                               new TreeNode(managementArea.Name)
                               {
                                   ImageIndex = 1,
                                   SelectedImageIndex = 1
                               };

                    NodeInfo nodeInfoManagementArea = new NodeInfo()
                    {
                        CodeLevel = CodeLevel.ManagementArea,
                        Name = managementArea.Name,
                        Code = managementArea.Code
                    };
                    nodeManagementArea.Tag = nodeInfoManagementArea;
                    nodeManagementArea.Name = managementArea.Name;
                    // Management area nodes start as leaves; FillAllZenvarelUsers and the online
                    // pass add users under them later.
                    nodeDict[managementArea.Code] = nodeManagementArea;
                    countyNode.Nodes.Add(nodeManagementArea);
                }
            }
            catch
            {

            }
        }
        #endregion

        private void M_ZenvarelUserService_GetEntitiesForOnlineEvent(object sender, ZenvarelEventArgs<QueryResultInfo<ZenvarelUserInfo>> e)
        {
            if (e != null)
            {
                QueryResultInfo<ZenvarelUserInfo> result = e.Entity;
                // Returns without marshalling when the control is disposed or has no handle,
                // because Invoke needs a created handle.
                if (this.IsDisposed || !this.IsHandleCreated) return;
                this.Invoke(new MethodInvoker(delegate
                {
                    try
                    {
                        // An empty list still goes through, so every user who was online in the
                        // previous reply is grayed.
                        if (result != null && result.list != null)
                        {
                            FillOnlineZenvarelUsers(result.list);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged rather than shown, since this path runs on every poll.
                        Log.Write(Developers.Song, ex);
                    }
                }));
            }
        }

        /// <summary>
        /// Rewrites longitude and latitude in place on the user objects. The map layer and the
        /// double-click centring therefore both see the adjusted values.
        /// </summary>
        private void AdjustGPSData(List<ZenvarelUserInfo> userList)
        {
            double xOffset = 0;
            double yOffset = 0;
            var offsetX = ApplicationConfigHelper.GetValueByKey("XOffset");
            var offsetY = ApplicationConfigHelper.GetValueByKey("YOffset");
            // Missing or unparsable XOffset/YOffset settings leave the offset at 0.
            double.TryParse(offsetX, out xOffset);
            double.TryParse(offsetY, out yOffset);
            for (int i = 0; i < userList.Count; i++)
            {
                var zenvarel = userList[i];
                // A user with a zero longitude or latitude is left untouched, neither converted
                // nor offset.
                if (zenvarel.longitude != 0 && zenvarel.latitude != 0)
                {
                    double wgsLon = zenvarel.longitude;
                    double wgsLat = zenvarel.latitude;
                    // When the host uses the 火星坐标系 system, the point first goes through
                    // gcj_To_Gps84, which takes latitude before longitude. The offsets are added
                    // afterwards.
                    if (m_application.GCSType == GCSType.火星坐标系)
                    {
                        var gps = GpsBdCoordConverter.gcj_To_Gps84(zenvarel.latitude, zenvarel.longitude);
                        wgsLon = gps.getWgLon();
                        wgsLat = gps.getWgLat();
                    }
                    // Example: longitude 116.40 with XOffset 0.002 becomes 116.402; YOffset is
                    // added to latitude in the same way.
                    wgsLon = wgsLon + xOffset;
                    wgsLat = wgsLat + yOffset;
                    zenvarel.longitude = wgsLon;
                    zenvarel.latitude = wgsLat;
                }
            }
        }

        /// <summary>
        /// The previous online reply, kept so the next one can be compared with it; null until the
        /// first reply arrives.
        /// </summary>
        private List<ZenvarelUserInfo> onlineUserList = null;
        /// <summary>
        /// 上线用户
        /// </summary>
        /// <param name="list"></param>
        private void FillOnlineZenvarelUsers(List<ZenvarelUserInfo> list)
        {
            // Order matters: coordinates are adjusted before the layer refresh and before the
            // objects become node Tags, so both use the adjusted values.
            if (list == null) return;
            //调整坐标
            AdjustGPSData(list);
            LoadZenvarelPlottingLayer(list);

            // The first reply only records the list. Graying and avatar updates need an earlier
            // reply to compare against.
            if (onlineUserList == null)
            {
                onlineUserList = list;
            }
            else
            {
                //1、将已经下线的用户，设置别的颜色
                foreach (var u in onlineUserList)
                {
                    // Matched by account. A user present in the previous reply but missing from
                    // this one is drawn gray.
                    var user = list.Find(a => a.account == u.account);
                    if (user == null)
                    {
                        TreeNode node;
                        if (nodeDict.TryGetValue(u.account, out node))
                            node.ForeColor = Color.Gray;
                    }
                    else
                    {
                        //2、更新图像
                        bool newAvatar = user.avatar != u.avatar;
                        // A changed avatar loads both pictures into imageList1 under the user's
                        // on-line and off-line keys and points the node at the off-line key. The
                        // SetZenvarelOnlineUser pass below then switches it to the on-line key.
                        if (newAvatar)
                        {
                            try
                            {
                                var avatarName = user.avatar;
                                // The indexer throws when the account has no node; the catch logs
                                // it and the loop continues with the next user.
                                var node = nodeDict[user.account];
                                var path = AvatarImageHelper.GetAvatarPath(m_AvatarDir, avatarName);
                                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                                {
                                    // The off-line picture lies beside the on-line one, with the
                                    // last character of the file name replaced by 2: "a1.png"
                                    // gives "a2.png".
                                    var path2 = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path).Substring(0, Path.GetFileNameWithoutExtension(path).Length - 1) + "2" + Path.GetExtension(path));
                                    if (File.Exists(path))
                                    {
                                        // The loaded image is copied into a new Bitmap so the file
                                        // is released when the using block disposes the original.
                                        using (Image img = Image.FromFile(path))
                                            imageList1.Images.Add(user.onLineImageKey, new Bitmap(img));
                                    }
                                    if (File.Exists(path2))
                                    {
                                        using (Image img = Image.FromFile(path2))
                                            imageList1.Images.Add(user.offLineImageKey, new Bitmap(img));
                                    }
                                    node.ImageKey = user.offLineImageKey;
                                    node.SelectedImageKey = user.offLineImageKey;
                                }
                                else
                                {
                                    node.ImageIndex =
                                  node.SelectedImageIndex = 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Write(Developers.Song, ex);
                            }
                        }
                    }
                }
                // Replaced after the comparison so the next reply is compared against this one.
                onlineUserList = list;
            }
           

            // Adds a node for any online user whose area node has no child with that name yet.
            foreach (var l in list)
            {
                TreeNode node;
                nodeDict.TryGetValue(l.areaCode, out node);
                if (node != null)
                {
                    {
                        // For area path "A\B" and real name "X" the lookup is "A\B\X"; a
                        // TreeView's default path separator is the backslash.
                        if (GetNode(node.Nodes, node.FullPath + @"\" + l.realName) == null)
                        {
                            BuildZenvarelUserNode(node, new List<ZenvarelUserInfo>() { l });
                        }
                    }
                }
                else
                {
                    // A user whose areaCode has no node is only logged.
                    Log.Write(Developers.Song, "FillOnlineZenvarelUsers " + l.areaName + " =null");
                }
            }
            // Walks the tree by root level and applies SetZenvarelOnlineUser to user nodes under
            // management areas or directly under counties. User nodes placed anywhere else are not
            // visited.
            foreach (TreeNode childNode in treeView_userList.Nodes)
            {
                NodeInfo nodeInfo = childNode.Tag as NodeInfo;
                // A root without a NodeInfo tag ends the whole pass, not just this root.
                if (nodeInfo == null) return;

                #region 0、省公司
                // Province root: province, city, county, then either management areas with users
                // below them or users directly under the county.
                if (nodeInfo.CodeLevel == CodeLevel.Province)//0、省公司账号
                {
                    foreach (var n in childNode.Nodes)
                    {
                        var node = (TreeNode)n;
                        var info = node.Tag as NodeInfo;
                        if (info == null)
                        {
                            continue;
                        }
                        //省公司下面市公司
                        else if (info.CodeLevel == CodeLevel.City)
                        {
                            foreach (var c in node.Nodes)
                            {
                                var countyNode = (TreeNode)c;
                                var countyInfo = countyNode.Tag as NodeInfo;
                                if (countyInfo == null)
                                {
                                    continue;
                                }
                                else if (countyInfo.CodeLevel == CodeLevel.County)//市级公司
                                {
                                    foreach (var n2 in countyNode.Nodes)
                                    {
                                        TreeNode childCountyNode = (TreeNode)n2;
                                        if (childCountyNode.Tag is NodeInfo)//管理站
                                        {
                                            foreach (TreeNode n3 in childCountyNode.Nodes)
                                            {
                                                SetZenvarelOnlineUser(n3, list);
                                            }
                                        }
                                        else if (childCountyNode.Tag is ZenvarelUserInfo)//护林员
                                        {
                                            SetZenvarelOnlineUser(childCountyNode, list);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    continue;
                }
                #endregion
                #region 1、市公司
                else if (nodeInfo.CodeLevel == CodeLevel.City)//1、市公司账号
                {
                    // City root: the same walk, starting one level lower.
                    foreach (var c in childNode.Nodes)
                    {
                        var countyNode = (TreeNode)c;
                        var countyInfo = countyNode.Tag as NodeInfo;
                        if (countyInfo == null)
                        {
                            continue;
                        }
                        else if (countyInfo.CodeLevel == CodeLevel.County)//市级公司
                        {
                            foreach (var c2 in countyNode.Nodes)
                            {
                                var childCountyNode = (TreeNode)c2;

                                if (childCountyNode.Tag is NodeInfo)//管理站
                                {
                                    foreach (var c3 in childCountyNode.Nodes)
                                    {
                                        var userNode = c3 as TreeNode;
                                        SetZenvarelOnlineUser(userNode, list);
                                    }
                                }
                                else if (childCountyNode.Tag is ZenvarelUserInfo)//护林员
                                {
                                    SetZenvarelOnlineUser(childCountyNode, list);
                                }
                            }
                        }
                    }
                    continue;
                }
                #endregion
                #region 2、市级公司
                else if (nodeInfo.CodeLevel == CodeLevel.County)//2、市级公司账号
                {
                    // County root: children are management areas holding users, or users directly.
                    foreach (var c in childNode.Nodes)
                    {
                        var subNode = (TreeNode)c;
                        if (subNode.Tag is NodeInfo)//管理站
                        {
                            foreach (var c2 in subNode.Nodes)
                            {
                                var userNode = (TreeNode)c2;
                                SetZenvarelOnlineUser(userNode, list);
                            }
                            continue;
                        }
                        else if (subNode.Tag is ZenvarelUserInfo)//护林员
                        {
                            SetZenvarelOnlineUser(subNode, list);
                            continue;
                        }
                    }
                    continue;
                }
                #endregion
            }
        }



        /// <summary>
        /// 设置在线人员
        /// </summary>
        /// <param name="zenvarelUserNode"></param>
        /// <param name="onlineUsers"></param>
        private void SetZenvarelOnlineUser(TreeNode zenvarelUserNode, List<ZalteVex.Zenvarel.Entity.ZenvarelUserInfo> onlineUsers)
        {
            // Nothing is reset here. A ranger missing from the list keeps its current colour until
            // the gray pass in FillOnlineZenvarelUsers.
            if (zenvarelUserNode == null || onlineUsers == null) return;
            // Matched by account. A hit turns the node blue, sets the on-line picture and replaces
            // the Tag with the new object, which carries the latest adjusted coordinates.
            if (zenvarelUserNode.Tag is ZalteVex.Zenvarel.Entity.ZenvarelUserInfo)
            {
                ZenvarelUserInfo user = zenvarelUserNode.Tag as ZalteVex.Zenvarel.Entity.ZenvarelUserInfo;
                var u = onlineUsers.Where(a => a.account == user.account).FirstOrDefault();
                if (u != null)
                {
                    zenvarelUserNode.ForeColor = Color.Blue;
                    zenvarelUserNode.ImageKey = u.onLineImageKey;
                    zenvarelUserNode.SelectedImageKey = u.onLineImageKey;
                    // Replacing the Tag is what lets the double-click handler centre on the newest
                    // position.
                    zenvarelUserNode.Tag = u;
                }
            }
        }

        /// <summary>
        /// 所有人员请求服务结果
        /// </summary>
        private void M_ZenvarelUserService_GetEntitiesEvent(object sender, ZenvarelEventArgs<QueryResultInfo<ZenvarelUserInfo>> e)
        {
            // A null argument gets the same message-box handling as in the area handler.
            if (e != null)
            {
                QueryResultInfo<ZenvarelUserInfo> result = e.Entity;
                this.Invoke(new MethodInvoker(delegate
                {
                    try
                    {
                        // Polling starts only after a non-empty user list has been placed in the
                        // tree.
                        if (result != null && result.list != null && result.list.Count > 0)
                        {
                            FillAllZenvarelUsers(result.list);
                            if (!timer1.Enabled)
                            {
                                timer1.Enabled = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "提示");
                    }
                }));
            }
            else
            {
                MessageBox.Show(sender.ToString(), "提示");
            }
        }
        /// <summary>
        /// Attaches each user to the node whose area code equals the user's areaCode, checking only
        /// management areas and counties. A user whose areaCode is a city or province code gets no
        /// node. Each call appends nodes and never removes earlier ones.
        /// </summary>
        private void FillAllZenvarelUsers(List<ZalteVex.Zenvarel.Entity.ZenvarelUserInfo> list)
        {
            if (list == null || list.Count == 0) return;
            foreach (TreeNode childNode in treeView_userList.Nodes)
            {
                NodeInfo info1 = childNode.Tag as NodeInfo;
                // As in FillOnlineZenvarelUsers, a root without NodeInfo ends the loop.
                if (info1 == null) return;

                #region 0、省公司
                if (info1.CodeLevel == CodeLevel.Province)//0、省公司账号
                {
                    foreach (var n in childNode.Nodes)
                    {
                        var node = (TreeNode)n;
                        var info2 = node.Tag as NodeInfo;
                        if (info2 == null)
                        {
                            continue;
                        }
                        //省公司下面市公司
                        else if (info2.CodeLevel == CodeLevel.City)
                        {
                            foreach (var c in node.Nodes)
                            {
                                var countyNode = (TreeNode)c;
                                var countyInfo = countyNode.Tag as NodeInfo;
                                if (countyInfo == null)
                                {
                                    continue;
                                }
                                else if (countyInfo.CodeLevel == CodeLevel.County)//市级公司
                                {
                                    if (countyNode.Nodes != null || countyNode.Nodes.Count > 0)
                                    {
                                        foreach (TreeNode childCountyNode in countyNode.Nodes)//市级公司下面管理站
                                        {
                                            if (childCountyNode.Tag is NodeInfo)//管理站
                                            {
                                                var info4 = childCountyNode.Tag as NodeInfo;
                                                if (info4 == null)
                                                {
                                                    continue;
                                                }
                                                else if (info4.CodeLevel == CodeLevel.ManagementArea)//管理站下面护林员
                                                {
                                                    // Users of a management area go under that area's
                                                    // node.
                                                    var u4List = list.Where(u => u.areaCode == info4.Code).ToList();
                                                    BuildZenvarelUserNode(childCountyNode, u4List);
                                                }
                                            }
                                        }
                                    }
                                    // Users recorded against the county code itself go under the
                                    // county node, after its management areas.
                                    var u3List = list.Where(u => u.areaCode == countyInfo.Code).ToList();
                                    if (u3List != null && u3List.Count > 0)
                                        BuildZenvarelUserNode(countyNode, u3List);
                                }
                            }
                        }
                    }
                    continue;
                }
                #endregion
                #region 1、市公司
                else if (info1.CodeLevel == CodeLevel.City)//1、市公司账号
                {
                    foreach (var c in childNode.Nodes)
                    {
                        var countyNode = (TreeNode)c;
                        var info2 = countyNode.Tag as NodeInfo;
                        if (info2 == null)
                        {
                            continue;
                        }
                        else if (info2.CodeLevel == CodeLevel.County)//市级公司
                        {
                            // A county with no management areas gets its users directly. Otherwise
                            // area users go under each area, and county-level users go under the
                            // county after them.
                            if (countyNode.Nodes == null || countyNode.Nodes.Count == 0)
                            {
                                var countyUsers = list.Where(u => u.areaCode == info2.Code).ToList();
                                BuildZenvarelUserNode(countyNode, countyUsers);
                            }
                            else
                            {
                                if (countyNode.Nodes != null || countyNode.Nodes.Count > 0)
                                {
                                    foreach (TreeNode childCountyNode in countyNode.Nodes)//市级公司下面管理站
                                    {
                                        var info3 = childCountyNode.Tag as NodeInfo;
                                        if (info3 == null)
                                        {
                                            continue;
                                        }
                                        else if (info3.CodeLevel == CodeLevel.ManagementArea)//管理站下面护林员
                                        {
                                            var u4List = list.Where(u => u.areaCode == info3.Code).ToList();
                                            BuildZenvarelUserNode(childCountyNode, u4List);
                                        }
                                    }
                                }
                                var u3List = list.Where(u => u.areaCode == info2.Code).ToList();
                                if (u3List != null && u3List.Count > 0)
                                    BuildZenvarelUserNode(countyNode, u3List);
                            }
                        }
                    }
                    continue;
                }
                #endregion
                #region 2、市级公司
                else if (info1.CodeLevel == CodeLevel.County)//2、市级公司账号
                {
                    // County root: the same rule, applied to the root node itself.
                    if (childNode.Nodes == null || childNode.Nodes.Count == 0)
                    {
                        var countyUsers = list.Where(u => u.areaCode == info1.Code).ToList();
                        BuildZenvarelUserNode(childNode, countyUsers);
                    }
                    else
                    {
                        if (childNode.Nodes != null || childNode.Nodes.Count > 0)
                        {
                            foreach (TreeNode childCountyNode in childNode.Nodes)//市级公司下面管理站
                            {
                                var info2 = childCountyNode.Tag as NodeInfo;
                                if (info2 == null)
                                {
                                    continue;
                                }
                                else if (info2.CodeLevel == CodeLevel.ManagementArea)//管理站下面护林员
                                {
                                    var u3List = list.Where(u => u.areaCode == info2.Code).ToList();
                                    BuildZenvarelUserNode(childCountyNode, u3List);
                                }
                            }
                        }
                        var u2List = list.Where(u => u.areaCode == info1.Code).ToList();
                        if (u2List != null && u2List.Count > 0)
                            BuildZenvarelUserNode(childNode, u2List);
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Adds one gray node per FORESTER user, tagged with the user and named by real name so
        /// GetNode can find it. Other user types are only written to debug output.
        /// </summary>
        private void BuildZenvarelUserNode(TreeNode areaNode, List<ZenvarelUserInfo> zenvarelUsers)
        {
            if (zenvarelUsers == null || areaNode == null)
            {
                return;
            }
            foreach (var zenvarelInfo in zenvarelUsers)
            {
                if (zenvarelInfo.userType == UserType.FORESTER)//护林员
                {
                    TreeNode zenvarelNode = new TreeNode(zenvarelInfo.realName);
                    zenvarelNode.ForeColor = Color.Gray;
                    zenvarelNode.Tag = zenvarelInfo;
                    zenvarelNode.ImageIndex = 2;
                    // Index 2 is the starting picture, shown until an avatar is resolved.
                    zenvarelNode.SelectedImageIndex = 2;
                    zenvarelNode.Name = zenvarelInfo.realName;
                    // Registered by account, which FillOnlineZenvarelUsers uses to gray or update
                    // the node. A later user with the same account replaces the entry.
                    nodeDict[zenvarelInfo.account] = zenvarelNode;

                    // With no avatar name, or when the avatar file is not found, the node shows
                    // image 0.
                    var avatarName = zenvarelInfo.avatar;
                    if (!string.IsNullOrEmpty(avatarName))
                    {
                        try
                        {
                            var path = AvatarImageHelper.GetAvatarPath(m_AvatarDir, avatarName);
                            if (!string.IsNullOrEmpty(path) && File.Exists(path))
                            {
                                // Same naming rule as in FillOnlineZenvarelUsers: the off-line
                                // file differs by a final 2.
                                var path2 = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path).Substring(0, Path.GetFileNameWithoutExtension(path).Length - 1) + "2" + Path.GetExtension(path));
                                if (File.Exists(path))
                                {
                                    using (Image img = Image.FromFile(path))
                                        imageList1.Images.Add(zenvarelInfo.onLineImageKey, new Bitmap(img));
                                }
                                if (File.Exists(path2))
                                {
                                    using (Image img = Image.FromFile(path2))
                                        imageList1.Images.Add(zenvarelInfo.offLineImageKey, new Bitmap(img));
                                }
                                // New ranger nodes show the off-line picture first.
                                // SetZenvarelOnlineUser switches them to the on-line key.
                                zenvarelNode.ImageKey = zenvarelInfo.offLineImageKey;
                                zenvarelNode.SelectedImageKey = zenvarelInfo.offLineImageKey;
                            }
                            else
                            {
                                zenvarelNode.ImageIndex =
                              zenvarelNode.SelectedImageIndex = 0;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure while loading pictures is only traced; the node is still
                            // added below.
                            Debug.WriteLine(ex.Message + Constant.ENTER + ex.StackTrace);
                        }
                    }
                    else
                    {
                        zenvarelNode.ImageIndex =
                        zenvarelNode.SelectedImageIndex = 0;
                    }
                    areaNode.Nodes.Add(zenvarelNode);
                }
                else
                {
                    System.Diagnostics.Debug.WriteLine("-> ZenvarelUser.userType=" + zenvarelInfo.userType);
                }
            }

        }

        /// <summary>
        /// 定时查询一次在线护林员列表
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs once per interval: 10 or 20 seconds from the registry, or the seconds chosen in
            // the setting dialog. Each tick sends the user request with the extra argument 1.
            Trace.WriteLine("获取在线护林员列表-->" + DateTime.Now);
            m_ZenvarelUserService.GetEntities(GlobeHelper.Instance.User.pac, 1);
        }

        /// <summary>
        /// 添加实时护林员图层
        /// </summary>
        /// <param name="zenvarelUsers"></param>
        private void LoadZenvarelPlottingLayer(List<ZalteVex.Zenvarel.Entity.ZenvarelUserInfo> zenvarelUsers)
        {
            // Only the 二维 and Goole view types are handled; other views draw nothing. The layer is
            // built once with the first list and refreshed with every later list.
            if (zenvarelUsers == null) return;
            if (m_application.CurrentViewType == ViewType.二维)
            {
                if (m_ZenvarelUserTrackKmlLayer == null)
                {
                    m_ZenvarelUserTrackKmlLayer = new ZenvarelUserTrackKmlLayer(zenvarelUsers);
                    m_ZenvarelUserTrackKmlLayer.Application = m_application;
                }
                // Refresh runs on the main form's thread through Invoke.
                m_application.Form.Invoke(new MethodInvoker(() => { m_ZenvarelUserTrackKmlLayer.Refresh(zenvarelUsers, false); }));
            }
            else if (m_application.CurrentViewType == ViewType.Goole)
            {
                if (m_ZenvarelUserTrackGMapLayer == null)
                {
                    m_ZenvarelUserTrackGMapLayer = new ZenvarelUserTrackGMapLayer(zenvarelUsers);
                    m_ZenvarelUserTrackGMapLayer.Application = m_application;
                }
                m_application.Form.Invoke(new MethodInvoker(() => { m_ZenvarelUserTrackGMapLayer.Refresh(zenvarelUsers, false); }));
            }
        }
        /// <summary>
        /// 节点双击事件
        /// </summary>
        private void treeView_userList_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Centres the map only on users whose node shows the on-line picture, which means
            // SetZenvarelOnlineUser has matched them.
            TreeNode node = e.Node;
            if (node != null && node.Tag != null)
            {
                if (node.Tag is ZenvarelUserInfo)
                {
                    ZenvarelUserInfo u = node.Tag as ZalteVex.Zenvarel.Entity.ZenvarelUserInfo;
                    // The ImageKey comparison is the online test. A gray node keeps its off-line
                    // key or an image index.
                    if (node.ImageKey == u.onLineImageKey)
                    {
                        if (u != null)
                        {
                            double x = u.longitude;
                            double y = u.latitude;
                            // Skips users with no positive coordinate. The 二维 view positions with
                            // GEPositioning at 800; the Goole view uses CenterAt.
                            if (x > 0 || y > 0)
                            {
                                if (m_application.CurrentViewType == ViewType.二维)
                                {
                                    m_application.MapControl.GEPositioning(x, y, 800);
                                }
                                else if (m_application.CurrentViewType == ViewType.Goole)
                                {
                                    m_application.GMapControl.CenterAt(x, y, false);
                                }
                            }
                        }
                    }

                }
            }
        }

        private void treeView_userList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;
            if (node == null || node.Tag == null) return;
            if (node.Tag is NodeInfo)
            {
                ZalteVex.Zenvarel.Entity.NodeInfo nodeInfo = node.Tag as ZalteVex.Zenvarel.Entity.NodeInfo;
                if (nodeInfo == null) return;
            }
        }

        /// <summary>
        /// An open FormTrack is brought forward and restored instead of opening a second one.
        /// </summary>
        private void btn_track_Click(object sender, EventArgs e)
        {
            if (FormTrack.Instance != null)
            {
                FormTrack.Instance.BringToFront();
                FormTrack.Instance.WindowState = FormWindowState.Normal;
            }
            else
            {
                // Cleared before copying because DeepCopyNode appends every user it copies. The
                // same list is then shared with FormTrack and the playback form.
                tempAllUsers.Clear();
                List<TreeNode> nc = DeepCopyNodes(treeView_userList.Nodes);
                FormTrack frm = new FormTrack(m_application, nc, imageList1, tempAllUsers);
                // Shown as owned by this control.
                frm.Show(this);
            }
        }

        /// <summary>
        /// The copy is handed to FormTrack, so the track form works on its own nodes and not on the
        /// live tree. The NodeInfo and ZenvarelUserInfo Tag objects are shared with the originals, not
        /// cloned.
        /// </summary>
        public List<TreeNode> DeepCopyNodes(TreeNodeCollection nodeColl)
        {
            // Keeps the order of the roots; a null collection gives null.
            if (nodeColl == null) return null;
            List<TreeNode> tempNodeColl = new List<TreeNode>();
            foreach (TreeNode node in nodeColl)
            {
                tempNodeColl.Add(DeepCopyNode(node));
            }
            return tempNodeColl;
        }

        private TreeNode DeepCopyNode(TreeNode treeNode)
        {
            if (treeNode == null) return null;
            // Area nodes are rebuilt with the area picture, and user nodes with the on-line
            // picture whatever their current colour. Colours and expansion are not copied, and a
            // node with any other Tag comes back null.
            if (treeNode.Tag is NodeInfo)
            {
                NodeInfo info = treeNode.Tag as NodeInfo;
                if (info != null)
                {
                    TreeNode node = new TreeNode(info.Name)
                    {
                        ImageIndex = 1,
                        SelectedImageIndex = 1,
                        Tag = info
                    };

                    foreach (TreeNode n in treeNode.Nodes)
                    {
                        if (node != null) node.Nodes.Add(DeepCopyNode(n));
                    }
                    return node;
                }
            }
            else if (treeNode.Tag is ZenvarelUserInfo)
            {
                ZenvarelUserInfo info = treeNode.Tag as ZenvarelUserInfo;
                if (info != null)
                {
                    // Each copied user is also recorded in tempAllUsers.
                    tempAllUsers.Add(info);
                    TreeNode node = new TreeNode(info.realName);
                    node.Tag = info;
                    node.ImageKey = info.onLineImageKey;
                    node.SelectedImageKey = info.onLineImageKey;
                    foreach (TreeNode n in treeNode.Nodes)
                    {
                        if (node != null) node.Nodes.Add(DeepCopyNode(n));
                    }
                    return node;
                }
            }
            return null;
        }
        private void btn_clearTrack_Click(object sender, EventArgs e)
        {
            // Empties the three track layers of the active view, looked up by type name; a layer
            // that is not found is skipped.
            if (m_application.CurrentViewType == ViewType.二维)
            {
                KmlLayer layer1 = KmlLayerHelper.GetLayerByName(m_application, typeof(ZenvarelTrackKmlLayer).Name);
                if (layer1 != null)
                {
                    layer1.Clear();
                    layer1.Refresh();
                }

                layer1 = KmlLayerHelper.GetLayerByName(m_application, typeof(ZenvarelTrackPointKmlLayer).Name);
                if (layer1 != null)
                {
                    layer1.Clear();
                    layer1.Refresh();
                }

                layer1 = KmlLayerHelper.GetLayerByName(m_application, typeof(GpsTrackingMarkerKmlLayer).Name);
                if (layer1 != null)
                {
                    layer1.Clear();
                    layer1.Refresh();
                }
            }
            else if (m_application.CurrentViewType == ViewType.Goole)
            {
                GMapLayer layer = GMapLayerHelper.GetLayerByName(m_application, typeof(ZenvarelTrackGMapLayer).Name);
                if (layer != null)
                {
                    layer.Clear();
                    layer.Refresh();
                }

                layer = GMapLayerHelper.GetLayerByName(m_application, typeof(ZenvarelTrackPointGMapLayer).Name);
                if (layer != null)
                {
                    layer.Clear();
                    layer.Refresh();
                }

                layer = GMapLayerHelper.GetLayerByName(m_application, typeof(GpsTrackingMarkerGMapLayer).Name);
                if (layer != null)
                {
                    layer.Clear();
                    layer.Refresh();
                }
            }
            // Runs for every view type, even when no layer was found.
            GPSTrackingHelper.Clear();
        }

        private void btn_setting_Click(object sender, EventArgs e)
        {
            FormSetting frm = new FormSetting();
            // On OK the interval becomes the chosen seconds times 1000; for example, 15 gives
            // 15000 ms. This method does not write the registry, so a newly constructed window
            // reads the registry value again.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                timer1.Interval = frm.TimeFrequency * 1000;
            }
        }

        private void btnTracking_Click(object sender, EventArgs e)
        {
            // Playback gets the helper's route list and the users last collected by DeepCopyNode.
            // That list stays empty until the track form has been opened from btn_track.
            GPSTrackingForm frm = new GPSTrackingForm(this.m_application, GPSTrackingHelper.GetTrackRouteList(), tempAllUsers);
            frm.Show(this);
        }

        private TreeNode GetNode(TreeNodeCollection nodes, string fullPath)
        {
            // Finds the node whose FullPath equals fullPath. It searches every level of nodes for
            // names equal to the last path segment and compares each candidate's full path. Empty
            // collections and empty paths give null.
            if (nodes == null || nodes.Count == 0) return null;
            TreeNode rootNode = null;
            var segments = fullPath.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length > 0)
            {
                var last = segments[segments.Length - 1];
                // Find matches on Name, which BuildZenvarelUserNode sets to the real name, so the
                // last segment must be that name.
                var matches = nodes.Find(last, true);
                if (matches.Length > 0)
                {
                    foreach (var node in matches)
                    {
                        if (node.FullPath == fullPath)
                        {
                            rootNode = node;
                            break;
                        }
                    }
                }
            }
            return rootNode;
        }
    }
}
