/*
 * Builds filter conditions over int and nullable int values. Int32WhereItem and
 * NullableInt32WhereItem expose matching operations. Each one overwrites the inherited Type with a
 * Number WhereType code and puts the operands into Value1, Value2 or ValueList. Equal has an enum
 * overload that turns the enum into a 32-bit number first. Between maps its two flags onto four
 * private helpers, whose names and codes carry the start flag as the first digit and the end flag
 * as the second. The most recent call decides the stored code.
 */
#region

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

#endregion

namespace TELBENIX.Framework.DataAccess.Query.Base.WhereItems
{
    /// <summary>
    /// 整数类型条件
    /// </summary>
    [DataContract]
    public class Int32WhereItem : WhereItem<int>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(int obj)
        {
            // Sets only Type and Value1, so anything an earlier Between or In left in Value2 or
            // ValueList remains.
            Type = WhereType.NumberEquals;
            Value1 = obj;
        }

        /// <summary>
        /// 等于 - 枚举
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(Enum obj)
        {
            Type = WhereType.NumberEquals;
            // Passing an enum value selects this overload over Equal(int), because an enum
            // converts implicitly to Enum but not to int. Convert.ToInt32 is checked, so a
            // long-backed member of 3000000000 throws OverflowException after Type has been set. A
            // null argument becomes 0.
            Value1 = Convert.ToInt32(obj);
        }

        /// <summary>
        /// 在两个数之间
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="startDateIsEquals"></param>
        /// <param name="endDateIsEquals"></param>
        public void Between(int obj1, int obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
        {
            // There is one branch per flag pair, so exactly one helper runs. With the defaults,
            // Between(100, 200) stores NumberBetween11, Value1 100 and Value2 200. The bounds are
            // not reordered.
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
        public void GreaterThan(int obj, bool isequals = false)
        {
            // isequals true gives NumberEqualsMoreThan and false gives NumberMoreThan.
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
        public void LessThan(int obj, bool isequals = false)
        {
            // The counterpart of GreaterThan, with NumberEqualsLessThan for true and
            // NumberLessThan for false.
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
        public void In(List<int> objlist)
        {
            // The list is stored as passed, and null, empty and duplicate contents are not
            // checked.
            Type = WhereType.NumberIn;
            ValueList = objlist;
        }

        /// <summary>
        /// The helpers write the code and both bounds together, and 00 is the case where both flags
        /// are false.
        /// </summary>
        private void Between00(int obj1, int obj2)
        {
            Type = WhereType.NumberBetween00;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between01(int obj1, int obj2)
        {
            Type = WhereType.NumberBetween01;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between10(int obj1, int obj2)
        {
            Type = WhereType.NumberBetween10;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between11(int obj1, int obj2)
        {
            Type = WhereType.NumberBetween11;
            Value1 = obj1;
            Value2 = obj2;
        }
    }

    /// <summary>
    /// 整数类型条件
    /// </summary>
    [DataContract]
    public class NullableInt32WhereItem : WhereItem<int?>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(int? obj)
        {
            // NullableInt32WhereItem stores int? operands, so Equal(null) yields NumberEquals with
            // a null Value1.
            Type = WhereType.NumberEquals;
            Value1 = obj;
        }

        /// <summary>
        /// 等于 - 枚举
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(Enum obj)
        {
            Type = WhereType.NumberEquals;
            // The int from Convert.ToInt32 is widened to int?, so this overload never stores null.
            // A null Enum argument becomes 0.
            Value1 = Convert.ToInt32(obj);
        }

        /// <summary>
        /// 在两个数之间
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="startDateIsEquals"></param>
        /// <param name="endDateIsEquals"></param>
        public void Between(int? obj1, int? obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
        {
            // Uses the same flag dispatch as Int32WhereItem.Between, with either bound allowed to
            // be null.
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
        public void GreaterThan(int? obj, bool isequals = false)
        {
            // A null bound is accepted, and isequals only picks the code.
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
        public void LessThan(int? obj, bool isequals = false)
        {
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
        public void In(List<int?> objlist)
        {
            // Null entries within the list are kept.
            Type = WhereType.NumberIn;
            ValueList = objlist;
        }

        private void Between00(int? obj1, int? obj2)
        {
            Type = WhereType.NumberBetween00;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between01(int? obj1, int? obj2)
        {
            Type = WhereType.NumberBetween01;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between10(int? obj1, int? obj2)
        {
            Type = WhereType.NumberBetween10;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between11(int? obj1, int? obj2)
        {
            Type = WhereType.NumberBetween11;
            Value1 = obj1;
            Value2 = obj2;
        }
    }
}
