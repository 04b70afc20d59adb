/*
 * Shows GPS tracks grouped by person and day, with a tree of regions and users on the left and a
 * pager under the list. Clicking a tree node resets the pager to page 1 and sends a query through
 * GpsService. The service reports back through GetGpsTracListEvent, whose handler moves to the UI
 * thread, parses the JSON result and passes the list to FillData for grouping and display. IsAll,
 * tempNode and tempUser remember the last selection, so a page change re-queries the same scope.
 * Double-clicking a row opens a dialog for that row's tracks.
 */
using ZalteVex.DataManager;
using ZalteVex.Framework;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Service;
using ZalteVex.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ZalteVex.Zenvarel
{
    public partial class FormTrack : Form
    {
        /// <summary>
        /// Passed on to LoadTrackMessageBoxForm when a row is double-clicked.
        /// </summary>
        private IApplication m_application;

        private string m_AvatarDir = DefaultPathHelper.DefaultSettingsDirectory() + "\\Avatar";

        /// <summary>
        /// Created in the constructor; query results come back only through its
        /// GetGpsTracListEvent, never as a return value.
        /// </summary>
        private GpsService gpsService = null;

        /// <summary>
        /// Set by the constructor and cleared in FormTrack_FormClosed, so it is non-null only while
        /// a FormTrack is open.
        /// </summary>
        public static FormTrack Instance
        {
            get
            {
                return m_Instance;
            }
        }

        private static FormTrack m_Instance = null;

        /// <summary>
        /// True while the last selection is a region node (or nothing yet), false after a user
        /// node; pagerControl1_OnPageChanged uses it to pick which query to repeat.
        /// </summary>
        private bool IsAll = true;

        private ZenvarelUserInfo tempUser = null;

        private NodeInfo tempNode = null;

        /// <summary>
        /// Added to the tree as-is in FillUsers when the form loads.
        /// </summary>
        private List<TreeNode> m_nodeList = null;

        /// <summary>
        /// Used by FillData to fill in a missing real name or avatar for an account.
        /// </summary>
        private List<ZenvarelUserInfo> tempAllUsers = new List<ZenvarelUserInfo>();

        /// <summary>
        /// The caller's images replace the designer images key by key, so nodes in nodeList that
        /// use those image keys find their icons. The result handler is subscribed here, before
        /// FormTrack_Load sends the first query.
        /// </summary>
        public FormTrack(IApplication application, List<TreeNode> nodeList, ImageList imageList, List<ZenvarelUserInfo> users)
        {
            this.InitializeComponent();
            m_application = application;
            this.m_nodeList = nodeList;
            if (imageList != null)
            {
                imageList1.Images.Clear();
                foreach (string key in imageList.Images.Keys)
                {
                    imageList1.Images.Add(key, imageList.Images[key]);
                }
            }
            tempAllUsers = users;
            gpsService = new GpsService();
            gpsService.GetGpsTracListEvent += new EventHandler(GpsService_GetGpsTracListEvent);
            m_Instance = this;
        }

        /// <summary>
        /// The tree is filled first, then the logged-in user's own area code is queried to fill the
        /// initial list.
        /// </summary>
        private void FormTrack_Load(object sender, EventArgs e)
        {
            FillUsers();
            QueryGpsTracList(GlobeHelper.Instance.User.pac);
        }

        /// <summary>
        /// With a null or empty node list the tree stays empty, and only the initial query fills
        /// the list.
        /// </summary>
        private void FillUsers()
        {
            if (this.m_nodeList != null && this.m_nodeList.Count != 0)
            {
                this.treeView1.Nodes.AddRange(this.m_nodeList.ToArray());
                if (treeView1.Nodes[0] != null) treeView1.Nodes[0].Expand();
            }
        }

        /// <summary>
        /// Walks the subtree depth-first and gives each node tagged with a ZenvarelUserInfo that
        /// user's onLineImageKey for both normal and selected state.
        /// </summary>
        private void SetImageIndex(TreeNode treeNode)
        {
            if (treeNode == null) return;
            if (treeNode.Tag is ZenvarelUserInfo)
            {
                ZenvarelUserInfo user = treeNode.Tag as ZenvarelUserInfo;
                if (user != null)
                {
                    treeNode.ImageKey = user.onLineImageKey;
                    treeNode.SelectedImageKey = user.onLineImageKey;
                }
            }
            foreach (TreeNode node in treeNode.Nodes)
            {
                this.SetImageIndex(node);
            }
        }

        private void GpsService_GetGpsTracListEvent(object sender, EventArgs e)
        {
            // The event can be raised off the UI thread, hence Invoke; Invoke on a disposed form
            // or one without a handle would throw, so such late results are dropped.
            if (this.IsDisposed || !this.IsHandleCreated) return;
            this.Invoke(new MethodInvoker(() =>
            {
                // A non-null e means sender carries the JSON reply. A null e means sender carries
                // message text, which is shown as-is.
                if (e != null)
                {
                    var queryResult = sender.ToString().JSONToObject<QueryResultInfo<GpsTrackInfo>>();
                    if (queryResult.result.code == 0)
                    {
                        FillData(queryResult.list);
                    }
                    else
                    {
                        MessageBox.Show(this, queryResult.result.desc);
                    }
                }
                else
                {
                    MessageBox.Show(sender.ToString(), "数据加载提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }));
        }

        /// <summary>
        /// Turns raw tracks into one row per person and day. Example: two tracks on the same day
        /// with lengths 1500 and 2500, running 10:00–10:30 and 11:00–11:45, give one row with
        /// "4.00千米" and "1小时15分0秒".
        /// </summary>
        private void FillData(List<GpsTrackInfo> list)
        {
            if (list == null) return;
            Dictionary<string, List<GpsTrackInfo>> dic = new Dictionary<string, List<GpsTrackInfo>>();
            for (int i = 0; i < list.Count; i++)
            {
                // Rows are grouped by account plus the long date text, so all tracks of one person
                // on one calendar day form a single row. Tracks without a date are grouped under the
                // account alone.
                if (dic.Keys.Contains(list[i].account + list[i].date?.ToLongDateString()))
                {
                    dic[list[i].account + list[i].date?.ToLongDateString()].Add(list[i]);
                }
                else
                {
                    List<GpsTrackInfo> tracks = new List<GpsTrackInfo>();
                    tracks.Add(list[i]);
                    dic.Add(list[i].account + list[i].date?.ToLongDateString(), tracks);
                }
            }
            // Each row takes its avatar, date, name and account from the first track of its group.
            List<TrackListInfo> infoList = new List<TrackListInfo>();
            foreach (var key in dic.Keys)
            {
                TrackListInfo info = new TrackListInfo();
                info.Avatar = dic[key][0].avatar;
                info.Date = dic[key][0].date.HasValue ?  dic[key][0].date.Value.ToLongDateString() : "";
                info.RealName = dic[key][0].realName;
                info.Account = dic[key][0].account;
                List<string> items = new List<string>();
                List<string> urlList = new List<string>();
                for (int j = 0; j < dic[key].Count; j++)
                {
                    items.Add(dic[key][j].title);
                    urlList.Add(dic[key][j].url);
                    // A missing length adds 0, so a row's length can be 0.00 even when it has
                    // tracks.
                    info.Length += dic[key][j].length.HasValue ? dic[key][j].length.Value / 1000.0 : 0;
                    // The durations of the day's tracks are added up; a track without both times adds nothing.
                    if (dic[key][j].endTime.HasValue && dic[key][j].startTime.HasValue) info.TimeSpan = (info.TimeSpan ?? TimeSpan.Zero) + (dic[key][j].endTime.Value - dic[key][j].startTime.Value);
                }
                info.TitleList = items;
                info.UrlList = urlList;
                // The count in the operation text is the number of tracks merged into the row.
                info.Operation = string.Format("双击查看({0}条轨迹)", urlList.Count);
                // Only a null or empty name or avatar is replaced, and the value comes from the
                // first user with the same account.
                if (tempAllUsers != null && tempAllUsers.Count > 0)
                {
                    var users =  tempAllUsers.Where(u => u.account == info.Account) ;
                    if ((info.RealName == "" || info.RealName == null) && users!=null && users.Count() > 0)
                    {
                        info.RealName = users.First().realName;
                    }
                    if ((info.Avatar == "" || info.Avatar == null) && users != null && users.Count() > 0)
                    {
                        info.Avatar = users.First().avatar;
                    }
                }

                infoList.Add(info);
            }
            // The lookup key is rebuilt from Account plus Date. This matches the grouping key
            // because Date holds the same long date text, or "" when the date is null. Rows are
            // ordered by their first track's date, newest first.
            var result = from track in infoList orderby dic[track.Account + track.Date][0].date descending select track;
            this.listView_Track.Items.Clear();
            // "Previous" is disabled only on page 1.
            if (pagerControl1.PageIndex == 1)
            {
                pagerControl1.PreLabel.Enabled = false;
            }
            else
            {
                pagerControl1.PreLabel.Enabled = true;
            }
            // This compares the raw track count with the page size, not the row count. For
            // example, 50 tracks at page size 50 enable "Next" even if they merge into 10 rows.
            if (list.Count == pagerControl1.PageSize)
            {
                pagerControl1.NextLabel.Enabled = true;
            }
            else
            {
                pagerControl1.NextLabel.Enabled = false;
            }
            foreach (var info in result.ToList())
            {
                // The item's own text stays blank, which matches the zero-width first column, so
                // the visible columns start at SubItems index 1.
                ListViewItem item = new ListViewItem();
                if (string.IsNullOrEmpty(info.RealName)) item.SubItems.Add(info.Account);
                else item.SubItems.Add(info.RealName);

                item.SubItems.Add(info.Date);
                item.SubItems.Add(info.Length.ToString("F2")+"千米");
                var ts = info.TimeSpan;
                if (ts != null)
                {
                    if (ts.Value.Hours == 0)
                    {
                        item.SubItems.Add(string.Format("{0}分{1}秒", ts.Value.Minutes, ts.Value.Seconds));
                    }
                    else
                    {
                        item.SubItems.Add(string.Format("{0}小时{1}分{2}秒", ts.Value.Hours, ts.Value.Minutes, ts.Value.Seconds));
                    }
                }
                else
                {
                    // A row none of whose tracks has both start and end time shows its duration as unknown.
                    item.SubItems.Add("未知");
                }
                item.SubItems.Add(info.Operation);
                // The row's data is kept in Tag for listView_Track_MouseDoubleClick.
                item.Tag = info;
                listView_Track.Items.Add(item);
            }
        }

        /// <summary>
        /// The page index has already changed here. The query repeats the last scope with the new
        /// page read from the pager.
        /// </summary>
        private void pagerControl1_OnPageChanged(object sender, EventArgs e)
        {
            if (IsAll)
            {
                var userinfo = GlobeHelper.Instance.User;
                // Paging follows the last selected region node. Until one is chosen, a user whose
                // own code ends in "00" pages through their own area's tracks, and any other user's
                // paging does nothing.
                if (tempNode == null && userinfo.pac.EndsWith("00"))
                {
                    QueryGpsTracList(userinfo.pac);
                }
                else
                {
                    if (tempNode != null) QueryGpsTracList(tempNode.Code);
                }
            }
            else if (!IsAll)
            {
                // After a user node, that user's area and account are queried again. If no user is
                // stored, nothing happens.
                if (tempUser != null)
                {
                    QueryGpsTracList(tempUser.areaCode, tempUser.account);
                }
            }
        }

        /// <summary>
        /// 查询轨迹列表
        /// </summary>
        private void QueryGpsTracList(string pac,string account=null)
        {
            // The trailing zeros of the area code set the query's scope. "110000" becomes "11",
            // "110100" becomes "1101", and "110101" stays whole. "0000" is checked first because
            // any code ending in "0000" also ends in "00".
            string pacPrefix = pac;
            if (pacPrefix.EndsWith("0000"))
                pacPrefix = pacPrefix.Substring(0, 2);
            else if (pacPrefix.EndsWith("00"))
                pacPrefix = pacPrefix.Substring(0, 4);
            // The page is read from the pager at call time, which is why callers set PageIndex
            // before calling.
            int size = pagerControl1.PageSize;
            int pageIndex = pagerControl1.PageIndex;
            string jsonStr = string.Empty;
            // The account field is sent only when an account is given; otherwise the query covers
            // the whole area prefix.
            if (string.IsNullOrEmpty(account))
            {
                jsonStr = new { pac = pacPrefix, pageIndex = pageIndex, pageSize = size }.ObjectToJSON();
            }
            else
            {
                jsonStr = new { account = account, pac = pacPrefix, pageIndex = pageIndex, pageSize = size }.ObjectToJSON();
            }
            gpsService.GetGpsTracList(jsonStr);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormTrack_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_Instance != null)
            {
                m_Instance = null;
            }
        }

        /// <summary>
        /// Any click starts again at page 1, since a new scope's paging begins fresh. A node
        /// without a Tag still resets the page but sends no query.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;
            pagerControl1.PageIndex = 1;
            if (node != null && node.Tag != null)
            {
                if (node.Tag is ZenvarelUserInfo)
                {
                    IsAll = false;
                    ZenvarelUserInfo user = node.Tag as ZenvarelUserInfo;
                    tempUser = user;
                    QueryGpsTracList(user.areaCode, user.account);
                }
                else if (node.Tag is NodeInfo)
                {
                    IsAll = true;
                    tempNode = node.Tag as NodeInfo;
                    QueryGpsTracList(tempNode.Code);
                }
                else if (node.Tag is AreaCodeInfo)
                {
                    IsAll = true;
                    AreaCodeInfo area = node.Tag as AreaCodeInfo;
                    tempNode = new NodeInfo() { Code = area.Code, Name = area.Name };
                    QueryGpsTracList(tempNode.Code);
                }
            }
        }

        /// <summary>
        /// Only a row under the cursor with a TrackListInfo tag opens the dialog. If the dialog
        /// returns OK, this form is minimized. The dialog is disposed after it closes either way.
        /// </summary>
        private void listView_Track_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewItem item = this.listView_Track.GetItemAt(e.X, e.Y);
            if (item != null && item.Tag != null)
            {
                TrackListInfo info = item.Tag as TrackListInfo;
                if (info != null)
                {
                    LoadTrackMessageBoxForm form = new LoadTrackMessageBoxForm(m_application, info);
                    form.StartPosition = FormStartPosition.CenterParent;
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        this.WindowState = FormWindowState.Minimized;
                    }
                    form.Dispose();
                }
            }
        }
    }
}
