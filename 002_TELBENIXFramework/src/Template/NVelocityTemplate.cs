/*
 * Renders a Velocity template against data gathered in one context and returns the text or writes
 * it to a file. Every AddData overload puts entries into the same context, so data stays for later
 * renders and a repeated key replaces the earlier value. GetResult builds a new engine on each
 * call and takes TemplateString when it is non-empty, otherwise TemplateFileName loaded from
 * TemplateDirectoryPath. Save renders through GetResult and writes that text with Encoding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NVelocity;
using NVelocity.App;
using NVelocity.Runtime;

namespace TELBENIX.Framework.Template
{
    /// <summary>
    /// NVelocity模板 模板取自TemplateString，否则取TemplateDirectoryPath下的TemplateFileName文件
    /// </summary>
    public class NVelocityTemplate : ITemplate
    {
        /// <summary>
        /// Never cleared, so every render sees all data added over the object's lifetime.
        /// </summary>
        private VelocityContext _context = new VelocityContext();
        /// <summary>
        /// Used to read a template file and to write in Save; TemplateString is taken as it is.
        /// </summary>
        private Encoding _encoding = Encoding.UTF8;

        /// <summary>
        /// 模板字符串
        /// </summary>
        public string TemplateString { get; set; }

        /// <summary>
        /// 模板目录
        /// </summary>
        public string TemplateDirectoryPath { get; set; }

        /// <summary>
        /// 模板文件名称
        /// </summary>
        public string TemplateFileName { get; set; }

        /// <summary>
        /// 编码设置 默认UTF-8
        /// </summary>
        public Encoding Encoding
        {
            get { return _encoding; }
            set { _encoding = value; }
        }

        /// <summary>
        /// 添加模板数据
        /// </summary>
        public void AddData(string key, object data)
        {
            _context.Put(key, data);
        }

        /// <summary>
        /// 添加模板数据
        /// </summary>
        public void AddData(IDictionary<string, Object> data)
        {
            foreach (KeyValuePair<string, object> item in data)
            {
                _context.Put(item.Key, item.Value);
            }
        }

        /// <summary>
        /// 添加模板数据
        /// </summary>
        /// <param name="data">键一定要是对象名</param>
        public void AddData(Object data)
        {
            // The key is the runtime type's short name without its namespace, so an Order object
            // is reached as $Order, and two objects whose types share that name overwrite each
            // other; null data throws here.
            _context.Put(data.GetType().Name, data);
        }

        /// <summary>
        /// 获取最终结果 没有模板时返回空字符串
        /// </summary>
        public String GetResult()
        {
            StringWriter writer = new StringWriter();
            VelocityEngine engine = new VelocityEngine();
            // A non-empty TemplateString wins even when TemplateFileName is also set.
            if (!string.IsNullOrEmpty(TemplateString))
            {
                engine.Init();
                engine.Evaluate(_context, writer, "NVelocityTemplate", TemplateString);
            }
            else if (!string.IsNullOrEmpty(TemplateFileName))
            {
                engine.SetProperty(RuntimeConstants.RESOURCE_LOADER, "file");
                engine.SetProperty(RuntimeConstants.FILE_RESOURCE_LOADER_PATH, TemplateDirectoryPath);
                engine.Init();
                // The encoding is passed by name, so the UTF-8 default goes in as "utf-8".
                NVelocity.Template template = engine.GetTemplate(TemplateFileName, _encoding.WebName);
                template.Merge(_context, writer);
            }
            // With neither TemplateString nor TemplateFileName set, nothing was written and the
            // result is an empty string.
            return writer.ToString();
        }

        /// <summary>
        /// 保存字符串到指定文件
        /// </summary>
        public String Save(String filePath)
        {
            string result = GetResult();
            // Writes the same text that is returned, so the caller need not read the file back.
            File.WriteAllText(filePath, result, _encoding);
            return result;
        }
    }
}
