namespace TELBENIX.Framework.DataAccess
{
    using System.Collections.Generic;
    
    /// <summary>
    /// 分页处理类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PagedData<T>
    {
        /// <summary>
        /// 记录条数 
        /// </summary>
        public int RowCount { get; set; }

        /// <summary>
        /// 分页结果集
        /// </summary>
        public List<T> Results { get; set; }
    }
}
