/*
 * Fills an open Excel workbook from DataSource. Reports with FeedbackInTime go to sheet 1 and the
 * rest to sheet 2, one row each from row 3, and sheet 3 receives four counts. WriteWorksheet2
 * writes to whatever m_Worksheet was assigned last, so each sheet switch must come before its
 * writes.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZalteVex.Zenvarel
{
    partial class InfoReportExcelHelper
    {
        /// <summary>
        /// 写入模板:Sheet1 2小时内反馈、Sheet2 其他(数据从第3行起),Sheet3 B2:B5 为四项统计数
        /// </summary>
        static void WriteWorksheet()
        {
            m_Worksheet = (Microsoft.Office.Interop.Excel.Worksheet)m_Workbook.Worksheets[1];
            WriteRows(DataSource.Where(it => it.FeedbackInTime).ToList());
            m_Worksheet = (Microsoft.Office.Interop.Excel.Worksheet)m_Workbook.Worksheets[2];
            WriteRows(DataSource.Where(it => !it.FeedbackInTime).ToList());

            m_Worksheet = (Microsoft.Office.Interop.Excel.Worksheet)m_Workbook.Worksheets[3];
            WriteWorksheet2(2, 2, DataSource.Count(i => i.FeedbackInTime));
            WriteWorksheet2(3, 2, DataSource.Count(i => !i.FeedbackInTime && i.InfoReport.hasComment > 0));
            WriteWorksheet2(4, 2, DataSource.Count(i => i.InfoReport.hasComment > 0 && i.InfoReport.replyType == 1));
            WriteWorksheet2(5, 2, DataSource.Count(i => i.InfoReport.hasComment <= 0));
        }

        private static void WriteRows(List<InfoReportExcelRow> rows)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                InfoReportExcelRow r = rows[i];
                // The last column is timeStr from index 10 on, e.g. " HH:mm:ss" with a leading
                // space; a value shorter than 10 characters throws.
                object[] values = { i + 1, r.Id, r.ReportDate, r.Reporter, r.County, r.Address, r.ReportTime, r.IsFight, r.Description,
                    r.MonitorName, r.FeedbackUser, r.FeedbackTime, r.FeedbackDescription, r.Mobile, r.InfoReport.timeStr.Substring(10) };
                for (int c = 0; c < values.Length; c++)
                    WriteWorksheet2(i + 3, c + 1, values[c]);
            }
        }
    }
}
