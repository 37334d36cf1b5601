/*
 * Builds one filter condition on a nullable double column. Each public method records one
 * comparison kind in Type, taken from WhereType, and stores its operands in Value1, Value2 or
 * ValueList, which come from WhereItem<double?>. Between turns its two inclusiveness flags into
 * one of four private helpers. In each helper's name, the digits give start and end inclusiveness:
 * 1 means inclusive and 0 means exclusive. Every call sets Type again, so the item holds only the
 * latest condition.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELBENIX.Framework.DataAccess.Query.Base.WhereItems
{
	/// <summary>
    /// 在ORM中将Nullable(Double)类型的自动生成映射的类
    /// </summary>
	[DataContract]
	public class NullableDoubleWhereItem : WhereItem<double?>
	{
		/// <summary>
		/// 表示 ==
		/// </summary>
		public void Equal(double? obj)
		{		
			Type = WhereType.NumberEquals;
			Value1 = obj;
		}

		/// <summary>
		/// 表示 >= 或  > 或  <=  或 < 或 == 的关系
		/// </summary>
		public void Between(double? obj1, double? obj2, bool startDateIsEquals = true, bool endDateIsEquals = true)
		{
			// The four branches cover every combination of the two flags, so exactly one helper
			// runs; Between(1.5, 3.0, true, false) goes to Between10, meaning 1.5 <= x < 3.0.
			if (startDateIsEquals && endDateIsEquals)
				Between11(obj1, obj2);
			else if (!startDateIsEquals && !endDateIsEquals)
				Between00(obj1, obj2);
			else if (startDateIsEquals && !endDateIsEquals)
				Between10(obj1, obj2);
			else if (!startDateIsEquals && endDateIsEquals)
				Between01(obj1, obj2);

		}

		/// <summary>
		/// 表示大于和大于等于
		/// </summary>
		public void GreaterThan(double? obj, bool isequals = false)
		{
			// isequals chooses the inclusive form: GreaterThan(5, true) means >= 5, GreaterThan(5)
			// means > 5.
			if(isequals)
				Type = WhereType.NumberEqualsMoreThan;
			else
				Type = WhereType.NumberMoreThan;
			Value1 = obj;
		}

		/// <summary>
		/// 表示小于和小于等于
		/// </summary>
		public void LessThan(double? obj, bool isequals = false)
		{
			// Same choice as GreaterThan: LessThan(5, true) means <= 5.
			if (isequals)
				Type = WhereType.NumberEqualsLessThan;
			else
				Type = WhereType.NumberLessThan;
			Value1 = obj;
		}

		/// <summary>
		/// 当这个字段在数据的列表里包括时(in)
		/// </summary>
		public void In(List<double?> objlist)
		{
			Type = WhereType.NumberIn;
			// The list reference itself is stored, so later changes to objlist show up in this
			// condition.
			ValueList = objlist;
		}

		/// <summary>
		/// 表示 > 和 <
		/// </summary>
		private void Between00(double? obj1, double? obj2)
		{
			// Value1 holds the lower bound and Value2 the upper, as in every Between helper.
			Type = WhereType.NumberBetween00;
			Value1 = obj1;
			Value2 = obj2;
		}

		/// <summary>
		/// 表示 > 和 <=
		/// </summary>
		private void Between01(double? obj1, double? obj2)
		{
			Type = WhereType.NumberBetween01;
			Value1 = obj1;
			Value2 = obj2;
		}

		/// <summary>
		/// 表示 >= 和 <
		/// </summary>
		private void Between10(double? obj1, double? obj2)
		{
			Type = WhereType.NumberBetween10;
			Value1 = obj1;
			Value2 = obj2;
		}

		/// <summary>
		/// 表示 >= 和 <=
		/// </summary>
		private void Between11(double? obj1, double? obj2)
		{
			Type = WhereType.NumberBetween11;
			Value1 = obj1;
			Value2 = obj2;
		}
	}
}
