/*
 * Mobile-side user record: account, real name, area code and the integer userType, level, fireRole
 * and sex values.
 */
namespace ZalteVex.Zenvarel.Model
{
    /// <summary>
    /// 移动端用户
    /// </summary>
    public class User
    {
        public string account { get; set; }
        public string realName { get; set; }
        public string areaCode { get; set; }
        public int userType { get; set; }
        public int level { get; set; }
        public int fireRole { get; set; }
        public int sex { get; set; }
    }
}
