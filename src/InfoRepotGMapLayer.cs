/*
 * Turns each info report in the layer's data list into a GMap.NET image marker at its latitude and
 * longitude, with a tooltip from GetDescription and the report id as label. The icon is chosen by
 * the report's description text. Icons live as PNG files in IconsFolder: a missing numbered icon
 * is first written out from the embedded resources, with a generic icon as the fallback. Loaded
 * icons are kept in imageDict, so each icon index is read from disk at most once per layer
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZalteVex.Carto;
using System.Drawing;
using ZalteVex.Carto.GMapOverlay;
using GMap.NET;
using GMap.NET.WindowsForms;
using System.IO;
using ZalteVex.Geomtry;
using System.Windows.Forms;
using ZalteVex.Controls.Dialog;

namespace ZalteVex.Zenvarel
{
    public class InfoRepotGMapLayer : UniqueValueGMapLayer<Model.InfoReport>
    {
        private static readonly Image markImage = Properties.Resources.InfoRepot32;

        /// <summary>
        /// Cache of loaded icons keyed by the icon index as a string ("0" or "1"), filled lazily
        /// inside CreateElement.
        /// </summary>
        private Dictionary<string, Image> imageDict = new Dictionary<string, Image>();

        public InfoRepotGMapLayer(List<Model.InfoReport> fireHotList)
            : base(fireHotList)
        { }

        protected override void CreateElement(GMapOverlay overlay)
        {
            foreach (var item in m_dataList)
            {

                // Index 0 is the default, so any description other than the two matched strings
                // also gets icon 0; only "河道报警" selects icon 1.
                int indexImage = 0;

                //不同情况的热点，用不同的图片
                if (item.description == "火灾报警") indexImage = 0;
                else if (item.description == "河道报警") indexImage = 1;
                Image img = null;
                if (imageDict.ContainsKey(indexImage.ToString())) 
                    img = imageDict[indexImage.ToString()];
                else
                {
                    string imgFileName = Path.Combine(IconsFolder, string.Format("WarningInfo{0}.png", indexImage));              
                    // The resource is written only when no file exists, so an icon already on disk
                    // is reused as is even if the embedded resource changes.
                    if (!File.Exists(imgFileName))
                    {
                        Bitmap mark =
                           (Bitmap)Properties.Resources.ResourceManager.GetObject("WarningInfo" + indexImage,
                           Properties.Resources.Culture);
                        if(mark != null)
                            mark.Save(imgFileName);
                    }

                    // Still missing here means the resource lookup returned null; the generic icon
                    // is saved under its own name and used instead.
                    if (!File.Exists(imgFileName))
                    {
                        imgFileName = Path.Combine(IconsFolder, "WarningInfo.png");
                        markImage.Save(imgFileName);
                    }
                    
                    // Image.FromFile keeps the file open for as long as the image lives, so the
                    // cached image is a copy and the file is released at once.
                    using (Image fileImage = Image.FromFile(imgFileName))
                        img = new Bitmap(fileImage);

                    // Stored under the index, so later reports with the same index reuse this
                    // bitmap without touching the disk.
                    imageDict[indexImage.ToString()] = img;
                }

                var marker = new GMapMarkerLabelImage(new PointLatLng(item.latitude, item.longitude), img);

                marker.ToolTipText = GetDescription(item);
                marker.ToolTip.Format.Alignment = StringAlignment.Near;
                marker.Tag = item;
                marker.LabelInfo = item.id.ToString();
                overlay.Markers.Add(marker);

            }
        }

        /// <summary>
        /// Builds one "label:value" line per field, each ended with CRLF. Coordinates are rounded
        /// to 7 decimals, e.g. 104.123456789 becomes 104.1234568.
        /// </summary>
        protected override string GetDescription(Model.InfoReport itemInfo)
        {
            StringBuilder descriptSB = new StringBuilder();
            descriptSB.AppendFormat("上报人:{0}\r\n", itemInfo.realName);
            descriptSB.AppendFormat("上报区县:{0}\r\n", itemInfo.areaName);
            descriptSB.AppendFormat("上报地点:{0}\r\n", itemInfo.address);
            descriptSB.AppendFormat("上报时间:{0}\r\n", itemInfo.reportTime);
            descriptSB.AppendFormat("是否扑救:{0}\r\n", itemInfo.isFight);
            descriptSB.AppendFormat("情况描述:{0}\r\n", itemInfo.description);
            descriptSB.AppendFormat("经度:{0}°\r\n", Math.Round(itemInfo.longitude, 7));
            descriptSB.AppendFormat("纬度:{0}°\r\n", Math.Round(itemInfo.latitude, 7));

            return descriptSB.ToString();

        }
    }
}
