#region

using System.Runtime.Serialization;

#endregion

namespace TELBENIX.Framework.DataAccess.Query.Base.WhereItems
{
    /// <summary>
    /// 可空布尔类型条件
    /// </summary>
    [DataContract]
    public class NullableBooleanWhereItem : WhereItem<bool?>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(bool? obj)
        {
            // Equal(null) matches the rows whose value is null.
            Type = WhereType.BoolEquals;
            Value1 = obj;
        }
    }
}
