using ZalteVex.DataManager;
using System;
using System.IO;
using System.Net;
using System.Text;
namespace ZalteVex.Zenvarel.Utility {
    /// <summary>
    /// Every method reports failure through iss and returns the exception message in place of the
    /// body, so callers must check iss before parsing.
    /// </summary>
    public class HttpHelper {

        /// <summary>
        /// Http POST请求
        /// </summary>
        /// <param name="postData">请求数据</param>
        /// <param name="url">URL</param>
        /// <param name="iss">请求是否成功</param>
        /// <returns></returns>

        public static string HttpPost (string postData, string url, out bool iss) {
            iss = false;
            // postData must not be null; ToString on it would throw before any request is made.
            byte[] buffer = Encoding.UTF8.GetBytes(postData.ToString());
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            var Header = new WebHeaderCollection();
            request.Method = "POST";
            // Assigning request.Headers replaces the whole collection, so all custom headers are
            // gathered first and assigned once.
            Header.Add("Device-Type", "2");
            // Account headers are sent only when a user is logged in.
            if (GlobeHelper.Instance.User != null) {
                Header.Add("account", GlobeHelper.Instance.User.account);
                Header.Add("areaCode", GlobeHelper.Instance.User.pac);
            }

            Header.Add("deviceCode", "2");//车机hlt=1  手机hlt=2
            Header.Add("Api-Version", "1.0");
            request.Headers = Header;
            // ContentLength is the UTF-8 byte count, not the character count, so non-ASCII text is
            // sized correctly.
            request.ContentLength = buffer.Length;
            request.ContentType = "application/json; charset=utf-8";
            try {

                Stream newStream = request.GetRequestStream();
                newStream.Write(buffer, 0, buffer.Length);
                newStream.Close();
            } catch (Exception ex) {
                return ex.Message;
            }
            try {
                // A non-2xx status throws WebException, so its body is lost and the message comes
                // from the exception.
                var httpResponse = (HttpWebResponse)request.GetResponse();
                var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8);
                var responseMessage = streamReader.ReadToEnd();
                iss = true;
                return responseMessage;
            } catch (Exception ex) {
                return ex.Message;
            }
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="url">URL</param>
        /// <param name="iss">请求是否成功</param>
        /// <returns></returns>
        public static string HttpUploadFile (string path, string url, out bool iss) {
            iss = false;
            // The whole file is loaded into memory; a missing file throws here, outside the try
            // blocks, instead of setting iss.
            System.IO.FileStream files = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            byte[] bytes = new byte[files.Length];
            // A single Read call is trusted to fill the buffer.
            files.Read(bytes, 0, bytes.Length);
            files.Close();
            string fileName = System.IO.Path.GetFileName(path);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            CookieContainer cookieContainer = new CookieContainer();
            request.CookieContainer = cookieContainer;
            request.AllowAutoRedirect = true;
            request.Method = "POST";
            WebHeaderCollection Header = new WebHeaderCollection();
            // The file name travels in a header, not in a multipart body.
            Header.Add("fileName", fileName);
            request.Headers = Header;

            request.ContentLength = bytes.Length;
            request.ContentType = "application/octet-stream";
            try {
                Stream poststream = request.GetRequestStream();
                poststream.Write(bytes, 0, bytes.Length);
                poststream.Close();
            } catch (Exception ex) {
                return ex.Message;
            }
            try {
                HttpWebResponse loresponse = (HttpWebResponse)request.GetResponse();
                System.IO.StreamReader loSr = new System.IO.StreamReader(loresponse.GetResponseStream(), System.Text.Encoding.UTF8);
                string ResponseString = loSr.ReadToEnd();
                iss = true;
                return ResponseString;
            } catch (Exception ex) {
                return ex.Message;
            }
        }

        /// <summary>
        /// Http GET请求
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="iss">请求是否成功</param>
        /// <returns></returns>
        public static string HttpGet (string url, out bool iss) {
            iss = false;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            var Header = new WebHeaderCollection();
            request.Method = "GET";
            // GET identifies as device type 4, while POST sends 2.
            Header.Add("Device-Type", "4");
            Header.Add("Api-Version", "1.0");
            request.Headers = Header;
            // A body-less GET still declares a JSON content type.
            request.ContentType = "application/json;charset=utf-8";
            try {
                var httpResponse = (HttpWebResponse)request.GetResponse();
                var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8);
                var responseMessage = streamReader.ReadToEnd();
                httpResponse.Close();
                streamReader.Close();
                iss = true;
                return responseMessage;
            } catch (Exception ex) {

                return ex.Message;
            }
        }
    }
}
