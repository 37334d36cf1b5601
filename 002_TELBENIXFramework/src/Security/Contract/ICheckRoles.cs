namespace TELBENIX.Framework.Security.Contract
{
    /// <summary>
    /// 角色检查接口
    /// </summary>
    public interface ICheckRoles
    {
        /// <summary>
        /// 检查当前用户是否存在该角色
        /// </summary>
        bool IsInRole(string role);
    }
}
