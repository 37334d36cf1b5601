// Part of the NVelocity stand-in: the runtime property names (see the top of VelocityContext.cs).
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
