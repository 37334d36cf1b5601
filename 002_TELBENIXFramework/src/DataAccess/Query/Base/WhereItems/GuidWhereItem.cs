/*
 * Builds a condition that a Guid property equals a given value. GetExpression turns GUIDEquals
 * with Value1 into x.P == value.
 */
#region

using System;
using System.Runtime.Serialization;

#endregion

namespace TELBENIX.Framework.DataAccess.Query.Base.WhereItems
{
    /// <summary>
    /// GUID类型条件
    /// </summary>
    [DataContract]
    public class GuidWhereItem : WhereItem<Guid>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(Guid obj)
        {
            Type = WhereType.GUIDEquals;
            Value1 = obj;
        }
    }
}
