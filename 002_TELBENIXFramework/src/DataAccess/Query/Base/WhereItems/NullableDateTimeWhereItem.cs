/*
 * Fills in a DateTime? condition for comparisons and ranges. Each public method only sets Type and
 * Value1/Value2; WhereItem<T>.GetExpression later turns them into the filter. The InYear, InMonth,
 * InDay and InHours helpers all use a half-open range: the lower bound is included and the upper
 * bound excluded, so the first instant of the next period falls outside. A second call overwrites
 * the first call's Type and values, so one item holds one condition.
 */
#region

using System;
using System.Runtime.Serialization;

#endregion

namespace TELBENIX.Framework.DataAccess.Query.Base.WhereItems
{
    /// <summary>
    /// 可空时间类型条件
    /// </summary>
    [DataContract]
    public class NullableDateTimeWhereItem : WhereItem<DateTime?>
    {
        /// <summary>
        /// 在两个日期之间
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="startDateIsEquals"></param>
        /// <param name="endDateIsEquals"></param>
        public void Between(DateTime? obj1, DateTime? obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
        {
            // The two flags choose which bounds are inclusive. With the defaults, Between(a, b)
            // means a <= x.P <= b. The four branches cover every pair of flags, so exactly one of
            // them runs.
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
        public void GreaterThan(DateTime? obj, bool isequals = false)
        {
            if (isequals)
            {
                Type = WhereType.DateTimeEqualsMoreThan;
            }
            else
            {
                Type = WhereType.DateTimeMoreThan;
            }
            // Value2 is not touched. The single-comparison types read only Value1.
            Value1 = obj;
        }

        /// <summary>
        /// 小于某个日期
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="isequals"></param>
        public void LessThan(DateTime? obj, bool isequals = false)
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
            Type = WhereType.DateTimeBettween10;
            // InYear(y) covers from the start of year y up to, but not including, the start of
            // year y+1, so times late on the last day still match.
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
            Type = WhereType.DateTimeBettween10;
            Value1 = new DateTime(year, month, 1);
            // AddMonths carries into the next year, so InMonth(y, 12) ends at the start of January
            // of y+1. A month outside 1–12 makes the DateTime constructor throw.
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
            Type = WhereType.DateTimeBettween10;
            Value1 = new DateTime(year, month, day);
            // AddDays carries across month ends, so the last day of a month ends at the first of
            // the next month.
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
            Type = WhereType.DateTimeBettween10;
            Value1 = new DateTime(year, month, day,hours,0,0);
            // hours must be 0–23. InHours(y, m, d, 23) ends at midnight that starts the following
            // day.
            Value2 = new DateTime(year, month, day, hours,0,0).AddHours(1);
        }

        /// <summary>
        /// These private setters sit behind Between. The first digit is the lower bound and the
        /// second the upper bound; 1 means inclusive, 0 means exclusive.
        /// </summary>
        private void Between00(DateTime? obj1, DateTime? obj2)
        {
            Type = WhereType.DateTimeBettween00;
            Value1 = obj1;
            Value2 = obj2;
        }

        private void Between01(DateTime? obj1, DateTime? obj2)
        {
            Type = WhereType.DateTimeBettween01;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between10(DateTime? obj1, DateTime? obj2)
        {
            Type = WhereType.DateTimeBettween10;
            Value1 = obj1;
            Value2 = obj2;
        }
        private void Between11(DateTime? obj1, DateTime? obj2)
        {
            Type = WhereType.DateTimeBettween11;
            Value1 = obj1;
            Value2 = obj2;
        }
    }
}
