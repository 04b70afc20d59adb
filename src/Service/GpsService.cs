/*
 * Sends GPS track files and JSON to the server and fetches the track list, each on its own
 * background thread. Each public method starts a thread. Its worker sends the data to a path under
 * the /ForestAll/ base, adds the current user's account and pac from GlobeHelper, and then raises
 * the matching event. The server's reply text is passed as the event sender. The event args are
 * non-null only when HttpHelper reports success, so subscribers tell success from failure by
 * checking the args for null.
 */
using ZalteVex.DataManager;
using ZalteVex.Zenvarel.Utility;
using System;
using System.Threading;

namespace ZalteVex.Zenvarel.Service
{
    public sealed class GpsService : BaseService
    {
        /// <summary>
        /// 上传文件接口
        /// </summary>
        private string gpxFileUpload = "fileCloud/gpxFileUpload";
        /// <summary>
        /// 上传数据接口
        /// </summary>
        private string gpxUpload = "gpsTrack/gpxUpload";

        /// <summary>
        /// 获取GPS选线列表接口
        /// </summary>
        private string getGpsFileList = "gpsTrack/getGpsFileList";


        #region Public Methods

        /// <summary>
        /// HTTP上传GPS选线(IP_ZIP_PATH,HOST)
        /// </summary>
        public void UploadFile(string path)
        {
            Thread thread = new Thread(HttpUploadFile);
            // A background thread does not keep the process alive, so an upload still running when
            // the application exits is abandoned.
            thread.IsBackground = true;
            thread.Start(path);
        }

        private void HttpUploadFile(object data)
        {
            // The thread argument must not be null, because ToString is called on it before any
            // request is made.
            string path = data.ToString();
            string url = this.m_Url + gpxFileUpload;
            bool result = false;
            string msg = HttpHelper.Uploadfile(path, url, out result,GlobeHelper.Instance.User.account, GlobeHelper.Instance.User.pac);
            if (UploadFileEvent != null)
            {
                // result comes from HttpHelper's out parameter. On failure msg is still passed as
                // the sender, but the args are null.
                if (result)
                { UploadFileEvent(msg, new EventArgs()); }
                else
                { UploadFileEvent(msg, null); }
            }
        }

        /// <summary>
        /// HTTP上传GPS线路(json)
        /// </summary>
        public void UploadGpsTrack(string data)
        {
            Thread thread = new Thread(HttpUpload);
            thread.IsBackground = true;
            thread.Start(data);
        }
        
        private void HttpUpload(object data)
        {
            string json = data.ToString();
            string url = this.m_Url + gpxUpload;
            bool result = false;
            string msg = HttpHelper.HttpPost(json, url, out result,GlobeHelper.Instance.User.account, GlobeHelper.Instance.User.pac);
            if (UploadEvent != null)
            {
                if (result)
                { UploadEvent(msg, new EventArgs()); }
                else
                { UploadEvent(msg, null); }
            }
        }

        /// <summary>
        /// HTTP获取GPS选线列表(json)
        /// </summary>
        public void GetGpsTracList(string data)
        {
            Thread thread = new Thread(HttpGetGpsTracList);
            thread.IsBackground = true;
            thread.Start(data);
        }

        private void HttpGetGpsTracList(object data)
        {
            string url = this.m_Url + getGpsFileList;
            bool result = false;
            string json = data.ToString();
            // Listing uses the same JSON POST as HttpUpload; only the endpoint differs.
            string msg = HttpHelper.HttpPost(json, url, out result,GlobeHelper.Instance.User.account, GlobeHelper.Instance.User.pac);
            if (GetGpsTracListEvent!=null)
            {
                if (result)
                { GetGpsTracListEvent(msg, new EventArgs()); }
                else
                { GetGpsTracListEvent(msg, null); }
            }
        }
        #endregion

        #region Events
        public event EventHandler UploadFileEvent;
        public event EventHandler UploadEvent;
        public event EventHandler GetGpsTracListEvent;
        #endregion

        #region Fields
        private string m_Url = @"http://[IP]:[Port]/ForestAll/";
        #endregion

        public GpsService() : base()
        {
            // This replaces the field initializer's URL with one built from the inherited Server
            // and Port.
            m_Url = @"http://" + Server + ":" + Port + "/ForestAll/";
        }

    }
}
