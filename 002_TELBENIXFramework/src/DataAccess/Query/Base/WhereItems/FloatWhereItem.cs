/*
 * Builds filter conditions over float and nullable float values, in two classes with matching
 * operations. Each public method writes the inherited Type with a Number WhereType code and fills
 * Value1, the Value1 and Value2 pair, or ValueList, and returns nothing. Between forwards to one
 * of four private helpers chosen by its two flags. The names and codes of those helpers spell the
 * flags as the start digit followed by the end digit. A later call overwrites the Type set by an
 * earlier one, and only the fields that the later call writes are replaced.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELBENIX.Framework.DataAccess.Query.Base.WhereItems
{
    /// <summary>
    /// 小数类型条件
    /// </summary>
    [DataContract]
    public class FloatWhereItem : WhereItem<float>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(float obj)
        {
            // float.NaN and the infinities are stored as given, and only Type and Value1 are
            // written.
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
        public void Between(float obj1, float obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
        {
            // Exactly one branch fits any flag pair. For example, Between(0f, 1f, true, false)
            // runs Between10 and stores NumberBetween10 with Value1 0 and Value2 1. Bounds are
            // kept in argument order even when obj1 is the greater.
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
        public void GreaterThan(float obj, bool isequals = false)
        {
            // isequals true gives NumberEqualsMoreThan, and the default false gives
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
        public void LessThan(float obj, bool isequals = false)
        {
            // Follows the same rule as GreaterThan, using the LessThan codes.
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
        public void In(List<float> objlist)
        {
            // The list is stored with no check for null, empty or duplicate entries.
            Type = WhereType.NumberIn;
            ValueList = objlist;
        }

        /// <summary>
        /// The 00 helper covers the case where both flags are false, and the other three helpers
        /// follow the same digit order.
        /// </summary>
        private void Between00(float obj1, float obj2)
        {
            Type = WhereType.NumberBetween00;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between01(float obj1, float obj2)
        {
            Type = WhereType.NumberBetween01;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between10(float obj1, float obj2)
        {
            Type = WhereType.NumberBetween10;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between11(float obj1, float obj2)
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
    public class NullableFloatWhereItem : WhereItem<float?>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(float? obj)
        {
            // NullableFloatWhereItem accepts float? operands, so Equal(null) leaves Value1 null
            // under NumberEquals.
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
        public void Between(float? obj1, float? obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
        {
            // Uses the same four-way dispatch as FloatWhereItem.Between, and null bounds pass
            // through unchanged.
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
        public void GreaterThan(float? obj, bool isequals = false)
        {
            // A null bound is stored like any other value, and isequals only changes the code.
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
        public void LessThan(float? obj, bool isequals = false)
        {
            // Mirrors GreaterThan with NumberEqualsLessThan and NumberLessThan, and null is
            // accepted.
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
        public void In(List<float?> objlist)
        {
            // The list may contain null entries, and they are kept.
            Type = WhereType.NumberIn;
            ValueList = objlist;
        }

        /// <summary>
        /// Each helper sets the code and both bounds together.
        /// </summary>
        private void Between00(float? obj1, float? obj2)
        {
            Type = WhereType.NumberBetween00;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between01(float? obj1, float? obj2)
        {
            Type = WhereType.NumberBetween01;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between10(float? obj1, float? obj2)
        {
            Type = WhereType.NumberBetween10;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between11(float? obj1, float? obj2)
        {
            Type = WhereType.NumberBetween11;
            Value1 = obj1;
            Value2 = obj2;
        }
    }
}
