/*
 * Returns the number of days in a month, either from a DateTime or from a year and month, using
 * the Gregorian leap-year rule for February.
 */
using System;
using System.Web;

namespace ZalteVex.Zenvarel
{
    class MonthHelper
    {
        #region 方法部分

        /// <summary>
        /// 获取该月总天数
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static Int32 GetDaysFromMonth(DateTime dt)
        {
            int month = dt.Month;
            int year = dt.Year;
            return GetDaysFromMonth(year, month);
        }

        public static Int32 GetDaysFromMonth(int year, int month)
        {
            switch (month)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    return 31;
                case 2:
                    // Leap when divisible by 400, or by 4 but not by 100: 2000 gives 29, 1900
                    // gives 28 and 2024 gives 29.
                    if ((year % 100 == 0 && year % 400 == 0) || (year % 100 != 0 && year % 4 == 0))
                        return 29;
                    return 28;
                // Any other month number, including out-of-range ones such as 0 or 13, returns 30.
                default:
                    return 30;
            }
        }

        #endregion
    }
}
