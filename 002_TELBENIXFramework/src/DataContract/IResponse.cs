namespace TELBENIX.Framework.DataContract
{
    /// <summary>
    /// 响应接口
    /// </summary>
    public interface IResponse
    {
        /// <summary>
        /// 是否成功请求
        /// </summary>
        bool IsSuccess { get; }

        /// <summary>
        /// 错误信息
        /// </summary>
        string ErrorMsg { get; }

        /// <summary>
        /// 页码
        /// </summary>
        int PageIndex { get; set; }

        /// <summary>
        /// 每页数量
        /// </summary>
        int PageSize { get; set; }

        /// <summary>
        /// 总记录数
        /// </summary>
        int RowCount { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        int PageCount { get; }

    }
}
