// Part of the NVelocity stand-in: the template (see the top of VelocityContext.cs: references only, no directives).
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace NVelocity
{
    /// <summary>
    /// 模板
    /// </summary>
    public class Template
    {
        // $ may be followed by ! and by {}; the name is an ASCII identifier, property names may be joined with .
        private static readonly Regex _reference = new Regex(
            @"\$(!?)(\{)?([A-Za-z_][A-Za-z0-9_]*(?:\.[A-Za-z_][A-Za-z0-9_]*)*)(?(2)\})");

        private readonly string _text;

        internal Template(string text)
        {
            _text = text;
        }

        /// <summary>
        /// 用上下文数据合并模板，写入 writer
        /// </summary>
        public void Merge(VelocityContext context, TextWriter writer)
        {
            writer.Write(_reference.Replace(_text, match =>
            {
                object value = Resolve(context, match.Groups[3].Value.Split('.'));
                if (value != null)
                {
                    return Convert.ToString(value);
                }
                return match.Groups[1].Value == "!" ? string.Empty : match.Value;
            }));
        }

        private static object Resolve(VelocityContext context, string[] names)
        {
            object value;
            if (!context.TryGet(names[0], out value))
            {
                return null;
            }
            for (int i = 1; i < names.Length && value != null; i++)
            {
                IDictionary dictionary = value as IDictionary;
                if (dictionary != null)
                {
                    value = dictionary.Contains(names[i]) ? dictionary[names[i]] : null;
                    continue;
                }
                PropertyInfo property = value.GetType().GetProperty(names[i],
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                value = property == null ? null : property.GetValue(value, null);
            }
            return value;
        }
    }
}
