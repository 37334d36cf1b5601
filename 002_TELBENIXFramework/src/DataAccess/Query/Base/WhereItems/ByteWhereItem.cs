/*
 * Builds single filter conditions on byte and nullable byte values. Each public method overwrites
 * the inherited Type with a WhereType code, stores its operands in Value1, Value2 or ValueList,
 * and returns nothing. ByteWhereItem and NullableByteWhereItem offer the same operations and
 * differ only in whether the operands may be null. Between sends its work to one of four private
 * helpers chosen by its two flags. The digits in the helper names and in the NumberBetween codes
 * follow those flags in order, start then end. Every public method rewrites Type, so the last call
 * made decides the condition.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELBENIX.Framework.DataAccess.Query.Base.WhereItems
{
    /// <summary>
    /// Byte类型条件
    /// </summary>
    [DataContract]
    public class ByteWhereItem : WhereItem<byte>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(byte obj)
        {
            // A plain equality test that writes only Type and Value1. A Value2 or ValueList left
            // by an earlier Between or In call stays in place.
            Type = WhereType.NumberEquals;
            Value1 = obj;
        }

        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(Enum obj)
        {
            // Convert.ToByte goes through the enum's IConvertible and is checked. An enum member
            // whose number lies outside 0..255, such as -1 or 256, throws OverflowException before
            // Value1 changes, though Type was already set to NumberEquals on the line above. A
            // null argument converts to 0.
            Type = WhereType.NumberEquals;
            Value1 = Convert.ToByte(obj);
        }


        /// <summary>
        /// 在两个数之间
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="startDateIsEquals"></param>
        /// <param name="endDateIsEquals"></param>
        public void Between(byte obj1, byte obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
        {
            // The four branches cover every combination of the two flags, so exactly one helper
            // runs. For example, Between(10, 20, true, false) reaches Between10 and stores Type
            // NumberBetween10, Value1 10 and Value2 20. The bounds are not compared, so
            // Between(20, 10) keeps 20 in Value1.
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
        public void GreaterThan(byte obj, bool isequals = false)
        {
            // isequals picks the Equals variant of the code. GreaterThan(5, true) gives
            // NumberEqualsMoreThan with Value1 5, and the default false gives NumberMoreThan.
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
        public void LessThan(byte obj, bool isequals = false)
        {
            // Mirrors GreaterThan: true selects NumberEqualsLessThan, false selects
            // NumberLessThan, and Value1 takes the bound.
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
        public void In(List<byte> objlist)
        {
            // The list is handed over as given, with no check for null, empty or repeated entries,
            // and Value1 is not touched.
            Type = WhereType.NumberIn;
            ValueList = objlist;
        }

        /// <summary>
        /// The helper names encode the flags as the start digit followed by the end digit, and 00
        /// is the case where both flags were false.
        /// </summary>
        private void Between00(byte obj1, byte obj2)
        {
            Type = WhereType.NumberBetween00;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between01(byte obj1, byte obj2)
        {
            Type = WhereType.NumberBetween01;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between10(byte obj1, byte obj2)
        {
            Type = WhereType.NumberBetween10;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between11(byte obj1, byte obj2)
        {
            Type = WhereType.NumberBetween11;
            Value1 = obj1;
            Value2 = obj2;
        }

    }


    /// <summary>
    /// Byte类型条件
    /// </summary>
    [DataContract]
    public class NullableByteWhereItem : WhereItem<byte?>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(byte? obj)
        {
            // NullableByteWhereItem repeats the ByteWhereItem operations over byte?. A null
            // operand is stored as it is, so Equal(null) yields Type NumberEquals with a null
            // Value1.
            Type = WhereType.NumberEquals;
            Value1 = obj;
        }

        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(Enum obj)
        {
            Type = WhereType.NumberEquals;
            // The converted byte is widened to byte? when stored, so an enum never produces a null
            // here. The same checked range 0..255 applies, so out-of-range enum values throw.
            Value1 = Convert.ToByte(obj);
        }


        /// <summary>
        /// 在两个数之间
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="startDateIsEquals"></param>
        /// <param name="endDateIsEquals"></param>
        public void Between(byte? obj1, byte? obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
        {
            // Uses the same flag dispatch as ByteWhereItem.Between. Either bound may be null and
            // is passed through unchanged.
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
        public void GreaterThan(byte? obj, bool isequals = false)
        {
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
        public void LessThan(byte? obj, bool isequals = false)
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
        public void In(List<byte?> objlist)
        {
            Type = WhereType.NumberIn;
            ValueList = objlist;
        }

        private void Between00(byte? obj1, byte? obj2)
        {
            Type = WhereType.NumberBetween00;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between01(byte? obj1, byte? obj2)
        {
            Type = WhereType.NumberBetween01;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between10(byte? obj1, byte? obj2)
        {
            Type = WhereType.NumberBetween10;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between11(byte? obj1, byte? obj2)
        {
            Type = WhereType.NumberBetween11;
            Value1 = obj1;
            Value2 = obj2;
        }

    }
}
