// Stand-in for the host platform's command/tool base classes and native helpers (ZalteVex.ADF.BaseClasses, ZalteVex.SystemUI): only the members the plug-in calls.
using System.Drawing;
using System.Windows.Forms;
using ZalteVex.Framework;

namespace ZalteVex.ADF.BaseClasses
{
    /// <summary>A toolbar command created by the host; the host shows Caption/Bitmap and calls OnClick.</summary>
    public abstract class BaseCommand
    {
        protected string m_category;
        protected string m_caption;
        protected string m_message;
        protected string m_toolTip;
        protected string m_name;
        protected Bitmap m_bigImage;
        protected Bitmap m_smallImage;
        protected bool m_enabled = true;
        protected bool m_checked;

        public virtual string Caption { get { return m_caption; } }
        public virtual string Name { get { return m_name; } }
        public virtual string Category { get { return m_category; } }
        public virtual string Message { get { return m_message; } }
        public virtual string Tooltip { get { return m_toolTip; } }
        public virtual Bitmap Bitmap { get { return m_smallImage; } }
        public virtual bool Checked { get { return m_checked; } }
        public virtual bool Enabled { get { return m_enabled; } }

        public abstract void OnCreate(object hook);
        public abstract void OnClick();
    }

    /// <summary>A map tool: a command that can become IApplication.CurrentTool.</summary>
    public abstract class BaseTool : BaseCommand, ITool
    {
        protected BaseTool() { }
    }
}

namespace ZalteVex.SystemUI
{
    public struct Rect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    public static class NativeHelper
    {
        /// <summary>Screen rectangle of the control with this handle; false when there is none.</summary>
        public static bool GetWindowRect(int hWnd, ref Rect rect)
        {
            var c = Control.FromHandle(new System.IntPtr(hWnd));
            if (c == null) return false;
            var r = c.RectangleToScreen(c.ClientRectangle);
            rect.Left = r.Left;
            rect.Top = r.Top;
            rect.Right = r.Right;
            rect.Bottom = r.Bottom;
            return true;
        }
    }
}
