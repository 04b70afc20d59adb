/*
 * Plain property bag for an add-user request: area code, mobile number, real name, three integer
 * role fields and a password.
 */
namespace ZalteVex.Zenvarel.Model
{
    /// <summary>
    /// addUser.html 请求
    /// </summary>
    public class AddUserRequest
    {
        public string areaCode { get; set; }
        public string mobile { get; set; }
        public string realName { get; set; }
        public int userType { get; set; }
        public int level { get; set; }
        public int fireRole { get; set; }
        public string password { get; set; }
    }
}
