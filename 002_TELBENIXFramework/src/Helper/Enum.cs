/*
 * Converts between enum names, numeric values and DescriptionAttribute texts for an enum type T,
 * which may also be a nullable enum. The lookups unwrap Nullable<T> to the enum type first and
 * return an empty or default result for empty input. GetMemberValue and GetMemberDescription build
 * on GetInstance and GetMemberName.
 */
namespace TELBENIX.Framework.Helper
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// 枚举操作类
    /// </summary>
    public class Enum
    {
        /// <summary>
        /// 获取指定枚举的实例
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="member">枚举成员名称</param>
        /// <returns></returns>
        public static T GetInstance<T>(string member)
        {
            if (Validate.IsEmpty(member))
            {
                return default(T);
            }
            Type type = System.Nullable.GetUnderlyingType(typeof(T));
            if (type == null)
            {
                type = typeof(T);
            }
            // Parsing ignores case and also accepts numeric text, so "red" and "RED" give the same
            // member; text that names no member and is not a number throws.
            return (T)System.Enum.Parse(type, member, true);
        }

        /// <summary>
        /// 获取指定枚举的实例
        /// </summary>
        public static T GetInstance<T>(object member)
        {
            // A null member becomes an empty string here before the name lookup.
            return GetInstance<T>(Convert.ToString(member));
        }

        /// <summary>
        /// 获取枚举的成员
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="member"></param>
        /// <returns></returns>
        public static string GetMemberName<T>(object member)
        {
            if (Validate.IsEmpty(member))
            {
                return string.Empty;
            }
            //如果是字符串类型
            if (member.GetType().Equals(typeof(string)))
            {
                // Text is returned as given, without checking that it names a member.
                return member.ToString();
            }
            Type type = System.Nullable.GetUnderlyingType(typeof(T));
            if (type == null)
            {
                type = typeof(T);
            }
            Type underType = System.Enum.GetUnderlyingType(type);
            member = System.Convert.ChangeType(member, underType);
            // The value is first converted to the enum's underlying type, so an int 2 and an enum
            // value both find the member whose value is 2; a value with no member gives null.
            return System.Enum.GetName(type, member);
        }

        /// <summary>
        /// 获取枚举成员的值
        /// </summary>
        public static K GetMemberValue<T, K>(object member)
        {
            //空判断
            if (Validate.IsEmpty(member)) return default(K);

            //直接转换
            if (member.GetType().Equals(typeof(int)) || member.GetType().Equals(typeof(char)))
            {
                // An int or char is unboxed straight to K, so K must be exactly that type or the
                // cast throws.
                return (K)member;
            }

            object objvalue = member;
            if (member.GetType().Equals(typeof(string))) //如果是字符串类型
            {
                objvalue = GetInstance<T>(member); //获取枚举实例
            }

            if (objvalue == null) return default(K);

            //如果是null类型，获取真正类型
            var type = System.Nullable.GetUnderlyingType(typeof(T));
            if (type == null)
            {
                type = typeof(T);
            }
            var typeUnder = System.Enum.GetUnderlyingType(type);
            // The member, whether an enum value or a parsed name, is converted to the enum's
            // underlying type and then cast to K, so K must be that underlying type.
            return (K)Convert.ChangeType(objvalue, typeUnder);
        }

        /// <summary>
        /// 获取枚举的成员描述
        /// </summary> 
        public static string GetMemberDescription<T>(object member)
        {
            if (Validate.IsEmpty(member))
            {
                return string.Empty;
            }
            //如果是null类型，获取基本类型
            var type = System.Nullable.GetUnderlyingType(typeof(T));
            if (type == null)
            {
                type = typeof(T);
            }
            if (!type.IsEnum)
            {
                return string.Empty;
            }
            // Reusing GetMemberName lets a name, a number or an enum value each resolve to the
            // field that carries the attribute.
            string memberText = GetMemberName<T>(member);
            if (Validate.IsEmpty(memberText))
            {
                return string.Empty;
            }

            FieldInfo field = type.GetField(memberText);
            if (Validate.IsEmpty(field))
            {
                return string.Empty;
            }
            // A member without a DescriptionAttribute gives an empty string rather than its name.
            object desObject = field.GetCustomAttributes(typeof(DescriptionAttribute), true).FirstOrDefault();
            if (Validate.IsEmpty(desObject))
            {
                return string.Empty;
            }
            DescriptionAttribute des = (DescriptionAttribute)desObject;
            return des.Description;
        }
    }
}
