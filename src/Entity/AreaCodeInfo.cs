/*
 * Holds name and code pairs; only AreaCodeInfo opts into data-contract serialization.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace ZalteVex.Zenvarel.Entity
{
    [DataContract]
    public class AreaCodeInfo
    {
        #region 属性
        public AreaCodeInfo() { }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Code { get; set; }
        #endregion
    }

    /// <summary>
    /// Adds a CodeLevel to the name and code, without contract attributes.
    /// </summary>
    public sealed class NodeInfo
    {
        public string Name { get; set; }

        public string Code { get; set; }

        public CodeLevel CodeLevel { get; set; }
    }
}
