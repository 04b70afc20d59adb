/*
 * Holds one row of a track list for display: names, the date as text, length, an optional duration
 * and an operation label. UrlList and TitleList are separate lists, and nothing here keeps them
 * the same length.
 */
using System;
using System.Collections.Generic;

namespace ZalteVex.Zenvarel.Entity
{
    /// <summary>
    /// 轨迹列表话回显类
    /// </summary>
    public class TrackListInfo
    {
        #region Public Properties

        public string RealName { get; set; }

        public string Avatar { get; set; }

        public string Account { get; set; }

        public string Date { get; set; }

        public double Length { get; set; }

        public TimeSpan? TimeSpan { get; set; }

        public string Operation { get; set; }
        /// <summary>
        /// 轨迹图片url
        /// </summary>
        public List<string> UrlList { get; set; }
        /// <summary>
        /// 轨迹图片标题
        /// </summary>
        public List<string> TitleList { get; set; }
        #endregion Public Properties
    }
}
