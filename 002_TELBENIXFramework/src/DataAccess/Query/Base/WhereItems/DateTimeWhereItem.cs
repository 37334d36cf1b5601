/*
 * Builds date-and-time filter conditions. Between and the two comparison methods store bounds
 * supplied by the caller, while InYear, InMonth, InDay and InHours derive a range from calendar
 * parts. Every method writes the inherited Type with a DateTimeBettween, DateTimeMoreThan or
 * DateTimeLessThan code and fills Value1, plus Value2 for ranges. The calendar methods all reuse
 * the code that Between chooses for startDateIsEquals true and endDateIsEquals false, and take the
 * start of the following period as the upper bound.
 */
#region

using System;
using System.Runtime.Serialization;

#endregion

namespace TELBENIX.Framework.DataAccess.Query.Base.WhereItems
{
    /// <summary>
    /// 时间类型条件
    /// </summary>
    [DataContract]
    public class DateTimeWhereItem : WhereItem<DateTime>
    {
        /// <summary>
        /// 在两个日期之间
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="startDateIsEquals"></param>
        /// <param name="endDateIsEquals"></param>
        public void Between(DateTime obj1, DateTime obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
        {
            // Exactly one of the four branches matches any pair of flags, and Between(a, b) with
            // the defaults lands in Between11. The two dates are not ordered, and their Kind is
            // not checked.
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
        /// 大于某个日期
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="isequals"></param>
        public void GreaterThan(DateTime obj, bool isequals = false)
        {
            // isequals true selects DateTimeEqualsMoreThan and false selects DateTimeMoreThan.
            // Value2 is left untouched.
            if (isequals)
            {
                Type = WhereType.DateTimeEqualsMoreThan;
            }
            else
            {
                Type = WhereType.DateTimeMoreThan;
            }
            Value1 = obj;
        }

        /// <summary>
        /// 小于某个日期
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="isequals"></param>
        public void LessThan(DateTime obj, bool isequals = false)
        {
            if (isequals)
            {
                Type = WhereType.DateTimeEqualsLessThan;
            }
            else
            {
                Type = WhereType.DateTimeLessThan;
            }
            Value1 = obj;
        }

        /// <summary>
        /// 在某一年
        /// </summary>
        /// <param name="year"></param>
        public void InYear(int year)
        {
            // InYear(y) stores midnight on 1 January of y and midnight on 1 January of y + 1. For
            // year 9999 the upper bound would pass DateTime.MaxValue, so the constructor throws
            // ArgumentOutOfRangeException after Type has already been written.
            Type = WhereType.DateTimeBettween10;
            Value1 = new DateTime(year, 1, 1);
            Value2 = new DateTime(year + 1, 1, 1);
        }
        /// <summary>
        /// 在某一月
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        public void InMonth(int year, int month)
        {
            // AddMonths carries the year over, so InMonth(y, 12) gives 1 December of y and 1
            // January of y + 1. A month outside 1..12 throws from the DateTime constructor.
            Type = WhereType.DateTimeBettween10;
            Value1 = new DateTime(year, month, 1);
            Value2 = new DateTime(year, month, 1).AddMonths(1);
        }
        /// <summary>
        /// 在某一日
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        public void InDay(int year, int month, int day)
        {
            // For a leap year y, InDay(y, 2, 29) gives 29 February and 1 March. A day that does
            // not exist in the given month throws ArgumentOutOfRangeException.
            Type = WhereType.DateTimeBettween10;
            Value1 = new DateTime(year, month, day);
            Value2 = new DateTime(year, month, day).AddDays(1);
        }

        /// <summary>
        /// 在某一时点
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        /// <param name="hours"></param>
        public void InHours(int year, int month, int day,int hours)
        {
            // The hour must be 0..23. Asking for hour 23 on 31 December rolls Value2 over to
            // midnight of 1 January in the next year. The dates built here have
            // DateTimeKind.Unspecified.
            Type = WhereType.DateTimeBettween10;
            Value1 = new DateTime(year, month, day,hours,0,0);
            Value2 = new DateTime(year, month, day, hours,0,0).AddHours(1);
        }

        private void Between00(DateTime obj1, DateTime obj2)
        {
            Type = WhereType.DateTimeBettween00;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between01(DateTime obj1, DateTime obj2)
        {
            Type = WhereType.DateTimeBettween01;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between10(DateTime obj1, DateTime obj2)
        {
            Type = WhereType.DateTimeBettween10;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between11(DateTime obj1, DateTime obj2)
        {
            Type = WhereType.DateTimeBettween11;
            Value1 = obj1;
            Value2 = obj2;
        }
    }
}
