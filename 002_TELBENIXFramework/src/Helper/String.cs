/*
 * Wraps a StringBuilder with appends that understand format items and a trimmed ToString, and adds
 * static text helpers: script escaping, codes from hashed GUIDs, pinyin initials for Chinese
 * characters, simplified and traditional conversion, casing, and comma-joined lists. For pinyin,
 * each character's two-byte code is checked against a fixed range table, with a fallback to a
 * lookup file named by the PinYin setting. GetCommaString uses the wrapper itself, appending one
 * separator per item and then stripping the last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TELBENIX.Framework.Helper
{
    public class String
    {
        private StringBuilder _str;

        public String()
        {
            _str = new StringBuilder();
        }

        public void Append(string text, params object[] parameters)
        {
            // Without parameters the text is appended as is, so braces in it are not treated as
            // format items and do not throw.
            if (parameters == null || parameters.Length == 0)
            {
                _str.Append(text); 
            }
            else
            {
                _str.AppendFormat(text, parameters);
            }
        }

        public void AppendLine()
        {
            _str.AppendLine(); 
        }

        public void AppendLine(string text, params object[] parameters)
        {
            // The text is formatted by Append's rules, then a line break is added.
            this.Append(text, parameters);
            _str.AppendLine(); 
        }

        public int Length 
        {
            get { return _str.Length; }
        }

        public void Replace(string oldValue, string newValue)
        {
            _str.Replace(oldValue, newValue);
        }

        /// <summary>
        /// Only the final occurrence is removed, and the buffer itself is shortened, so later
        /// appends continue after the shortened text. Unlike ToString, the result is not trimmed.
        /// </summary>
        public string RemoveEndString(string removeString)
        {
            string str = _str.ToString();
            if (str.EndsWith(removeString))
            {
                int lastIndex = str.LastIndexOf(removeString);
                return _str.Remove(lastIndex, removeString.Length).ToString();
            }
            return str;
        }

        public void Clear()
        {
            // StringBuilder.Clear returns the same builder, so the field keeps pointing at the
            // emptied instance.
            _str = _str.Clear(); 
        }

        public override string ToString()
        {
            // Trimming removes leading and trailing whitespace, including the line break left by a
            // final AppendLine.
            return _str.ToString().Trim();
        }

        #region 工具函数
        /// <summary>
        /// 过滤脚本语言参数
        /// </summary>
        /// <param name="scriptParam"></param>
        /// <returns></returns>
        public static string FiltrateScriptParam(string scriptParam)
        {
            StringBuilder sb = new StringBuilder(scriptParam);
            // Backslashes are doubled first; done later, this step would also double the
            // backslashes that the other replacements add. Example: a'b becomes a\'b.
            sb.Replace("\\", "\\\\");
            sb.Replace("\n", "\\n");
            sb.Replace("\t", "\\t");
            sb.Replace("\r", "\\r");
            sb.Replace("'", "\\'");
            return sb.ToString();
        }

        /// <summary>
        /// 生成16位的唯一码
        /// </summary>
        /// <returns></returns>
        public static string GenerateCodeBy16()
        {
            string code = Guid.NewGuid().ToString();
            // The code comes from hashing a fresh GUID string with Encrypt.MD5By16 and then
            // lowercasing the result.
            return Encrypt.MD5By16(code).ToLower();
        }

        /// <summary>
        /// 生成32位的唯一码
        /// </summary>
        /// <returns></returns>
        public static string GenerateCodeBy32()
        {
            string code = Guid.NewGuid().ToString();
            return Encrypt.MD5By32(code).ToLower();
        }

        public static string ResolvePinYin(string chineseText)
        {
            if (Validate.IsEmpty(chineseText))
            {
                return string.Empty; 
            }
            String str = new String(); 
            // Each character is resolved on its own and the results are joined; a character that
            // matches neither the range table nor the file adds an empty string.
            chineseText.ToCharArray().ToList().ForEach(p => 
            {
                // The resolved text goes in as a format argument, not as the format, so it is
                // copied literally.
                str.Append("{0}", ResolvePinYin(p));
            });
            return str.ToString(); 
        }

        private static string ResolvePinYin(char text)
        {
            ushort code = 0;
            byte[] bytes = new byte[2];
            bytes = System.Text.Encoding.Default.GetBytes(text.ToString());

            // A single byte, or a first byte of 127 or less, is a single-byte character such as
            // ASCII, which has no second byte to read.
            if (bytes.Length < 2 || bytes[0] <= 127) return text.ToString();

            // The first two bytes form one number, high byte first: bytes 176 and 161 give 176 *
            // 256 + 161 = 45217, which falls in the first range and yields "A".
            code = (ushort)(bytes[0] * 256 + bytes[1]);

            //根据Unicode码查找
            string pinyin = ResolvePinYinByCode(code, text.ToString());
            if (!Validate.IsEmpty(pinyin))
            {
                return pinyin;
            }

            //找不到读取配置文件
            //refer from VB6 Forumla：Asc(VB6字符)(charcode) > 45217 And (charcode) < 55290 And charcode ＜ &HFE50
            return ResolvePinYinByFile(text.ToString());
        }

        private static string ResolvePinYinByCode(ushort unicode, string text)
        {
            // Ranges are tested in order and each maps to one capital letter; a code outside all
            // of them returns an empty string, so the caller falls back to the file.
            if ((unicode >= 45217) && (unicode <= 45252))
            {
                return "A";
            }
            else if ((unicode >= 45253) && (unicode <= 45760) && (unicode != 45464))
            {
                // The single code 45464 is excluded from this range and matches no later range, so
                // it ends with an empty result and goes to the file lookup.
                return "B";
            }
            else if ((unicode >= 45761) && (unicode <= 46317))
            {
                return "C";
            }
            else if ((unicode >= 46318) && (unicode <= 46825))
            {
                return "D";
            }
            else if ((unicode >= 46826) && (unicode <= 47009))
            {
                return "E";
            }
            else if ((unicode >= 47010) && (unicode <= 47296))
            {
                return "F";
            }
            else if ((unicode >= 47297) && (unicode <= 47613))
            {
                return "G";
            }
            else if ((unicode >= 47614) && (unicode <= 48118))
            {
                return "H";
            }
            else if ((unicode >= 48119) && (unicode <= 49061))
            {
                return "J";
            }
            else if ((unicode >= 49062) && (unicode <= 49323))
            {
                return "K";
            }
            else if ((unicode >= 49324) && (unicode <= 49895))
            {
                return "L";
            }
            else if ((unicode >= 49896) && (unicode <= 50370))
            {
                return "M";
            }
            else if ((unicode >= 50371) && (unicode <= 50613))
            {
                return "N";
            }
            else if ((unicode >= 50614) && (unicode <= 50621))
            {
                return "O";
            }
            else if ((unicode >= 50622) && (unicode <= 50905))
            {
                return "P";
            }
            else if ((unicode >= 50906) && (unicode <= 51386))
            {
                return "Q";
            }
            else if ((unicode >= 51387) && (unicode <= 51445))
            {
                return "R";
            }
            else if ((unicode >= 51446) && (unicode <= 52217))
            {
                return "S";
            }
            else if ((unicode >= 52218) && (unicode <= 52697))
            {
                return "T";
            }
            else if ((unicode >= 52698) && (unicode <= 52979))
            {
                return "W";
            }
            else if ((unicode >= 52980) && (unicode <= 53688))
            {
                return "X";
            }
            else if ((unicode >= 53689) && (unicode <= 54480))
            {
                return "Y";
            }
            else if ((unicode >= 54481) && (unicode <= 55289))
            {
                return "Z";
            }
            return string.Empty;
        }

        /// <summary>
        /// 从文件读取拼音配置，文件路径由配置项PinYin指定
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string ResolvePinYinByFile(string text)
        {
            // The setting is read and the whole file is loaded again on every call that misses the
            // range table.
            string path = Config.GetAppSettings("PinYin");
            path = Sys.GetPhysicalPath(path);
            string result = File.FileToString(path, Encoding.GetEncoding("gb2312"));
            // The file is searched for the character itself and the next character is taken as the
            // result: if the character sits at index 5, the character at index 6 is returned.
            int indexIndex = result.IndexOf(text);
            if (indexIndex < 0) //未找到，返回空字符
            {
                return string.Empty;
            }
            return result.Substring(indexIndex + 1, 1);
        }

        /// <summary>
        /// 将简体中文转换成繁体中文
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        public static string ConvertToTraditional(string txt)
        {            
            // Both conversions go through the Visual Basic StrConv function with a locale ID of 0.
            return Microsoft.VisualBasic.Strings.StrConv(txt, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 0);            
        }

        /// <summary>
        /// 将繁体中文转换成简体中文
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        public static string ConvertToSimplified(string txt) 
        {             
            return Microsoft.VisualBasic.Strings.StrConv(txt, Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, 0);        
        } 
        #endregion

        /// <summary>
        /// 首字母变成大写
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string FirstCharToUpper(string text)
        {
            // Empty text is returned unchanged; otherwise only the first character is uppercased,
            // so "abc" gives "Abc".
            if (text.Length == 0) return text;
            string a = text.Substring(0, 1).ToUpper();
            return a + text.Substring(1, text.Length - 1);
        }

        /// <summary>
        /// 变成驼峰标识
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string ToCamel(string text)
        {
            // Because everything is lowercased first, only the first letter ends up as a capital:
            // "hELLO" becomes "Hello".
            text = text.ToLower();
            text = FirstCharToUpper(text);
            return text;
        }

        /// <summary>
        /// 得到集合转为用逗号分隔的字符串
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static string GetCommaString<T>(IList<T> list)
        {
            return GetCommaString(list, false);
        }

        /// <summary>
        /// 得到集合转为用逗号分隔的字符串
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="isAddQuotationMarks"></param>
        /// <returns></returns>
        public static string GetCommaString<T>(IList<T> list, bool isAddQuotationMarks)
        {
            String str = new String();
            foreach (var item in list)
            {
                // Each item is written with a trailing comma, optionally inside single quotes, and
                // RemoveEndString drops the last comma: [1, 2] gives 1,2 or '1','2', and an empty
                // list gives an empty string.
                str.Append(isAddQuotationMarks ? "'{0}'," : "{0},", item);
            }
            return str.RemoveEndString(",");
        }
    }
}
