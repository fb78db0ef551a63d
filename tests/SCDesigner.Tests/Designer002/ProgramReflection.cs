using System;
using System.Reflection;

namespace SCDesigner.Tests.Designer002
{
    /// <summary>
    /// Reaches the members of a designer's forms by name, as the runners in a program's own domain
    /// do: a Type stands for its static members.
    /// </summary>
    public static class ProgramReflection
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Walks from the type up through its bases because DeclaredOnly lists one type's own
        /// methods only, so private methods of base classes are found too. Overloads are told apart
        /// only by parameter count; the first match wins.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(All | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == method && m.GetParameters().Length == args.Length)
                        return m.Invoke(m.IsStatic ? null : target, args);
                }
            }
            throw new MissingMethodException(method);
        }

        /// <summary>
        /// A field wins over a property of the same name. When a Type is passed, the member is read
        /// as static, with a null target.
        /// </summary>
        public static object Get(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            FieldInfo field = type.GetField(name, All);
            if (field != null) return field.GetValue(target is Type ? null : target);
            return type.GetProperty(name, All).GetValue(target is Type ? null : target, null);
        }

        public static void Set(object target, string name, object value)
        {
            Type type = target as Type ?? target.GetType();
            FieldInfo field = type.GetField(name, All);
            if (field != null) field.SetValue(target is Type ? null : target, value);
            else type.GetProperty(name, All).SetValue(target is Type ? null : target, value, null);
        }
    }
}
