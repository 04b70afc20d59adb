/*
 * Turns data rows into spreadsheet cells according to a per-sheet column configuration.
 * ExecuteExport walks Columns in list order, asks each column for its value through the virtual
 * GetValue, and writes that value into the cell at the column's OrderNo. The subclasses replace or
 * look up the raw field value: enum member names, a lookup in another table of the same DataSet,
 * or a static method found by reflection. Enum and function columns share FindType, which searches
 * every loaded assembly. A failing column adds a line to ErrorInfo and the export goes on, so the
 * caller must read ErrorInfo afterwards to learn of failures.
 */
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace ZalteVex.Zenvarel
{
    /// <summary>
    /// 列的转换类型
    /// </summary>
    public enum EnumConvertType
    {
        /// <summary>
        /// 字段原值
        /// </summary>
        Normal,
        /// <summary>
        /// 序号(从1开始)
        /// </summary>
        GenerateNo,
        /// <summary>
        /// 按枚举类型转换为名称
        /// </summary>
        Enum,
        /// <summary>
        /// 从数据集中另一张表查值
        /// </summary>
        DataTable,
        /// <summary>
        /// 调用静态方法转换
        /// </summary>
        Function
    }

    /// <summary>
    /// 一个Sheet的导出配置(Export 节点的子节点,属性名与属性同名)
    /// </summary>
    public class ExportExcelConfig
    {
        /// <summary>
        /// Both lists exist from construction and have private setters, so callers fill them and
        /// never see them as null.
        /// </summary>
        public ExportExcelConfig()
        {
            Columns = new List<ExportExcelConfigColumn>();
            ErrorInfo = new List<string>();
        }

        /// <summary>
        /// Sheet名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 标题(无模板时)
        /// </summary>
        public string HeadText { get; set; }
        /// <summary>
        /// 模板中数据开始行(从1开始)
        /// </summary>
        public int StartRow { get; set; }
        /// <summary>
        /// "1"时复制首行样式
        /// </summary>
        public string CopyStyle { get; set; }
        /// <summary>
        /// 1时增加合计行
        /// </summary>
        public int? ShowSumColumn { get; set; }
        /// <summary>
        /// 附加信息(JSON数组)
        /// </summary>
        public string FillInfo { get; set; }
        /// <summary>
        /// 分组字段
        /// </summary>
        public string GroupBy { get; set; }
        /// <summary>
        /// 分组Sheet名字段
        /// </summary>
        public string GroupName { get; set; }
        /// <summary>
        /// 数据表序号
        /// </summary>
        public int DataTableIndex { get; set; }

        /// <summary>
        /// The list order is the write order only; each column's OrderNo picks the target cell, as
        /// a zero-based NPOI column index.
        /// </summary>
        public List<ExportExcelConfigColumn> Columns { get; private set; }

        /// <summary>
        /// Collects messages from every ExecuteExport call and is never cleared here, so one
        /// instance gathers the errors of a whole sheet.
        /// </summary>
        public List<string> ErrorInfo { get; private set; }

        /// <summary>
        /// 按配置的列把数据行写入Excel行
        /// </summary>
        public void ExecuteExport(IRow dataRow, DataRow row, int rowIndex, ICellStyle dateStyle, bool isNewRow)
        {
            foreach (ExportExcelConfigColumn column in Columns)
            {
                // When isNewRow is true the lookup is skipped and a fresh cell is always created;
                // on an existing template row the cell is reused so its formatting survives, and
                // it is created only where missing.
                ICell cell = isNewRow ? null : dataRow.GetCell(column.OrderNo);
                if (cell == null)
                    cell = dataRow.CreateCell(column.OrderNo);
                // Errors are caught per cell, so one bad column leaves that cell without a new
                // value and the remaining columns are still written.
                try
                {
                    object value = column.GetValue(row, rowIndex);
                    // Null and DBNull both write an empty string, which also clears any value a
                    // template cell already held.
                    if (value == null || value is DBNull)
                        cell.SetCellValue("");
                    else if (value is DateTime)
                    {
                        cell.SetCellValue((DateTime)value);
                        // Only date cells get a replaced style; every other type keeps the cell's
                        // existing style.
                        cell.CellStyle = dateStyle;
                    }
                    else if (value is int || value is long || value is short || value is double || value is float || value is decimal)
                        cell.SetCellValue(Convert.ToDouble(value));
                    else
                        cell.SetCellValue(value.ToString());
                }
                catch (Exception ex)
                {
                    // rowIndex is zero-based, so rowIndex 0 is reported as row 1.
                    ErrorInfo.Add(string.Format("{0} 第{1}行 {2}: {3}", Name, rowIndex + 1, column.Field, ex.Message));
                }
            }
        }
    }

    /// <summary>
    /// 列配置(Column 节点)
    /// </summary>
    public class ExportExcelConfigColumn
    {
        public int OrderNo { get; set; }
        /// <summary>
        /// 模板中的列字母
        /// </summary>
        public string ColumnName { get; set; }
        public string DefaultWidth { get; set; }
        public string HeadText { get; set; }
        /// <summary>
        /// 1时参与合计
        /// </summary>
        public int? SumColumn { get; set; }
        /// <summary>
        /// 数据字段
        /// </summary>
        public string Field { get; set; }
        /// <summary>
        /// The base GetValue acts only on GenerateNo; the Enum, DataTable and Function behaviours
        /// come from the subclass the column is created as, not from this value.
        /// </summary>
        public EnumConvertType ConvertType { get; set; }

        /// <summary>
        /// 取单元格的值
        /// </summary>
        public virtual object GetValue(DataRow row, int rowIndex)
        {
            // GenerateNo ignores Field: rowIndex 0 gives 1 and rowIndex 4 gives 5. An empty Field
            // yields null, which is written as an empty cell.
            if (ConvertType == EnumConvertType.GenerateNo)
                return rowIndex + 1;
            return string.IsNullOrEmpty(Field) ? null : row[Field];
        }
    }

    /// <summary>
    /// 枚举列:字段值转换为 EnumType 的成员名
    /// </summary>
    public class ExportExcelConfigEnumColumn : ExportExcelConfigColumn
    {
        /// <summary>
        /// 枚举类型全名
        /// </summary>
        public string EnumType { get; set; }

        /// <summary>
        /// The raw value is returned unchanged when it is null or DBNull, or when EnumType names no
        /// loaded type. Numeric text such as "2" goes through ToObject, and an undefined number
        /// comes back as its digits. Other text is parsed by member name, and an unknown name
        /// throws, which ExecuteExport records.
        /// </summary>
        public override object GetValue(DataRow row, int rowIndex)
        {
            object value = base.GetValue(row, rowIndex);
            Type type = ExportExcelConfigFunctionColumn.FindType(EnumType);
            if (value == null || value is DBNull || type == null)
                return value;
            string text = value.ToString();
            return int.TryParse(text, out int i) ? Enum.ToObject(type, i).ToString() : Enum.Parse(type, text).ToString();
        }
    }

    /// <summary>
    /// 数据表列:在数据集的 TableName 表中按 KeyField 找到字段值所在行,取 ValueField
    /// </summary>
    public class ExportExcelConfigDataTableColumn : ExportExcelConfigColumn
    {
        public string TableName { get; set; }
        public string KeyField { get; set; }
        public string ValueField { get; set; }

        /// <summary>
        /// The lookup only works when the row's table belongs to a DataSet that holds TableName;
        /// otherwise the raw value is returned. Keys are compared as text, so an int 3 matches "3".
        /// The first matching row wins, and no match gives null, so the cell is empty.
        /// </summary>
        public override object GetValue(DataRow row, int rowIndex)
        {
            object value = base.GetValue(row, rowIndex);
            DataTable table = row.Table.DataSet == null ? null : row.Table.DataSet.Tables[TableName];
            if (table == null || value == null)
                return value;
            DataRow found = table.Rows.Cast<DataRow>().FirstOrDefault(r => r[KeyField].ToString() == value.ToString());
            return found == null ? null : found[ValueField];
        }
    }

    /// <summary>
    /// 函数列:以字段值调用静态方法 Function("命名空间.类型.方法")
    /// </summary>
    public class ExportExcelConfigFunctionColumn : ExportExcelConfigColumn
    {
        public string Function { get; set; }

        /// <summary>
        /// The text is split at its last dot: "A.B.Helper.Format" looks for type "A.B.Helper" and
        /// method "Format". The static method receives the raw field value, which can be DBNull.
        /// The type and method are looked up again for every row, and if either is missing, the
        /// resulting exception is recorded by ExecuteExport.
        /// </summary>
        public override object GetValue(DataRow row, int rowIndex)
        {
            object value = base.GetValue(row, rowIndex);
            int dot = Function.LastIndexOf('.');
            MethodInfo method = FindType(Function.Substring(0, dot)).GetMethod(Function.Substring(dot + 1), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            return method.Invoke(null, new object[] { value });
        }

        /// <summary>
        /// The name must be the full type name with its namespace. Assemblies are searched in load
        /// order and the first match is returned; null is returned when no loaded assembly defines
        /// it.
        /// </summary>
        internal static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
        }
    }
}
