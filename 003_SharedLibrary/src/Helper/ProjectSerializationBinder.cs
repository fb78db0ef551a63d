using System;
using System.Runtime.Serialization;

namespace SharedLibrary.Helper
{
    /// <summary>
    /// Binds the types named in project, template and design files: those of the designers' own
    /// assemblies and the framework types these files hold. Any other type, also as the element
    /// or argument of an array or generic type, throws SerializationException, so a file builds
    /// no objects of other kinds.
    /// </summary>
    public class ProjectSerializationBinder : SerializationBinder
    {
        private static readonly string[] ProgramAssemblies = { "SharedLibrary", "SCDesigner", "scdesigner" };

        /// <summary>
        /// Full name and assembly of each framework type the files hold besides primitives and
        /// enums (the iPhone elements keep ArrayLists and Dictionary&lt;int, string&gt;, KNX devices
        /// a TreeNode, the older designer's templates a ListViewItem with its sub items).
        /// </summary>
        private static readonly string[] FrameworkTypes = {
            "System.String, mscorlib", "System.Guid, mscorlib", "System.Collections.ArrayList, mscorlib",
            "System.Collections.Generic.List`1, mscorlib", "System.Collections.Generic.Dictionary`2, mscorlib",
            "System.Collections.Generic.KeyValuePair`2, mscorlib", "System.Collections.Generic.GenericEqualityComparer`1, mscorlib",
            "System.Drawing.Color, System.Drawing", "System.Drawing.Size, System.Drawing", "System.Drawing.Point, System.Drawing",
            "System.Drawing.Font, System.Drawing", "System.Drawing.Image, System.Drawing", "System.Drawing.Bitmap, System.Drawing",
            "System.Drawing.Imaging.Metafile, System.Drawing", "System.Windows.Forms.TreeNode, System.Windows.Forms",
            "System.Windows.Forms.ListViewItem, System.Windows.Forms", "System.Windows.Forms.ListViewItem+ListViewSubItem, System.Windows.Forms",
            "System.Windows.Forms.ListViewItem+ListViewSubItem+SubItemStyle, System.Windows.Forms"
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            return Checked(Type.GetType(typeName + ", " + assemblyName, true));
        }

        /// <summary>
        /// type when the files may hold it; else throws SerializationException.
        /// </summary>
        protected static Type Checked(Type type)
        {
            if (!Allowed(type))
                throw new SerializationException("The file holds a type that project files do not hold: " + type.FullName);
            return type;
        }

        private static bool Allowed(Type type)
        {
            if (type.IsArray)
                return Allowed(type.GetElementType());
            if (type.IsGenericType && !type.IsGenericTypeDefinition)
                return Allowed(type.GetGenericTypeDefinition()) && Array.TrueForAll(type.GetGenericArguments(), Allowed);
            return type.IsPrimitive || type.IsEnum || Array.IndexOf(ProgramAssemblies, type.Assembly.GetName().Name) >= 0
                || Array.IndexOf(FrameworkTypes, type.FullName + ", " + type.Assembly.GetName().Name) >= 0;
        }
    }
}
