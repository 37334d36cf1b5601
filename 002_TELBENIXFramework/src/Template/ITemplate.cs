using System;
using System.Collections.Generic;
using System.Text;

namespace TELBENIX.Framework.Template
{
    /// <summary>
    /// 模板接口 本系统采用NVelocity模板引擎
    /// </summary>
   public interface ITemplate
    {
        /// <summary>
        /// 模板字符串
        /// </summary>
       string TemplateString { get; set; }

        /// <summary>
        /// 模板目录
        /// </summary>
        string TemplateDirectoryPath { get; set; }

        /// <summary>
        /// 模板文件名称
        /// </summary>
        string TemplateFileName { get; set; }

        /// <summary>
        /// 编码设置
        /// </summary>
         Encoding Encoding { get; set; }

        /// <summary>
        /// 添加模板数据
        /// </summary>
        void AddData(string key, object data);

        /// <summary>
        /// 添加模板数据
        /// </summary>
        void AddData(IDictionary<string, Object> data);

        /// <summary>
        /// 添加模板数据
        /// </summary>
        /// <param name="data">键一定要是对象名</param>
        void AddData(Object data);

        /// <summary>
        /// 获取最终结果
        /// </summary>
        String GetResult();

        /// <summary>
        /// 保存字符串到指定文件
        /// </summary>
        String Save(String filePath);
    }
}
