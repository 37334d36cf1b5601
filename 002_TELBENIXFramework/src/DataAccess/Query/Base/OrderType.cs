using System.Runtime.Serialization;

namespace TELBENIX.Framework.DataAccess.Query.Base
{
    /// <summary>
    /// 排序类型
    /// </summary>
    [DataContract]
    public enum OrderType
    {
        /// <summary>
        /// 降序
        /// </summary>
        [EnumMember]
        DESC = 0,

        /// <summary>
        /// 升序
        /// </summary>
        [EnumMember]
        ASC=1,
    }
}
