namespace TELBENIX.Framework.DataContract
{
    /// <summary>
    /// 请求接口
    /// </summary>
    public interface IRequest
    {
        /// <summary>
        /// 页数
        /// </summary>
        int PageIndex { get; set; }

        /// <summary>
        /// 每页显示数
        /// </summary>
        int PageSize { get; set; }
    }
}
