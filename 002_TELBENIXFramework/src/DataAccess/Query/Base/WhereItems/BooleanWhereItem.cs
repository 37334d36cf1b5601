/*
 * Builds a condition that a bool property equals a given value. GetExpression turns BoolEquals
 * with Value1 into x.P == value.
 */
#region

using System.Runtime.Serialization;

#endregion

namespace TELBENIX.Framework.DataAccess.Query.Base.WhereItems
{
    /// <summary>
    /// 布尔类型条件
    /// </summary>
    [DataContract]
    public class BooleanWhereItem : WhereItem<bool>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(bool obj)
        {
            Type = WhereType.BoolEquals;
            Value1 = obj;
        }
    }
}
