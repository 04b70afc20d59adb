/*
 * Pairs a Result with a LoginUser payload through two pass-through properties; data stays null
 * until assigned.
 */
using ZalteVex.Zenvarel.Entity;
namespace ZalteVex.Zenvarel.Model
{
    public class LoginUserResponseObject
    {
        private Result _result;
        private LoginUser _data;

        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        public LoginUser data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
