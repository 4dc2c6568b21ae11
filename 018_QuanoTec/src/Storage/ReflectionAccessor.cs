/*
 * Reads and writes a named member on an arbitrary object. ZmHash and JsDictionaryObject targets go
 * through their own key-value methods. Any other object is searched by reflection for a property
 * whose name matches case-insensitively, and then for a "set"/"get" prefixed method. When nothing
 * matches, writes do nothing and reads return null.
 */
using System;
using System.Reflection;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Storage
{
    class ReflectionAccessor
    {
        internal static void SetMember(object target, string name, object value)
        {
            if (target is ZmHash)
            {
                (target as ZmHash).SetValue(name, value);
                return;
            }
            else if (target is DallaRen.Native.JsDictionaryObject)
            {
                (target as DallaRen.Native.JsDictionaryObject).SetInstance(name, new DallaRen.Native.JsObject(value, null));
                return;
            }
            System.Reflection.PropertyInfo propertyInfo = FindProperty(target, name);
            if (propertyInfo != null)
            {
                propertyInfo.SetValue(target, value);
            }
            else
            {
                // This is the setter-method fallback. For name "Title" it finds a method named
                // settitle in any casing, such as SetTitle, and invokes it with the value as its
                // only argument.
                System.Reflection.MethodInfo methodInfo = FindMethod(target, "set" + name);
                if (methodInfo != null)
                {
                    methodInfo.Invoke(target, new object[1] { value });
                }
            }
        }

        internal static string GetMemberString(object target, string name)
        {
            // A member that is missing and a member whose value is null both yield null here.
            object obj = GetMember(target, name);
            if (obj == null)
            {
                return null;
            }
            return obj.ToString();
        }
        internal static object GetMember(object target, string name)
        {
            if (target is ZmHash)
            {
                return (target as ZmHash).GetVal(name);
            }
            else if (target is DallaRen.Native.JsDictionaryObject)
            {
                return (target as DallaRen.Native.JsDictionaryObject).GetValue(name);
            }
            System.Reflection.PropertyInfo propertyInfo = FindProperty(target, name);
            if (propertyInfo != null)
            {
                return propertyInfo.GetValue(target);
            }
            else
            {
                // The getter-method fallback is invoked with no arguments, for example GetTitle()
                // for name "Title".
                System.Reflection.MethodInfo methodInfo = FindMethod(target, "get" + name);
                if (methodInfo != null)
                {
                    return methodInfo.Invoke(target, null);
                }
            }
            return null;
        }
        internal static bool HasProperty(object target, string name)
        {
            return FindProperty(target, name) != null;
        }
        internal static PropertyInfo FindProperty(object target, string name)
        {
            // Both public and non-public instance properties are considered. Static properties are
            // not.
            System.Reflection.PropertyInfo[] properties = target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (System.Reflection.PropertyInfo propertyInfo in properties)
            {
                // Both sides are lower-cased, so "userName" matches UserName. If two properties
                // differ only by case, the first one returned by GetProperties wins.
                if (propertyInfo.Name.ToLower() == name.ToLower())
                {
                    return propertyInfo;
                }
            }
            return null;
        }

        internal static System.Reflection.MethodInfo FindMethod(object target, string name)
        {
            // Matching is by name only. For overloaded methods, the first overload reported by
            // GetMethods is returned, whatever its parameters.
            System.Reflection.MethodInfo[] methods = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (System.Reflection.MethodInfo methodInfo in methods)
            {
                if (methodInfo.Name.ToLower() == name.ToLower())
                {
                    return methodInfo;
                }
            }
            return null;
        }
    }
}
