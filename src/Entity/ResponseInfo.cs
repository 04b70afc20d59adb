/*
 * Defines two parallel shapes for a status reply: JsonResult exposes code and desc as properties,
 * while Result exposes the same two names as public fields. ResponseInfo<T> pairs a Result with a
 * list of T, both public fields that stay null until assigned.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalteVex.Zenvarel.Entity
{
    /// <summary>
    /// JsonResult数据类
    /// </summary>
    public class JsonResult
    {
        #region Private Fields

        private int _code;
        private string _desc;

        #endregion Private Fields

        #region Public Properties

        public int code
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
            }
        }

        public string desc
        {
            get
            {
                return this._desc;
            }
            set
            {
                this._desc = value;
            }
        }

        #endregion Public Properties
    }

    /// <summary>
    /// 返回请求类
    /// </summary>
    public class ResponseInfo<T>
    {
        public Result result;
        public List<T> list;
    }
   
    public class Result
    {
        public int code;
        public string desc;
    }
}
