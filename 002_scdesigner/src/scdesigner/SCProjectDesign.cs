using System;
using System.Runtime.Serialization;

namespace scdesigner
{
	/// <summary>
	/// A named design: one template per object kind and the page whose background new pages take.
	/// Stored in .tde files and in the project.
	/// </summary>
	[Serializable]
	public class SCProjectDesign : ISerializable
	{
		public string Name = "";
		public SCObjectTemplate TemplateButton;
		public SCObjectTemplate TemplateChart;
		public SCObjectTemplate TemplateFader;
		public SCObjectTemplate TemplateIndicator;
		public SCObjectTemplate TemplateKeyboard;
		public SCObjectTemplate TemplateLabel;
		public SCObjectTemplate TemplateStatusbar;
		public SCObjectTemplate TemplateTextfield;
		public SCPage TemplatePage;

		/// <summary>
		/// The templates and TemplatePage stay null until assigned.
		/// </summary>
		public SCProjectDesign(string name)
		{
			this.Name = name;
		}

		public SCProjectDesign(SerializationInfo info, StreamingContext ctxt)
		{
			// Every key read here must match a name written in GetObjectData. A missing key
			// throws, so renaming a key stops existing .tde files and projects from loading.
			this.Name = (string)info.GetValue("Name", typeof(string));
			this.TemplateButton = (SCObjectTemplate)info.GetValue("TemplateButton", typeof(SCObjectTemplate));
			this.TemplateChart = (SCObjectTemplate)info.GetValue("TemplateChart", typeof(SCObjectTemplate));
			this.TemplateFader = (SCObjectTemplate)info.GetValue("TemplateFader", typeof(SCObjectTemplate));
			this.TemplateIndicator = (SCObjectTemplate)info.GetValue("TemplateIndicator", typeof(SCObjectTemplate));
			this.TemplateKeyboard = (SCObjectTemplate)info.GetValue("TemplateKeyboard", typeof(SCObjectTemplate));
			this.TemplateLabel = (SCObjectTemplate)info.GetValue("TemplateLabel", typeof(SCObjectTemplate));
			this.TemplateStatusbar = (SCObjectTemplate)info.GetValue("TemplateStatusbar", typeof(SCObjectTemplate));
			this.TemplateTextfield = (SCObjectTemplate)info.GetValue("TemplateTextfield", typeof(SCObjectTemplate));
			this.TemplatePage = (SCPage)info.GetValue("TemplatePage", typeof(SCPage));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			// Null templates are stored as null and read back as null. Field order doesn't matter,
			// but the key names do.
			info.AddValue("Name", this.Name);
			info.AddValue("TemplateButton", this.TemplateButton);
			info.AddValue("TemplateChart", this.TemplateChart);
			info.AddValue("TemplateFader", this.TemplateFader);
			info.AddValue("TemplateIndicator", this.TemplateIndicator);
			info.AddValue("TemplateKeyboard", this.TemplateKeyboard);
			info.AddValue("TemplateLabel", this.TemplateLabel);
			info.AddValue("TemplateStatusbar", this.TemplateStatusbar);
			info.AddValue("TemplateTextfield", this.TemplateTextfield);
			info.AddValue("TemplatePage", this.TemplatePage);
		}
	}
}
