/*
 * Downloads the media files named by a list of InfoReport records into a folder, showing a
 * progress bar that steps once per report. Init, run from the data constructor, splits each
 * report's semicolon-separated mediaUrl and builds one DownloadFileUserToken per report, holding
 * parallel lists of URLs, local paths and MyWebClient instances, while counting all files in
 * FileCount. Load starts the background worker, which starts each client's asynchronous download.
 * Every finished download goes through client_DownloadFileCompleted, which lowers the shared
 * count, advances the report's token and, when the last file finishes, raises ExportImageCompleted
 * with the downloaded paths and closes the form. Closing while files remain asks the user, then
 * cancels the worker and every token's clients.
 */
using ZalteVex.Carto;
using ZalteVex.Zenvarel.Model;
using ZalteVex.Utility;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace ZalteVex.Zenvarel
{
    /// <summary>
    /// 实现各种类的泛化列表
    /// </summary>
    /// <typeparam name="T"></typeparam>
    class GenericGroupDataItem<T>
    {
        /// <summary>
        /// 列表名
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 列表数据
        /// </summary>
        public T Data { get; set; }
    }
    /// <summary>
    /// 将报文内的象化数据导出为图片
    /// </summary>
    public partial class FormExportImage : Form
    {
        public event EventHandler<ExportImageEventArgs> ExportImageCompleted;
        private List<InfoReport> dataList = new List<InfoReport>();
        /// <summary>
        /// Set once the user confirms cancelling; the worker loop and the completion handler check
        /// it, so no more reports start and the completed event is not raised.
        /// </summary>
        private bool userCancel = false;
        private string saveFolder = Application.StartupPath + "\\Picture";
        /// <summary>
        /// Holds the local paths of downloaded files; a concurrent queue because download callbacks
        /// can run at the same time.
        /// </summary>
        private ConcurrentQueue<string> picturefiles = new ConcurrentQueue<string>();
        /// <summary>
        /// Files not yet finished across all reports: raised in Init and lowered atomically once
        /// per completion, so reaching zero means the export is done.
        /// </summary>
        private int FileCount = 0;
        /// <summary>
        /// One token per report that has at least one URL; the progress bar's Maximum is their
        /// count.
        /// </summary>
        private List<DownloadFileUserToken> userTokenList = new List<DownloadFileUserToken>();
        public FormExportImage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Calling this() first is needed because Init sets progressBar1, which InitializeComponent
        /// creates.
        /// </summary>
        public FormExportImage(List<InfoReport> dataList, string saveFolder) : this()
        {
            this.dataList = dataList;
            this.saveFolder = saveFolder;
            if (!Directory.Exists(saveFolder)) Directory.CreateDirectory(saveFolder);
            Init();
        }
        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormExportImage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no pending files the form closes without asking, so the Close issued after the
            // last download goes straight through.
            if (this.FileCount > 0)
            {
                if (DialogResult.Yes == MessageBox.Show(this, "是否取消操作？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    e.Cancel = false;
                    this.userCancel = true;
                    // The worker loop checks userCancel itself, so setting it above is what stops
                    // further reports from starting.
                    if (this.backgroundWorker1.IsBusy) this.backgroundWorker1.CancelAsync();
                    ///取消所有任务
                    foreach (var item in this.userTokenList)
                    {
                        item.CancelAsync();
                    }
                }
                else
                {
                    // Keeps the form open; downloads already started carry on.
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// 后台下载文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (var item in userTokenList)
            {
                try
                {
                    // Stops starting downloads for the remaining reports once the form is gone or
                    // cancelled; downloads already started are not affected here.
                    if (this.IsDisposed || !this.IsHandleCreated || this.userCancel)
                    {
                        break;
                    }
                    var mediaUrls = item.MediaUrls;
                    var localFiles = item.LocalFiles;
                    if (mediaUrls != null && mediaUrls.Count > 0)
                    {
                        for (int i = 0; i < mediaUrls.Count; i++)
                        {
                            // Clients, MediaUrls and LocalFiles are filled together in Init, so
                            // index i refers to the same file in all three.
                            var client = item.Clients[i] as MyWebClient;
                            var url = mediaUrls[i];
                            var localFile = localFiles[i];
                            // The tuple carries the local path and owning token through to the
                            // completion handler.
                            var state = new Tuple<string, DownloadFileUserToken>(localFile, item);
                            try
                            {
                                client.DownloadFileAsync(new Uri(url), localFile, state);
                            }
                            catch (Exception ex)
                            {
                                // A URL that cannot start (malformed or relative) finishes as a failed
                                // file, so the report's other files still start and the count still
                                // reaches zero.
                                client_DownloadFileCompleted(client, new AsyncCompletedEventArgs(ex, false, state));
                            }
                            Thread.Sleep(10);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(Developers.Caicz, ex);
                }
                Thread.Sleep(20);
                Application.DoEvents();
            }
        }
        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Recovers the local path and the report token passed in as the download's user state.
            var tuple = e.UserState as Tuple<string, DownloadFileUserToken>;
            if (e.Error != null) Log.Write(Developers.Caicz, e.Error);
            // Only a file that downloaded is delivered; a failed or cancelled one is only logged.
            if (e.Error == null && !e.Cancelled) this.picturefiles.Enqueue(tuple.Item1);
            // Every client finishes here once, whatever the outcome, so each is disposed here.
            (sender as MyWebClient).Dispose();
            var item = tuple.Item2;
            int fileCount;
            bool completed;
            // Several files of one report can finish at the same time, and Progress++ is not
            // atomic. Count, step and Completed are read together, so one handler sees its report
            // completed, and the one that brings the count to zero is among those.
            lock (item)
            {
                // Decrement returns the new value: with three files in total, the third completion
                // gets 0.
                fileCount = Interlocked.Decrement(ref FileCount);
                item.Progress++;
                completed = item.Completed;
            }
            // Only the handler that finishes a report's last file steps the bar, so the bar
            // advances once per report, matching Maximum.
            if (completed)
            {
                try
                {
                    if (this.IsDisposed || !this.IsHandleCreated || this.userCancel) return;
                    // Invoke runs the UI work on the form's thread, since download callbacks may
                    // arrive on another thread.
                    this.Invoke(new Action(() =>
                    {
                        progressBar1.PerformStep();
                        Application.DoEvents();
                        if (fileCount == 0)
                        {
                            // Checked again inside the UI callback because the user may have
                            // cancelled after the earlier check.
                            if (!this.userCancel)
                            {
                                OnExportImageCompleted(new ExportImageEventArgs() { Cancel = this.userCancel, Files = this.picturefiles.ToList() });
                                this.Close();
                            }
                        }
                    }));
                }
                catch (Exception ex)
                {
                    // Failures here, such as Invoke on a form being closed, go only to debug
                    // output.
                    Debug.WriteLine(ex.Message + Constant.ENTER + ex.StackTrace);
                }
            }
        }
        /// <summary>
        /// Runs once the worker has finished starting downloads, not when they have finished.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // With no file queued no download ever completes, so the (empty) result is delivered here.
            if (this.userTokenList.Count == 0 && !this.userCancel)
            {
                OnExportImageCompleted(new ExportImageEventArgs() { Cancel = false, Files = this.picturefiles.ToList() });
                this.Close();
            }
        }

        /// <summary>
        /// 防止画面表示久不表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormExportImage_Load(object sender, EventArgs e)
        {
            Thread.Sleep(20);
            // The worker is started from Load, so downloads begin only once the form is shown.
            this.backgroundWorker1.RunWorkerAsync();
        }

        protected void OnExportImageCompleted(ExportImageEventArgs e)
        {
            // Raised only when a handler is attached; callers receive the file list from here.
            if (ExportImageCompleted != null) ExportImageCompleted(this, e);
        }
        /// <summary>
        /// 文件下载列表初始化
        /// </summary>
        private void Init()
        {
            // Reports without mediaUrl are skipped, and an exception in one report is logged so
            // the next report is still processed.
            for (int i = 0; i < dataList.Count; i++)
            {
                try
                {
                    var item = dataList[i];
                    if (string.IsNullOrEmpty(item.mediaUrl)) continue;
                    // RemoveEmptyEntries drops empty pieces: "a.jpg;;b.jpg;" yields two URLs.
                    var urls = item.mediaUrl.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    if (urls != null && urls.Length > 0)
                    {
                        var token = new DownloadFileUserToken();
                        userTokenList.Add(token);
                        foreach (var url in urls)
                        {
                            // The name is folder\monitorName_reportTime_fileName with colons
                            // removed from the time, e.g. "12:30:00" becomes "123000"; GetFileName
                            // takes the part of the URL after the last slash.
                            var localFile = saveFolder + "\\" + item.monitorName + "_" + item.reportTime.Replace(":", "") + "_" + Path.GetFileName(url);
                            token.MediaUrls.Add(url);
                            token.LocalFiles.Add(localFile);
                            // Each file gets its own client with a 10-second timeout, so downloads
                            // run independently.
                            var client = new MyWebClient() { Timeout = 10 };
                            client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
                            token.Clients.Add(client);
                            this.FileCount++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(Developers.Caicz, ex);
                }
            }
            progressBar1.Minimum = 0;
            // The bar counts reports, not files.
            progressBar1.Maximum = this.userTokenList.Count;
            progressBar1.Value = 0;
        }
    }
    /// <summary>
    /// 文件下载回话
    /// </summary>
    public class DownloadFileUserToken
    {
        /// <summary>
        /// URLs to download for one report, in the same order as LocalFiles and Clients.
        /// </summary>
        private List<string> _MediaUrls=new List<string>();
        /// <summary>
        /// 下载地址
        /// </summary>
        public List<string> MediaUrls
        {
            get { return _MediaUrls; }
            set { _MediaUrls = value; }
        }
        private List<string> _LocalFiles=new List<string>();
        /// <summary>
        /// 本地地址
        /// </summary>
        public List<string> LocalFiles
        {
            get { return _LocalFiles; }
            set { _LocalFiles = value; }
        }
        /// <summary>
        /// 操作对象
        /// </summary>
        private List<WebClient> _Clients=new List<WebClient>();

        public List<WebClient> Clients
        {
            get { return _Clients; }
            set { _Clients = value; }
        }

        /// <summary>
        /// 进度
        /// </summary>
        public int Progress { get; set; }
        /// <summary>
        /// 是否已完成
        /// </summary>
        public bool Completed
        {
            get
            {
                // True when every file of the report has finished in any way; a token with no URLs
                // counts as completed at once.
                return this.FileCount == this.Progress;
            }
        }
        /// <summary>
        /// 文件数目
        /// </summary>
        public int FileCount
        {
            get
            {
                // The report's file count comes from its URL list, so adding a URL also raises the
                // count Completed waits for.
                if (this.MediaUrls != null) return this.MediaUrls.Count;
                return 0;
            }
        }
        /// <summary>
        /// 设定测报数据ID
        /// </summary>
        public int UserState { get; set; }

        /// <summary>
        /// 取消操作
        /// </summary>
        public void CancelAsync()
        {
            // Completed reports are skipped; for others only clients still busy are cancelled, and
            // each cancelled download still reaches the completion handler with Cancelled set.
            if (this.Completed) return;
            foreach (var client in this.Clients)
            {
                if (client != null && client.IsBusy)
                {
                    try
                    {
                        client.CancelAsync();
                    }
                    catch (Exception ex)
                    {
                        Log.Write(Developers.Caicz, ex);
                    }
                }
            }
        }
    }
    public class MyWebClient : WebClient
    {
        /// <summary>
        /// Timeout in seconds used when none is set or a non-positive value is given.
        /// </summary>
        private int _timeOut = 5;

        /// <summary>
        /// DefaultConnectionLimit is process-wide, so every construction raises the concurrent
        /// connections allowed per host for the whole application.
        /// </summary>
        public MyWebClient()
        {
            ///不使用代理
            Proxy = null;
            ///设置最大连接数
            ServicePointManager.DefaultConnectionLimit = 512;
        }

        /// <summary>
        /// 超时时间（秒）
        /// </summary>
        public int Timeout
        {
            get { return _timeOut; }
            set
            {
                // Zero or negative values fall back to 5 seconds.
                if (value <= 0) _timeOut = 5;
                else _timeOut = value;
            }
        }
        protected override WebRequest GetWebRequest(Uri address)
        {
            // The cast needs an HttpWebRequest, so addresses are expected to be http or https.
            HttpWebRequest tWebRequest = (HttpWebRequest)base.GetWebRequest(address);
            // Seconds are turned into milliseconds: a Timeout of 10 gives 10000 ms for both the
            // response and each read or write.
            tWebRequest.Timeout = 1000 * Timeout;
            tWebRequest.ReadWriteTimeout = 1000 * Timeout;
            return tWebRequest;
        }
    }
    /// <summary>
    /// Files is a snapshot list of the paths downloaded when the event was raised.
    /// </summary>
    public class ExportImageEventArgs : EventArgs
    {
        /// <summary>
        /// 是否取消
        /// </summary>
        public bool Cancel { get; set; }
        /// <summary>
        /// 导出的文件列表
        /// </summary>
        public List<string> Files { get; set; }
    }
}
