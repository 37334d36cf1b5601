/*
 * Describes one sort key, a property path plus a direction, and applies it to an IQueryable. It
 * builds a Queryable.OrderBy/ThenBy call expression at runtime, so the query provider can
 * translate it. The first key of a query goes through SortBy and every later key through ThenBy,
 * which expects a query that is already ordered. The generic subclass adds no members.
 * GetKnownTypes lists its closed forms so DataContract serialization can carry them.
 */
#region

using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

#endregion

namespace TELBENIX.Framework.DataAccess.Query.Base
{
    /// <summary>
    /// 排序条件
    /// </summary>
    [DataContract]
    [KnownType("GetKnownTypes")]
    public class OrderItem
    {
        /// <summary>
        /// Gives ascending order unless Type is set.
        /// </summary>
        private OrderType _type = OrderType.ASC;

        /// <summary>
        /// 排序属性，可为 "A.B" 形式的路径
        /// </summary>
        [DataMember]
        public string Property { get; set; }

        /// <summary>
        /// 排序方向，默认升序
        /// </summary>
        [DataMember]
        public OrderType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 首个排序条件：OrderBy / OrderByDescending
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="query"></param>
        /// <returns></returns>
        public IQueryable<TEntity> SortBy<TEntity>(IQueryable<TEntity> query)
        {
            return Sort(query, Type == OrderType.ASC ? "OrderBy" : "OrderByDescending");
        }

        /// <summary>
        /// 后续排序条件：ThenBy / ThenByDescending，query 须已排序
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="query"></param>
        /// <returns></returns>
        public IQueryable<TEntity> ThenBy<TEntity>(IQueryable<TEntity> query)
        {
            return Sort(query, Type == OrderType.ASC ? "ThenBy" : "ThenByDescending");
        }

        private IQueryable<TEntity> Sort<TEntity>(IQueryable<TEntity> query, string method)
        {
            ParameterExpression param = Expression.Parameter(typeof(TEntity), "x");
            // Folds the dotted path starting from x: "Dept.Name" gives x.Dept and then
            // x.Dept.Name. member.Type, the type of the last segment, becomes the key type
            // argument of the Queryable method.
            Expression member = Property.Split('.').Aggregate((Expression)param, Expression.PropertyOrField);
            LambdaExpression key = Expression.Lambda(member, param);
            // Queryable.OrderBy(query, x => x.Property) etc., so LINQ to Entities can translate it.
            Expression call = Expression.Call(typeof(Queryable), method, new[] { typeof(TEntity), member.Type },
                query.Expression, Expression.Quote(key));
            // The provider builds a new query whose expression wraps the old one, so the query
            // passed in is not changed.
            return query.Provider.CreateQuery<TEntity>(call);
        }

        /// <summary>
        /// DataContract 序列化所需的 OrderItem&lt;TProperty&gt; 类型（与 WhereItem 的值类型相同）
        /// </summary>
        private static Type[] GetKnownTypes()
        {
            // Eleven base types followed by the ten nullable value forms, twenty-one in all.
            Type[] types =
            {
                typeof(string), typeof(byte), typeof(short), typeof(int), typeof(long), typeof(float), typeof(double),
                typeof(decimal), typeof(DateTime), typeof(bool), typeof(Guid),
                typeof(byte?), typeof(short?), typeof(int?), typeof(long?), typeof(float?), typeof(double?),
                typeof(decimal?), typeof(DateTime?), typeof(bool?), typeof(Guid?),
            };
            // Each entry becomes a closed generic type, for example int gives OrderItem<int>.
            return types.Select(t => typeof(OrderItem<>).MakeGenericType(t)).ToArray();
        }
    }

    /// <summary>
    /// 排序条件（由 QueryObject.OrderBy 返回）
    /// </summary>
    /// <typeparam name="TProperty">排序属性的类型</typeparam>
    [DataContract]
    public class OrderItem<TProperty> : OrderItem
    {
    }
}
