// Host program (stand-in for the GIS desktop host): loads the plug-in assembly and creates its classes by ProgId.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TD.SandDock;
using ZalteVex.Framework;

namespace ZalteVex.Host
{
    public static class PluginHost
    {
        public const string WindowProgId = "ZalteVex.Zenvarel.ZenvarelDockableWindow";
        public static readonly string[] CommandProgIds =
        {
            "ZalteVex.Zenvarel.ZenvarelDockableWindowCommand",
            "ZalteVex.Zenvarel.FireInfoStatisticsCommand",
            "ZalteVex.Zenvarel.InfoReportByTool"
        };

        /// <summary>Loads the plug-in; its dependencies are looked up in its own folder.</summary>
        public static Assembly LoadPlugin(string path)
        {
            path = Path.GetFullPath(path);
            string dir = Path.GetDirectoryName(path);
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string file = Path.Combine(dir, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            return Assembly.LoadFrom(path);
        }

        /// <summary>Creates the class carrying this [ProgId], or null.</summary>
        public static object CreateByProgId(Assembly asm, string progId)
        {
            Type[] types;
            try { types = asm.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
            var type = types.FirstOrDefault(t => t.GetCustomAttributes(typeof(ProgIdAttribute), false)
                .Cast<ProgIdAttribute>().Any(a => a.Value == progId));
            return type == null ? null : Activator.CreateInstance(type);
        }

        /// <summary>OnCreate(app), then docks the window in the DockManager under its Guid.</summary>
        public static DockableWindow DockWindow(IApplication app, IDockableWindowDef def)
        {
            def.OnCreate(app);
            var control = def as Control ?? Control.FromHandle(new IntPtr(def.ChildHWND));
            var window = def as IDockableWindow;
            Guid guid = window != null ? window.Guid : def.GetType().GUID;
            return new DockableWindow(app.DockManager, control, def.Caption, guid);
        }
    }
}
