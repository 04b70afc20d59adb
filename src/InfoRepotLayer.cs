/*
 * Writes each info report into a SharpKml Document as a placemark with a point, a region box with
 * level of detail, its own icon style and an HTML description. The icon file is resolved the same
 * way as in the GMap layer: a numbered PNG in IconsFolder is written from the embedded resources
 * when missing, and a generic icon is the fallback. Nothing is cached in memory, so the file
 * checks repeat for every report. GetDescription HTML-encodes every text field through HtmlText
 * and may add a picture for the first media URL.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using ZalteVex.Carto;
using SharpKml.Dom;
using ZalteVex.Geomtry;
using SharpKml.Base;
using SharpKml.Dom.GX;
using System.IO;
using System.Net;
using ZalteVex.Utility.DownLoads;
using ZalteVex.Controls.Dialog;

namespace ZalteVex.Zenvarel
{
    public class InfoRepotLayer : UniqueValueKmlLayer<Model.InfoReport>
    {
        private static readonly Image markImage = Properties.Resources.InfoRepot32;

        public InfoRepotLayer(List<Model.InfoReport> fireHotList)
            : base(fireHotList)
        {
        }

        protected override void CreateKmlElement(Document doc)
        {
            double scale = m_application.MapControl.GetMapScale();

            foreach (var item in m_dataList)
            {
                Placemark placemark = new Placemark();
                placemark.Name = item.id.ToString();
                placemark.Description = new SharpKml.Dom.Description { Text = GetDescription(item) };
                // The region is a 12-degree square centred on the report, reaching 6 degrees each
                // way. A point at latitude 30 spans 24 to 36.
                placemark.Region = new SharpKml.Dom.Region()
                        {
                            LatLonAltBox = new LatLonAltBox
                            {
                                North = item.latitude + 6,
                                South = item.latitude - 6,
                                West = item.longitude - 6,
                                East = item.longitude + 6
                            }
                        };
                // Per KML level of detail, the region must cover at least 1024 screen pixels
                // before the placemark is drawn. A maximum of -1 sets no upper limit, so it stays
                // visible however far the map is zoomed in.
                placemark.Region.LevelOfDetail = new Lod()
                {
                    MinimumPixels = 1024,
                    MaximumPixels =-1
                   
                };

                placemark.Geometry = new SharpKml.Dom.Point
                {
                    Coordinate = new SharpKml.Base.Vector(item.latitude, item.longitude)
                };
                 // Same choice as the GMap layer: "河道报警" gives icon 1, and every other description
                 // gives icon 0.
                 int indexImage = 0;

                //不同情况的热点，用不同的图片
                if (item.description == "火灾报警") indexImage = 0;
                else if (item.description == "河道报警") indexImage = 1;
                string iconFile = Path.Combine(IconsFolder, string.Format("WarningInfo{0}.png", indexImage));
                // Only a missing file is written from resources; an existing file is kept.
                if (!File.Exists(iconFile))
                {
                    Bitmap mark =
                        (Bitmap)Properties.Resources.ResourceManager.GetObject("WarningInfo" + indexImage,
                        Properties.Resources.Culture);
                    if (mark != null)
                        mark.Save(iconFile);
                }
                // Reached when the resource lookup returned null; the generic icon is then saved
                // and used.
                if (!File.Exists(iconFile))
                {
                    iconFile = Path.Combine(IconsFolder, "WarningInfo.png");
                    markImage.Save(iconFile);
                }

                // Each report gets its own style id, e.g. id 42 gives "42_Style", which the
                // placemark references as the relative URL "#42_Style".
                string iconStyleID = item.id + "_Style";
                KmlStyleHelper.AddIconStyle(doc, new Uri(iconFile), iconStyleID, 1);
                placemark.StyleUrl = new Uri("#" + iconStyleID, UriKind.Relative);

                doc.AddFeature(placemark);

            }
        }


        /// <summary>
        /// Emits one h3 element per field, with text values HTML-encoded. Coordinates are rounded
        /// to 7 decimals and are not encoded, since they are numbers.
        /// </summary>
        protected override string GetDescription(Model.InfoReport itemInfo)
        {
            StringBuilder descriptSB = new StringBuilder();
            descriptSB.AppendFormat("<h3>上报人:{0}</h3>", HtmlText(itemInfo.realName));
            descriptSB.AppendFormat("<h3>上报区县:{0}</h3>", HtmlText(itemInfo.areaName));
            descriptSB.AppendFormat("<h3>上报地点:{0}</h3>", HtmlText(itemInfo.address));
            descriptSB.AppendFormat("<h3>上报时间:{0}</h3>", HtmlText(itemInfo.reportTime));
            descriptSB.AppendFormat("<h3>是否扑救:{0}</h3>", HtmlText(itemInfo.isFight));
            descriptSB.AppendFormat("<h3>情况描述:{0}</h3>", HtmlText(itemInfo.description));
            descriptSB.AppendFormat("<h3>经度:{0}°</h3>", Math.Round(itemInfo.longitude, 7));
            descriptSB.AppendFormat("<h3>纬度:{0}°</h3>", Math.Round(itemInfo.latitude, 7));

            //图片、视频地址
            if (!string.IsNullOrEmpty(itemInfo.mediaUrl))
            {
                // Splitting on ';' with empty entries dropped means "a.jpg;;b.mp4" yields two
                // URLs, and only the first one, "a.jpg", is shown.
                string[] arrUrl = itemInfo.mediaUrl.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                if (arrUrl != null && arrUrl.Length > 0)
                {
                    string url = arrUrl[0];
                    // Lower-casing lets ".JPG" match the image list. An extension in neither list
                    // adds no picture.
                    string ext = Path.GetExtension(url).ToLower();
                    if (ext == ".jpg" || ext == ".png" || ext == ".jpeg" || ext == ".gif" || ext == ".tif" || ext == ".bmp")
                    {
                        descriptSB.AppendFormat("<img src=\"{0}\" width=\"300px\"></img>", HtmlText(url));
                    }
                    else if (ext == ".mp4" || ext == ".avi" || ext == ".mov" || ext == ".kmv" || ext == ".mpeg" || ext == ".mpg" || ext == ".flv")
                    {
                        // The thumbnail sits beside the video with a "thumb_" prefix and a .jpg
                        // extension, e.g. "media/clip.mp4" gives "media/" plus "thumb_clip.jpg".
                        string filename = Path.GetFileNameWithoutExtension(url);
                        string videoname = Path.GetFileName(url);
                        string folderUrl = url.Replace(videoname, "");
                        string thumbnail = folderUrl + "thumb_" + filename + ".jpg";
                        descriptSB.AppendFormat("<img src=\"{0}\" width=\"300px\"></img>", HtmlText(thumbnail));
                    }

                }
            }

            return descriptSB.ToString();

        }

        /// <summary>
        /// Convert.ToString turns null into an empty string and formats numbers, so any field can
        /// be passed in before HTML encoding.
        /// </summary>
        private static string HtmlText(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }
    }
}
