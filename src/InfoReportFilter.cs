using ZalteVex.Zenvarel.Model;
using ZalteVex.Model;
using ZalteVex.Utility;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZalteVex.Zenvarel
{
    internal class InfoReportFilter
    {
        /// <summary>
        /// 过滤报火
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<InfoReport> Filter(IEnumerable<InfoReport> list)
        {
            // A reply counts as answered only when it parses as an integer; the
            // urgent-firefighting reports are also removed.
            List<InfoReport> list1 = list.Where(it => !HasIdReply(it) && it.isFight != "尽快组织扑救").ToList();
            // Registry lookup runs on every call, so changes take effect without restart.
            if (!ShowUserReport)
                return list1.Where(it => !IsPhone(it.account)).ToList();
            else
                return list1;
        }
        public static bool HasIdReply(InfoReport itemInfo)
        {
            int result;
            if (itemInfo.reply != null && Int32.TryParse(itemInfo.reply, out result))
            {
                return true;
            }
            return false;
        }
        private static bool IsPhone(string account)
        {
            bool isPhone = false;
            // Matches 11-digit mobile-number accounts by prefix; the commas inside brackets are
            // matched literally too. A null account throws.
            Regex reg = new Regex("^((1[3,5,8][0-9])|(14[5,7])|(17[0,6,7,8])|(19[0-9]))\\d{8}$");
            if (!reg.IsMatch(account)) { }
            else { isPhone = true; }
            return isPhone;
        }
        private static bool ShowUserReport
        {
            get
            {
                bool flag = true;
                // Missing or empty value means shown; only "0" or "false" in any case hides them.
                string str = RegeditHelper.GetRegistData(Registry.CurrentUser, "InfoReport", "showUserReport");
                if (!string.IsNullOrEmpty(str))
                {
                    if (str == "0" || str.ToLower() == "false")
                    {
                        flag = false;
                    }
                    else
                    {
                        flag = true;
                    }
                }
                return flag;
            }
        }
    }
}
