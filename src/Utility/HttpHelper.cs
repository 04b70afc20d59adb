/*
 * Sends synchronous HTTP requests with HttpWebRequest and returns the response body as a string.
 * Each public method reports success through the out flag iss. On success iss is true and the body
 * is returned; on a caught exception iss stays false and the exception's message is returned
 * instead of a body. The short overloads call the full ones. Only the short HttpPost fills the
 * account and area code from the logged-in user; the short upload and GET overloads pass null, so
 * they send no account headers.
 */
using ZalteVex.DataManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Text;
namespace ZalteVex.Zenvarel.Utility {
    public class HttpHelper {

        /// <summary>
        /// Http POST请求
        /// </summary>
        /// <param name="postData">请求数据</param>
        /// <param name="url">URL</param>
        /// <param name="iss">请求是否成功</param>
        /// <returns></returns>

        public static string HttpPost (string postData, string url, out bool iss) {
            // A null User gives null for both values through the ?. operator, and AddUserHeaders
            // then leaves both account headers out.
            var user = GlobeHelper.Instance.User;
            return HttpPost(postData, url, out iss, user?.account, user?.pac);
        }

        /// <summary>
        /// Http POST请求，以指定账号和行政区划代码发送
        /// </summary>
        public static string HttpPost (string postData, string url, out bool iss, string account, string areaCode) {
            iss = false;
            // postData must not be null. The body is its UTF-8 encoding, and ContentLength is the
            // byte count, not the character count; for example, two Chinese characters give 6
            // bytes.
            byte[] buffer = Encoding.UTF8.GetBytes(postData.ToString());
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            var Header = new WebHeaderCollection();
            request.Method = "POST";
            Header.Add("Device-Type", "2");
            AddUserHeaders(Header, account, areaCode);

            Header.Add(Constant.HTTP_HEAD_DEVICE_CODE, "2");//车机hlt=1  手机hlt=2
            Header.Add("Api-Version", "1.0");
            // Headers is assigned as a whole collection before ContentLength and ContentType are
            // set, so those two values are not lost when the collection is replaced.
            request.Headers = Header;
            request.ContentLength = buffer.Length;
            request.ContentType = "application/json; charset=utf-8";
            // Writing the body and reading the response are wrapped separately, but both failures
            // end the same way. A non-success HTTP status makes GetResponse throw a WebException,
            // so it lands in the second catch.
            try {

                Stream newStream = request.GetRequestStream();
                newStream.Write(buffer, 0, buffer.Length);
                newStream.Close();
            } catch (Exception ex) {
                return ex.Message;
            }
            try {
                var httpResponse = (HttpWebResponse)request.GetResponse();
                var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8);
                var responseMessage = streamReader.ReadToEnd();
                httpResponse.Close();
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
            return Uploadfile(path, url, out iss, null, null);
        }

        /// <summary>
        /// 上传文件，以指定账号和行政区划代码发送
        /// </summary>
        public static string Uploadfile (string path, string url, out bool iss, string account, string areaCode) {
            iss = false;
            // The whole file is read into memory before the request is built. Opening the file is
            // outside any try, so a missing file throws out of the method instead of returning a
            // message.
            System.IO.FileStream files = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            byte[] bytes = new byte[files.Length];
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
            // The file name travels in a fileName header. The body holds only the raw bytes, sent
            // as application/octet-stream with no multipart framing.
            Header.Add("fileName", fileName);
            AddUserHeaders(Header, account, areaCode);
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
                loresponse.Close();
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
            return HttpGet(url, out iss, null, null, null);
        }

        /// <summary>
        /// Http GET请求，以指定账号和行政区划代码发送；parameters 拼接为查询字符串（可为 null）
        /// </summary>
        public static string HttpGet (string url, out bool iss, string account, string areaCode, Dictionary<string, object> parameters) {
            iss = false;
            if (parameters != null && parameters.Count > 0)
                url += (url.Contains("?") ? "&" : "?") + string.Join("&", parameters.Select(p => p.Key + "=" + Uri.EscapeDataString(Convert.ToString(p.Value))));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            var Header = new WebHeaderCollection();
            request.Method = "GET";
            Header.Add("Device-Type", "4");
            AddUserHeaders(Header, account, areaCode);
            Header.Add("Api-Version", "1.0");
            request.Headers = Header;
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

        // Account headers are sent only when an account is given (a user is logged in).
        private static void AddUserHeaders (WebHeaderCollection header, string account, string areaCode) {
            if (account != null) header.Add(Constant.HTTP_HEAD_ACCOUNT, account);
            if (areaCode != null) header.Add(Constant.HTTP_HEAD_AREA_CORD, areaCode);
        }
    }
}
