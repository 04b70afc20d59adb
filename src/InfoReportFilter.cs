/*
 * Narrows a list of fire reports. It drops reports whose reply parses as an integer and reports
 * with one fixed isFight text. When a registry setting turns user reports off, it also drops
 * reports whose account looks like an 11-digit mobile number.
 */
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
            // Input order is kept, and the isFight comparison is an exact, case-sensitive string
            // match.
            List<InfoReport> filtered = list.Where(it => !HasIdReply(it) && it.isFight != "尽快组织扑救").ToList();
            if (!ShowUserReport)
                return filtered.Where(it => !IsPhone(it.account)).ToList();
            else
                return filtered;
        }
        public static bool HasIdReply(InfoReport itemInfo)
        {
            int result;
            // True only when reply is an integer that fits Int32: "42" and "-7" give true, while
            // null, "abc" and "99999999999" give false.
            if (itemInfo.reply != null && Int32.TryParse(itemInfo.reply, out result))
            {
                return true;
            }
            return false;
        }
        private static bool IsPhone(string account)
        {
            bool isPhone = false;
            // Matches an account of exactly 11 digits that begins with one of the listed
            // three-digit prefixes.
            Regex reg = new Regex("^((1[3,5,8][0-9])|(14[5,7])|(17[0,6,7,8])|(19[0-9]))\\d{8}$");
            if (!reg.IsMatch(account)) { }
            else { isPhone = true; }
            return isPhone;
        }
        private static bool ShowUserReport
        {
            get
            {
                bool show = true;
                string regValue = RegeditHelper.GetRegistData(Registry.CurrentUser, "InfoReport", "showUserReport");
                // A missing or empty value keeps the default of true; only "0", or "false" in any
                // letter case, turns user reports off.
                if (!string.IsNullOrEmpty(regValue))
                {
                    if (regValue == "0" || regValue.ToLower() == "false")
                    {
                        show = false;
                    }
                    else
                    {
                        show = true;
                    }
                }
                return show;
            }
        }
    }
}
