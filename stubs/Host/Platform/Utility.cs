// Stand-in for the host platform's utility library (ZalteVex.Utility): only the members the plug-in calls.
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace ZalteVex.Utility
{
    public static class DefaultPathHelper
    {
        /// <summary>appSettings SettingsDirectory, else ApplicationData/ZalteVex; created if missing.</summary>
        public static string DefaultSettingsDirectory()
        {
            string dir = ApplicationConfigHelper.GetValueByKey("SettingsDirectory");
            if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZalteVex");
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            return dir;
        }
    }

    public static class ApplicationConfigHelper
    {
        public static string GetValueByKey(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }

    /// <summary>Values under root\Software\ZalteVex\&lt;subKey&gt;.</summary>
    public static class RegeditHelper
    {
        public static string GetRegistData(RegistryKey root, string subKey, string valueName)
        {
            using (var key = root.OpenSubKey(@"Software\ZalteVex\" + subKey))
            {
                object value = key == null ? null : key.GetValue(valueName);
                return value == null ? "" : value.ToString();
            }
        }

        public static void SetRegistData(RegistryKey root, string subKey, string valueName, string value)
        {
            using (var key = root.CreateSubKey(@"Software\ZalteVex\" + subKey))
                key.SetValue(valueName, value);
        }
    }

    public static class JsonHelper
    {
        public static T JSONToObject<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string ObjectToJSON(this object o)
        {
            return JsonConvert.SerializeObject(o);
        }
    }

    public enum Developers { Song, Caicz }

    /// <summary>Appends to Log\yyyyMMdd.log under the settings folder and writes to Trace.</summary>
    public static class Log
    {
        private static readonly object s_lock = new object();

        public static void Write(Developers dev, Exception ex) { Write(dev, ex == null ? "" : ex.ToString()); }

        public static void Write(Developers dev, string msg)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}", DateTime.Now, dev, msg);
            Trace.WriteLine(line);
            try
            {
                string dir = Path.Combine(DefaultPathHelper.DefaultSettingsDirectory(), "Log");
                Directory.CreateDirectory(dir);
                lock (s_lock) File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"), line + Environment.NewLine);
            }
            catch (IOException) { }
        }
    }
}

namespace ZalteVex.Utility.DownLoads
{
    internal static class Placeholder { }
}

namespace ZalteVex.Controls.Dialog
{
    internal static class Placeholder { }
}
