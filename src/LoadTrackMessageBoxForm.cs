/*
 * Shows the track files listed in one TrackListInfo, lets the user pick some, then downloads,
 * parses and draws them on whichever map view is active. On load, each URL becomes a list row
 * whose Tag is a SimpleTrackInfo built from the shared account, date, name and avatar plus the
 * title and URL at that index. OK (for all selected rows) and a double-click (for one row) follow
 * the same path: download each URL, convert the text to routes, collect them in a dictionary keyed
 * by SimpleTrackInfo, pass that to LoadTrackLayer, then to GPSTrackingHelper.AddItem.
 * LoadTrackLayer runs on the application form's thread and either replaces or extends a track line
 * layer and a track point layer, depending on the clear checkbox.
 */
using ZalteVex.Framework;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Tracking.Layer;
using ZalteVex.Zenvarel.Utility;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZalteVex.Zenvarel
{
    public class LoadTrackMessageBoxForm : System.Windows.Forms.Form
    {
        ListView listView1;
        ColumnHeader columnHeader1;
        ColumnHeader columnHeader2;
        ColumnHeader columnHeader3;
        CheckBox checkBox_IsClear;
        Button btnOk;
        Button btnCancel;

        /// <summary>
        /// Source of the rows. When it is null the list stays empty and OK can never be enabled.
        /// </summary>
        private TrackListInfo m_track = null;
        private IApplication m_application = null;
        /// <summary>
        /// Created on first use and shared by both view branches of LoadTrackLayer. The point layer
        /// itself is requested from it again on every load rather than cached.
        /// </summary>
        private ZenvarelTrackPointHelper pTrackPointLayerHelper = null;
        /// <summary>
        /// Line layers are cached per view type once obtained, so later loads from the same dialog
        /// reuse the same instance instead of asking the helper again.
        /// </summary>
        private ZenvarelTrackKmlLayer pFeatureLayer = null;
        private ZenvarelTrackGMapLayer pFeatureLayerGMap = null;

        public LoadTrackMessageBoxForm(IApplication application, TrackListInfo track)
        {
            InitializeComponent();
            this.m_application = application;
            this.m_track = track;
        }

        /// <summary>
        /// Keeps OK enabled only while at least one row is selected.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView.SelectedListViewItemCollection items = listView1.SelectedItems;
            if (items.Count > 0)
            {
                btnOk.Enabled = true;
            }
            else
                btnOk.Enabled = false;
        }

        /// <summary>
        /// The loop runs over UrlList and reads TitleList at the same index, so TitleList must have
        /// at least as many entries as UrlList or indexing fails.
        /// </summary>
        private void LoadTrackMessageBoxForm_Load(object sender, EventArgs e)
        {
            btnOk.Enabled = false;
            if (m_track == null) return;
            for (int i = 0; i < m_track.UrlList.Count; i++)
            {
                SimpleTrackInfo simpleTrackInfo = new SimpleTrackInfo();
                simpleTrackInfo.Account = m_track.Account;
                simpleTrackInfo.Date = m_track.Date;
                simpleTrackInfo.RealName = m_track.RealName;
                simpleTrackInfo.Title = m_track.TitleList[i];
                simpleTrackInfo.Url = m_track.UrlList[i];
                simpleTrackInfo.Avatar = m_track.Avatar;
                // The item's own text stays empty and sits in the zero-width first column, so the
                // two added subitems fill the title and URL columns.
                System.Windows.Forms.ListViewItem listviewitem = new ListViewItem();
                listviewitem.SubItems.Add(simpleTrackInfo.Title);
                listviewitem.SubItems.Add(simpleTrackInfo.Url);
                // The Tag is the only link from a row back to its track data; both load paths read
                // it here.
                listviewitem.Tag = simpleTrackInfo;
                listView1.Items.Add(listviewitem);
            }
        }

        /// <summary>
        /// Rows whose download yields an empty string or whose parse yields null are skipped
        /// without a message. For example, three selected rows with one empty download give a
        /// dictionary of two tracks.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView.SelectedListViewItemCollection items = listView1.SelectedItems;
            if (items.Count > 0)
            {
                // Each row built its own SimpleTrackInfo in Load, so every selected row is a
                // distinct key and Add does not collide.
                System.Collections.Generic.Dictionary<SimpleTrackInfo, System.Collections.Generic.List<TrackRouteInfo>> routesDict = new System.Collections.Generic.Dictionary<SimpleTrackInfo, System.Collections.Generic.List<TrackRouteInfo>>();
                for (int i = 0; i < items.Count; i++)
                {
                    SimpleTrackInfo simpleTrackInfo = items[i].Tag as SimpleTrackInfo;
                    if (simpleTrackInfo == null) continue;
                    string content = "";
                    DownloadHelper.DownloadFile(simpleTrackInfo.Url, out content);
                    if (content == "") continue;
                    System.Collections.Generic.List<TrackRouteInfo> routeInfos = GpsTrackerNMEA.CheckConvertGpx(content);
                    if (routeInfos == null) continue;
                    routesDict.Add(simpleTrackInfo, routeInfos);
                }
                // Returning here leaves the dialog open with nothing drawn when every selected row
                // was skipped.
                if (routesDict == null || routesDict.Count == 0)
                    return;
                // Drawing comes first because, with the clear box checked, LoadTrackLayer calls
                // GPSTrackingHelper.Clear; AddItem afterwards then leaves only the new tracks
                // recorded.
                LoadTrackLayer(routesDict);
                GPSTrackingHelper.AddItem(routesDict);
                // Setting DialogResult closes the dialog when it is shown modally.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, "请选择相应的轨迹", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Closing a modal form without setting DialogResult reports Cancel to the caller.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only the Map and MapGMap views are handled; any other view type draws nothing and does
        /// not call GPSTrackingHelper.Clear. Invoke runs the delegate synchronously on the thread
        /// that owns the application form. With the box checked, Refresh(list, true) is given the
        /// new tracks; otherwise each pair is added and Refresh() is called. IsZoomToLayer is set
        /// only for two or more tracks; one track instead zooms the map control to that track's
        /// envelope.
        /// </summary>
        private void LoadTrackLayer(System.Collections.Generic.Dictionary<SimpleTrackInfo, System.Collections.Generic.List<TrackRouteInfo>> routesDict)
        {
            if (this.m_application.CurrentViewType == ViewType.Map)
            {
                this.m_application.Form.Invoke(new MethodInvoker(delegate ()
                {
                    if (pFeatureLayer == null)
                    {
                        ZenvarelTrackLayerHelper trackLayerHelper = new ZenvarelTrackLayerHelper(this.m_application);
                        pFeatureLayer = trackLayerHelper.CreateTrackFeatureLayer();
                    }
                    // If the helper returns no layer, an empty one built from an empty list is
                    // used so the calls below still have a target.
                    if (pFeatureLayer == null)
                    {
                        pFeatureLayer = new ZenvarelTrackKmlLayer(new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Entity.SimpleTrackInfo, System.Collections.Generic.List<Entity.TrackRouteInfo>>>());
                    }
                    if (checkBox_IsClear.Checked)
                    {
                        GPSTrackingHelper.Clear();
                        pFeatureLayer.Refresh(routesDict.ToList(), true);

                    }
                    else
                    {
                        foreach (var item in routesDict)
                        {
                            pFeatureLayer.Add(item);
                        }
                        // Example: three tracks set this to true; one track sets it to false and
                        // the envelope zoom below handles it.
                        pFeatureLayer.IsZoomToLayer = routesDict.Count > 1;
                        pFeatureLayer.Refresh();
                        // With exactly one entry the loop body runs once, zooming to that track's
                        // routes.
                        if (routesDict.Count == 1)
                        {
                            foreach (var item in routesDict)
                            {
                                Geomtry.Envelope envelope = EnvelopeHelper.GetEnvelope(item.Value);
                                this.m_application.MapControl.ZoomToExtent(envelope);
                            }
                        }
                    }
                    if (pTrackPointLayerHelper == null) pTrackPointLayerHelper = new ZenvarelTrackPointHelper(this.m_application);
                    ZenvarelTrackPointKmlLayer ptLayer = pTrackPointLayerHelper.CreateTrackFeatureLayer();
                    if (ptLayer == null)
                    {
                        ptLayer = new ZenvarelTrackPointKmlLayer(new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Entity.SimpleTrackInfo, System.Collections.Generic.List<Entity.TrackRouteInfo>>>());
                    }
                    // The point layer follows the same checkbox, but it has no envelope zoom and
                    // no GPSTrackingHelper.Clear of its own.
                    if (checkBox_IsClear.Checked)
                    {
                        ptLayer.Refresh(routesDict.ToList(), true);
                    }
                    else
                    {
                        foreach (var item in routesDict)
                        {
                            ptLayer.Add(item);
                        }
                        ptLayer.IsZoomToLayer = routesDict.Count > 1;
                        ptLayer.Refresh();
                    }

                }));
            }
            else if (this.m_application.CurrentViewType == ViewType.MapGMap)
            {
                // Mirrors the Map branch using the GMap layer types and GMapControl, with its own
                // cached line layer.
                this.m_application.Form.Invoke(new MethodInvoker(delegate ()
                {
                    if (pFeatureLayerGMap == null)
                    {
                        ZenvarelTrackLayerHelper trackLayerHelper = new ZenvarelTrackLayerHelper(this.m_application);
                        pFeatureLayerGMap = trackLayerHelper.CreateTrackGMapFeatureLayer();
                    }
                    if (pFeatureLayerGMap == null)
                    {
                        pFeatureLayerGMap = new ZenvarelTrackGMapLayer(new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Entity.SimpleTrackInfo, System.Collections.Generic.List<Entity.TrackRouteInfo>>>());
                    }
                    if (checkBox_IsClear.Checked)
                    {
                        GPSTrackingHelper.Clear();
                        pFeatureLayerGMap.Refresh(routesDict.ToList(), true);

                    }
                    else
                    {
                        foreach (var item in routesDict)
                        {
                            pFeatureLayerGMap.Add(item);
                        }
                        pFeatureLayerGMap.IsZoomToLayer = routesDict.Count > 1;
                        pFeatureLayerGMap.Refresh();
                        if (routesDict.Count == 1)
                        {
                            foreach (var item in routesDict)
                            {
                                Geomtry.Envelope envelope = EnvelopeHelper.GetEnvelope(item.Value);
                                this.m_application.GMapControl.ZoomToExtent(envelope);
                            }
                        }
                    }
                    if (pTrackPointLayerHelper == null) pTrackPointLayerHelper = new ZenvarelTrackPointHelper(this.m_application);
                    // A fresh GMap point layer is requested from the shared helper on each load;
                    // only an empty fallback is built when it returns null.
                    ZenvarelTrackPointGMapLayer ptLayer = pTrackPointLayerHelper.CreateTrackGMapFeatureLayer();
                    if (ptLayer == null)
                    {
                        ptLayer = new ZenvarelTrackPointGMapLayer(new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Entity.SimpleTrackInfo, System.Collections.Generic.List<Entity.TrackRouteInfo>>>());
                    }
                    if (checkBox_IsClear.Checked)
                    {
                        ptLayer.Refresh(routesDict.ToList(), true);
                    }
                    else
                    {
                        foreach (var item in routesDict)
                        {
                            ptLayer.Add(item);
                        }
                        ptLayer.IsZoomToLayer = routesDict.Count > 1;
                        ptLayer.Refresh();
                    }
                }));
            }
        }

        /// <summary>
        /// Loads only the row under the cursor. It returns silently on a missing Tag, an empty
        /// download or a failed parse. It does not set DialogResult, so the dialog stays open for
        /// further loads that reuse the cached layers.
        /// </summary>
        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewItem item = this.listView1.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                System.Collections.Generic.Dictionary<SimpleTrackInfo, System.Collections.Generic.List<TrackRouteInfo>> routesDict = new System.Collections.Generic.Dictionary<SimpleTrackInfo, System.Collections.Generic.List<TrackRouteInfo>>();
                SimpleTrackInfo simpleTrackInfo = item.Tag as SimpleTrackInfo;
                if (simpleTrackInfo == null) return;
                string content = "";
                DownloadHelper.DownloadFile(simpleTrackInfo.Url, out content);
                if (content == "") return;
                System.Collections.Generic.List<TrackRouteInfo> routeInfos = GpsTrackerNMEA.CheckConvertGpx(content);
                if (routeInfos == null) return;
                routesDict.Add(simpleTrackInfo, routeInfos);
                // At this point the dictionary always holds exactly one track, so LoadTrackLayer
                // takes its single-track zoom path.
                if (routesDict == null || routesDict.Count == 0)
                    return;
                LoadTrackLayer(routesDict);
                GPSTrackingHelper.AddItem(routesDict);

            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System
            .ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Column one has zero width to hide the empty item text. Selection changes drive the OK
        /// button state, and the Load handler wired at the end fills the list.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.checkBox_IsClear = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(278, 127);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 0;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "轨迹标题";
            this.columnHeader2.Width = 88;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "轨迹 (gps)文件地址";
            this.columnHeader3.Width = 185;
            // 
            // checkBox_IsClear
            // 
            this.checkBox_IsClear.AutoSize = true;
            this.checkBox_IsClear.Location = new System.Drawing.Point(12, 135);
            this.checkBox_IsClear.Name = "checkBox_IsClear";
            this.checkBox_IsClear.Size = new System.Drawing.Size(123, 21);
            this.checkBox_IsClear.TabIndex = 1;
            this.checkBox_IsClear.Text = "是否清除其他轨迹";
            this.checkBox_IsClear.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(84, 169);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定(&O)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(180, 169);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "关闭(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // LoadTrackMessageBoxForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(278, 207);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.checkBox_IsClear);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadTrackMessageBoxForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "轨迹查询对话框";
            this.Load += new System.EventHandler(this.LoadTrackMessageBoxForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

    }
}
