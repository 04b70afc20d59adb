/*
 * Property bag for an update-user request: the same fields as an add-user request plus account,
 * status, sex and a second password string, textPassword.
 */
namespace ZalteVex.Zenvarel.Model
{
    /// <summary>
    /// updateUser.html 请求
    /// </summary>
    public class UpdateUserRequest
    {
        public string areaCode { get; set; }
        public string mobile { get; set; }
        public string realName { get; set; }
        public int userType { get; set; }
        public int level { get; set; }
        public int fireRole { get; set; }
        public string account { get; set; }
        public int status { get; set; }
        public int sex { get; set; }
        public string password { get; set; }
        public string textPassword { get; set; }
    }
}
