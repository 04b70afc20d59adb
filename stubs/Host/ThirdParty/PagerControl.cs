// Stand-in for the pager control (ForestRanger.Controls.PagerControl): only the members FormTrack uses.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ForestRanger.Controls
{
    /// <summary>上一页/下一页 links; PageIndex starts at 1.</summary>
    public class PagerControl : UserControl
    {
        private int m_pageIndex = 1;
        private readonly Label m_pageLabel;

        public PagerControl()
        {
            PreLabel = new Label { Text = "上一页", AutoSize = true, Cursor = Cursors.Hand, Location = new Point(8, 8) };
            m_pageLabel = new Label { AutoSize = true, Location = new Point(80, 8) };
            NextLabel = new Label { Text = "下一页", AutoSize = true, Cursor = Cursors.Hand, Location = new Point(160, 8) };
            PreLabel.Click += (s, e) => { if (PreLabel.Enabled && PageIndex > 1) { PageIndex--; OnPageChanged?.Invoke(this, EventArgs.Empty); } };
            NextLabel.Click += (s, e) => { if (NextLabel.Enabled) { PageIndex++; OnPageChanged?.Invoke(this, EventArgs.Empty); } };
            Controls.AddRange(new Control[] { PreLabel, m_pageLabel, NextLabel });
            PageSize = 50;
            PageIndex = 1;
        }

        public event EventHandler OnPageChanged;
        public Label PreLabel { get; private set; }
        public Label NextLabel { get; private set; }
        public int PageSize { get; set; }
        public int PageIndex
        {
            get { return m_pageIndex; }
            set { m_pageIndex = Math.Max(1, value); m_pageLabel.Text = string.Format("第 {0} 页", m_pageIndex); }
        }
    }
}
