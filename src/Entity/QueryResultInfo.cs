/*
 * Wraps a query reply: result holds the status code and text, data carries a single T, and list
 * carries several. The two payload slots are independent, so either, both or neither may be set,
 * and callers decide which one to read for a given query.
 */
namespace ZalteVex.Zenvarel.Entity
{
    /// <summary>
    /// 查询结果泛型
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class QueryResultInfo<T>
    {
        #region Private Fields

        private JsonResult _result;
        private T _data;
        private System.Collections.Generic.List<T> _list;

        #endregion Private Fields

        #region Public Properties

        public JsonResult result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }

        public T data
        {
            get
            {
                return this._data;
            }
            set
            {
                this._data = value;
            }
        }

        public System.Collections.Generic.List<T> list
        {
            get
            {
                return this._list;
            }
            set
            {
                this._list = value;
            }
        }

        #endregion Public Properties
    }
}
