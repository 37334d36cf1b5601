using System;
using System.Linq;
using System.Linq.Expressions;
using TELBENIX.Framework.DataAccess.Query.Base.WhereItems;
using TELBENIX.Framework.DataAccess.Query.Base;
using System.Runtime.Serialization;

namespace TELBENIX.Framework.DataAccess.Query.Client
{
    /// <summary>
    /// 查询参数对象
    /// </summary>
    [DataContract]
    public class QueryObject<T>
    {
        private WhereStatement<T> _condition;
        [DataMember]
        public WhereStatement<T> WhereCondition
        {
            get { return _condition; }
            set { _condition = value; }
        }

        private OrderStatement _orderCondition;
        [DataMember]
        public OrderStatement OrderCondition
        {
            get { return _orderCondition; }
            set { _orderCondition = value; }
        }

        private PagingStatement _pageCondition;
        [DataMember]
        public PagingStatement PagingCondition
        {
            get { return _pageCondition; }
            set { _pageCondition = value; }
        }

        /// <summary>
        /// PagingCondition stays null until Paging is called, so callers must treat null as no
        /// paging.
        /// </summary>
        public QueryObject(WhereLinkType linktype = WhereLinkType.And)
        {
            this.WhereCondition = new WhereStatement<T>(linktype);
            this.OrderCondition = new OrderStatement();
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public ByteWhereItem Where(Expression<Func<T, byte>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public NullableByteWhereItem Where(Expression<Func<T, byte?>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public Int16WhereItem Where(Expression<Func<T, short>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public NullableInt16WhereItem Where(Expression<Func<T, short?>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public Int32WhereItem Where(Expression<Func<T, int>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public NullableInt32WhereItem Where(Expression<Func<T, int?>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public Int64WhereItem Where(Expression<Func<T, long>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public NullableInt64WhereItem Where(Expression<Func<T, long?>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public FloatWhereItem Where(Expression<Func<T, float>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public NullableFloatWhereItem Where(Expression<Func<T, float?>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public DoubleWhereItem Where(Expression<Func<T, double>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public NullableDoubleWhereItem Where(Expression<Func<T, double?>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public DecimalWhereItem Where(Expression<Func<T, decimal>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public NullableDecimalWhereItem Where(Expression<Func<T, decimal?>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public DateTimeWhereItem Where(Expression<Func<T, DateTime>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public NullableDateTimeWhereItem Where(Expression<Func<T, DateTime?>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public BooleanWhereItem Where(Expression<Func<T, Boolean>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public NullableBooleanWhereItem Where(Expression<Func<T, Boolean?>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public GuidWhereItem Where(Expression<Func<T, Guid>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public NullableGuidWhereItem Where(Expression<Func<T, Guid?>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public StringWhereItem Where(Expression<Func<T, string>> exp)
        {
            return this.WhereCondition.Where(exp);
        }

        /// <summary>
        /// 获取新的条件组
        /// </summary>
        /// <param name="linktype"></param>
        /// <returns></returns>
        public WhereStatement<T> GetWhereStatement(WhereLinkType linktype = WhereLinkType.And)
        {
            // The child group joins this query's root conditions using the root's link type, and
            // its own items combine using linktype.
            return this.WhereCondition.AddChildStatement(linktype);
        }

        /// <summary>
        /// OrderBy 
        /// </summary>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="exp"></param>
        /// <returns></returns>
        public OrderItem<TProperty> OrderBy<TProperty>(Expression<Func<T, TProperty>> exp)
        {
            // Only direct property or field access is accepted; a conversion such as x =>
            // (object)x.Id arrives as a UnaryExpression and throws.
            MemberExpression member = exp.Body as MemberExpression;

            if (member == null)
            {
                throw new Exception("order条件表达式格式不正确");
            }
            var property = member.Member;

            // Nested access gives a dotted path, for example x => x.Order.Customer.Name becomes
            // "Order.Customer.Name".
            var name = GetFullName(property.Name, member.Expression);
            OrderItem<TProperty> order = new OrderItem<TProperty>()
            {
                Property = name,
            };
            // Order of calls sets sort priority: the first call is the primary key and later calls
            // are tie-breakers.
            this.OrderCondition.Add(order);
            return order;
        }

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        public void Paging(int pagesize,int pageindex)
        {
            // Each call replaces the previous settings; the values are not range-checked, so a
            // zero or negative size or index passes through as given.
            this.PagingCondition = new PagingStatement()
            {
                PageSize = pagesize,
                PageIndex = pageindex,
            };
        }

        private string GetFullName(string name, Expression exp)
        {
            // The walk ends at the lambda parameter; anything else, such as a method call or
            // captured variable, throws.
            if (exp is ParameterExpression)
            {
                return name;
            }

            if (exp is MemberExpression)
            {
                MemberExpression member = exp as MemberExpression;
                var property = member.Member;
                name = property.Name + "." + name;
                return GetFullName(name, member.Expression);
            }

            throw new Exception("order条件表达式格式不正确");
        }

    }
}
