namespace TELBENIX.Framework.Service
{
    /// <summary>
    /// 操作
    /// </summary>
    public interface IAction
    {
        /// <summary>
        /// 执行
        /// </summary>
        void Execute();

        /// <summary>
        /// 获取结果
        /// </summary>
        T GetResult<T>();
    }
}
