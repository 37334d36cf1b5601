/*
 * Builds filter conditions over long and nullable long values. Int64WhereItem and
 * NullableInt64WhereItem each set the inherited Type to a Number WhereType code and place their
 * operands in Value1, Value2 or ValueList. Both classes have an enum overload of Equal that
 * converts the enum to a 64-bit number. Between selects one of four private helpers by its two
 * flags, and the digits of the helper and code names give the start flag then the end flag. Every
 * public method overwrites Type, so the last call made decides the condition.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELBENIX.Framework.DataAccess.Query.Base.WhereItems
{
    /// <summary>
    /// 整数类型条件
    /// </summary>
    [DataContract]
    public class Int64WhereItem : WhereItem<long>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(long obj)
        {
            Type = WhereType.NumberEquals;
            // Only Type and Value1 change here, and Value2 and ValueList are not reset.
            Value1 = obj;
        }

        /// <summary>
        /// 等于 - 枚举
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(Enum obj)
        {
            Type = WhereType.NumberEquals;
            // Convert.ToInt64 is checked. Any enum of a signed type, or of byte, ushort or uint,
            // fits. A ulong-backed member above 9223372036854775807 throws OverflowException after
            // Type has been set. A null argument becomes 0.
            Value1 = Convert.ToInt64(obj);
        }


        /// <summary>
        /// 在两个数之间
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="startDateIsEquals"></param>
        /// <param name="endDateIsEquals"></param>
        public void Between(long obj1, long obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
        {
            // Exactly one branch matches each flag pair. For example, Between(-1, 1, false, false)
            // calls Between00 and stores NumberBetween00 with Value1 -1 and Value2 1. obj1 is not
            // required to be the smaller bound.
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
        public void GreaterThan(long obj, bool isequals = false)
        {
            // isequals true selects NumberEqualsMoreThan, and the default selects NumberMoreThan.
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
        public void LessThan(long obj, bool isequals = false)
        {
            // The mirror of GreaterThan, using NumberEqualsLessThan and NumberLessThan.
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
        public void In(List<long> objlist)
        {
            // The list is assigned as given, without checks for null, emptiness or repeats.
            Type = WhereType.NumberIn;
            ValueList = objlist;
        }

        /// <summary>
        /// The first digit follows startDateIsEquals and the second follows endDateIsEquals. Each
        /// helper writes Type and both bounds together.
        /// </summary>
        private void Between00(long obj1, long obj2)
        {
            Type = WhereType.NumberBetween00;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between01(long obj1, long obj2)
        {
            Type = WhereType.NumberBetween01;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between10(long obj1, long obj2)
        {
            Type = WhereType.NumberBetween10;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between11(long obj1, long obj2)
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
    public class NullableInt64WhereItem : WhereItem<long?>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(long? obj)
        {
            // NullableInt64WhereItem accepts long?, so Equal(null) sets NumberEquals with a null
            // Value1.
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
            // The converted long is widened to long?, so no null reaches Value1 from an enum.
            // Overflow follows the same rule as in Int64WhereItem.
            Value1 = Convert.ToInt64(obj);
        }


        /// <summary>
        /// 在两个数之间
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="startDateIsEquals"></param>
        /// <param name="endDateIsEquals"></param>
        public void Between(long? obj1, long? obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
        {
            // Uses the same four-way dispatch as Int64WhereItem.Between, and null bounds are
            // forwarded unchanged.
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
        public void GreaterThan(long? obj, bool isequals = false)
        {
            // A null obj is stored like any other value, and isequals only picks the code.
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
        public void LessThan(long? obj, bool isequals = false)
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
        public void In(List<long?> objlist)
        {
            // Null entries in the list stay in it.
            Type = WhereType.NumberIn;
            ValueList = objlist;
        }

        private void Between00(long? obj1, long? obj2)
        {
            Type = WhereType.NumberBetween00;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between01(long? obj1, long? obj2)
        {
            Type = WhereType.NumberBetween01;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between10(long? obj1, long? obj2)
        {
            Type = WhereType.NumberBetween10;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between11(long? obj1, long? obj2)
        {
            Type = WhereType.NumberBetween11;
            Value1 = obj1;
            Value2 = obj2;
        }
    }
}
