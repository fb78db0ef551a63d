using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

using SharedLibrary.Code.Properties;

namespace scdesigner
{
    /// <summary>
    /// Reads a project of the older designer (.tpd, its SCProject saved with the binary
    /// formatter) and converts it into the project model of this designer: name, resolution,
    /// pages and the page elements with name, text, position, size and remote index.
    /// The older model is read through reflection, by the member names of its classes.
    /// </summary>
    public static class ProjectImporter
    {
        /// <summary>
        /// args[0] is the .tpd file, args[1] the .tcp file the converted project is meant for
        /// (it becomes the FileName of the result).
        /// </summary>
        public static ProjectProperties ImportProject(string[] args)
        {
            object old;
            using (Stream stream = File.OpenRead(args[0]))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new OldProgramBinder();
                old = formatter.Deserialize(stream);
            }

            ProjectProperties project = new ProjectProperties();
            string name = Get(old, "Name") as string;
            project.Name = string.IsNullOrEmpty(name) ? Path.GetFileNameWithoutExtension(args[0]) : name;
            project.FileName = args[1];

            Array pages = Get(old, "Pages") as Array;
            if (pages != null)
            {
                foreach (object oldPage in pages)
                {
                    Size size = (Size)Get(oldPage, "Size");
                    if (project.Pages.Count == 0)
                        project.Resolution = size;
                    PageProperties page = new PageProperties((string)Get(oldPage, "Name"), size);
                    MethodInfo getObjects = oldPage.GetType().GetMethod("GetObjects", Type.EmptyTypes);
                    Array objects = getObjects != null ? getObjects.Invoke(oldPage, null) as Array : null;
                    if (objects != null)
                    {
                        foreach (object oldObject in objects)
                        {
                            ControlProperties control = Convert(oldObject);
                            if (control != null)
                                page.Controls.Add(control);
                        }
                    }
                    project.Pages.Add(page);
                }
            }
            object startPage = Get(old, "StartPage");
            if (startPage is int && (int)startPage >= 0 && (int)startPage < project.Pages.Count)
                project.StartPageIndex = (int)startPage;
            return project;
        }

        /// <summary>One page element of the older designer in this designer's model; null for kinds this designer has not.</summary>
        private static ControlProperties Convert(object oldObject)
        {
            Point location = (Point)Get(oldObject, "Location");
            Size size = (Size)Get(oldObject, "Size");
            int w = size.Width, h = size.Height, x = location.X, y = location.Y;
            ControlProperties control;
            switch (Get(oldObject, "Type").ToString())
            {
                case "Button": control = new ControlPropertiesButton(w, h, x, y); break;
                case "FaderVertical":
                case "FaderHorizontal": control = new ControlPropertiesFader(w, h, x, y); break;
                case "Label": control = new ControlPropertiesLabel(w, h, x, y); break;
                case "Indicator": control = new ControlPropertiesIndicator(w, h, x, y); break;
                case "Image": control = new ControlPropertiesMedia(w, h, x, y); break;
                case "Textfield": control = new ControlPropertiesTextfield(w, h, x, y); break;
                case "Keyboard": control = new ControlPropertiesKeyboard(w, h, x, y); break;
                case "Statusbar": control = new ControlPropertiesStatusbar(w, h, x, y); break;
                case "WebBrowser": control = new ControlPropertiesWebbrowser(w, h, x, y); break;
                case "Chart": control = new ControlPropertiesChart(w, h, x, y); break;
                default: return null;
            }
            control.Name = (string)Get(oldObject, "Name");
            control.Text = (string)Get(oldObject, "Text");
            object remoteIndex = Get(oldObject, "RemoteIndex");
            if (remoteIndex is int)
                control.RemoteIndex = (int)remoteIndex;
            return control;
        }

        /// <summary>
        /// The .tpd names the types of the older designer's assembly "scdesigner". Assembly names
        /// ignore case, so loading that name gives this program (SCDesigner) instead, and so does
        /// loading the file by its path; the older program beside this one (scdesigner.exe) is
        /// loaded from its bytes and its types are taken from there. Other types are bound as for
        /// this designer's own project files, to those such files hold.
        /// </summary>
        private sealed class OldProgramBinder : SharedLibrary.Helper.ProjectSerializationBinder
        {
            private static Assembly oldProgram;

            public override Type BindToType(string assemblyName, string typeName)
            {
                if (oldProgram == null)
                    oldProgram = Assembly.Load(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scdesigner.exe")));
                if (new AssemblyName(assemblyName).Name == oldProgram.GetName().Name)
                    return oldProgram.GetType(typeName, true);
                // a generic type of another assembly over the older program's types, e.g. a List of them
                if (typeName.Contains(", " + oldProgram.GetName().Name + ","))
                    return Checked(Type.GetType(typeName + ", " + assemblyName, ResolveAssembly, null, true));
                return base.BindToType(assemblyName, typeName);
            }

            private static Assembly ResolveAssembly(AssemblyName name)
            {
                return name.Name == oldProgram.GetName().Name ? oldProgram : Assembly.Load(name);
            }
        }

        /// <summary>Value of the public field or property name of o; null when it has none.</summary>
        private static object Get(object o, string name)
        {
            Type t = o.GetType();
            FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.Instance);
            if (f != null)
                return f.GetValue(o);
            PropertyInfo p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            return p != null ? p.GetValue(o, null) : null;
        }
    }
}
