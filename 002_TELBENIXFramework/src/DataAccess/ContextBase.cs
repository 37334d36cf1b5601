using System.Data.Entity;

namespace TELBENIX.Framework.DataAccess
{
    /// <summary>
    /// 数据上下文类
    /// </summary>
    public class ContextBase : DbContext
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="nameOrConnectionString"></param>
        public ContextBase(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }
    }
}
