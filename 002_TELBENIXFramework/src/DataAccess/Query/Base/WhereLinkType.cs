/*
 * Lists the two ways WHERE conditions are joined, marked for data-contract serialization.
 */
using System.Runtime.Serialization;

namespace TELBENIX.Framework.DataAccess.Query.Base
{
    /// <summary>
    /// SQL语句的WHERE条件连接类型
    /// </summary>
    [DataContract]
    public enum WhereLinkType
    {
        [EnumMember]
        And = 0,
        [EnumMember]
        Or = 1
    }
}
