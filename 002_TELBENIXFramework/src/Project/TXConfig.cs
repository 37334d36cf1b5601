/*
 * Supplies application settings by key, reading them from a local test XML file in debug builds
 * and from app settings otherwise. The static constructor fills the test dictionary once, before
 * first use, and only in debug builds. Each property checks ApplicationContext.IsDebug in the same
 * way before choosing its source. ErpInvokeMode also parses the text into an InvokeMode member.
 */
namespace TELBENIX.Framework.Project
{
    using System;
    using System.Linq;
    using TELBENIX.Framework.Helper;

    /// <summary>
    /// 酒店配置
    /// </summary>
    public class TXConfig
    {
        static TXConfig()
        {
            // In release builds _configs stays null; GetTestConfig is reached only behind the same
            // IsDebug check.
            if (ApplicationContext.IsDebug)
            {
                _configs = new System.Collections.Generic.Dictionary<string, string>();
                LoadTestConfigs();
            }
        }

        #region 常量
        /// <summary>
        /// 测试配置文件
        /// </summary>
        private const string _testConfigPath = @"d:\Test.config";
        /// <summary>
        /// 开始执行的模块窗体
        /// </summary>
        private const string _startFormKey = "StartForm";
        private const string _defaultConnectionKey = "DefaultConnectionKey";

        /// <summary>
        /// 调用ERP的方式
        /// </summary>
        private const string _erpInvokeMode = "ERPInvokeMode";

        /// <summary>
        /// Wcf日志文件路径
        /// </summary>
        private const string _wcfLog4FilePathKey = "WcfLog4FilePath";
        #endregion

        #region 属性
        /// <summary>
        /// 配置字典
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, string> _configs;
        /// <summary>
        /// 缺省的数据链接的KEY
        /// </summary>
        public static string DefaultConnectionKey
        {
            get
            {
                if (ApplicationContext.IsDebug)
                {
                    return GetTestConfig(_defaultConnectionKey);
                }
                // Outside debug builds the value comes straight from Config.GetAppSettings on
                // every read; nothing is cached.
                return Config.GetAppSettings(_defaultConnectionKey);
            }
        }

        /// <summary>
        /// 开始执行的模块窗体
        /// </summary>
        public static string StartForm
        {
            get
            {
                if (ApplicationContext.IsDebug)
                {
                    return GetTestConfig(_startFormKey);
                }
                return Config.GetAppSettings(_startFormKey);
            }
        }

        /// <summary>
        /// 调用ERP的方式
        /// </summary>
        public static InvokeMode ErpInvokeMode
        {
            get
            {
                string memberText;
                if (ApplicationContext.IsDebug)
                {
                    memberText = GetTestConfig(_erpInvokeMode);
                }
                else
                {
                    memberText = Config.GetAppSettings(_erpInvokeMode);
                }
                // The text is parsed case-insensitively by Helper.Enum.GetInstance; non-empty text
                // that names no member and is not a number throws.
                return Helper.Enum.GetInstance<InvokeMode>(memberText);
            }
        }

        /// <summary>
        /// Wcf服务使用的log4日志文件路径
        /// </summary>
        public static string WcfLog4FilePathKey
        {
            get
            {
                if (ApplicationContext.IsDebug)
                {
                    return GetTestConfig(_wcfLog4FilePathKey);
                }
                return Config.GetAppSettings(_wcfLog4FilePathKey);
            }
        }
        #endregion

        #region 方法
        private static string GetTestConfig(string key)
        {
            // A key missing from the test file gives an empty string, not an exception.
            if (!_configs.ContainsKey(key))
            {
                return string.Empty;
            }
            return _configs[key];
        }

        private static void LoadTestConfigs()
        {
            System.Xml.Linq.XDocument doc = Linq.GetXmlDocument(_testConfigPath);
            // Each config element needs key and value attributes. A missing attribute or a
            // repeated key throws, and because this runs from the static constructor, the failure
            // surfaces as a TypeInitializationException when the class is first used.
            doc.Descendants("config").Select(config => new
            {
                Key = config.Attribute("key").Value,
                Value = config.Attribute("value").Value
            }).ToList().ForEach(p => _configs.Add(p.Key, p.Value));
        }
        #endregion
    }
}
