namespace TELBENIX.Framework.Service
{
    /// <summary>
    /// 操作
    /// </summary>
    public interface ICacheAction
    { 
        //
        // 摘要:
        //     从缓存中获取指定的对象
        //
        // 参数:
        //   key:
        //     缓存KEY
        //
        // 返回结果:
        //     相应的对象
        T Get<T>(string key)
            where T : class;
    }
}
