/*
 * Derives province, city and county codes from the user's pac; Pac returns the city level.
 */
using ZalteVex.DataManager;

namespace ZalteVex.Zenvarel
{
    /// <summary>
    /// 人员管理器
    /// </summary>
    public class UserManager
    {
        /// <summary>
        /// This is read once, when the class is first used, so a later change to the user's pac is
        /// not seen.
        /// </summary>
        private static string m_Pac = GlobeHelper.Instance.User.pac;

        /// <summary>
        /// 当前权限等级
        /// </summary>
        public static string Pac
        {
            get
            {
                return CityPac;
            }
        }

        /// <summary>
        /// 省
        /// </summary>
        public static string ProvincePac
        {
            // For pac 123456 this gives 120000, and CityPac gives 123400.
            get { return m_Pac.Substring(0,2)+"0000"; }
        }

        /// <summary>
        /// 市
        /// </summary>
        public static string CityPac
        {
            get { return m_Pac.Substring(0, 4)+"00"; }
        }

        /// <summary>
        /// 县
        /// </summary>
        public static string CountyPac
        {
            get { return m_Pac; }
        }
    }
}
