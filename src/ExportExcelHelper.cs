/*
 * Builds .xls workbooks with NPOI from a DataSet, driven by an XML config that maps each Export
 * type to sheet configs and their columns. InitConfig must run first: it reads the Export node,
 * opens the optional template workbook or creates a blank one, and builds the configs with their
 * columns ordered either by position or by column letters. ExportToMS then fills sheets for each
 * config from the config's table, adding header, total and fill-in rows, and returns the workbook
 * bytes. Export writes those bytes to a file and then disposes the helper. Whether TemplateFile is
 * set decides between template mode and plain mode in every step, and a static value cache is
 * shared by all instances and emptied on each Dispose.
 */
using Newtonsoft.Json.Linq;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

namespace ZalteVex.Zenvarel
{
    /// <summary>
    /// Disposable because it holds the open template stream and owns the clearing of the shared
    /// static cache keys.
    /// </summary>
    public class ExportExcelHelper : IDisposable
    {
        /// <summary>
        /// Paths are built with backslashes, so the config and template files sit under
        /// Data\ExcelReport beside the application base directory.
        /// </summary>
        private static readonly string CONFIG_FILE_DIR = AppDomain.CurrentDomain.BaseDirectory + "Data\\ExcelReport";

        /// <summary>
        /// Template names from the config are relative to the report directory, e.g. a Template
        /// value "a.xls" resolves to CONFIG_FILE_DIR + "\a.xls".
        /// </summary>
        private string GetTemplateFile(string path)
        {
            return CONFIG_FILE_DIR + "\\" + path;
        }

        private static readonly string CONFIG_FILE_PATH = CONFIG_FILE_DIR + "\\ExcelExportConfig.xml";

        /// <summary>
        /// TemplateFile being non-null is the switch for template mode throughout the class; it is
        /// set only when the Export node has a Template attribute.
        /// </summary>
        private string TemplateFileName = null;
        private FileStream TemplateFile = null;

        /// <summary>
        /// Created by InitConfig, either empty or loaded from the template, and written out by
        /// ExportToMS.
        /// </summary>
        private HSSFWorkbook workbook;
        /// <summary>
        /// One entry per usable child node of the selected Export node, in document order, which is
        /// also the order sheets are filled.
        /// </summary>
        private List<ExportExcelConfig> configs;
        /// <summary>
        /// 导出错误信息
        /// </summary>
        public List<string> ErrorInfo { get; private set; }

        /// <summary>
        /// 缓存的KEYS
        /// </summary>
        public static List<String> CacheKeys{ get; set; }
       
        private const string COLUMN_TAG = "Column";
        /// <summary>
        /// XPath that selects an Export element anywhere in the document whose type attribute
        /// equals the given value; SelectSingleNode takes the first match.
        /// </summary>
        private const string EXPORT_NODE_TAG_TEMP = "//Export[@type='{0}']";
        /// <summary>
        /// IndexOf on a single letter finds its first occurrence, so "A".."Z" map to 0..25; the
        /// letter is upper-cased before lookup.
        /// </summary>
        private const string LETTER = "ABCDEFGHIJKLMNOPQRSTUVWXYZAAABACADAEAFAGAHAIAJAKALAMANAOAPAQARASATAUAVAWAXAYAZ";
        /// <summary>
        /// Static, so cached values are shared by every helper instance; all access is guarded by
        /// locking on this dictionary.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, object> CurrentCache = new Dictionary<string, object>();
        public ExportExcelHelper()
        {
            // One key list for the one static cache; a later helper must not drop earlier keys.
            if (CacheKeys == null) CacheKeys = new List<string>();
            // Errors collected from every config during ExportToMS end up here.
            ErrorInfo = new List<string>();
        }

        /// <summary>
        /// 初始化，读取配置文件
        /// </summary>
        public void InitConfig(string type)
        {
            // The config file is loaded on every call, and configs is replaced, so calling
            // InitConfig again discards earlier configs.
            XmlDocument doc = new XmlDocument();
            configs = new List<ExportExcelConfig>();
            doc.Load(CONFIG_FILE_PATH);
            // A missing node throws at once, before any template file is opened.
            XmlNode node = doc.SelectSingleNode(String.Format(EXPORT_NODE_TAG_TEMP, type));
            if (node == null)
                throw new ArgumentOutOfRangeException(string.Format("导出配置中不存在类型为{0}的Export节点", type));
            if (node != null && node.Attributes["Template"] != null)
            {
                TemplateFileName = node.Attributes["Template"].Value;
                // FileMode.Open throws if the template file does not exist, so a bad Template
                // value fails here.
                TemplateFile = new System.IO.FileStream(GetTemplateFile(TemplateFileName), FileMode.Open, FileAccess.Read);
                if (TemplateFile == null)
                {
                    throw new ArgumentOutOfRangeException(string.Format("按模板导出excel,给定的模板不存在"));
                }
            }
            if (TemplateFile == null)
            {
                // Plain mode: a blank workbook gets fresh summary properties with empty text
                // fields and the current creation time.
                workbook = new HSSFWorkbook();
                //创建工作簿文档属性（摘要信息）
                DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
                dsi.Company = "DrabeNix";
                workbook.DocumentSummaryInformation = dsi;

                //创建工作簿摘要信息
                SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
                si.Author = "";
                si.ApplicationName = "";
                si.LastAuthor = "";
                si.Comments = "";
                si.Title = "";
                si.Subject = "";
                si.CreateDateTime = DateTime.Now;
                workbook.SummaryInformation = si;
            }
            else
                workbook = new HSSFWorkbook(TemplateFile);
            // Each child node becomes one sheet config; comment nodes yield null from GetEntity
            // and are skipped.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                ExportExcelConfig configEntity = GetEntity<ExportExcelConfig>(childNode);
                if (configEntity == null)
                    continue;

                // Only direct Column children are read, and their position i gives the column
                // order in plain mode.
                XmlNodeList list = childNode.SelectNodes(COLUMN_TAG);
                for (int i = 0; i < list.Count; i++)
                {
                    XmlNode columns = list[i];
                    ExportExcelConfigColumn column = new ExportExcelConfigColumn();
                    // A missing ConvertType attribute makes the .Value access throw, and
                    // Enum.Parse throws on names it does not know; matching is case-sensitive.
                    EnumConvertType enumCovertType = (EnumConvertType)Enum.Parse(typeof(EnumConvertType), columns.Attributes["ConvertType"].Value);
                    // The enum value picks which config column subtype is filled from the node's
                    // attributes; GenerateNo shares the plain column type.
                    switch (enumCovertType)
                    {
                        case EnumConvertType.Normal:
                        case EnumConvertType.GenerateNo:
                            column = GetEntity<ExportExcelConfigColumn>(columns);
                            break;
                        case EnumConvertType.Enum:
                            column = GetEntity<ExportExcelConfigEnumColumn>(columns);
                            break;
                        case EnumConvertType.DataTable:
                            column = GetEntity<ExportExcelConfigDataTableColumn>(columns);
                            break;
                        case EnumConvertType.Function:
                            column = GetEntity<ExportExcelConfigFunctionColumn>(columns);
                            break;
                        // Any other value keeps the bare column created above, with no attributes
                        // applied.
                        default:
                            break;
                    }


                    // Plain mode places columns left to right in config order; template mode
                    // places each one by its ColumnName letters so it can skip template columns.
                    if (TemplateFile == null)
                        column.OrderNo = i;
                    else
                    {
                        if (string.IsNullOrEmpty(column.ColumnName))
                            throw new ArgumentOutOfRangeException(string.Format("按模板导出excel,ColumnName不能为空"));
                        // Letters are read right to left as base-26 digits with A=1. Example "AB":
                        // B gives 2*1, A gives 1*26, total 28; after the -1 below OrderNo is 27,
                        // the zero-based index of column AB.
                        int orderNo = 0;
                        for (int j = 0; j < column.ColumnName.Length; j++)
                        {
                            string letter = column.ColumnName[column.ColumnName.Length - 1 - j].ToString();
                            int letterIndex = LETTER.IndexOf(letter.ToUpper()) + 1;
                            orderNo += letterIndex * (int)Math.Pow(26, j);
                        }
                        // A name made only of characters not found in LETTER contributes 0 for
                        // every character and is rejected here.
                        if (orderNo == 0)
                        {
                            throw new ArgumentOutOfRangeException(string.Format("按模板导出excel,ColumnName必须设置为A~Z的字母组合"));
                        }
                        column.OrderNo = orderNo - 1;
                    }
                    configEntity.Columns.Add(column);
                }
                configs.Add(configEntity);
            }
        }

        /// <summary>
        /// 导出Execel
        /// </summary>
        /// <param name="ds"></param>
        public void Export(DataSet ds, string strFileName)
        {
            // ExportToMS returns a fresh stream positioned at 0; its bytes are copied to a file
            // that is created or overwritten.
            using (MemoryStream ms = ExportToMS(ds))
            {
                using (FileStream fs = new FileStream(strFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    Byte[] data = ms.ToArray();
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                }
            }

            // Export disposes the helper itself, which closes the template stream and clears the
            // shared cache.
            this.Dispose();
        }

        /// <summary>
        /// 导出Excel MemoryStream 
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public MemoryStream ExportToMS(DataSet ds)
        {
            // Each config fills its sheet(s) and then hands over its own error list.
            foreach (ExportExcelConfig config in configs)
            {
                GenerateWorkBook(ds, config);
                ErrorInfo.AddRange(config.ErrorInfo);
            }
            // The using disposes ms on return, so callers get an open copy of its bytes.
            using (MemoryStream ms = new MemoryStream())
            {
                //将HSSFWorkbook转换成MemoryStream,使用HSSFWorkbook.Write(MemoryStream)方法

                workbook.Write(ms);
                ms.Flush();

                ms.Position = 0;
                // The template stream is only needed while the workbook is built, so it is closed
                // once the bytes are written.
                if (TemplateFile != null)
                    TemplateFile.Close();
                return new MemoryStream(ms.ToArray());
            }
        }

        /// <summary>
        /// 生成WorkBook
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="config"></param>
        private void GenerateWorkBook(DataTable dtSource, ExportExcelConfig config, ISheet sheet)
        {
            // Set so that formulas in the sheet, including template ones, are recalculated when
            // the file is opened.
            sheet.ForceFormulaRecalculation = true;
            ICellStyle cellStyle = workbook.CreateCellStyle();
            // One date style per sheet call, handed to ExecuteExport for its cells.
            IDataFormat dataFormat = workbook.CreateDataFormat();
            //设置列的格式是日期格式
            cellStyle.DataFormat = dataFormat.GetFormat("yyyy-mm-dd");

            //循环构造列宽度字典
            Dictionary<int, int> dictColumnWidth = new Dictionary<int, int>();
            // Width per column in characters: an integer DefaultWidth wins, else the byte length
            // of HeadText in code page 936 (two bytes per Chinese character), else 2. Example:
            // HeadText "名称" gives 4 bytes, set below as (4+1)*256 = 1280 units of 1/256 character.
            foreach (ExportExcelConfigColumn conlumn in config.Columns)
            {
                if (!string.IsNullOrEmpty(conlumn.DefaultWidth) && int.TryParse(conlumn.DefaultWidth, out int defaultWidth))
                    dictColumnWidth[conlumn.OrderNo] = defaultWidth;
                else if (!string.IsNullOrEmpty(conlumn.HeadText))
                    dictColumnWidth[conlumn.OrderNo] = Encoding.GetEncoding(936).GetBytes(conlumn.HeadText).Length;
                else
                    dictColumnWidth[conlumn.OrderNo] = 2;
            }
            // index is the next sheet row to write, separate from r, the source row; sheetNo
            // numbers the cloned sheets in template mode.
            int index = 0;
            int sheetNo = 1;
            // With CopyStyle "1" these capture the first written row's height and cell styles so
            // later rows, and the total row, copy them by cell position.
            float? fOldRowHeight = null;
            List<ICellStyle> lstOldCellStyle = null;
            for (int r = 0; r < dtSource.Rows.Count; r++)
            {
                DataRow row = dtSource.Rows[r];
                // An .xls sheet holds at most 65536 rows, so at index 65535 the export continues
                // on a new sheet; index 0 marks the first row, where headers or StartRow are set
                // up.
                if (index == 65535 || index == 0)
                {
                    if (index != 0)
                    {
                        if (TemplateFile == null)
                        {
                            // Plain mode: each overflow sheet starts at row 0 and gets the title
                            // and header rows again below.
                            sheet = workbook.CreateSheet();
                            index = 0;
                        }
                        else
                        {
                            // In template mode the filled sheet is cloned instead of created, and
                            // index is not reset here. Rows then resume at StartRow - 1 on the
                            // clone, so the cloned data rows are blanked (styles kept) first. The
                            // clones are named with suffixes 2, 3, ...
                            sheet = workbook.CloneSheet(workbook.GetSheetIndex(sheet));
                            workbook.SetSheetName(workbook.GetSheetIndex(sheet), config.Name + (++sheetNo));
                            for (int i = config.StartRow == 0 ? 0 : config.StartRow - 1; i < index; i++)
                                foreach (ICell oldCell in sheet.GetRow(i).Cells) oldCell.SetCellType(CellType.Blank);
                        }
                    }
                    if (TemplateFile == null)
                    {
                        // Optional title row: 20pt bold, centered, merged from column 0 over as
                        // many columns as the config has.
                        if (!string.IsNullOrEmpty(config.HeadText))
                        {
                            IRow headRow = sheet.CreateRow(index);
                            headRow.HeightInPoints = 25;
                            headRow.CreateCell(0).SetCellValue(config.HeadText);
                            ICellStyle headStyle = workbook.CreateCellStyle();
                            headStyle.Alignment = HorizontalAlignment.Center;

                            IFont headFont = workbook.CreateFont();
                            headFont.FontHeightInPoints = 20;
                            headFont.Boldweight = 700;
                            headStyle.SetFont(headFont);

                            headRow.GetCell(0).CellStyle = headStyle;
                            sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(0, 0, 0, config.Columns.Count - 1));
                            index++;
                        }
                        // Header row: one bold 10pt centered cell per config column at its
                        // OrderNo, which also sets that column's width.
                        IRow titleRow = sheet.CreateRow(index);
                        ICellStyle titleStyle = workbook.CreateCellStyle();
                        titleStyle.Alignment = HorizontalAlignment.Center;
                        IFont titleFont = workbook.CreateFont();
                        titleFont.FontHeightInPoints = 10;
                        titleFont.Boldweight = 700;
                        titleStyle.SetFont(titleFont);

                        foreach (ExportExcelConfigColumn column in config.Columns)
                        {
                            titleRow.CreateCell(column.OrderNo).SetCellValue(column.HeadText);
                            //设置TITLE样式和列宽度
                            titleRow.GetCell(column.OrderNo).CellStyle = titleStyle;
                            sheet.SetColumnWidth(column.OrderNo, (dictColumnWidth[column.OrderNo] + 1) * 256);//设置列宽
                        }
                        index++;
                    }
                    else
                        index = config.StartRow == 0 ? 0 : config.StartRow - 1;
                }

                bool bCreateRow = false;
                IRow dataRow = null;
                // Plain mode always creates the row; template mode reuses the template row when
                // present so its formatting stays, and bCreateRow tells ExecuteExport which case
                // it has.
                if (TemplateFile == null)
                {
                    dataRow = sheet.CreateRow(index);
                    bCreateRow = true;
                }
                else
                {
                    dataRow = sheet.GetRow(index);
                    if (dataRow == null)
                        dataRow = sheet.CreateRow(index);
                    bCreateRow = false;
                }

                // r is the row's index in the source table, not the sheet row.
                config.ExecuteExport(dataRow, row, r, cellStyle, bCreateRow);

                if (config.CopyStyle == "1")
                {
                    if (!fOldRowHeight.HasValue)
                        fOldRowHeight = dataRow.HeightInPoints;
                    else
                        dataRow.HeightInPoints = fOldRowHeight.Value;

                    if (null == lstOldCellStyle)
                    {
                        lstOldCellStyle = new List<ICellStyle>();
                        // The first row's styles are stored by cell position; later rows get the
                        // style at the same position, so they are expected to have no more cells
                        // than the first.
                        for (int i = 0; i < dataRow.Cells.Count; i++)
                        {
                            lstOldCellStyle.Add(dataRow.Cells[i].CellStyle);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < dataRow.Cells.Count; i++)
                        {
                            dataRow.Cells[i].CellStyle = lstOldCellStyle[i];
                        }
                    }
                }

                index++;
            }

            //处理统计行
            if (config.ShowSumColumn.HasValue && config.ShowSumColumn.Value == 1)
            {
                Dictionary<string, decimal> dictSums = new Dictionary<string, decimal>();
                int iStartNum = 0;
                // Summed columns are keyed by Field, so two summed columns with the same Field
                // make Add throw. iStartNum counts the columns before the first summed one in
                // config order, e.g. [Name, Date, Amount(sum)] gives 2.
                foreach (ExportExcelConfigColumn column in config.Columns)
                {
                    if (column.SumColumn.HasValue && column.SumColumn.Value == 1)
                    {
                        dictSums.Add(column.Field, 0.00m);
                        continue;

                    }
                    if (dictSums.Count == 0)
                    {
                        iStartNum++;
                    }
                }
                IRow dataRow = sheet.GetRow(index);
                if (dataRow == null)
                {
                    dataRow = sheet.CreateRow(index);
                }

                #region 统计数据
                for (int r = 0; r < dtSource.Rows.Count; r++)
                {
                    foreach (string key in dictSums.Keys.ToList())
                    {
                        // Empty values are skipped; any other value must parse as a decimal, or
                        // decimal.Parse throws and the export fails.
                        if (dtSource.Rows[r][key] != null && dtSource.Rows[r][key].ToString() != "")
                        {
                            dictSums[key] = dictSums[key] + decimal.Parse(dtSource.Rows[r][key].ToString());
                        }
                    }
                } 
                #endregion

                #region 设置统计行列宽度
                foreach (ExportExcelConfigColumn column in config.Columns)
                {
                    // Every config column gets a cell, replacing any template cell there; totals
                    // are written as text, e.g. 12.50 + 3 gives "15.50".
                    ICell cell = dataRow.CreateCell(column.OrderNo);
                    if (dictSums.Keys.Contains(column.Field))
                    {
                        cell.SetCellValue(dictSums[column.Field].ToString());
                    }
                    else
                    {
                        cell.SetCellValue("");
                    }
                } 
                #endregion



                if (config.CopyStyle == "1")
                {
                    if (!fOldRowHeight.HasValue)
                        fOldRowHeight = dataRow.HeightInPoints;
                    else
                        dataRow.HeightInPoints = fOldRowHeight.Value;

                    if (null == lstOldCellStyle)
                    {
                        lstOldCellStyle = new List<ICellStyle>();
                        for (int i = 0; i < dataRow.Cells.Count; i++)
                        {
                            lstOldCellStyle.Add(dataRow.Cells[i].CellStyle);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < dataRow.Cells.Count; i++)
                        {
                            dataRow.Cells[i].CellStyle = lstOldCellStyle[i];
                        }
                    }
                }

                // Cells[0] is the first physical cell in the row, which is the label cell only
                // when column A has a config column. When the first column is itself summed,
                // there is no label cell and its total stays.
                if (iStartNum > 0)
                    dataRow.Cells[0].SetCellValue("合计：");

                if (iStartNum > 0)
                {
                    // The label spans sheet columns 0 to iStartNum-1, e.g. columns A and B when
                    // iStartNum is 2.
                    sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(index, index, 0, iStartNum - 1));
                }
                index++;
            }
            //增加附加信息
            if (!string.IsNullOrEmpty(config.FillInfo) && dtSource.Rows.Count > 0)
            {
                try
                {
                    DataRow row = dtSource.Rows[0];
                    JArray ja = JArray.Parse(config.FillInfo);
                    foreach (JObject jo in ja)
                    {
                        // RowNum and ColName are 1-based like in Excel. Example: RowNum 2 with
                        // ColName "C" gives row index 1 and column index 2.
                        int rowNum = (int)jo.SelectToken("RowNum");
                        string colName = (string)jo.SelectToken("ColName");
                        int colIndex = LETTER.IndexOf(colName.ToUpper()) + 1;
                        // The row must already exist; a missing cell is created blank.
                        ICell cell = sheet.GetRow(rowNum - 1).GetCell(colIndex - 1, MissingCellPolicy.CREATE_NULL_AS_BLANK);
                        string filedName = (string)jo.SelectToken("FiledName");
                        string filedValue = row[filedName].ToString();
                        // StartStr puts a prefix before the value, AppendTo adds the value after
                        // the cell's current text, otherwise the value replaces the cell content.
                        if (jo.SelectToken("StartStr") != null)
                        {
                            string startStr = (string)jo.SelectToken("StartStr");
                            cell.SetCellValue(startStr + filedValue);
                        }
                        else if (jo.SelectToken("AppendTo") != null)
                        {
                            cell.SetCellValue(cell.StringCellValue + filedValue);
                        }
                        else
                        {
                            cell.SetCellValue(filedValue);
                        }
                    }
                }
                catch (Exception ex) { config.ErrorInfo.Add(string.Format("{0} FillInfo: {1}", config.Name, ex.Message)); }
            }

        }

        /// <summary>
        ///  生成WorkBook
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="config"></param>
        private void GenerateWorkBook(DataTable dtSource, ExportExcelConfig config)
        {
            ISheet sheet = null;
            // Plain mode creates a new sheet, named after the config when a name is given;
            // template mode requires a sheet with that exact name in the template.
            if (TemplateFile == null)
            {
                if (!string.IsNullOrEmpty(config.Name))
                    sheet = workbook.CreateSheet(config.Name);
                else
                    sheet = workbook.CreateSheet();
            }
            else
            {
                if (!string.IsNullOrEmpty(config.Name))
                {
                    sheet = workbook.GetSheet(config.Name);
                }
                else
                    throw new ArgumentOutOfRangeException(string.Format("按模板导出excel,Sheet名不能为空"));
                if (sheet == null)
                    throw new ArgumentOutOfRangeException(string.Format("按模板导出excel,给定的Sheet名不存在"));
            }
            GenerateWorkBook(dtSource, config, sheet);
        }
        /// <summary>
        /// 生成WorkBook
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="config"></param>
        private void GenerateWorkBook(DataTable dtSource, ExportExcelConfig config, string groupName, int index)
        {
            // Used for grouped output: the sheet named config.Name is the pattern copied for each
            // group, so it must exist.
            ISheet sheet = null;
            if (!string.IsNullOrEmpty(config.Name))
                sheet = workbook.GetSheet(config.Name);
            else
                throw new ArgumentOutOfRangeException(string.Format("按模板导出excel,Sheet名不能为空"));
            if (sheet == null)
                throw new ArgumentOutOfRangeException(string.Format("按模板导出excel,给定的Sheet名不存在"));
            string sheetName = string.Empty;
            // The copy is named after the first row's value in the GroupName column when that
            // column exists, otherwise after the 1-based group number, e.g. "Orders（2）".
            if (!string.IsNullOrEmpty(groupName) && dtSource.Rows.Count >= 1 && dtSource.Columns.Contains(config.GroupName))
                sheetName = string.Format("{0}（{1}）", config.Name, dtSource.Rows[0][config.GroupName].ToString());
            else
                sheetName = string.Format("{0}（{1}）", config.Name, index);
            // CopySheet adds the copy, with styles, to the workbook, and it is then looked up by
            // name to be filled.
            sheet.CopySheet(sheetName, true);
            sheet = workbook.GetSheet(sheetName);
            GenerateWorkBook(dtSource, config, sheet);
        }

        /// <summary>
        /// 生成WorkBook
        /// </summary>
        /// <param name="dtSource"></param>
        public void GenerateWorkBook(DataSet ds, ExportExcelConfig config)
        {
            // A config whose table index is past the end of the DataSet, or whose table is null,
            // is skipped without error.
            if (config.DataTableIndex >= ds.Tables.Count)
                return;
            DataTable dtSource = ds.Tables[config.DataTableIndex];
            if (dtSource == null)
                return;
            // Grouping applies only when the GroupBy column exists and holds at least two distinct
            // values; otherwise the whole table goes to one sheet.
            if (!string.IsNullOrEmpty(config.GroupBy))
            {
                if (dtSource.Columns.Contains(config.GroupBy))
                {
                    List<string> lstTemp = new List<string>();
                    foreach (DataRow row in dtSource.Rows)
                    {
                        lstTemp.Add(row[config.GroupBy].ToString());
                    }
                    lstTemp = lstTemp.Distinct().ToList();
                    if (lstTemp.Count > 1)
                    {
                        dtSource = dtSource.Copy();
                        for (int i = 0; i < lstTemp.Count; i++)
                        {
                            string colValue = lstTemp[i];
                            // Clone gives an empty table with the same schema, which receives this
                            // group's rows.
                            DataTable dist = dtSource.Clone();
                            dist.Rows.Clear();
                            for (int j = 0; j < dtSource.Rows.Count; j++)
                            {
                                DataRow row = dtSource.Rows[j];
                                if (row[config.GroupBy].ToString() == colValue)
                                {
                                    DataRow newRow = dist.NewRow();
                                    foreach (DataColumn col in dtSource.Columns)
                                    {
                                        newRow[col.ColumnName] = row[col.ColumnName];
                                    }
                                    dist.Rows.Add(newRow);
                                    // Matched rows are removed from dtSource so later groups scan
                                    // fewer rows. j-- compensates for the shifted indexes. dtSource
                                    // is a copy here, so the caller's table keeps its rows.
                                    dtSource.Rows.RemoveAt(j);
                                    j--;
                                }
                            }
                            // Groups are numbered from 1 for sheet naming; each group gets its own
                            // copy of the pattern sheet.
                            GenerateWorkBook(dist, config, config.GroupName, i + 1);
                        }
                        try
                        {
                            // The pattern sheet is removed once all group copies exist; any
                            // failure here is ignored and the export still returns.
                            workbook.RemoveSheetAt(workbook.GetSheetIndex(config.Name));
                            workbook.FirstVisibleTab = 0;
                        }
                        catch { }
                        return;
                    }
                }
            }

            GenerateWorkBook(dtSource, config);
        }

        /// <summary>
        /// 取得缓存中的值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <param name="fun"></param>
        /// <returns></returns>
        public static T GetFromCache<T>(string key, Func<T> fun) where T : class
        {
            object cached;
            // The cache is static and shared by all helper instances. Dispose of any helper removes
            // every key listed in CacheKeys, so nothing cached outlives the helpers that used it.
            lock (CurrentCache) CurrentCache.TryGetValue(key, out cached);
            // A cached value of a different type is treated as a miss and replaced by a fresh
            // result.
            T entity = cached as T;
            if (entity == null)
            {
                // The factory runs outside the lock, so two concurrent misses on one key may both
                // run it and the later store wins. A null result is not cached, so the factory
                // runs again next time.
                entity = fun.Invoke();
                if (entity != null)
                {
                    lock (CurrentCache)
                    {
                        CurrentCache[key] = entity;
                        CacheKeys.Add(key);
                    }
                }
            }
            return entity;
        }

        /// <summary>
        /// 通过Xml创建对应的实体对象，存储Xml节点属性名称和实体属性名称一致
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="node"></param>
        /// <returns></returns>
        private static T GetEntity<T>(XmlNode node) where T : class, new()
        {
            // Comment nodes give null so callers can skip them; every public property whose name
            // matches an attribute is set from that attribute's text.
            if (node == null || node.NodeType == XmlNodeType.Comment)
                return null;
            T entity = new T();
            PropertyInfo[] tProperties = typeof(T).GetProperties();
            foreach (PropertyInfo pro in tProperties)
            {
                if (node.Attributes != null && node.Attributes[pro.Name] != null)
                {
                    pro.SetValue(entity, ConventToType(node.Attributes[pro.Name].Value, pro.PropertyType), null);
                }
            }
            return entity;
        }

        /// <summary>
        /// 将object value 转为 type类型的实例
        /// 参考:https://stackoverflow.com/questions/7878109/change-type-from-string-to-given-type
        /// </summary>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object ConventToType(object value, Type type)
        {
            object entity;
            // Null, DBNull, or an empty string for a non-string type give the type's default.
            // Example: "" for int gives 0, and for int? Activator returns null.
            if (value == null || value is DBNull || (typeof(string) != type && value is string && string.IsNullOrEmpty((string)value)))
            {
                entity = type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            else if (type.IsAssignableFrom(value.GetType()))
            {
                entity = value;
            }
            else
            {
                // Primitive targets first try Convert.ChangeType, e.g. "3" to int gives 3; a
                // failure falls through to the type converters below.
                if (type.IsPrimitive)
                {
                    try
                    {
                        return Convert.ChangeType(value, type);
                    }
                    catch
                    {
                    }
                }
                // The target's TypeConverter handles strings for enums and nullable types, e.g.
                // "Enum" to EnumConvertType or "1" to int? gives 1; its errors are rethrown as a
                // plain Exception carrying the original text.
                var typeConverter = TypeDescriptor.GetConverter(type);
                if (typeConverter != null && typeConverter.CanConvertFrom(value.GetType()))
                {
                    try
                    {
                        entity = typeConverter.ConvertFrom(value);
                    }
                    catch (Exception e)
                    {
                        throw new Exception(e.ToString());
                    }
                }
                else
                {
                    // Otherwise the value's own converter is tried, then ToString for string
                    // targets, and anything left throws InvalidCastException.
                    typeConverter = TypeDescriptor.GetConverter(value.GetType());
                    if (typeConverter != null && typeConverter.CanConvertTo(type))
                    {
                        entity = typeConverter.ConvertTo(value, type);
                    }
                    else if (typeof(string).Equals(type))
                    {
                        entity = value.ToString();
                    }
                    else
                        throw new InvalidCastException(string.Format("Can Not Convert Type '{0}' To '{1}'", value.GetType().FullName, type.FullName));
                }
            }

            return entity;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Closing again after ExportToMS already closed the stream has no effect.
            if (TemplateFile != null)
                TemplateFile.Close();
            lock (CurrentCache)
            {
                // Every key ever added by any instance is removed, emptying the cache for all
                // helpers, and the key list is reset.
                foreach (var key in CacheKeys)
                {
                    CurrentCache.Remove(key);
                }
                CacheKeys.Clear();
            }
        }
    }
}
