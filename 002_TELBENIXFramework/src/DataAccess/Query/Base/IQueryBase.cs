using System.Linq.Expressions;
using TELBENIX.Framework.DataAccess.Query;
using TELBENIX.Framework.DataAccess.Query.Base;

namespace TELBENIX.Framework.DataAccess.Query.Base
{
    /// <summary>
    /// 数据口查询参数接口
    /// </summary>
    public interface IQueryBase
    { 
        /// <summary>
        /// 当前页码
        /// </summary>
        int PageIndex
        {
            // The contract sets no range for PageIndex or PageSize, nor whether pages count from 0
            // or 1; implementations decide both.
            get;
            set;
        }

        /// <summary>
        /// 每页数量
        /// </summary>
        int PageSize
        {
            get;
            set;
        }

        /// <summary>
        /// 数据起始位置
        /// </summary>
        int SkipCount { get; }
    }   
}
