using System;
using System.Windows.Forms;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Base of the design editors of the element kinds: holds the edited template, fills the
    /// controls from it (UpdateControls) and tells listeners of each change (TemplateChangedEvent).
    /// </summary>
    public class DesignPropertiesBase : UserControl
    {
        public delegate void TemplateChanged();
        public event TemplateChanged TemplateChangedEvent;

        private ControlTemplate template;

        protected OpenFileDialog openFileDialog1;
        protected FontDialog fontDialog1;
        protected ToolTip toolTip1;
        private System.ComponentModel.IContainer baseComponents;

        public DesignPropertiesBase()
        {
            baseComponents = new System.ComponentModel.Container();
            openFileDialog1 = new OpenFileDialog();
            fontDialog1 = new FontDialog();
            toolTip1 = new ToolTip(baseComponents);
            this.BackColor = System.Drawing.Color.Transparent;
            this.ForeColor = System.Drawing.Color.White;
        }

        /// <summary>The edited template; setting it fills the controls.</summary>
        public ControlTemplate Template
        {
            get { return template; }
            set
            {
                template = value;
                if (template != null)
                    UpdateControls();
            }
        }

        /// <summary>Copies the template into the controls.</summary>
        protected virtual void UpdateControls()
        {
        }

        protected void CallChangedEvent()
        {
            if (TemplateChangedEvent != null)
                TemplateChangedEvent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                baseComponents.Dispose();
                openFileDialog1.Dispose();
                fontDialog1.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
