/*
 * Keeps one process-wide list of loaded tracks and tells listeners when it changes. AddItem admits
 * a track only if no stored track has the same Key, which is built from the account and date of
 * its SimpleTrackInfo, and raises OnAddItem only for tracks that are actually added. Clear empties
 * the list and raises OnClearItem with a null Data. The dictionary overload wraps each entry in a
 * TrackInfoItem and sends it through the single-item path, so the same duplicate rule applies.
 * Every member is static, so all callers share the list and the events.
 */
using ZalteVex.Zenvarel.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalteVex.Zenvarel.Utility
{
    /// <summary>
    /// GPS轨迹的追踪管理
    ///负责绘制轨迹图层
    ///管理可绘制的轨迹列表
    /// </summary>
    public class GPSTrackingHelper
    {
        /// <summary>
        /// 绘制添加的轨迹
        /// </summary>
        public static event EventHandler<GPSTrackingEventArgs> OnAddItem;
        /// <summary>
        /// 清空已加载轨迹
        /// </summary>
        public static event EventHandler<GPSTrackingEventArgs> OnClearItem;
        /// <summary>
        /// 存储加载的轨迹描述
        /// </summary>
        static List<TrackInfoItem> m_TrackRouteList = new List<TrackInfoItem>();
        /// <summary>
        /// 获得当前的轨迹列表
        /// </summary>
        /// <returns></returns>
        public static List<TrackInfoItem> GetTrackRouteList()
        {
            // The live list itself is returned, so a caller that adds or removes entries directly
            // bypasses the duplicate check, and no event is raised.
            return m_TrackRouteList;
        }
        /// <summary>
        /// 添加新轨迹
        /// </summary>
        /// <param name="item"></param>
        public static void AddItem(TrackInfoItem item)
        {
            if (item == null)
            {
                return;
            }
            // Duplicates are matched by Key. For example, two items for account "a" with the same
            // Date both give "a_" followed by that date, so the second is dropped without notice.
            // Items whose TrackInfo is null all share the empty key, so only the first of them is
            // kept.
            var item1 = m_TrackRouteList.Where(it => it.Key == item.Key).FirstOrDefault();
            if (item1 == null)
            {

                m_TrackRouteList.Add(item);

                if (OnAddItem != null)
                {
                    // The sender is the helper's Type rather than an instance, because the class
                    // has only static members.
                    OnAddItem(typeof(GPSTrackingHelper),
                        new GPSTrackingEventArgs(item));
                }
            }


        }
        /// <summary>
        /// 添加新轨迹
        /// </summary>
        /// <param name="allTrackRouteDict"></param>
        public static void AddItem(Dictionary<SimpleTrackInfo, List<TrackRouteInfo>> allTrackRouteDict)
        {
            if (allTrackRouteDict != null)
            {
                foreach (var kv in allTrackRouteDict)
                    AddItem(new TrackInfoItem() { TrackInfo = kv.Key, TrackRoutes = kv.Value });
            }
        }
        /// <summary>
        /// 清空已加载轨迹
        /// </summary>
        public static void Clear()
        {
            m_TrackRouteList.Clear();

            if (OnClearItem != null)
            {
                // Handlers receive a null Data here, so they must not assume Data is set.
                OnClearItem(typeof(GPSTrackingHelper),
                    new GPSTrackingEventArgs(null));
            }

        }
    }
    /// <summary>
    /// 处理轨迹绘制消息的参数
    /// </summary>
    public class GPSTrackingEventArgs : EventArgs
    {
        TrackInfoItem _Data;
        public TrackInfoItem Data
        {
            get { return _Data; }
            // The setter is protected, so outside code can set Data only through the constructor.
            protected set { _Data = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        public GPSTrackingEventArgs(TrackInfoItem data)
        {
            this.Data = data;
        }
    }
    /// <summary>
    /// 轨迹描述
    /// </summary>
    public class TrackInfoItem
    {
        //track info
        SimpleTrackInfo _TrackInfo;
        List<TrackRouteInfo> _TrackRoutes;
        /// <summary>
        /// 轨迹信息
        /// </summary>
        public SimpleTrackInfo TrackInfo
        {
            get { return _TrackInfo; }
            set { _TrackInfo = value; }
        }
        /// <summary>
        /// 轨迹内容
        /// </summary>
        public List<TrackRouteInfo> TrackRoutes
        {
            get { return _TrackRoutes; }
            set { _TrackRoutes = value; }
        }
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string Key
        {
            get
            {
                if (TrackInfo != null)
                {
                    return string.Format("{0}_{1}", TrackInfo.Account, TrackInfo.Date);
                }
                return "";
            }
        }
    }

}
