using System.Runtime.Serialization;

using TELBENIX.Framework.DataAccess;
using TELBENIX.Framework.DataAccess.Query;

namespace TELBENIX.Framework.DataAccess.Query.Base
{ 
    #region "查询类型"
    /// <summary>
    /// WHERE查询类型
    /// </summary>
    [DataContract]
    public enum WhereType
    {
        #region 字符串查询
        /// <summary>
        /// 字符串包含查询
        /// </summary>
        [EnumMember]
        StringLike = 101,

        /// <summary>
        /// 字符串以...开始查询
        /// </summary>
        [EnumMember]
        StringBeginLike = 102,

        /// <summary>
        /// 字符串以...结束查询
        /// </summary>
        [EnumMember]
        StringEndLike = 103,

        /// <summary>
        /// 字符串相等查询
        /// </summary>
        [EnumMember]
        StringEquals = 104,

        /// <summary>
        /// 字符串大于查询
        /// </summary>
        [EnumMember]
        StringMoreThan = 105,

        /// <summary>
        /// 字符串大于等于查询
        /// </summary>
        [EnumMember]
        StringEqualsMoreThan = 106,

        /// <summary>
        /// 字符串小于查询
        /// </summary>
        [EnumMember]
        StringLessThan = 107,

        /// <summary>
        /// 字符串小于等于查询
        /// </summary>
        [EnumMember]
        StringEqualsLessThan = 108,

        /// <summary>
        /// 字符串位于开闭区间
        /// </summary>
        [EnumMember]
        StringBetween00 = 109,

        /// <summary>
        /// 字符串位于左闭右开区间
        /// </summary>
        [EnumMember]
        StringBetween10 = 110,

        /// <summary>
        /// 字符串位于左开右闭区间
        /// </summary>
        [EnumMember]
        StringBetween01 = 111,

        /// <summary>
        /// 字符串位于闭闭区间
        /// </summary>
        [EnumMember]
        StringBetween11 = 112,

        /// <summary>
        /// Codes are grouped by hundreds: 1xx string, 2xx number, 3xx date-time, 4xx bool, 5xx
        /// GUID, so code / 100 gives the operand kind (207 / 100 = 2, number). In the BetweenXY
        /// names, X is the lower bound and Y the upper; 1 means inclusive and 0 exclusive, so
        /// StringBetween10 keeps a &lt;= v &lt; b.
        /// </summary>
        [EnumMember]
        StringIn = 113,
        #endregion

        #region 整型查询
        /// <summary>
        /// 数值相等查询
        /// </summary>
        [EnumMember]
        NumberEquals = 201,

        /// <summary>
        /// 数值大于查询
        /// </summary>
        [EnumMember]
        NumberMoreThan = 202,

        /// <summary>
        /// 数值大于等于查询
        /// </summary>
        [EnumMember]
        NumberEqualsMoreThan = 203,

        /// <summary>
        /// 数值小于查询
        /// </summary>
        [EnumMember]
        NumberLessThan = 204,

        /// <summary>
        /// 数值小于等于查询
        /// </summary>
        [EnumMember]
        NumberEqualsLessThan = 205,

        /// <summary>
        /// 数值位于开闭区间
        /// </summary>
        [EnumMember]
        NumberBetween00 = 206,

        /// <summary>
        /// 数值位于左闭右开区间
        /// </summary>
        [EnumMember]
        NumberBetween10 = 207,

        /// <summary>
        /// 数值位于左开右闭区间
        /// </summary>
        [EnumMember]
        NumberBetween01 = 208,

        /// <summary>
        /// 数值位于闭闭区间
        /// </summary>
        [EnumMember]
        NumberBetween11 = 209,

        /// <summary>
        /// Date-time codes start at 305 so their last two digits match the string group (05 more
        /// than through 12 closed range). Number codes start at 01 instead, so NumberMoreThan is
        /// 202, not 205. Date-time has no equals or In member.
        /// </summary>
        [EnumMember]
        NumberIn = 210,
        #endregion

        #region 日期查询
        /// <summary>
        /// 时间大于查询
        /// </summary>
        [EnumMember]
        DateTimeMoreThan = 305,

        /// <summary>
        /// 时间大于等于查询
        /// </summary>
        [EnumMember]
        DateTimeEqualsMoreThan = 306,

        /// <summary>
        /// 时间小于查询
        /// </summary>
        [EnumMember]
        DateTimeLessThan = 307,

        /// <summary>
        /// 时间小于等于查询
        /// </summary>
        [EnumMember]
        DateTimeEqualsLessThan = 308,

        /// <summary>
        /// 时间位于开闭区间
        /// </summary>
        [EnumMember]
        DateTimeBettween00 = 309,

        /// <summary>
        /// 时间位于左闭右开区间
        /// </summary>
        [EnumMember]
        DateTimeBettween10 = 310,

        /// <summary>
        /// 时间位于左开右闭区间
        /// </summary>
        [EnumMember]
        DateTimeBettween01 = 311,

        /// <summary>
        /// 时间位于闭闭区间
        /// </summary>
        [EnumMember]
        DateTimeBettween11 = 312,

        #endregion

        #region 布尔查询
        /// <summary>
        /// 布尔值查询
        /// </summary>
        [EnumMember]
        BoolEquals = 401,
        #endregion

        #region GUID查询
        /// <summary>
        /// GUID相等查询
        /// </summary>
        [EnumMember]
        GUIDEquals = 501,
        #endregion
    }
    #endregion
}
