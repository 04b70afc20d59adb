// Stand-in for the host platform's application framework (ZalteVex.Framework): only the members the plug-in calls.
using System;
using System.Windows.Forms;
using TD.SandDock;

namespace ZalteVex.Framework
{
    /// <summary>The host's two map views; each pair of names is one view.</summary>
    public enum ViewType
    {
        Map = 0, 二维 = Map, GlobeView = Map,
        MapGMap = 1, Goole = MapGMap, FlatView = MapGMap
    }

    /// <summary>Geographic coordinate system of the map data.</summary>
    public enum GCSType
    {
        WGS84 = 0,
        GCJ02 = 1, 火星坐标系 = GCJ02
    }

    /// <summary>A tool that can become the application's current tool.</summary>
    public interface ITool
    {
        string Caption { get; }
        bool Checked { get; }
        void OnClick();
    }

    public interface IHookOperation
    {
        void StartHook();
        void StopHook();
    }

    public interface IApplication
    {
        Form Form { get; }
        SandDockManager DockManager { get; }
        ViewType CurrentViewType { get; set; }
        GCSType GCSType { get; set; }
        MapControl MapControl { get; }
        GMapControl GMapControl { get; }
        ITool CurrentTool { get; set; }
        /// <summary>Refreshes the checked/enabled state of the host's commands.</summary>
        void Update();
    }

    public interface IDockableWindowDef
    {
        string Caption { get; }
        int ChildHWND { get; }
        object UserData { get; }
        void OnCreate(object hook);
        void OnDestroy();
    }

    public interface IDockableWindow
    {
        string Caption { get; set; }
        Guid Guid { get; }
        object UserData { get; }
        bool IsVisible();
        void Show(bool Show);
    }

    /// <summary>Calls <c>shown</c> each time the DockableWindow holding the window (same Guid) is opened.</summary>
    public class DockableWindowHelper<T> where T : Control, IDockableWindow
    {
        private readonly IApplication m_application;
        private readonly T m_window;
        private readonly EventHandler m_shown;

        public DockableWindowHelper(IApplication app, T window, EventHandler shown)
        {
            m_application = app;
            m_window = window;
            m_shown = shown;
        }

        public void RegisterEvent()
        {
            var manager = m_application.DockManager;
            var dw = manager.FindControl(m_window.Guid) as DockableWindow;
            if (dw != null) Attach(dw);
            else manager.DockControlAdded += (s, e) => { if (e.DockControl.Guid == m_window.Guid && e.DockControl is DockableWindow) Attach((DockableWindow)e.DockControl); };
        }

        private void Attach(DockableWindow dw)
        {
            dw.Load += (s, e) => m_shown(m_window, EventArgs.Empty);
        }
    }

    /// <summary>The host's application object handed to commands, tools and windows as the hook.</summary>
    public class HostApplication : IApplication, IHookOperation
    {
        private ViewType m_viewType;

        /// <summary>Creates both map views and the dock manager; the views are not yet placed on a form.</summary>
        public HostApplication(Form mainForm)
        {
            Form = mainForm;
            MapControl = new MapControl { Dock = DockStyle.Fill };
            GMapControl = new GMapControl { Dock = DockStyle.Fill };
            DockManager = new SandDockManager(mainForm);
            GCSType gcs;
            GCSType = Enum.TryParse(ZalteVex.Utility.ApplicationConfigHelper.GetValueByKey("GCSType"), out gcs) ? gcs : GCSType.GCJ02;
            CurrentViewType = ViewType.Map;
        }

        public Form Form { get; private set; }
        public SandDockManager DockManager { get; private set; }
        public GCSType GCSType { get; set; }
        public MapControl MapControl { get; private set; }
        public GMapControl GMapControl { get; private set; }
        public ITool CurrentTool { get; set; }
        public bool IsHooked { get; private set; }

        /// <summary>Switching the view shows its map panel and hides the other.</summary>
        public ViewType CurrentViewType
        {
            get { return m_viewType; }
            set
            {
                m_viewType = value;
                MapControl.Visible = value == ViewType.Map;
                GMapControl.Visible = value == ViewType.MapGMap;
                Update();
            }
        }

        /// <summary>Raised by Update(); the main window refreshes its toolbar.</summary>
        public event EventHandler Updated;
        public void Update() { Updated?.Invoke(this, EventArgs.Empty); }
        public void StartHook() { IsHooked = true; }
        public void StopHook() { IsHooked = false; }
    }
}

namespace ZalteVex.Framework.GMapOverlay
{
    internal static class Placeholder { }
}
