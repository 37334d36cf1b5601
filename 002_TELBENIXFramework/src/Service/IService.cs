namespace TELBENIX.Framework.Service
{
    /// <summary>
    /// 服务层接口
    /// </summary>
    public interface IService
    {
    }
}
