/*
 * Holds one administrative area as its division code and its display name.
 */
namespace ZalteVex.Zenvarel.Model
{
    public class AreaCode
    {
        /// <summary>
        /// 行政区划代码
        /// </summary>
        public string code
        {
            get;
            set;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string name
        {
            get;
            set;
        }
    }
}
