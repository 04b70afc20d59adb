/*
 * Common server reply with a string status code and message.
 */
namespace ZalteVex.Zenvarel.Model
{
    /// <summary>
    /// 服务端通用应答
    /// </summary>
    public class WebBaseResponse
    {
        public string statusCode { get; set; }
        public string message { get; set; }
    }
}
