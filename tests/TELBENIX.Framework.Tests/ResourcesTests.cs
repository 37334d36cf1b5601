/*
 * Uses reflection to check every public static resource property of the WindowUI Resources class.
 * The two infrastructure properties are skipped. Each remaining value must be an instance of its
 * declared type with usable content. The final count fixes how many resources exist.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using TELBENIX.Framework.WindowUI.Properties;
using Xunit;

namespace TELBENIX.Framework.Tests
{
    public class ResourcesTests
    {
        /// <summary>每个资源属性都返回其声明类型的值：图片和图标有尺寸，声音可读出 WAV，字符串不为空。</summary>
        [Fact]
        public void EveryResourceLoadsAsItsDeclaredType()
        {
            int count = 0;
            foreach (PropertyInfo p in typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                // ResourceManager and Culture support the lookup and are not resources themselves.
                if (p.Name == "ResourceManager" || p.Name == "Culture")
                {
                    continue;
                }
                object value = p.GetValue(null);
                Assert.True(p.PropertyType.IsInstanceOfType(value), p.Name);
                if (value is Image)
                {
                    Assert.True(((Image)value).Width > 0, p.Name);
                }
                else if (value is Icon)
                {
                    Assert.True(((Icon)value).Width > 0, p.Name);
                }
                else if (value is Stream)
                {
                    byte[] head = new byte[4];
                    Assert.Equal(4, ((Stream)value).Read(head, 0, 4));
                    // A WAV stream begins with the four ASCII bytes "RIFF".
                    Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(head));
                }
                else
                {
                    // Anything that is not an image, icon or stream is expected to be a string.
                    Assert.NotEqual("", (string)value);
                }
                count++;
            }
            // Adding or removing a resource changes this count and fails the test until the number
            // is updated.
            Assert.Equal(78, count);
        }
    }
}
