/*
 * Removes near-duplicate fire reports. Reports are grouped by monitorName together with the first
 * ten characters of reportTime. Within each group, a report is kept only if it is not within the
 * merge tolerance of a report already kept. The tolerance defaults to 30 and is replaced by the
 * MergeTolerance configuration value, which the static constructor reads once.
 */
using ZalteVex.Geomtry;
using ZalteVex.Zenvarel.Model;
using ZalteVex.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalteVex.Zenvarel
{
    class MergeInfoReportHelper
    {
        static double mergeTolerance = 30d;
        static double degToMeter = 111319.49079327358;
        static MergeInfoReportHelper()
        {
            var tmpVal = ApplicationConfigHelper.GetValueByKey("MergeTolerance");
            if (!string.IsNullOrEmpty(tmpVal))
            {
                double mtol = 0.0;
                // A value that does not parse as a double leaves the default of 30 in place.
                if (double.TryParse(tmpVal, out mtol))
                    mergeTolerance = mtol;
            }
        }

        static double MetersToDegrees(double meters)
        {
            // Divides by metres per degree, so 30 / 111319.49 gives about 0.00027.
            return meters / degToMeter;
        }
        /// <summary>
        /// 合并报火信息
        /// </summary>
        /// <param name="datasource">二级防火区报火数据</param>
        /// <returns></returns>
        public static List<InfoReport> MergeInfoReport(IEnumerable<InfoReport> datasource)
        {
            // A one-argument call binds here rather than to the overload with the optional
            // parameter, so the configured tolerance is used.
            return MergeInfoReport(datasource, mergeTolerance);
        }
        public static List<InfoReport> MergeInfoReport(IEnumerable<InfoReport> datasource, double mergeTolerance = 30d)
        {
            var mergeFunc = new Func<IEnumerable<InfoReport>, List<InfoReport>>(it =>
            {
                var result = new List<InfoReport>();

                #region base
                foreach (var itemInfo in it)
                {
                    // The merge is greedy and order-dependent: if B is within tolerance of A and C
                    // is not, the input A, B, C yields A, C. The strict < keeps a report lying
                    // exactly at the tolerance.
                    if (result.Exists(x => GeometryHelper.distanceSimplify(x.latitude, x.longitude, itemInfo.latitude, itemInfo.longitude) < mergeTolerance))
                    {
                        continue;
                    }

                    result.Add(itemInfo);
                }
                #endregion

                return result;
            });
            // reportTime must have at least 10 characters or Substring throws; groups come out in
            // the order their first report appears.
            var groups = datasource.GroupBy(it => string.Format("{0}_{1}", it.monitorName, it.reportTime.Substring(0, 10))).Select(grp =>
            {
                return new Tuple<string, List<InfoReport>>(grp.Key, mergeFunc(grp));
            });
            List<InfoReport> merged = new List<InfoReport>();
            foreach (var item in groups)
            {
                merged.AddRange(item.Item2);
            }
            return merged;
        }

    }
}
