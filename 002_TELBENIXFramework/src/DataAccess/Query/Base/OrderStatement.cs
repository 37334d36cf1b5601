/*
 * Applies a list of sort items to an IQueryable. Item 0 goes through SortBy to start the ordering,
 * and items 1 onward go through ThenBy, so list order sets sort priority.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TELBENIX.Framework.DataAccess.Query.Base
{
    /// <summary>
    /// Order语句包装类
    /// </summary>
    public class OrderStatement : List<OrderItem>
    {
        /// <summary>
        /// 根据排序条件组织IQueryable
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="query">IQueryable集合</param>
        /// <returns>根据排序组织过的IQueryable集合</returns>
        public IQueryable<TEntity> Sort<TEntity>(IQueryable<TEntity> query)
        {
            IQueryable<TEntity> newquery = query;
            // With an empty list, both branches are skipped and the query comes back unchanged and
            // unsorted.
            if (this.Count > 0)
            {
                newquery = this[0].SortBy<TEntity>(newquery);
            }

            if (this.Count > 1)
            {
                for (int i = 1; i < this.Count; i++)
                {
                    newquery = this[i].ThenBy<TEntity>(newquery);
                }
            }
            return newquery;
        }
    }
}
