/*
 * Shows TemplatePreview controls in a flow layout panel, keeps track of one selected preview and
 * lets the user drag a preview out of the control. Previews added through AddTemplatePreview get
 * mouse handlers: moving over one shows the hand cursor, and pressing on one selects it and starts
 * a drag-and-drop that carries the preview itself. Every assignment to SelectedTemplate clears the
 * Selected flag on all previews and raises ItemClicked. The Show properties hide or show previews
 * of one object type, but only among previews already in the panel, so they must be set again
 * after adding previews.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code;

namespace SCDesigner.App.TCControls
{
	public class TemplateSelector : UserControl
	{
		#region Events

		/// <summary>
		/// Raised with the newly selected preview, or with null when the selection is cleared.
		/// </summary>
		public delegate void Clicked(TemplatePreview selected);
		public event Clicked ItemClicked;

		#endregion

		#region Variablen

		private bool showButtons = true;
		private bool showCharts = true;
		private bool showTextfields = true;
		private bool showKeyboards = true;
		private bool showFaders = true;
		private bool showLabels = true;
		private bool showIndicators = true;
		private bool showStatusbars = true;
		private bool showMedias = true;

		/// <summary>
		/// Gets one entry each time a Show property is set to false, so the same type can appear
		/// several times; setting it back to true removes every copy.
		/// </summary>
		private List<ObjectType> filteredObjectTypes = new List<ObjectType>();

		private System.ComponentModel.IContainer components = null;
		private FlowLayoutPanel flowLayoutPanel;

		#endregion
		
		public TemplateSelector()
		{
			InitializeComponent();

			Click += new EventHandler(TemplateSelector_Click);
		}

		protected override CreateParams CreateParams
		{
			get
			{
				// With this extended style Windows paints the control and its children bottom to
				// top in one double-buffered pass, which keeps the previews from flickering while
				// they repaint.
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
				return cp;
			}
		}

		/// <summary>
		/// Wired in the constructor; clears the selection, which also raises ItemClicked with null.
		/// </summary>
		void TemplateSelector_Click(object sender, EventArgs e)
		{
			SelectedTemplate = null;
		}

		public void Clear()
		{
			flowLayoutPanel.Controls.Clear();
		}

		private TemplatePreview selectedTemplate;
		public TemplatePreview SelectedTemplate
		{
			get
			{
				return selectedTemplate;
			}
			// Every child of the panel is cast to TemplatePreview, so any other child control
			// makes this throw. ItemClicked fires on each assignment, even for null or the current
			// selection.
			set
			{
				foreach (Control c in flowLayoutPanel.Controls)
					((TemplatePreview)c).Selected = false;

				selectedTemplate = value;
				if (selectedTemplate != null)
				{
					selectedTemplate.Selected = true;
				}

				if (ItemClicked != null)
					ItemClicked(this.SelectedTemplate);
			}
		}

		#region Filter

		public bool ShowButtons
		{
			get
			{
				return showButtons;
			}
			set
			{
				showButtons = value;
				// Example: setting ShowButtons to false twice adds Button twice; setting it true
				// once removes both through the while loop, then the previews are shown again.
				if (!value)
					filteredObjectTypes.Add(ObjectType.Button);
				else
					while (filteredObjectTypes.Contains(ObjectType.Button))
						filteredObjectTypes.Remove(ObjectType.Button);

				SetVisibilityOfType(ObjectType.Button, value);
			}
		}

		public bool ShowCharts
		{
			get
			{
				return showCharts;
			}
			set
			{
				showCharts = value;
				if (!value)
					filteredObjectTypes.Add(ObjectType.Chart);
				else
					while (filteredObjectTypes.Contains(ObjectType.Chart))
						filteredObjectTypes.Remove(ObjectType.Chart);

				SetVisibilityOfType(ObjectType.Chart, value);
			}
		}

		public bool ShowFaders
		{
			get
			{
				return showFaders;
			}
			set
			{
				showFaders = value;
				if (!value)
					filteredObjectTypes.Add(ObjectType.Fader);
				else
					while (filteredObjectTypes.Contains(ObjectType.Fader))
						filteredObjectTypes.Remove(ObjectType.Fader);

				SetVisibilityOfType(ObjectType.Fader, value);
			}
		}

		public bool ShowTextfields
		{
			get
			{
				return showTextfields;
			}
			set
			{
				showTextfields = value;
				if (!value)
					filteredObjectTypes.Add(ObjectType.Textfield);
				else
					while (filteredObjectTypes.Contains(ObjectType.Textfield))
						filteredObjectTypes.Remove(ObjectType.Textfield);

				SetVisibilityOfType(ObjectType.Textfield, value);
			}
		}

		public bool ShowLabels
		{
			get
			{
				return showLabels;
			}
			set
			{
				showLabels = value;
				if (!value)
					filteredObjectTypes.Add(ObjectType.Label);
				else
					while (filteredObjectTypes.Contains(ObjectType.Label))
						filteredObjectTypes.Remove(ObjectType.Label);

				SetVisibilityOfType(ObjectType.Label, value);
			}
		}

		public bool ShowIndicators
		{
			get
			{
				return showIndicators;
			}
			set
			{
				showIndicators = value;
				// The indicators filter works on ObjectType.Input previews.
				if (!value)
					filteredObjectTypes.Add(ObjectType.Input);
				else
					while (filteredObjectTypes.Contains(ObjectType.Input))
						filteredObjectTypes.Remove(ObjectType.Input);

				SetVisibilityOfType(ObjectType.Input, value);
			}
		}

		public bool ShowStatusbars
		{
			get
			{
				return showStatusbars;
			}
			set
			{
				showStatusbars = value;
				if (!value)
					filteredObjectTypes.Add(ObjectType.Statusbar);
				else
					while (filteredObjectTypes.Contains(ObjectType.Statusbar))
						filteredObjectTypes.Remove(ObjectType.Statusbar);

				SetVisibilityOfType(ObjectType.Statusbar, value);
			}
		}

		public bool ShowMedias
		{
			get
			{
				return showMedias;
			}
			set
			{
				showMedias = value;
				if (!value)
					filteredObjectTypes.Add(ObjectType.Media);
				else
					while (filteredObjectTypes.Contains(ObjectType.Media))
						filteredObjectTypes.Remove(ObjectType.Media);

				SetVisibilityOfType(ObjectType.Media, value);
			}
		}

		public bool ShowKeyboards
		{
			get
			{
				return showKeyboards;
			}
			set
			{
				showKeyboards = value;
				if (!value)
					filteredObjectTypes.Add(ObjectType.Keyboard);
				else
					while (filteredObjectTypes.Contains(ObjectType.Keyboard))
						filteredObjectTypes.Remove(ObjectType.Keyboard);

				SetVisibilityOfType(ObjectType.Keyboard, value);
			}
		}
		
		#endregion

		#region Methoden

		/// <summary>
		/// The preview goes after the existing ones, so its index is the previous count. Its
		/// visibility is not matched to the current Show filters.
		/// </summary>
		public void AddTemplatePreview(TemplatePreview templatePreview)
		{
			flowLayoutPanel.Controls.Add(templatePreview);

			templatePreview.MouseMove += new MouseEventHandler(templatePreview_MouseMove);
			templatePreview.MouseDown += new MouseEventHandler(templatePreview_MouseDown);
		}

		/// <summary>
		/// Controls.Remove only detaches the preview and doesn't dispose it, so the caller still
		/// owns it; later previews shift down one index.
		/// </summary>
		public void RemoveTemplatePreview(TemplatePreview templatePreview)
		{
			templatePreview.Click -= new EventHandler(templatePreview_Click);

			flowLayoutPanel.Controls.Remove(templatePreview);
		}

		/// <summary>
		/// Indexes count hidden previews too, since filtering only changes Visible; an index
		/// outside the panel's range throws from the collection indexer.
		/// </summary>
		public void RemoveTemplatePreviewAt(int index)
		{
			TemplatePreview t = (TemplatePreview)flowLayoutPanel.Controls[index];
			RemoveTemplatePreview(t);
		}

		/// <summary>
		/// Only the first preview whose type and text both match gets the image; another preview
		/// with the same name and type keeps its old one.
		/// </summary>
		public void UpdateTemplateImage(string templateName, ObjectType type, Image newImage)
		{			
			foreach (TemplatePreview tp in flowLayoutPanel.Controls)
			{
				if (tp.Type == type && tp.Text == templateName)
				{
					tp.Image = newImage;
					break;
				}
			}
		}

		/// <summary>
		/// Unlike RemoveTemplatePreviewAt, an index outside 0 to Count - 1 is ignored: with three
		/// previews, index 3 does nothing.
		/// </summary>
		public void UpdateTemplateAt(int index, Image img, string templateName)
		{
            if (index >= 0 && index < flowLayoutPanel.Controls.Count)
            {
                ((TemplatePreview)flowLayoutPanel.Controls[index]).Image = img;
                ((TemplatePreview)flowLayoutPanel.Controls[index]).Text = templateName;
            }
		}

		private void SetVisibilityOfType(ObjectType objectType, bool visible)
		{
			foreach (Control c in flowLayoutPanel.Controls)
			{
				if (c is TemplatePreview)
				{
					if (((TemplatePreview)c).Type == objectType)
						c.Visible = visible;
				}
			}
		}

		#endregion

		#region Eventhandler

		private void templatePreview_MouseMove(object sender, MouseEventArgs e)
		{
			Cursor.Current = Cursors.Hand;
		}

		private void templatePreview_MouseDown(object sender, MouseEventArgs e)
		{
			// Selecting first lets ItemClicked subscribers see the preview before the drag;
			// DoDragDrop then blocks until the drop ends, and drop targets receive the
			// TemplatePreview as drag data.
			SelectedTemplate = (TemplatePreview)sender;

			this.DoDragDrop(SelectedTemplate, DragDropEffects.All);
		}

		private void templatePreview_MouseLeave(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.Default;
		}

		private void templatePreview_MouseEnter(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.Hand;
		}

		/// <summary>
		/// Assigning SelectedTemplate inside the loop already clears all flags, marks the sender
		/// and raises ItemClicked, so the explicit raise after it notifies subscribers a second
		/// time with the same preview.
		/// </summary>
		private void templatePreview_Click(object sender, EventArgs e)
		{
			TemplatePreview p = (TemplatePreview)sender;
			for (int i = 0; i < flowLayoutPanel.Controls.Count; i++)
			{
				TemplatePreview tp = (TemplatePreview)flowLayoutPanel.Controls[i];
				if (tp == p)
				{
					tp.Selected = true;
					SelectedTemplate = tp;
					if (ItemClicked != null)
						ItemClicked(SelectedTemplate);
				}
				else
					tp.Selected = false;
			}
		}

		#endregion

		#region Designer

		/// <summary>
		/// components is never assigned in this class, so only the base disposal runs, which also
		/// disposes the panel as a child control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateSelector));
			this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// flowLayoutPanel
			// 
			resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
			this.flowLayoutPanel.Name = "flowLayoutPanel";
			// 
			// TemplateSelector
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.flowLayoutPanel);
			this.Name = "TemplateSelector";
			this.ResumeLayout(false);
		}

		#endregion
				
	}
}
