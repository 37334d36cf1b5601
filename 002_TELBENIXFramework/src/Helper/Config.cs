/*
 * Static wrappers over the application configuration: appSettings values, connection strings and
 * their provider names, arbitrary sections, and the web application's root web.config. The
 * Contains methods catch exceptions and return false, while the connection-string getters expect
 * the name to exist. SendEmailAddress combines GetRootConfiguration with the system.net section
 * group to read the SMTP from address.
 */
using System.Configuration;
using System.Net.Configuration;
using System.Web.Configuration;

namespace TELBENIX.Framework.Helper
{
    /// <summary>
    /// 配置文件助手类.
    /// 实现对配置文件的读取
    /// </summary>
    public class Config
    {
        #region AppSetting

        /// <summary>
        /// 判断特定的Key是否存在AppSetting
        /// </summary>
        /// <param name="key">Key</param>
        /// <returns></returns>
        public static bool ContainsAppSettings(string key)
        {
            try
            {
                // A missing key yields null and the Trim call throws, which the catch turns into
                // false; a value of only spaces also counts as absent.
                return ConfigurationManager.AppSettings[key].Trim().Length != 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取AppSettings
        /// </summary>
        /// <param name="key">key值</param>
        /// <returns>对应key的值</returns>
        public static string GetAppSettings(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                return string.Empty;
            }
            // Returns an empty string for a blank key or a missing setting, otherwise the trimmed
            // value, so " abc " becomes "abc".
            var appSetting = ConfigurationManager.AppSettings[key];
            if (appSetting == null)
            {
                appSetting = string.Empty;
            }
            appSetting = appSetting.Trim();
            return appSetting;
        }

        #endregion

        #region ConnectionString

        /// <summary>
        /// 判断特定的Key是否存在ConnectionString
        /// </summary>
        /// <param name="key">Key</param>
        /// <returns></returns>
        public static bool ContainsConnectionString(string key)
        {
            try
            {
                // The indexer returns null for an unknown name rather than throwing.
                return ConfigurationManager.ConnectionStrings[key] != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取ConnectionString
        /// </summary>
        /// <param name="key">key值</param>
        /// <returns>对应key的值</returns>
        public static string GetConnectionString(string key)
        {
            // Call ContainsConnectionString first: an unknown name gives null here, and ToString
            // then throws.
            return ConfigurationManager.ConnectionStrings[key].ToString();
        }

        /// <summary>
        /// 获取ProviderName
        /// </summary>
        /// <param name="key">key值</param>
        /// <returns>对应key的值</returns>
        public static string GetProviderName(string key)
        {
            return ConfigurationManager.ConnectionStrings[key].ProviderName;
        }

        #endregion

        #region ConfigurationSection
        
        /// <summary>
        /// 获取指定节点的配置
        /// </summary>
        /// <param name="sectionName">节点名称</param>
        /// <returns></returns>
        public static object GetSection(string sectionName)
        {
            return ConfigurationManager.GetSection(sectionName);
        }

        /// <summary>
        /// 获取指定节点的配置
        /// </summary>
        /// <param name="sectionName">节点名称</param>
        /// <returns></returns>
        public static T GetSection<T>(string sectionName) where T : class
        {
            // A direct cast, so a section of another type throws InvalidCastException instead of
            // returning null, while a missing section gives null.
            return (T)ConfigurationManager.GetSection(sectionName);
        }

        #endregion

        #region WebConfiguration

        /// <summary>
        /// 获取web.config文件的Configuration对象
        /// </summary>
        /// <returns></returns>
        public static System.Configuration.Configuration GetRootConfiguration()
        {
            try
            {
                // The "~" path is resolved against the web application root; outside a web host,
                // or on any other failure, the catch returns null.
                return WebConfigurationManager.OpenWebConfiguration("~/web.config");
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region 配置信息关键值定义

        /// <summary>
        /// 系统邮件发送地址信息
        /// </summary>
        public static string SendEmailAddress
        {
            get
            {
                // Requires GetRootConfiguration to succeed; reads the from attribute of
                // system.net/mailSettings/smtp.
                SmtpSection smtpSection = ((NetSectionGroup)GetRootConfiguration().GetSectionGroup("system.net")).MailSettings.Smtp;
                return smtpSection.From;
            }
        }

        #endregion
    }
}
