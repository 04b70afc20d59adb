// Stand-in for Microsoft.Office.Interop.Excel: only the members InfoReportExcelHelper calls (compiles; never run here).
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }

    /// <summary>
    /// Only the members called here are declared; the Excel interop _Application interface declares
    /// many more.
    /// </summary>
    [ComImport, Guid("000208D5-0000-0000-C000-000000000046")]
    public interface _Application
    {
        bool DisplayAlerts { get; set; }
        Workbooks Workbooks { get; }
        Application Application { get; }
        void Quit();
    }

    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass))]
    public interface Application : _Application { }

    /// <summary>
    /// Empty here; in the Excel interop assembly, ApplicationClass implements the application
    /// interfaces.
    /// </summary>
    [ComImport, Guid("00024500-0000-0000-C000-000000000046"), ClassInterface(ClassInterfaceType.None)]
    public class ApplicationClass { }

    [ComImport, Guid("000208DB-0000-0000-C000-000000000046")]
    public interface Workbooks
    {
        Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
            object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru);
        void Close();
    }

    [ComImport, Guid("000208DA-0000-0000-C000-000000000046")]
    public interface _Workbook
    {
        string FullName { get; }
        Sheets Worksheets { get; }
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout);
    }

    [ComImport, Guid("000208DA-0000-0000-C000-000000000046")]
    public interface Workbook : _Workbook { }

    [ComImport, Guid("000208D7-0000-0000-C000-000000000046")]
    public interface Sheets
    {
        object this[object Index] { get; }
    }

    [ComImport, Guid("000208D8-0000-0000-C000-000000000046")]
    public interface Worksheet
    {
        Range Cells { get; }
    }

    [ComImport, Guid("00020846-0000-0000-C000-000000000046")]
    public interface Range
    {
        object this[object RowIndex, object ColumnIndex] { get; set; }
    }
}
