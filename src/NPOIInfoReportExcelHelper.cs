/*
 * Builds an Excel export of the static DataSource rows into three tables and hands them to
 * ExportExcelHelper. Rows whose FeedbackInTime is true go to Sheet1 and the rest go to Sheet2,
 * both through the row-based FillTable. Sheet3 gets four counts, one per row, through the
 * integer-based FillTable. DataSource must be assigned before WriteWorksheet runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalteVex.Zenvarel
{
    class NPOIInfoReportExcelHelper
    {
        /// <summary>
        /// Static and shared by every caller. WriteWorksheet reads it for the grouping and for all
        /// four counts, so a null value throws inside LINQ.
        /// </summary>
        public static List<InfoReportExcelRow> DataSource { get; set; }

        public static void WriteWorksheet(string savepath)
        {
            // The using block disposes the helper after Export, and also if filling the tables
            // throws first.
            using (ExportExcelHelper eeh = new ExportExcelHelper())
            {
                eeh.InitConfig("InfoReportTemplate");

                System.Data.DataSet excelDataSet = new System.Data.DataSet("InfoReportTemplate");
                System.Data.DataTable table1 = new System.Data.DataTable("Sheet1");
                table1.Columns.Add("Id");
                table1.Columns.Add("ReportDate");
                table1.Columns.Add("Reporter");
                table1.Columns.Add("County");
                table1.Columns.Add("Address");
                table1.Columns.Add("ReportTime");
                table1.Columns.Add("IsFight");
                table1.Columns.Add("Description");
                table1.Columns.Add("MonitorName");
                table1.Columns.Add("FeedbackUser");
                table1.Columns.Add("FeedbackTime");
                table1.Columns.Add("FeedbackDescription");
                table1.Columns.Add("Mobile");
                table1.Columns.Add("CreateTime");

                // The copy is taken before any rows are added, so Sheet2 starts with the same 14
                // columns and no rows. FillTable writes cells by these column names, so renaming a
                // column means changing it in both places.
                System.Data.DataTable table2 = table1.Copy();
                table2.TableName = "Sheet2";

                System.Data.DataTable table3 = new System.Data.DataTable("Sheet3");
                table3.Columns.Add("Count");

                excelDataSet.Tables.Add(table1);
                excelDataSet.Tables.Add(table2);
                excelDataSet.Tables.Add(table3);

                // A key exists only if some row has that FeedbackInTime value, which is why the
                // lookups below check ContainsKey. An empty DataSource leaves Sheet1 and Sheet2
                // without rows.
                var group = DataSource.GroupBy(it => it.FeedbackInTime)
                    .Select(grp => grp)
                    .ToDictionary(k => k.Key, v => v.ToList());

                if (group.ContainsKey(true)) FillTable(table1, group[true]);
                if (group.ContainsKey(false)) FillTable(table2, group[false]);

                int c1 = DataSource.Count(i => i.FeedbackInTime);
                int c2 = DataSource.Count(i => !i.FeedbackInTime && i.InfoReport.hasComment > 0);
                // c3 ignores FeedbackInTime, so it can overlap c1 and c2, and the four counts need
                // not add up to the total.
                int c3 = DataSource.Count(i => i.InfoReport.hasComment > 0 && i.InfoReport.replyType == 1);
                int c4 = DataSource.Count(i => i.InfoReport.hasComment <= 0);

                // This order fixes the Sheet3 rows: c1 goes in the first row and c4 in the fourth.
                var list = new List<int> { c1, c2, c3, c4 };
                FillTable(table3, list);

                eeh.Export(excelDataSet, savepath);
            }
        }

        /// <summary>
        /// 写入sheet1/sheet2
        /// </summary>
        /// <param name="dataSource"></param>
        private static void FillTable(System.Data.DataTable table, List<InfoReportExcelRow> dataSource)
        {

            foreach (InfoReportExcelRow row in dataSource)
            {
                var r = table.NewRow();
                r["Id"] = row.Id;
                r["ReportDate"] = row.ReportDate;
                r["Reporter"] = row.Reporter;
                r["County"] = row.County;
                r["Address"] = row.Address;
                r["ReportTime"] = row.ReportTime;
                r["IsFight"] = row.IsFight;
                r["Description"] = row.Description;
                r["MonitorName"] = row.MonitorName;
                r["FeedbackUser"] = row.FeedbackUser;
                r["FeedbackTime"] = row.FeedbackTime;
                r["FeedbackDescription"] = row.FeedbackDescription;
                r["Mobile"] = row.Mobile;
                // Keeps the characters from index 10 onward. A 16-character timeStr yields 6
                // characters, exactly 10 yields an empty string, and fewer than 10 throws
                // ArgumentOutOfRangeException.
                r["CreateTime"] = row.InfoReport.timeStr.Substring(10);
                table.Rows.Add(r);
            }
        }

        /// <summary>
        /// 写入sheet3
        /// </summary>
        /// <param name="table"></param>
        /// <param name="dataSource"></param>
        private static void FillTable(System.Data.DataTable table, List<int> dataSource)
        {
            foreach (var c in dataSource)
            {
                var r = table.NewRow();
                r["Count"] = c;
                table.Rows.Add(r);
            }
        }
    }
}
