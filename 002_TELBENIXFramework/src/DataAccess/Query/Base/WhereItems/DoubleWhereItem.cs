/*
 * Builds filter conditions over double values. Each public method sets the inherited Type to a
 * Number WhereType code and stores its operand or operands in Value1, Value2 or ValueList. Between
 * chooses among four private helpers by its two flags, and the digits in both the helper and code
 * names read start flag then end flag. There is no nullable class and no enum overload here.
 */
#region

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
#endregion

namespace TELBENIX.Framework.DataAccess.Query.Base.WhereItems
{
    /// <summary>
    /// 双精度型条件
    /// </summary>
    [DataContract]
    public class DoubleWhereItem : WhereItem<Double>
    {
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        public void Equal(Double obj)
        {
            // No check is made for NaN or infinity, so double.NaN is stored as given.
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
        public void Between(Double obj1, Double obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
        {
            // One branch matches each of the four flag pairs. The defaults give Between11, and
            // Between(1.0, 2.0, false, false) gives Between00. The two bounds are not compared.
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
        public void GreaterThan(Double obj, bool isequals = false)
        {
            // true gives NumberEqualsMoreThan and false gives NumberMoreThan. Value1 takes the
            // bound, and Value2 is not cleared.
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
        public void LessThan(Double obj, bool isequals = false)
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
        public void In(List<Double> objlist)
        {
            // The list is stored as passed, without checks for null, empty or repeated values.
            Type = WhereType.NumberIn;
            ValueList = objlist;
        }

        /// <summary>
        /// Like every helper here, this one sets Type, Value1 and Value2 together.
        /// </summary>
        private void Between00(Double obj1, Double obj2)
        {
            Type = WhereType.NumberBetween00;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between01(Double obj1, Double obj2)
        {
            Type = WhereType.NumberBetween01;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between10(Double obj1, Double obj2)
        {
            Type = WhereType.NumberBetween10;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between11(Double obj1, Double obj2)
        {
            Type = WhereType.NumberBetween11;
            Value1 = obj1;
            Value2 = obj2;
        }
    }
}
