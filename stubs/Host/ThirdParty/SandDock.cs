// Stand-in for the TD.SandDock docking library: only the members the plug-in and the host call.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandDock
{
    public enum WindowOpenMethod { OnScreenActivate, FloatOnTop }

    public class DockControlEventArgs : EventArgs
    {
        public DockControlEventArgs(DockControl dockControl) { DockControl = dockControl; }
        public DockControl DockControl { get; private set; }
    }

    public delegate void DockControlEventHandler(object sender, DockControlEventArgs e);

    /// <summary>Holds the dockable windows of the main window, found by Guid.</summary>
    public class SandDockManager
    {
        private readonly List<DockControl> m_controls = new List<DockControl>();
        public SandDockManager(Form ownerForm) { OwnerForm = ownerForm; }
        public Form OwnerForm { get; private set; }
        public event DockControlEventHandler DockControlActivated;
        public event DockControlEventHandler DockControlClosing;
        internal event DockControlEventHandler DockControlAdded;
        public IList<DockControl> Controls { get { return m_controls.AsReadOnly(); } }

        public DockControl FindControl(Guid guid)
        {
            return m_controls.Find(c => c.Guid == guid);
        }
        /// <summary>Adds a window under its Guid (the host's way to dock a plug-in window).</summary>
        public void AddControl(DockControl control)
        {
            control.Manager = this;
            m_controls.Add(control);
            DockControlAdded?.Invoke(this, new DockControlEventArgs(control));
        }
        internal void OnActivated(DockControl c) { DockControlActivated?.Invoke(this, new DockControlEventArgs(c)); }
        internal void OnClosing(DockControl c) { DockControlClosing?.Invoke(this, new DockControlEventArgs(c)); }
    }

    public class DockControl : UserControl
    {
        public Guid Guid { get; set; }
        public SandDockManager Manager { get; internal set; }
    }

    /// <summary>Hosts one plug-in control; Open shows it in a floating window owned by the main window.</summary>
    public class DockableWindow : DockControl
    {
        private Form m_float;
        public DockableWindow(SandDockManager manager, Control content, string text, Guid guid)
        {
            Text = text;
            Guid = guid;
            Size = content.Size.IsEmpty ? new Size(300, 500) : content.Size;
            content.Dock = DockStyle.Fill;
            Controls.Add(content);
            // A docked window has its handle before it is first opened, so the plug-in can Invoke on it.
            CreateControl();
            manager.AddControl(this);
        }
        public new event EventHandler Load;
        public event EventHandler Closed;
        public bool IsOpen { get; private set; }

        /// <summary>
        /// The method argument is ignored: the window always floats in its own form owned by the
        /// main window and is then activated. In SandDock, the method chooses how the window is
        /// shown, such as floating on top.
        /// </summary>
        public void Open(WindowOpenMethod method)
        {
            if (!IsOpen)
            {
                if (m_float == null)
                {
                    m_float = new Form { Text = Text, ShowInTaskbar = false, FormBorderStyle = FormBorderStyle.SizableToolWindow,
                        ClientSize = Size, StartPosition = FormStartPosition.Manual };
                    Dock = DockStyle.Fill;
                    m_float.Controls.Add(this);
                    m_float.FormClosing += (s, e) => { e.Cancel = true; Close(); };
                    m_float.Activated += (s, e) => { if (IsOpen) Manager.OnActivated(this); };
                    var owner = Manager.OwnerForm;
                    if (owner != null) m_float.Location = new Point(owner.Right - m_float.Width - 20, owner.Top + 80);
                }
                IsOpen = true;
                Load?.Invoke(this, EventArgs.Empty);
                var ownerForm = Manager.OwnerForm;
                if (ownerForm != null && ownerForm.Visible) m_float.Show(ownerForm); else m_float.Show();
            }
            m_float.Activate();
            Manager.OnActivated(this);
        }

        public void Close()
        {
            if (!IsOpen) return;
            Manager.OnClosing(this);
            IsOpen = false;
            m_float.Hide();
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }
}
