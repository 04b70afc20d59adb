/*
 * Writes a PDF in sequence with iTextSharp: Open binds a PdfWriter to the stream, content is added
 * in call order, and Close ends the document. SetBaseFont must run before SetFont and any text
 * call, since every font is built from m_BaseFont. Text goes through a FontSelector so characters
 * the embedded font lacks fall back to Helvetica.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.IO;

namespace ZalteVex.Zenvarel
{
    /// <summary>
    /// PDF写入(iTextSharp):Open 后依次添加标题、段落、图片、分页,最后 Close
    /// </summary>
    public class PDFOperation
    {
        private Document m_Document;
        private BaseFont m_BaseFont;
        private Font m_Font;

        /// <summary>
        /// A4 is about 595 points wide, so these side margins leave about 535 points for content.
        /// </summary>
        public PDFOperation()
        {
            // A4,左右边距30,使528宽的图片能放下
            m_Document = new Document(PageSize.A4, 30, 30, 36, 36);
        }

        /// <summary>
        /// 打开文档,写入到流
        /// </summary>
        public void Open(Stream stream)
        {
            PdfWriter.GetInstance(m_Document, stream);
            m_Document.Open();
        }

        /// <summary>
        /// 设置基础字体(TrueType文件,嵌入)
        /// </summary>
        public void SetBaseFont(string path)
        {
            m_BaseFont = BaseFont.CreateFont(path, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
        }

        /// <summary>
        /// 设置正文字体大小
        /// </summary>
        public void SetFont(float size)
        {
            m_Font = new Font(m_BaseFont, size);
        }

        /// <summary>
        /// 居中标题
        /// </summary>
        public void AddTitle(string text, float size)
        {
            Paragraph p = new Paragraph(Text(text, new Font(m_BaseFont, size, Font.BOLD)));
            p.Alignment = Element.ALIGN_CENTER;
            // Space after the title equals its size, e.g. 16 points below a 16-point title.
            p.SpacingAfter = size;
            m_Document.Add(p);
        }

        /// <summary>
        /// 段落
        /// </summary>
        public void AddParagraph(string text, float size)
        {
            // A size of 0 or less uses the SetFont body font, which is null until SetFont runs.
            m_Document.Add(new Paragraph(Text(text, size > 0 ? new Font(m_BaseFont, size) : m_Font)));
        }

        /// <summary>
        /// 基础字体缺少的字符(如仅含汉字的字体中的数字、字母)用内置 Helvetica 显示
        /// </summary>
        private static Phrase Text(string text, Font font)
        {
            FontSelector selector = new FontSelector();
            selector.AddFont(font);
            // FontSelector tries fonts in the order added, so Helvetica only takes characters the
            // base font cannot show.
            selector.AddFont(new Font(Font.HELVETICA, font.Size, font.Style));
            return selector.Process(text);
        }

        /// <summary>
        /// 图片:本地文件或URL,align 为 Element.ALIGN_*(1 居中),按 w×h 缩放
        /// </summary>
        public void AddImage(string pathOrUrl, int align, float w, float h)
        {
            // A path that is not an existing file is parsed as a URI, which throws when it is not
            // a valid one.
            Image image = File.Exists(pathOrUrl) ? Image.GetInstance(pathOrUrl) : Image.GetInstance(new Uri(pathOrUrl));
            image.Alignment = align;
            image.ScaleAbsolute(w, h);
            m_Document.Add(image);
        }

        /// <summary>
        /// 新页
        /// </summary>
        public void NewPage()
        {
            m_Document.NewPage();
        }

        /// <summary>
        /// 关闭文档(同时关闭流)
        /// </summary>
        public void Close()
        {
            m_Document.Close();
        }
    }
}
