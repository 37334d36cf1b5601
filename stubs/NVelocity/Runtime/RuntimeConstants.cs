// 替身：NVelocity 的运行时属性名（见 VelocityContext.cs 顶部说明）。
namespace NVelocity.Runtime
{
    /// <summary>
    /// 引擎属性名
    /// </summary>
    public static class RuntimeConstants
    {
        /// <summary>
        /// 资源加载器（替身只有 "file"）
        /// </summary>
        public const string RESOURCE_LOADER = "resource.loader";

        /// <summary>
        /// 文件资源加载器的目录
        /// </summary>
        public const string FILE_RESOURCE_LOADER_PATH = "file.resource.loader.path";
    }
}
