/*
 * Prepares avatar images. GetAvatarPath downloads an avatar once into a folder as name_1.ext and
 * derives a grayscale name_2.ext from it, reusing both files on later calls. CreateImage scales an
 * image into a fixed box, and GetRoundedImage clips its corners to transparency; each returns a
 * new Bitmap the caller must dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Net;

namespace ZalteVex.Zenvarel.Utility
{
    /// <summary>
    /// 护林员头像：在线/离线图片、缩放、圆形裁剪
    /// </summary>
    public static class AvatarImageHelper
    {
        /// <summary>
        /// 头像只下载一次，存为 avatarDir 下的 名称_1.扩展名（在线），并生成灰色的 名称_2.扩展名（离线）；
        /// 返回 _1 文件的完整路径（已规范分隔符，可直接 Image.FromFile），失败返回 ""
        /// </summary>
        public static string GetAvatarPath(string avatarDir, string avatarName)
        {
            avatarDir = Path.GetFullPath(avatarDir);
            // avatarName is both the download address and the source of the file names: a URL
            // ending in "a.png" gives a_1.png and a_2.png.
            var name = Path.GetFileNameWithoutExtension(avatarName);
            var ext = Path.GetExtension(avatarName);
            var onLinePath = Path.Combine(avatarDir, name + "_1" + ext);
            var offLinePath = Path.Combine(avatarDir, name + "_2" + ext);
            try
            {
                // An existing _1 file is never downloaded again, even if the image at that address
                // changes.
                if (!File.Exists(onLinePath))
                {
                    using (var client = new WebClient { Proxy = null })
                        File.WriteAllBytes(onLinePath, client.DownloadData(avatarName));
                }
                if (!File.Exists(offLinePath))
                {
                    // Reading through a memory copy keeps the _1 file unlocked.
                    using (var ms = new MemoryStream(File.ReadAllBytes(onLinePath)))
                    using (var img = Image.FromStream(ms))
                    using (var gray = CreateGrayImage(img))
                    using (var outMs = new MemoryStream())
                    {
                        // JPEG stays JPEG; every other format is saved as PNG while the file keeps
                        // its original extension.
                        gray.Save(outMs, img.RawFormat.Equals(ImageFormat.Jpeg) ? ImageFormat.Jpeg : ImageFormat.Png);
                        File.WriteAllBytes(offLinePath, outMs.ToArray());
                    }
                }
                return onLinePath;
            }
            catch (Exception)
            {
                // Any download, file or image error returns "" rather than throwing.
                return "";
            }
        }

        /// <summary>
        /// 灰度图
        /// </summary>
        private static Bitmap CreateGrayImage(Image src)
        {
            var bmp = new Bitmap(src.Width, src.Height);
            // Each output channel is 0.299 R + 0.587 G + 0.114 B with alpha unchanged, so pure red
            // (255, 0, 0) becomes gray 76.
            var matrix = new ColorMatrix(new float[][]
            {
                new float[] { 0.299f, 0.299f, 0.299f, 0, 0 },
                new float[] { 0.587f, 0.587f, 0.587f, 0, 0 },
                new float[] { 0.114f, 0.114f, 0.114f, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 }
            });
            using (var attr = new ImageAttributes())
            using (var g = Graphics.FromImage(bmp))
            {
                attr.SetColorMatrix(matrix);
                g.DrawImage(src, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, src.Width, src.Height, GraphicsUnit.Pixel, attr);
            }
            return bmp;
        }

        /// <summary>
        /// 缩放图片到 width x height；quality 为 100 时用高质量插值；keepRatio 为 true 时保持比例居中
        /// </summary>
        public static Image CreateImage(Image src, int width, int height, int quality, bool keepRatio)
        {
            var bmp = new Bitmap(width, height);
            var rect = new Rectangle(0, 0, width, height);
            if (keepRatio)
            {
                // The smaller ratio keeps the whole image inside: a 200×100 source in a 64×64 box
                // gives scale 0.32, a 64×32 image placed at y 16.
                double scale = Math.Min((double)width / src.Width, (double)height / src.Height);
                int w = (int)(src.Width * scale), h = (int)(src.Height * scale);
                rect = new Rectangle((width - w) / 2, (height - h) / 2, w, h);
            }
            using (var g = Graphics.FromImage(bmp))
            {
                // Quality 100 or more picks high quality; any lower value uses the defaults.
                g.InterpolationMode = quality >= 100 ? InterpolationMode.HighQualityBicubic : InterpolationMode.Default;
                g.SmoothingMode = quality >= 100 ? SmoothingMode.HighQuality : SmoothingMode.Default;
                g.Clear(Color.Transparent);
                g.DrawImage(src, rect);
            }
            return bmp;
        }

        /// <summary>
        /// 圆角图片（radius 为宽高一半时为圆形），角外透明
        /// </summary>
        public static Image GetRoundedImage(Image img, int radius)
        {
            var bmp = new Bitmap(img.Width, img.Height);
            // Corner diameter is twice radius, capped by the shorter side and at least 1: radius
            // 50 on a 64×80 image gives d 64, rounding both short edges into semicircles.
            int d = Math.Max(1, Math.Min(radius * 2, Math.Min(img.Width, img.Height)));
            using (var path = new GraphicsPath())
            using (var g = Graphics.FromImage(bmp))
            using (var brush = new TextureBrush(img))
            {
                path.AddArc(0, 0, d, d, 180, 90);
                path.AddArc(img.Width - d, 0, d, d, 270, 90);
                path.AddArc(img.Width - d, img.Height - d, d, d, 0, 90);
                path.AddArc(0, img.Height - d, d, d, 90, 90);
                path.CloseFigure();
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.Transparent);
                g.FillPath(brush, path);
            }
            return bmp;
        }
    }
}
