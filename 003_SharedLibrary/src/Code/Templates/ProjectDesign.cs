/*
 * Keeps the templates a project gives its new elements: one page template and one template for
 * each kind of element, each built with its defaults when the design is created. Clone gives a
 * design that can be edited without touching the source, because every template is copied rather
 * than shared. Serialize and Deserialize store a whole design in one file with BinaryFormatter.
 * Reading goes through ProjectSerializationBinder, so the file can only build the types that
 * binder admits.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace SharedLibrary.Code.Templates
{
    /// <summary>
    /// A named set of templates, one per kind of element plus the page background, that a
    /// project uses for new elements. Designs are stored as .tde files.
    /// </summary>
    [Serializable]
    public class ProjectDesign
    {
        private string name = "";
        /// <summary>
        /// Each template starts as a new default object, so a fresh design has every template set
        /// before any file is read; the setters replace them with whatever value they are given.
        /// </summary>
        private PageTemplate templatePage = new PageTemplate();
        private ControlTemplateLabel templateLabel = new ControlTemplateLabel();
        private ControlTemplateButton templateButton = new ControlTemplateButton();
        private ControlTemplateTextfield templateTextfield = new ControlTemplateTextfield();
        private ControlTemplateMedia templateMedia = new ControlTemplateMedia();
        private ControlTemplateKeyboard templateKeyboard = new ControlTemplateKeyboard();
        private ControlTemplateChart templateChart = new ControlTemplateChart();
        private ControlTemplateIndicator templateIndicator = new ControlTemplateIndicator();
        private ControlTemplateStatusbar templateStatusbar = new ControlTemplateStatusbar();
        private ControlTemplateFader templateFader = new ControlTemplateFader();

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public PageTemplate TemplatePage
        {
            get { return templatePage; }
            set { templatePage = value; }
        }

        public ControlTemplateLabel TemplateLabel
        {
            get { return templateLabel; }
            set { templateLabel = value; }
        }

        public ControlTemplateButton TemplateButton
        {
            get { return templateButton; }
            set { templateButton = value; }
        }

        public ControlTemplateTextfield TemplateTextfield
        {
            get { return templateTextfield; }
            set { templateTextfield = value; }
        }

        public ControlTemplateMedia TemplateMedia
        {
            get { return templateMedia; }
            set { templateMedia = value; }
        }

        public ControlTemplateKeyboard TemplateKeyboard
        {
            get { return templateKeyboard; }
            set { templateKeyboard = value; }
        }

        public ControlTemplateChart TemplateChart
        {
            get { return templateChart; }
            set { templateChart = value; }
        }

        public ControlTemplateIndicator TemplateIndicator
        {
            get { return templateIndicator; }
            set { templateIndicator = value; }
        }

        public ControlTemplateStatusbar TemplateStatusbar
        {
            get { return templateStatusbar; }
            set { templateStatusbar = value; }
        }

        public ControlTemplateFader TemplateFader
        {
            get { return templateFader; }
            set { templateFader = value; }
        }

        /// <summary>
        /// A copy whose templates are copies too.
        /// </summary>
        public ProjectDesign Clone()
        {
            // MemberwiseClone copies only the name and the template references, so without the
            // lines below both designs would share, and change, the same template objects.
            ProjectDesign d = (ProjectDesign)this.MemberwiseClone();
            // Each template's own Clone is called and cast back to its class; for the element
            // templates, ControlTemplate.Clone also gives the copy its own Font. A template that
            // is null here throws NullReferenceException.
            d.templatePage = (PageTemplate)templatePage.Clone();
            d.templateLabel = (ControlTemplateLabel)templateLabel.Clone();
            d.templateButton = (ControlTemplateButton)templateButton.Clone();
            d.templateTextfield = (ControlTemplateTextfield)templateTextfield.Clone();
            d.templateMedia = (ControlTemplateMedia)templateMedia.Clone();
            d.templateKeyboard = (ControlTemplateKeyboard)templateKeyboard.Clone();
            d.templateChart = (ControlTemplateChart)templateChart.Clone();
            d.templateIndicator = (ControlTemplateIndicator)templateIndicator.Clone();
            d.templateStatusbar = (ControlTemplateStatusbar)templateStatusbar.Clone();
            d.templateFader = (ControlTemplateFader)templateFader.Clone();
            return d;
        }

        /// <summary>
        /// Writes design to fileName, replacing the file.
        /// </summary>
        public static void Serialize(ProjectDesign design, string fileName)
        {
            // FileMode.Create empties an existing file before writing, and errors are not caught,
            // so they reach the caller. Writing needs no binder; only reading uses one.
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                new BinaryFormatter().Serialize(stream, design);
        }

        /// <summary>
        /// Reads a design written by Serialize.
        /// </summary>
        public static ProjectDesign Deserialize(string fileName)
        {
            // Unlike ControlTemplate.Deserialize, failures are not turned into null. A type
            // outside the binder's list throws SerializationException, a file whose root object is
            // not a ProjectDesign throws InvalidCastException, and a missing file throws its IO
            // error.
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                return (ProjectDesign)new BinaryFormatter { Binder = new Helper.ProjectSerializationBinder() }.Deserialize(stream);
        }
    }
}
