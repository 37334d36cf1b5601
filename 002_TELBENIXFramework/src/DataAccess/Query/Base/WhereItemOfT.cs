/*
 * Turns a typed filter condition into an Expression<Func<TEntity,bool>> that LINQ providers can
 * translate. The condition is a property path, a WhereType, and one or two values or a value list.
 * GetExpression first resolves the path. The switch then picks one shape for each group of
 * WhereType values: a string method call, an equality, a single comparison, a two-sided range or
 * list membership. Compare handles strings through string.Compare, and Between is two Compare
 * calls joined by AndAlso. Subclasses only set Type and the values; the expression is built from
 * the current state on each call.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

#endregion

namespace TELBENIX.Framework.DataAccess.Query.Base
{
    /// <summary>
    /// 带值的查询条件：由Property、Type和值生成查询表达式
    /// </summary>
    /// <typeparam name="T">条件值的类型</typeparam>
    [DataContract]
    public abstract class WhereItem<T> : WhereItem
    {
        #region 条件值
        /// <summary>
        /// 比较值；区间查询时为下限
        /// </summary>
        [DataMember]
        public T Value1 { get; set; }

        /// <summary>
        /// 区间查询的上限
        /// </summary>
        [DataMember]
        public T Value2 { get; set; }

        /// <summary>
        /// In查询的值列表
        /// </summary>
        [DataMember]
        public List<T> ValueList { get; set; }
        #endregion

        /// <summary>
        /// 生成查询表达式
        /// </summary>
        /// <typeparam name="TEntity">实体类型</typeparam>
        /// <returns></returns>
        public override Expression<Func<TEntity, bool>> GetExpression<TEntity>()
        {
            ParameterExpression param = Expression.Parameter(typeof(TEntity), "x");
            // A dotted path such as "Dept.Name" walks x.Dept.Name.
            Expression member = Property.Split('.').Aggregate((Expression)param, Expression.PropertyOrField);
            Expression body;

            // Each case reads only the fields it needs: patterns, equality and single comparisons
            // use Value1, ranges use Value1 and Value2, and In uses only ValueList.
            switch (Type)
            {
                case WhereType.StringLike:
                    body = StringCall(member, "Contains");
                    break;
                case WhereType.StringBeginLike:
                    body = StringCall(member, "StartsWith");
                    break;
                case WhereType.StringEndLike:
                    body = StringCall(member, "EndsWith");
                    break;
                case WhereType.StringEquals:
                case WhereType.NumberEquals:
                case WhereType.BoolEquals:
                case WhereType.GUIDEquals:
                    // The constant takes the member's type, so a Guid? member with a null Value1
                    // becomes x.P == null.
                    body = Expression.Equal(member, Value(member, Value1));
                    break;
                case WhereType.StringMoreThan:
                case WhereType.NumberMoreThan:
                case WhereType.DateTimeMoreThan:
                    body = Compare(member, ExpressionType.GreaterThan, Value1);
                    break;
                case WhereType.StringEqualsMoreThan:
                case WhereType.NumberEqualsMoreThan:
                case WhereType.DateTimeEqualsMoreThan:
                    body = Compare(member, ExpressionType.GreaterThanOrEqual, Value1);
                    break;
                case WhereType.StringLessThan:
                case WhereType.NumberLessThan:
                case WhereType.DateTimeLessThan:
                    body = Compare(member, ExpressionType.LessThan, Value1);
                    break;
                case WhereType.StringEqualsLessThan:
                case WhereType.NumberEqualsLessThan:
                case WhereType.DateTimeEqualsLessThan:
                    body = Compare(member, ExpressionType.LessThanOrEqual, Value1);
                    break;
                // The two digits mark the lower and upper bound: 0 is exclusive (> or <) and 1 is
                // inclusive (>= or <=). So 10 means lower inclusive and upper exclusive.
                case WhereType.StringBetween00:
                case WhereType.NumberBetween00:
                case WhereType.DateTimeBettween00:
                    body = Between(member, ExpressionType.GreaterThan, ExpressionType.LessThan);
                    break;
                case WhereType.StringBetween10:
                case WhereType.NumberBetween10:
                case WhereType.DateTimeBettween10:
                    body = Between(member, ExpressionType.GreaterThanOrEqual, ExpressionType.LessThan);
                    break;
                case WhereType.StringBetween01:
                case WhereType.NumberBetween01:
                case WhereType.DateTimeBettween01:
                    body = Between(member, ExpressionType.GreaterThan, ExpressionType.LessThanOrEqual);
                    break;
                case WhereType.StringBetween11:
                case WhereType.NumberBetween11:
                case WhereType.DateTimeBettween11:
                    body = Between(member, ExpressionType.GreaterThanOrEqual, ExpressionType.LessThanOrEqual);
                    break;
                case WhereType.StringIn:
                case WhereType.NumberIn:
                    // ValueList.Contains(x.Property): LINQ to Entities turns it into IN (...).
                    Expression item = member.Type == typeof(T) ? member : Expression.Convert(member, typeof(T));
                    // List<T>.Contains is found by name on the constant's static type. The member
                    // was converted to T first where the types differ, for example an int property
                    // with T = int? becomes (int?)x.P.
                    body = Expression.Call(Expression.Constant(ValueList, typeof(List<T>)), "Contains", null, item);
                    break;
                default:
                    // Reached for any WhereType value not listed above. The exception appears when
                    // GetExpression runs, not when Type is set.
                    throw new NotSupportedException("不支持的查询类型：" + Type);
            }
            return Expression.Lambda<Func<TEntity, bool>>(body, param);
        }

        #region 私有方法
        /// <summary>
        /// 条件值常量，类型与成员相同（可空成员得到可空常量）
        /// </summary>
        private static Expression Value(Expression member, T value)
        {
            // Typing the constant as member.Type lets the value match a nullable property. If the
            // value cannot be assigned to member.Type, Expression.Constant throws.
            return Expression.Constant(value, member.Type);
        }

        /// <summary>
        /// x.Property != null &amp;&amp; x.Property.Method(Value1)
        /// </summary>
        private Expression StringCall(Expression member, string method)
        {
            // The null test keeps LINQ to Objects from throwing and matches SQL, where NULL LIKE
            // never holds.
            Expression call = Expression.Call(member, method, null, Value(member, Value1));
            // AndAlso short-circuits, so the string method is only evaluated for rows whose value
            // is not null.
            return Expression.AndAlso(Expression.NotEqual(member, Expression.Constant(null, member.Type)), call);
        }

        /// <summary>
        /// 比较：字符串按序数比较 string.Compare(x.Property, value, StringComparison.Ordinal) op 0，其他类型直接比较
        /// </summary>
        private static Expression Compare(Expression member, ExpressionType op, T value)
        {
            // Expression trees have no > or < operator for strings, so strings go through
            // string.Compare; every other type uses the operator directly.
            if (member.Type == typeof(string))
            {
                // LINQ to Entities translates string.Compare(a, b, ...) op 0 into a op b (the
                // database's collation decides); string.CompareOrdinal it cannot translate.
                Expression call = Expression.Call(typeof(string), "Compare", null, member, Value(member, value),
                    Expression.Constant(StringComparison.Ordinal));
                // For GreaterThan and the value "M" this builds x.P != null && string.Compare(x.P,
                // "M", Ordinal) > 0.
                return Expression.AndAlso(Expression.NotEqual(member, Expression.Constant(null, member.Type)),
                    Expression.MakeBinary(op, call, Expression.Constant(0)));
            }
            // For a nullable member the comparison is lifted, so a null property value makes it
            // false.
            return Expression.MakeBinary(op, member, Value(member, value));
        }

        /// <summary>
        /// 区间：Value1为下限，Value2为上限
        /// </summary>
        private Expression Between(Expression member, ExpressionType lower, ExpressionType upper)
        {
            // Each bound goes through Compare, so for strings both sides carry their own null
            // check. With the DateTimeBettween10 set by InYear, this gives x.P >= first instant of
            // the year && x.P < first instant of the next year.
            return Expression.AndAlso(Compare(member, lower, Value1), Compare(member, upper, Value2));
        }
        #endregion
    }
}
