namespace TELBENIX.Framework.Service
{
    /// <summary>
    /// Wcf服务接口（具体服务的契约定义自己的操作）
    /// </summary>
    public interface IWcfService
    {
    }
}
