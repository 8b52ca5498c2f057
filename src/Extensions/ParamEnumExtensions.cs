/*
 * Returns the EnumMember attribute value of an enum member, so the enum can be sent under its wire
 * name.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Clients.SailPlay.Extensions
{
    public static class ParamEnumExtensions
    {
        public static string GetParamName(this Enum value)
        {
            Type type = value.GetType();
            string name = Enum.GetName(type, value);
            if (name != null)
            {
                FieldInfo field = type.GetField(name);
                if (field != null)
                {
                    if (Attribute.GetCustomAttribute(field,
                        typeof(EnumMemberAttribute)) is EnumMemberAttribute attr)
                    {
                        return attr.Value;
                    }
                }
            }
            // Null when the value has no single member name, such as an undefined number or a flag
            // combination, or when the member has no EnumMember attribute.
            return null;
        }
    }
}
