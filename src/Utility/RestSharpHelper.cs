/*
 * Wraps RestSharp calls that send a request and use Json.NET to turn a 200 response into an object
 * of type T. Each call builds a new RestClient with its proxy cleared, then adds headers,
 * parameters, a JSON body or files. It executes the request synchronously and passes the response
 * to RosolveResponse. The two Json methods take headers from an object's public properties.
 * ExecuteForGet and ExecuteForPost take dictionaries of headers, parameters and files.
 */
using RestSharp;
using System.Collections.Generic;
using System.Net;

namespace ZalteVex.Zenvarel.Utility {
    public static class RestSharpHelper {
        private static RestClient GetRestClient (string url) {
            var clientRest = new RestClient(url);
            clientRest.Proxy = null;
            return clientRest;
        }
        /// <summary>
        /// POST请求JSON返回JSON
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="resource"></param>
        /// <param name="parameterEntity"></param>
        /// <param name="headerEntity"></param>
        /// <returns></returns>
        public static T ExecuteJsonForPost<T> (string url, string resource, object parameterEntity, object headerEntity = null) {
            RestClient Client = GetRestClient(url);

            RestRequest request = new RestRequest(resource, Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.DateFormat = "yyyy-MM-dd HH:mm:ss";
            if (headerEntity != null) {
                //header：实体的每个属性作为一个请求头
                foreach (var property in headerEntity.GetType().GetProperties()) {
                    // Each public property becomes one header named after the property. For
                    // example, new { token = "abc", id = 7 } sends "token: abc" and "id: 7".
                    // Convert.ToString turns a null property value into an empty header value.
                    request.AddHeader(property.Name, System.Convert.ToString(property.GetValue(headerEntity)));
                }
            }

            //Json数据添加方式 body
            request.AddJsonBody(parameterEntity);

            Client.Encoding = System.Text.Encoding.GetEncoding("utf-8");
            var response = Client.Execute(request);
            response.ContentEncoding = "utf-8";
            return RosolveResponse<T>(response);
        }


        /// <summary>
        /// GET请求JSON返回JSON
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="resource"></param>
        /// <param name="headerEntity"></param>
        /// <param name="parameterEntity"></param>
        /// <returns></returns>
        public static T ExecuteJsonForGet<T> (string url, string resource, object parameterEntity

            , object headerEntity = null) {
            RestClient Client = GetRestClient(url);

            RestRequest request = new RestRequest(resource, Method.GET);
            request.RequestFormat = DataFormat.Json;
            request.DateFormat = "yyyy-MM-dd HH:mm:ss";

            // These two headers are set here explicitly; the JSON POST method adds only the ones
            // from headerEntity.
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Accept", "application/json");
            if (headerEntity != null) {
                //header：实体的每个属性作为一个请求头
                foreach (var property in headerEntity.GetType().GetProperties()) {
                    request.AddHeader(property.Name, System.Convert.ToString(property.GetValue(headerEntity)));
                }
            }

            //Json数据添加方式 body
            request.AddObject(parameterEntity);

            Client.Encoding = System.Text.Encoding.GetEncoding("utf-8");
            var response = Client.Execute(request);
            response.ContentEncoding = "utf-8";
            return RosolveResponse<T>(response);
        }



        /// <summary>
        /// GET请求传入参数返回JSON
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="resource"></param>
        /// <param name="parameterDict"></param>
        /// <param name="headerDict"></param>
        /// <param name="fileDict"></param>
        /// <returns></returns>
        public static T ExecuteForGet<T> (string url, string resource
            , Dictionary<string, object> parameterDict
            , Dictionary<string, object> headerDict = null
            , Dictionary<string, object> fileDict = null) {
            RestClient Client = GetRestClient(url);
            RestRequest request = new RestRequest(resource, Method.GET);
            if (headerDict != null) {
                foreach (var item in headerDict) {
                    // Unlike the Json methods, a null value in headerDict makes ToString throw, so
                    // every header value must be non-null.
                    request.AddHeader(item.Key, item.Value.ToString());
                }
            }
            if (parameterDict != null) {
                foreach (var item in parameterDict) {
                    // For a GET request, RestSharp sends these parameters in the query string.
                    request.AddParameter(item.Key, item.Value);
                }
            }
            if (fileDict != null) {
                foreach (var item in fileDict) {
                    // A string value is treated as the path of a file on disk. A byte array is
                    // sent as a file whose field name and file name are both the key, with type
                    // application/x-gzip. Values of any other type are skipped.
                    if (item.Value is string)
                        request.AddFile(item.Key, item.Value.ToString());
                    else if (item.Value is byte[]) {
                        request.AddFileBytes(item.Key, (byte[])item.Value, item.Key, "application/x-gzip");
                    }
                }

            }
            Client.Encoding = System.Text.Encoding.GetEncoding("utf-8");
            var response = Client.Execute(request);
            response.ContentEncoding = "utf-8";
            return RosolveResponse<T>(response);
        }

        /// <summary>
        /// POST请求传入参数返回JSON
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="resource"></param>
        /// <param name="parameterDict"></param>
        /// <param name="headerDict"></param>
        /// <param name="fileDict"></param>
        /// <returns></returns>

        public static T ExecuteForPost<T> (string url, string resource
            , Dictionary<string, object> parameterDict
            , Dictionary<string, object> headerDict = null
            , Dictionary<string, object> fileDict = null) {
            RestClient Client = GetRestClient(url);
            RestRequest request = new RestRequest(resource, Method.POST);
            if (headerDict != null) {
                foreach (var item in headerDict) {
                    request.AddHeader(item.Key, item.Value.ToString());
                }
            }
            if (parameterDict != null) {
                foreach (var item in parameterDict) {
                    // For a POST request, RestSharp sends these parameters in the request body
                    // instead of the URL.
                    request.AddParameter(item.Key, item.Value);
                }
            }
            if (fileDict != null) {
                foreach (var item in fileDict) {
                    if (item.Value is string)
                        request.AddFile(item.Key, item.Value.ToString());
                    else if (item.Value is byte[]) {
                        request.AddFileBytes(item.Key, (byte[])item.Value, item.Key, "application/x-gzip");
                    }

                }

            }
            Client.Encoding = System.Text.Encoding.GetEncoding("utf-8");
            var response = Client.Execute(request);
            response.ContentEncoding = "utf-8";
            return RosolveResponse<T>(response);
        }


        /// <summary>
        /// Only status 200 is deserialized. Any other status, including other 2xx codes, yields
        /// default(T), such as null for a class or 0 for an int, so a failure looks the same as an
        /// empty result.
        /// </summary>
        private static T RosolveResponse<T> (IRestResponse response) {
            //返回JSON格式
            if (response.StatusCode == System.Net.HttpStatusCode.OK) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(response.Content);
            }
            return default(T);
        }
    }
}
