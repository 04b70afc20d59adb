/*
 * Fetches a URL with WebClient, either as UTF-8 text or as a Bitmap. Any exception becomes a false
 * return, leaving an empty string or a null image in the out parameter instead of throwing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;

namespace ZalteVex.Zenvarel.Utility
{
    /// <summary>
    /// 下载文件/图片
    /// </summary>
    public static class DownloadHelper
    {
        /// <summary>
        /// 下载文本文件，失败时 content 为 ""
        /// </summary>
        public static bool DownloadFile(string url, out string content)
        {
            content = "";
            try
            {
                // Proxy = null makes WebClient connect directly without looking up a proxy.
                using (var client = new WebClient { Proxy = null, Encoding = Encoding.UTF8 })
                    content = client.DownloadString(url);
                return true;
            }
            catch (Exception)
            {
                content = "";
                return false;
            }
        }

        /// <summary>
        /// 下载图片，失败时 image 为 null
        /// </summary>
        public static bool DownLoadImage(string url, out Bitmap image)
        {
            image = null;
            try
            {
                byte[] data;
                using (var client = new WebClient { Proxy = null })
                    data = client.DownloadData(url);
                // The decoded image is copied into a new Bitmap, because an Image from FromStream
                // depends on its stream, and both the stream and the source Image are disposed
                // when these using blocks end.
                using (var ms = new MemoryStream(data))
                using (var img = Image.FromStream(ms))
                    image = new Bitmap(img);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
