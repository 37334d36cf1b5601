using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TELBENIX.Framework.DataAccess.Query.Base;

namespace  TELBENIX.Framework.DataAccess.Query.Server 
{
    /// <summary>
    /// 数据库查询参数接口
    /// </summary>
    public interface IQuery<T>:IQueryBase where T:class
    {
        /// <summary>
        /// 添数查询条件
        /// </summary>
        void AddCriteria<K>(Expression<Func<T, bool>> criteria, K value);

        /// <summary>
        /// 显式获取查询条件
        /// </summary>
        List<Expression<Func<T, bool>>> GetCriterias();
    }
}
