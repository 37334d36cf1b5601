/*
 * Builds filter conditions over decimal and nullable decimal values. DecimalWhereItem and
 * NullableDecimalWhereItem expose the same operations. Each one writes the inherited Type with a
 * Number code from WhereType, then stores a single operand in Value1, a pair in Value1 and Value2,
 * or a list in ValueList. Between picks one of four private helpers from its two flags, and their
 * names and codes carry the flags as a start digit followed by an end digit. Unlike ByteWhereItem
 * and the Int items, neither class offers an enum overload of Equal.
 */
#region

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
#endregion

namespace TELBENIX.Framework.DataAccess.Query.Base.WhereItems
{
    /// <summary>
    /// 小数类型条件
    /// </summary>
    [DataContract]
    public class DecimalWhereItem : WhereItem<decimal>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(decimal obj)
        {
            // Only Type and Value1 change, so operands from an earlier Between or In call remain
            // in Value2 or ValueList.
            Type = WhereType.NumberEquals;
            Value1 = obj;
        }

        /// <summary>
        /// 在两个数之间
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="startDateIsEquals"></param>
        /// <param name="endDateIsEquals"></param>
        public void Between(decimal obj1, decimal obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
        {
            // The branches exhaust the four flag combinations. For example, Between(0.5m, 2m,
            // false, true) goes to Between01 and stores NumberBetween01 with Value1 0.5 and Value2
            // 2. No check keeps obj1 below obj2.
            if (startDateIsEquals && endDateIsEquals)
            {
                Between11(obj1, obj2);
            }
            else if (startDateIsEquals == false && endDateIsEquals == false)
            {
                Between00(obj1, obj2);
            }
            else if (startDateIsEquals && endDateIsEquals == false)
            {
                Between10(obj1, obj2);
            }
            else if (startDateIsEquals == false && endDateIsEquals)
            {
                Between01(obj1, obj2);
            }
        }

        /// <summary>
        /// 大于
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="isequals"></param>
        public void GreaterThan(decimal obj, bool isequals = false)
        {
            // GreaterThan(9.99m, true) sets NumberEqualsMoreThan, and the default false sets
            // NumberMoreThan.
            if (isequals)
            {
                Type = WhereType.NumberEqualsMoreThan;
            }
            else
            {
                Type = WhereType.NumberMoreThan;
            }
            Value1 = obj;
        }

        /// <summary>
        /// 小于
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="isequals"></param>
        public void LessThan(decimal obj, bool isequals = false)
        {
            // Has the same shape as GreaterThan, using NumberEqualsLessThan and NumberLessThan.
            if (isequals)
            {
                Type = WhereType.NumberEqualsLessThan;
            }
            else
            {
                Type = WhereType.NumberLessThan;
            }
            Value1 = obj;
        }

        /// <summary>
        /// 包含
        /// </summary>
        /// <param name="objlist"></param>
        public void In(List<decimal> objlist)
        {
            // The list is stored without inspection, so a null list, an empty list and duplicate
            // entries are all passed on unchanged.
            Type = WhereType.NumberIn;
            ValueList = objlist;
        }

        /// <summary>
        /// Each helper writes the code and both bounds in one step, so Type and the bounds change
        /// together.
        /// </summary>
        private void Between00(decimal obj1, decimal obj2)
        {
            Type = WhereType.NumberBetween00;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between01(decimal obj1, decimal obj2)
        {
            Type = WhereType.NumberBetween01;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between10(decimal obj1, decimal obj2)
        {
            Type = WhereType.NumberBetween10;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between11(decimal obj1, decimal obj2)
        {
            Type = WhereType.NumberBetween11;
            Value1 = obj1;
            Value2 = obj2;
        }
    }


    /// <summary>
    /// 小数类型条件
    /// </summary>
    [DataContract]
    public class NullableDecimalWhereItem : WhereItem<decimal?>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(decimal? obj)
        {
            // NullableDecimalWhereItem stores decimal? operands, so Equal(null) sets NumberEquals
            // with a null Value1.
            Type = WhereType.NumberEquals;
            Value1 = obj;
        }

        /// <summary>
        /// 在两个数之间
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="startDateIsEquals"></param>
        /// <param name="endDateIsEquals"></param>
        public void Between(decimal? obj1, decimal? obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
        {
            // Uses the same dispatch as DecimalWhereItem.Between. A null bound on either side
            // passes straight into the chosen helper.
            if (startDateIsEquals && endDateIsEquals)
            {
                Between11(obj1, obj2);
            }
            else if (startDateIsEquals == false && endDateIsEquals == false)
            {
                Between00(obj1, obj2);
            }
            else if (startDateIsEquals && endDateIsEquals == false)
            {
                Between10(obj1, obj2);
            }
            else if (startDateIsEquals == false && endDateIsEquals)
            {
                Between01(obj1, obj2);
            }
        }

        /// <summary>
        /// 大于
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="isequals"></param>
        public void GreaterThan(decimal? obj, bool isequals = false)
        {
            // isequals chooses between NumberEqualsMoreThan and NumberMoreThan exactly as in
            // DecimalWhereItem, and a null obj is still stored.
            if (isequals)
            {
                Type = WhereType.NumberEqualsMoreThan;
            }
            else
            {
                Type = WhereType.NumberMoreThan;
            }
            Value1 = obj;
        }

        /// <summary>
        /// 小于
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="isequals"></param>
        public void LessThan(decimal? obj, bool isequals = false)
        {
            // Works like GreaterThan with the LessThan codes, and it accepts null.
            if (isequals)
            {
                Type = WhereType.NumberEqualsLessThan;
            }
            else
            {
                Type = WhereType.NumberLessThan;
            }
            Value1 = obj;
        }

        /// <summary>
        /// 包含
        /// </summary>
        /// <param name="objlist"></param>
        public void In(List<decimal?> objlist)
        {
            // Entries of the list may themselves be null, and they are not filtered out.
            Type = WhereType.NumberIn;
            ValueList = objlist;
        }

        private void Between00(decimal? obj1, decimal? obj2)
        {
            Type = WhereType.NumberBetween00;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between01(decimal? obj1, decimal? obj2)
        {
            Type = WhereType.NumberBetween01;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between10(decimal? obj1, decimal? obj2)
        {
            Type = WhereType.NumberBetween10;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between11(decimal? obj1, decimal? obj2)
        {
            Type = WhereType.NumberBetween11;
            Value1 = obj1;
            Value2 = obj2;
        }
    }
}
