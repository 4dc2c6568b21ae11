using System;
using System.ComponentModel;
using System.Reflection;

namespace QuanoTec.Util
{
    /// <summary>
    /// Display texts of enum members.
    /// </summary>
    public static class EnumDescription
    {
        /// <summary>
        /// The member's [Description] text; a member without one gives its own name.
        /// </summary>
        public static string GetFieldText(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute attr = field == null ? null : field.GetCustomAttribute<DescriptionAttribute>();
            return attr != null ? attr.Description : value.ToString();
        }
    }
}
