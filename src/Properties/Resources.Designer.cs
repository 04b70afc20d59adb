namespace ZalteVex.Zenvarel.Properties {
    using System.Reflection;


    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZalteVex.Zenvarel.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap audio {
            get {
                object obj = ResourceManager.GetObject("audio", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap authentication_gesture16 {
            get {
                object obj = ResourceManager.GetObject("authentication_gesture16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap authentication_gesture32 {
            get {
                object obj = ResourceManager.GetObject("authentication_gesture32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap authentication16 {
            get {
                object obj = ResourceManager.GetObject("authentication16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap authentication32 {
            get {
                object obj = ResourceManager.GetObject("authentication32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap document_pdf_16 {
            get {
                object obj = ResourceManager.GetObject("document_pdf_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EndMarker32 {
            get {
                object obj = ResourceManager.GetObject("EndMarker32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ExcelExportConfig {
            get {
                return ResourceManager.GetString("ExcelExportConfig", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap export_excel {
            get {
                object obj = ResourceManager.GetObject("export_excel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FireInfoStatisticsCommand16 {
            get {
                object obj = ResourceManager.GetObject("FireInfoStatisticsCommand16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FireInfoStatisticsCommand32 {
            get {
                object obj = ResourceManager.GetObject("FireInfoStatisticsCommand32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gray {
            get {
                object obj = ResourceManager.GetObject("gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap green {
            get {
                object obj = ResourceManager.GetObject("green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Zenvarel {
            get {
                object obj = ResourceManager.GetObject("Zenvarel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Zenvarel16 {
            get {
                object obj = ResourceManager.GetObject("Zenvarel16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Zenvarel32 {
            get {
                object obj = ResourceManager.GetObject("Zenvarel32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap InfoReportByTool16 {
            get {
                object obj = ResourceManager.GetObject("InfoReportByTool16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap InfoReportByTool32 {
            get {
                object obj = ResourceManager.GetObject("InfoReportByTool32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap InfoReportCommand16 {
            get {
                object obj = ResourceManager.GetObject("InfoReportCommand16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap InfoReportCommand32 {
            get {
                object obj = ResourceManager.GetObject("InfoReportCommand32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap InfoReportStatisticsCommand16 {
            get {
                object obj = ResourceManager.GetObject("InfoReportStatisticsCommand16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap InfoReportStatisticsCommand32 {
            get {
                object obj = ResourceManager.GetObject("InfoReportStatisticsCommand32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] InfoReportTemplate {
            get {
                object obj = ResourceManager.GetObject("InfoReportTemplate", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap InfoRepot {
            get {
                object obj = ResourceManager.GetObject("InfoRepot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap InfoRepot32 {
            get {
                object obj = ResourceManager.GetObject("InfoRepot32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap legend {
            get {
                object obj = ResourceManager.GetObject("legend", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap location_512 {
            get {
                object obj = ResourceManager.GetObject("location-512", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap red {
            get {
                object obj = ResourceManager.GetObject("red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Report_Information {
            get {
                object obj = ResourceManager.GetObject("Report_Information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap send161 {
            get {
                object obj = ResourceManager.GetObject("send161", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap send162 {
            get {
                object obj = ResourceManager.GetObject("send162", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StartMarker32 {
            get {
                object obj = ResourceManager.GetObject("StartMarker32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WarningInfo0 {
            get {
                object obj = ResourceManager.GetObject("WarningInfo0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WarningInfo1 {
            get {
                object obj = ResourceManager.GetObject("WarningInfo1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
