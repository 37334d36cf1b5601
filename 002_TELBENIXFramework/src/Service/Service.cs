namespace TELBENIX.Framework.Service
{
    /// <summary>
    /// 服务层基类
    /// </summary>
    public class Service:IService
    {
        /// <summary>
        /// Service构造函数
        /// </summary>
        public Service()
        {
        }
    }
}
