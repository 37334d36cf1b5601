/*
 * Builds filter conditions over short and nullable short values. Int16WhereItem and
 * NullableInt16WhereItem share the same operations. Each one writes the inherited Type with a
 * Number WhereType code and stores its operands in Value1, Value2 or ValueList. Equal also accepts
 * an enum, which is converted to a 16-bit number before it is stored. Between chooses one of four
 * private helpers from its two flags, and the digits in their names and codes follow the flags in
 * order, start then end.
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
    public class Int16WhereItem : WhereItem<short>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(short obj)
        {
            // Only Type and Value1 are written, so Value2 and ValueList keep any earlier contents.
            Type = WhereType.NumberEquals;
            Value1 = obj;
        }

        /// <summary>
        /// 等于 - 枚举
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(Enum obj)
        {
            // Convert.ToInt16 is checked, so an enum member whose number lies outside
            // -32768..32767 throws OverflowException, for example 40000 in an int-backed enum. By
            // then Type is already NumberEquals. A null enum converts to 0.
            Type = WhereType.NumberEquals;
            Value1 = Convert.ToInt16(obj);
        }

        /// <summary>
        /// 在两个数之间
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="startDateIsEquals"></param>
        /// <param name="endDateIsEquals"></param>
        public void Between(short obj1, short obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
        {
            // Each flag pair reaches exactly one helper. For example, Between(1, 5, false, true)
            // runs Between01 and stores NumberBetween01 with Value1 1 and Value2 5. No check
            // orders the two bounds.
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
        public void GreaterThan(short obj, bool isequals = false)
        {
            // true gives NumberEqualsMoreThan and the default false gives NumberMoreThan, and
            // Value1 takes obj.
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
        public void LessThan(short obj, bool isequals = false)
        {
            // LessThan follows GreaterThan, using NumberEqualsLessThan and NumberLessThan.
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
        public void In(List<short> objlist)
        {
            // The list goes in as given, with no check for null, emptiness or duplicates.
            Type = WhereType.NumberIn;
            ValueList = objlist;
        }

        /// <summary>
        /// The first digit of each helper name matches startDateIsEquals and the second matches
        /// endDateIsEquals, so 00 means both were false.
        /// </summary>
        private void Between00(short obj1, short obj2)
        {
            Type = WhereType.NumberBetween00;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between01(short obj1, short obj2)
        {
            Type = WhereType.NumberBetween01;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between10(short obj1, short obj2)
        {
            Type = WhereType.NumberBetween10;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between11(short obj1, short obj2)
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
    public class NullableInt16WhereItem : WhereItem<short?>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(short? obj)
        {
            // NullableInt16WhereItem takes short? operands, so Equal(null) sets NumberEquals with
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
            // The short from Convert.ToInt16 is widened to short? when stored, so an enum never
            // produces a null Value1 here. The overflow rules match Int16WhereItem.
            Value1 = Convert.ToInt16(obj);
        }

        /// <summary>
        /// 在两个数之间
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="startDateIsEquals"></param>
        /// <param name="endDateIsEquals"></param>
        public void Between(short? obj1, short? obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
        {
            // Uses the same dispatch as Int16WhereItem.Between, and null bounds pass through
            // untouched.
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
        public void GreaterThan(short? obj, bool isequals = false)
        {
            // A null obj is stored as it is, and isequals only picks the code.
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
        public void LessThan(short? obj, bool isequals = false)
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
        public void In(List<short?> objlist)
        {
            // Null entries within the list are kept as they are.
            Type = WhereType.NumberIn;
            ValueList = objlist;
        }

        private void Between00(short? obj1, short? obj2)
        {
            Type = WhereType.NumberBetween00;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between01(short? obj1, short? obj2)
        {
            Type = WhereType.NumberBetween01;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between10(short? obj1, short? obj2)
        {
            Type = WhereType.NumberBetween10;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between11(short? obj1, short? obj2)
        {
            Type = WhereType.NumberBetween11;
            Value1 = obj1;
            Value2 = obj2;
        }
    }
}
