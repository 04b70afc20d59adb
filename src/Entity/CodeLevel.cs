/*
 * Enumerates four division levels, from Province (0) through ManagementArea (3).
 */
namespace ZalteVex.Zenvarel.Entity
{
    /// <summary>
    /// 行政区划级别
    /// </summary>
    public enum CodeLevel
    {
        Province,
        City,
        County,
        ManagementArea
    }
}
