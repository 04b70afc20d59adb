/*
 * Plays back the checked tracks by moving each one forward a point per timer tick and redrawing
 * each ranger's marker on the layer for the current map view. Step maps checked row indices
 * straight into m_routes, so the rows and m_routes must stay in the same order. The play list is
 * captured only while m_index is 0, so check changes apply after a stop. Pausing just stops the
 * timer, and Play resumes from the same point. The form listens to static GPSTrackingHelper events
 * and detaches from them when closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZalteVex.Carto;
using ZalteVex.Framework;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Tracking.Layer;
using ZalteVex.Zenvarel.Utility;

namespace ZalteVex.Zenvarel
{
    /// <summary>
    /// 轨迹回放：逐点移动所选轨迹的护林员标记
    /// </summary>
    public partial class GPSTrackingForm : Form
    {
        private IApplication m_application = null;
        private List<TrackInfoItem> m_routes = null;
        private List<ZenvarelUserInfo> m_users = null;
        /// <summary>
        /// 正在回放的轨迹
        /// </summary>
        private List<TrackInfoItem> m_playList = new List<TrackInfoItem>();
        /// <summary>
        /// 当前回放点序号
        /// </summary>
        private int m_index = 0;

        public GPSTrackingForm(IApplication app, List<TrackInfoItem> routes, List<ZenvarelUserInfo> users)
        {
            InitializeComponent();
            m_application = app;
            m_routes = routes;
            m_users = users;
            LoadTrackList();
            // Static events hold these delegates, which keep the form reachable until FormClosing
            // removes them.
            GPSTrackingHelper.OnAddItem += GPSTrackingHelper_OnAddItem;
            GPSTrackingHelper.OnClearItem += GPSTrackingHelper_OnClearItem;
        }

        private void LoadTrackList()
        {
            checkedListBox1.Items.Clear();
            foreach (var item in m_routes) AddTrackItem(item);
        }

        private void AddTrackItem(TrackInfoItem item)
        {
            // Rows are added already checked, so new tracks join the next run unless unchecked.
            checkedListBox1.Items.Add(string.Format("{0}  {1}  {2}", item.TrackInfo.RealName, item.TrackInfo.Title, item.TrackInfo.Date), true);
        }

        /// <summary>
        /// 回放一步：每条轨迹取当前点（已结束的轨迹停在最后一点）刷新标记图层；最长轨迹播完时返回 false
        /// </summary>
        internal bool Step()
        {
            if (m_index == 0)
            {
                // Tracks with no points are dropped, so positions in m_playList need not match
                // list rows.
                m_playList = checkedListBox1.CheckedIndices.Cast<int>().Select(i => m_routes[i])
                    .Where(it => it.TrackRoutes != null && it.TrackRoutes.Count > 0).ToList();
            }
            if (m_playList.Count == 0) return false;
            var data = new List<KeyValuePair<ZenvarelUserInfo, TrackRouteInfo>>();
            foreach (var item in m_playList)
            {
                // When no known user has the track's account, a user made from the track's own
                // account, name and avatar is used.
                var user = m_users.FirstOrDefault(u => u.account == item.TrackInfo.Account)
                    ?? new ZenvarelUserInfo() { account = item.TrackInfo.Account, realName = item.TrackInfo.RealName, avatar = item.TrackInfo.Avatar };
                // Shorter tracks hold their last point: at m_index 5 a 3-point track keeps showing
                // point 2.
                data.Add(new KeyValuePair<ZenvarelUserInfo, TrackRouteInfo>(user, item.TrackRoutes[Math.Min(m_index, item.TrackRoutes.Count - 1)]));
            }
            RefreshMarkerLayer(data);
            m_index++;
            // With tracks of 3 and 5 points, the calls at m_index 0 to 4 each draw, and the fifth
            // returns false after drawing the final points.
            return m_index < m_playList.Max(it => it.TrackRoutes.Count);
        }

        private void RefreshMarkerLayer(List<KeyValuePair<ZenvarelUserInfo, TrackRouteInfo>> data)
        {
            // Views other than these two draw nothing, though playback still advances.
            if (m_application.CurrentViewType == ViewType.二维)
            {
                var layer = KmlLayerHelper.GetLayerByName(m_application, typeof(GpsTrackingMarkerKmlLayer).Name) as GpsTrackingMarkerKmlLayer;
                if (layer == null)
                {
                    layer = new GpsTrackingMarkerKmlLayer(new List<KeyValuePair<ZenvarelUserInfo, TrackRouteInfo>>());
                    layer.Application = m_application;
                }
                layer.Refresh(data, false);
            }
            else if (m_application.CurrentViewType == ViewType.Goole)
            {
                var layer = Carto.GMapOverlay.GMapLayerHelper.GetLayerByName(m_application, typeof(GpsTrackingMarkerGMapLayer).Name) as GpsTrackingMarkerGMapLayer;
                if (layer == null)
                {
                    layer = new GpsTrackingMarkerGMapLayer(new List<KeyValuePair<ZenvarelUserInfo, TrackRouteInfo>>());
                    layer.Application = m_application;
                }
                layer.Refresh(data, false);
            }
        }

        /// <summary>
        /// An m_index of 0 makes the next Step re-read the checked rows and start at the first
        /// point.
        /// </summary>
        private void StopPlay()
        {
            timer1.Stop();
            m_index = 0;
            checkedListBox1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!Step()) StopPlay();
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            // Skipped when resuming after a pause, since the play list is already fixed.
            if (m_index == 0 && checkedListBox1.CheckedIndices.Count == 0)
            {
                MessageBox.Show(this, "请选择要回放的轨迹", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Only StopPlay re-enables the list, so it stays locked while paused.
            checkedListBox1.Enabled = false;
            timer1.Start();
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            StopPlay();
        }

        /// <summary>
        /// 新加载的轨迹加入列表
        /// </summary>
        private void GPSTrackingHelper_OnAddItem(object sender, GPSTrackingEventArgs e)
        {
            AddTrackItem(e.Data);
        }

        /// <summary>
        /// 清除轨迹后停止回放并清空列表
        /// </summary>
        private void GPSTrackingHelper_OnClearItem(object sender, GPSTrackingEventArgs e)
        {
            // Playback is reset before the rows are rebuilt from m_routes, so the next run
            // re-reads the checks.
            StopPlay();
            m_playList.Clear();
            LoadTrackList();
        }

        private void GPSTrackingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Stop();
            GPSTrackingHelper.OnAddItem -= GPSTrackingHelper_OnAddItem;
            GPSTrackingHelper.OnClearItem -= GPSTrackingHelper_OnClearItem;
        }
    }
}
