/*
 * Fills an Excel template through COM automation and saves the result under a new path. All state
 * is static, so every caller shares one Excel application, one workbook and one worksheet.
 * OpenExcelWorkbook starts Excel if needed and loads the template, the write methods put values
 * into m_Worksheet, and SaveExcelWorkbook saves and then always calls KillExcelApp. KillExcelApp
 * releases the COM objects, then kills only those Excel processes whose start time falls inside a
 * window recorded by OpenExcelApplication, so Excel processes started elsewhere are left running.
 */
using ZalteVex.Utility;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZalteVex.Zenvarel
{
    partial class InfoReportExcelHelper
    {
        //导出原始数据
        #region MemberVariables

        //Excel对象
        private static Microsoft.Office.Interop.Excel.Application m_ExcelApplication = null;
        private static Microsoft.Office.Interop.Excel.Workbook m_Workbook = null;
        private static Microsoft.Office.Interop.Excel.Worksheet m_Worksheet = null;

        /// <summary>
        /// Timestamps taken just before and just after creating an Excel Application; the process
        /// started by that call should have a StartTime between them.
        /// </summary>
        private struct StartTimeInfo
        {
            public DateTime aftertime;
            public DateTime beforetime;
        }
        /// <summary>
        /// One entry for each Excel instance started by OpenExcelApplication and not yet killed;
        /// KillExcelApp removes the entry when it kills the matching process.
        /// </summary>
        private static List<StartTimeInfo> StartTimeList = new List<StartTimeInfo>();

        #endregion

        private static List<InfoReportExcelRow> m_DataSource;
        /// <summary>
        /// 数据源  防火信息
        /// 使用前赋值
        /// </summary>
        public static List<InfoReportExcelRow> DataSource
        {
            get { return m_DataSource; }
            set { m_DataSource = value; }
        }

        /// <summary>
        /// 开始统计
        /// </summary>
        /// <param name="savepath">保存的路径</param>
        /// <param name="templatepath">导出目标的模版路径</param>
        public static void BeginStatistics(string savepath, string templatepath)
        {

            // Open, write, save; saving always shuts Excel down afterwards, and so does a failure
            // to open or write.
            try
            {
                // Opening must come first, because the write step targets the worksheet of the
                // workbook opened here.
                OpenExcelWorkbook(templatepath);
                DoWriteNormalWorksheet();
            }
            catch
            {
                KillExcelApp();
                // The bare throw rethrows the original exception with its stack trace after the
                // cleanup.
                throw;
            }

            SaveExcelWorkbook(savepath);


        }

        /// <summary>
        /// 生成中间表格
        /// </summary>
        private static void DoWriteNormalWorksheet()
        {
            WriteWorksheet();
        }

        /// <summary>
        /// 强制杀掉excel进程
        /// </summary>
        public static void KillExcelApp()
        {
            // The orderly shutdown comes first: close the workbook and the Workbooks collection,
            // quit Excel, then release the COM references that keep the process alive.
            try
            {
                ((Microsoft.Office.Interop.Excel._Workbook)m_Workbook).Close(null, null, null);

                m_ExcelApplication.Workbooks.Close();
                m_ExcelApplication.Application.Quit();
                m_ExcelApplication.Quit();

                Marshal.ReleaseComObject(m_Worksheet);
                Marshal.ReleaseComObject(m_Workbook);
                Marshal.ReleaseComObject(m_ExcelApplication);

                m_ExcelApplication = null;
                m_Workbook = null;
                m_Worksheet = null;
            }
            catch
            {
                // A failure anywhere in the orderly shutdown falls through to the forced kill in
                // finally.
                GC.Collect();
            }
            finally
            {
                // The fields are cleared even when shutdown failed, so the next
                // OpenExcelApplication creates a new instance instead of reusing a broken one.
                m_ExcelApplication = null;
                m_Workbook = null;
                m_Worksheet = null;

                System.Diagnostics.Process[] excelProcesses = System.Diagnostics.Process.GetProcessesByName("Excel");

                foreach (System.Diagnostics.Process process in excelProcesses)
                {
                    DateTime startTime = process.StartTime;
                    // Searches the recorded windows from newest to oldest. A process matches when
                    // its StartTime lies within beforetime..aftertime: a window of 10:00:01.200 to
                    // 10:00:02.000 matches a process started at 10:00:01.700 but not one started
                    // at 09:55. Removing the matched window and breaking means each window kills
                    // at most one process.
                    for (int ii = StartTimeList.Count - 1; ii >= 0; ii--)
                    {
                        var infoitem = StartTimeList[ii];
                        if (startTime >= infoitem.beforetime && startTime <= infoitem.aftertime)
                        {
                            process.Kill();
                            StartTimeList.Remove(infoitem);
                            break;
                        }
                    }
                }
                GC.Collect();
            }
        }

        /// <summary>
        /// 从二维数据导出
        /// </summary>
        /// <param name="row">导出到的行</param>
        /// <param name="col">导出到的列</param>
        /// <param name="content">内容</param>
        public static void WriteWorksheet2(int row, int col, object content)
        {
            // Excel cell indices start at 1, so row 1, col 1 is A1; m_Worksheet must already refer
            // to an open sheet.
            m_Worksheet.Cells[row, col] = content;
        }

        /// <summary>
        /// 打开工作表
        /// </summary>
        /// <param name="path">地址</param>
        public static void OpenExcelWorkbook(string path)
        {
            object oMissing = System.Reflection.Missing.Value;
            OpenExcelApplication();
            try
            {
                // An open workbook is reused only when its full path equals path. Reading FullName
                // on a workbook whose Excel has gone throws and sends control to the retries.
                if (m_Workbook == null || m_Workbook.FullName != path)
                {
                    m_Workbook = m_ExcelApplication.Workbooks.Open(path, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing);
                }

            }
            catch
            {
                try
                {
                    m_Workbook = m_ExcelApplication.Workbooks.Open(path, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing);
                }
                catch
                {

                    try
                    {
                        // Last retry: discard the Excel instance, start a new one and open again;
                        // if this also fails, the exception reaches the caller.
                        KillExcelApp();
                        OpenExcelApplication();
                        m_Workbook = m_ExcelApplication.Workbooks.Open(path, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
        }

        private static void OpenExcelApplication()
        {
            // Excel is created only when none is held, so repeated opens share one process and
            // record one time window.
            if (m_ExcelApplication == null)
            {

                DateTime beforetime = DateTime.Now;
                m_ExcelApplication = new Microsoft.Office.Interop.Excel.Application();
                DateTime aftertime = DateTime.Now;
                StartTimeList.Add(new StartTimeInfo() { aftertime = aftertime, beforetime = beforetime });
                // Turns off Excel's prompts, so calls such as SaveAs over an existing file do not
                // wait for a user's answer.
                m_ExcelApplication.DisplayAlerts = false;
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="path">保存的路径</param>
        public static void SaveExcelWorkbook(string path)
        {
            object oMissing = System.Reflection.Missing.Value;

            try
            {
                try
                {
                    ((Microsoft.Office.Interop.Excel._Workbook)m_Workbook).SaveAs(path, oMissing, oMissing, oMissing, oMissing, oMissing, XlSaveAsAccessMode.xlExclusive, oMissing, oMissing, oMissing, oMissing);
                }
                catch (Exception err)
                {
                    // On a failed save the user is told, and the workbook is saved beside the
                    // target with "2.xls" added to the base name: out\report.xlsx becomes
                    // out\report2.xls.
                    string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(path);
                    MessageBox.Show(err.Message + "\r\n此文件将另存为:" + fileNameWithoutExtension + "2.xls");
                    path = Path.GetDirectoryName(path) + "\\" + fileNameWithoutExtension + "2.xls";
                    ((Microsoft.Office.Interop.Excel._Workbook)m_Workbook).SaveAs(path, oMissing, oMissing, oMissing, oMissing, oMissing, XlSaveAsAccessMode.xlExclusive, oMissing, oMissing, oMissing, oMissing);
                }
            }
            finally
            {
                // Runs whether or not either save succeeded, so the workbook must be reopened
                // before any further writes.
                KillExcelApp();
            }
        }
    }

    /// <summary>
    /// 统计属性
    /// </summary>
    class ExcelStatisticsInfo
    {
        private string _ReportPath;
        private string _ReportTemplates;
        /// <summary>
        /// 统计报告保存路径
        /// </summary>
        public string ReportPath
        {
            get { return _ReportPath; }
            set { _ReportPath = value; }
        }

        /// <summary>
        /// 统计模版路径
        /// </summary>
        public string ReportTemplates
        {
            get { return _ReportTemplates; }
            set { _ReportTemplates = value; }
        }
    }
}
