/*
 * Fills in a string condition for pattern, equality, comparison, range and list searches. Each
 * method sets the WhereType and only the value fields that type reads;
 * WhereItem<string>.GetExpression later builds the filter from them. Comparisons and ranges become
 * string.Compare calls guarded by a null check. Pattern methods become Contains, StartsWith or
 * EndsWith calls. A later call replaces the earlier Type, so one item carries one condition.
 */
#region

using System.Collections.Generic;
using System.Runtime.Serialization;

#endregion

namespace TELBENIX.Framework.DataAccess.Query.Base.WhereItems
{
    /// <summary>
    /// 字符串类型条件
    /// </summary>
    [DataContract]
    public class StringWhereItem : WhereItem<string>
    {
        /// <summary>
        /// 包含（like '%obj%'）
        /// </summary>
        /// <param name="obj"></param>
        public void Like(string obj)
        {
            Type = WhereType.StringLike;
            // Becomes x.P != null && x.P.Contains(obj), so rows with a null value never match.
            Value1 = obj;
        }

        /// <summary>
        /// 以...开始（like 'obj%'）
        /// </summary>
        /// <param name="obj"></param>
        public void BeginLike(string obj)
        {
            Type = WhereType.StringBeginLike;
            Value1 = obj;
        }

        /// <summary>
        /// 以...结束（like '%obj'）
        /// </summary>
        /// <param name="obj"></param>
        public void EndLike(string obj)
        {
            Type = WhereType.StringEndLike;
            Value1 = obj;
        }

        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(string obj)
        {
            // Plain equality with no null guard, so Equal(null) becomes x.P == null.
            Type = WhereType.StringEquals;
            Value1 = obj;
        }

        /// <summary>
        /// 大于
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="isequals"></param>
        public void GreaterThan(string obj, bool isequals = false)
        {
            // isequals picks the inclusive form: GreaterThan("m", true) keeps values that compare
            // at or after "m".
            if (isequals)
            {
                Type = WhereType.StringEqualsMoreThan;
            }
            else
            {
                Type = WhereType.StringMoreThan;
            }
            Value1 = obj;
        }

        /// <summary>
        /// 小于
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="isequals"></param>
        public void LessThan(string obj, bool isequals = false)
        {
            // Mirrors GreaterThan: isequals turns < into <=.
            if (isequals)
            {
                Type = WhereType.StringEqualsLessThan;
            }
            else
            {
                Type = WhereType.StringLessThan;
            }
            Value1 = obj;
        }

        /// <summary>
        /// 在两个字符串之间
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="startIsEquals"></param>
        /// <param name="endIsEquals"></param>
        public void Between(string obj1, string obj2, bool startIsEquals = true, bool endIsEquals = true)
        {
            // Both bounds are inclusive by default. Between("a", "m", true, false) chooses
            // Between10, which means x.P >= "a" and x.P < "m".
            if (startIsEquals && endIsEquals)
            {
                Between11(obj1, obj2);
            }
            else if (startIsEquals == false && endIsEquals == false)
            {
                Between00(obj1, obj2);
            }
            else if (startIsEquals && endIsEquals == false)
            {
                Between10(obj1, obj2);
            }
            else if (startIsEquals == false && endIsEquals)
            {
                Between01(obj1, obj2);
            }
        }

        /// <summary>
        /// 包含于列表（in）
        /// </summary>
        /// <param name="objlist"></param>
        public void In(List<string> objlist)
        {
            Type = WhereType.StringIn;
            // For StringIn, GetExpression reads only ValueList; Value1 and Value2 are ignored.
            ValueList = objlist;
        }

        /// <summary>
        /// The first digit is the lower bound and the second the upper bound; 1 means inclusive, 0
        /// means exclusive.
        /// </summary>
        private void Between00(string obj1, string obj2)
        {
            Type = WhereType.StringBetween00;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between01(string obj1, string obj2)
        {
            Type = WhereType.StringBetween01;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between10(string obj1, string obj2)
        {
            Type = WhereType.StringBetween10;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between11(string obj1, string obj2)
        {
            Type = WhereType.StringBetween11;
            Value1 = obj1;
            Value2 = obj2;
        }
    }
}
