/*
 * Plain holder of six string properties; Date is kept as a string, so nothing here parses or
 * checks it.
 */
namespace ZalteVex.Zenvarel.Entity
{
    public class SimpleTrackInfo
    {
        #region 属性

        public string Title { get; set; }

        public string Url { get; set; }

        public string RealName { get; set; }

        public string Account { get; set; }

        public string Date { get; set; }

        public string Avatar { get; set; }
        #endregion
    }
}
