#region

using System;
using System.Runtime.Serialization;

#endregion

namespace TELBENIX.Framework.DataAccess.Query.Base.WhereItems
{
    /// <summary>
    /// 可空GUID类型条件
    /// </summary>
    [DataContract]
    public class NullableGuidWhereItem : WhereItem<Guid?>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(Guid? obj)
        {
            // Equal(null) matches the rows whose value is null.
            Type = WhereType.GUIDEquals;
            Value1 = obj;
        }
    }
}
