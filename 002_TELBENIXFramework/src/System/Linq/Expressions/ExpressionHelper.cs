namespace System.Linq.Expressions
{
    public static class ExpressionHelper
    {
        /// <summary>
        /// 以 AndAlso 连接两个条件；任一方为 null 时返回另一方
        /// </summary>
        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            return Combine(left, right, ExpressionType.AndAlso);
        }

        /// <summary>
        /// 以 OrElse 连接两个条件；任一方为 null 时返回另一方
        /// </summary>
        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            return Combine(left, right, ExpressionType.OrElse);
        }

        private static Expression<Func<T, bool>> Combine<T>(Expression<Func<T, bool>> left, Expression<Func<T, bool>> right, ExpressionType type)
        {
            if (left == null)
            {
                return right;
            }
            if (right == null)
            {
                return left;
            }
            // The right body is moved onto the left parameter instead of being invoked, since
            // LINQ to Entities cannot translate Invoke.
            Expression body = new ParameterReplacer(right.Parameters[0], left.Parameters[0]).Visit(right.Body);
            return Expression.Lambda<Func<T, bool>>(Expression.MakeBinary(type, left.Body, body), left.Parameters);
        }

        /// <summary>
        /// 把表达式中的一个参数替换为另一个
        /// </summary>
        private class ParameterReplacer : ExpressionVisitor
        {
            private readonly ParameterExpression _from;
            private readonly ParameterExpression _to;

            public ParameterReplacer(ParameterExpression from, ParameterExpression to)
            {
                _from = from;
                _to = to;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                return node == _from ? _to : node;
            }
        }
    }
}
