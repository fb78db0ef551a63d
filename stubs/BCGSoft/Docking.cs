// Stands in for the BCGSoft library: docking panes and their manager. Each pane is a control with
// a caption (title and close button), an optional toolbar and one embedded control. The manager
// stacks the panes of each form edge in a host panel with a splitter, and loads and saves which
// edge, size and visibility each pane has (see DockManager.ReadState for the XML).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using BCGSoft.Localization;
using BCGSoft.Shared;

namespace BCGSoft.ControlBars
{
	public class DockingPane : Control
	{
		private readonly Panel caption = new Panel();
		private readonly Label title = new Label();
		private readonly Label closeButton = new Label();
		private readonly Panel content = new Panel();
		private readonly ToolTip toolTip = new ToolTip();
		private DockManager dockManager;
		private Toolbar toolbar;
		private bool shown = true;
		private bool autoHide;

		public DockingPane()
		{
			caption.Dock = DockStyle.Top;
			caption.Height = 20;
			caption.BackColor = SystemColors.ActiveCaption;
			title.Dock = DockStyle.Fill;
			title.TextAlign = ContentAlignment.MiddleLeft;
			title.ForeColor = SystemColors.ActiveCaptionText;
			closeButton.Text = "x";
			closeButton.Dock = DockStyle.Right;
			closeButton.Width = 20;
			closeButton.TextAlign = ContentAlignment.MiddleCenter;
			closeButton.ForeColor = SystemColors.ActiveCaptionText;
			closeButton.Cursor = Cursors.Hand;
			closeButton.Click += delegate { Close(); };
			closeButton.MouseEnter += delegate { toolTip.SetToolTip(closeButton, Localizer.GetString("Close", "Close")); };
			title.DoubleClick += delegate { SetAutoHideMode(!autoHide); };
			caption.Controls.Add(title);
			caption.Controls.Add(closeButton);
			content.Dock = DockStyle.Fill;
			Controls.Add(content);
			Controls.Add(caption);
		}

		public DockManager DockManager
		{
			get { return dockManager; }
			set
			{
				dockManager = value;
				dockManager?.Register(this);
			}
		}

		/// <summary>The toolbar shown under the caption.</summary>
		public Toolbar Toolbar
		{
			get { return toolbar; }
			set
			{
				if (toolbar != null)
					Controls.Remove(toolbar);
				toolbar = value;
				if (toolbar != null)
				{
					toolbar.Dock = DockStyle.Top;
					Controls.Add(toolbar);
				}
				OrderParts();
			}
		}

		public Padding EmbeddedControlBorder { get; set; }

		public Padding EmbeddedControlPadding
		{
			get { return content.Padding; }
			set { content.Padding = value; }
		}

		public Padding PaneBorder
		{
			get { return Padding; }
			set { Padding = value; }
		}

		public Image PaneImage { get; set; }
		public Color TransparentColor { get; set; }
		public PendingVisibleState VisibleState { get; set; }
		public bool VisibleTab { get; set; }

		/// <summary>Whether the pane is open (Control.Visible also depends on the parents).</summary>
		internal bool IsOpen
		{
			get { return shown; }
		}

		/// <summary>An auto-hidden pane shows only its caption; double-clicking the title toggles it.</summary>
		internal bool AutoHide
		{
			get { return autoHide; }
		}

		internal int CaptionHeight
		{
			get { return caption.Height + Padding.Vertical; }
		}

		/// <summary>Shows the control filling the pane.</summary>
		public void AddControl(Control control)
		{
			control.Dock = DockStyle.Fill;
			content.Controls.Add(control);
		}

		public void Close()
		{
			Visible = false;
		}

		public void SetAutoHideMode(bool autoHide)
		{
			this.autoHide = autoHide;
			content.Visible = !autoHide;
			dockManager?.AdjustDockingLayout();
		}

		protected override void SetVisibleCore(bool value)
		{
			shown = value;
			base.SetVisibleCore(value);
			dockManager?.AdjustDockingLayout();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			title.Text = Text;
			base.OnTextChanged(e);
		}

		private void OrderParts()
		{
			// The caption is docked first (outermost), then the toolbar, the content fills the rest.
			caption.SendToBack();
			content.BringToFront();
		}
	}

	public class DockManager : Component, ISupportInitialize
	{
		private readonly List<DockingPane> panes = new List<DockingPane>();
		private readonly List<DockingPane> dockedBars = new List<DockingPane>();
		private readonly Dictionary<DockingPane, DockStyle> edges = new Dictionary<DockingPane, DockStyle>();
		private readonly Dictionary<DockStyle, DockHost> hosts = new Dictionary<DockStyle, DockHost>();
		private bool initialized;

		public List<DockingPane> DockedBars
		{
			get { return dockedBars; }
		}

		public DockEdge AutoHideEdges { get; set; }
		public bool DisableAdjustLayout { get; set; }
		public DockingStyle DockingType { get; set; }
		public bool EnableWindowPositionMenu { get; set; }
		public Rectangle InnerDockingBounds { get; set; }
		public OverlapAutoHideButtonsType OverlapAutoHideButtons { get; set; }
		public Form ParentForm { get; set; }

		/// <summary>The starting layout, in the XML that SaveStateToFile writes.</summary>
		public MemoryStream LayoutStream { get; set; }

		void ISupportInitialize.BeginInit()
		{
		}

		/// <summary>Puts every pane on its edge of ParentForm; LayoutStream, when given, says where.</summary>
		void ISupportInitialize.EndInit()
		{
			initialized = true;
			if (LayoutStream != null && LayoutStream.Length > 0)
			{
				LayoutStream.Position = 0;
				ReadState(LayoutStream);
			}
			else
				Arrange();
		}

		public void LoadStateFromFile(string path)
		{
			using (FileStream stream = File.OpenRead(path))
				ReadState(stream);
		}

		/// <summary>Writes one Pane element per pane, in stacking order.</summary>
		public void SaveStateToFile(string path)
		{
			XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
			using (XmlWriter writer = XmlWriter.Create(path, settings))
			{
				writer.WriteStartElement("DockingState");
				foreach (DockingPane pane in panes)
				{
					DockStyle edge = EdgeOf(pane);
					writer.WriteStartElement("Pane");
					writer.WriteAttributeString("Name", pane.Name);
					writer.WriteAttributeString("Edge", edge.ToString());
					writer.WriteAttributeString("Size", HostOf(edge).Extent.ToString());
					writer.WriteAttributeString("Visible", pane.IsOpen ? "true" : "false");
					writer.WriteAttributeString("AutoHide", pane.AutoHide ? "true" : "false");
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>Lays the panes out again after a change of visibility or state.</summary>
		public void AdjustDockingLayout()
		{
			foreach (DockHost host in hosts.Values)
				host.UpdateLayout();
		}

		internal void Register(DockingPane pane)
		{
			if (!panes.Contains(pane))
				panes.Add(pane);
		}

		/// <summary>Reads &lt;DockingState&gt;&lt;Pane Name="..." Edge="Left|Right|Top|Bottom" Size="220"
		/// Visible="true" AutoHide="false"/&gt;...&lt;/DockingState&gt;. Panes are stacked on their edge
		/// in the order of the elements; panes the file does not name keep their place.</summary>
		private void ReadState(Stream stream)
		{
			XmlDocument document = new XmlDocument();
			document.Load(stream);
			List<DockingPane> order = new List<DockingPane>();
			foreach (XmlElement element in document.DocumentElement.SelectNodes("Pane"))
			{
				DockingPane pane = panes.Find(p => p.Name == element.GetAttribute("Name"));
				if (pane == null)
					continue;
				order.Add(pane);
				DockStyle edge = (DockStyle)Enum.Parse(typeof(DockStyle), element.GetAttribute("Edge"), true);
				edges[pane] = edge;
				if (element.HasAttribute("Size"))
					HostOf(edge).Extent = int.Parse(element.GetAttribute("Size"));
				if (element.HasAttribute("Visible"))
					pane.Visible = XmlConvert.ToBoolean(element.GetAttribute("Visible"));
				if (element.HasAttribute("AutoHide"))
					pane.SetAutoHideMode(XmlConvert.ToBoolean(element.GetAttribute("AutoHide")));
			}
			foreach (DockingPane pane in order)
			{
				panes.Remove(pane);
				panes.Add(pane);
			}
			Arrange();
		}

		/// <summary>A pane goes to the edge the state names, else to the edge it is docked to,
		/// else the docked bars to the left and the other panes to the right.</summary>
		private DockStyle EdgeOf(DockingPane pane)
		{
			DockStyle edge;
			if (edges.TryGetValue(pane, out edge))
				return edge;
			if (pane.Dock == DockStyle.Left || pane.Dock == DockStyle.Right || pane.Dock == DockStyle.Top || pane.Dock == DockStyle.Bottom)
				edge = pane.Dock;
			else
				edge = dockedBars.Contains(pane) ? DockStyle.Left : DockStyle.Right;
			edges[pane] = edge;
			return edge;
		}

		private DockHost HostOf(DockStyle edge)
		{
			DockHost host;
			if (!hosts.TryGetValue(edge, out host))
			{
				host = new DockHost(edge);
				hosts[edge] = host;
			}
			return host;
		}

		private void Arrange()
		{
			if (ParentForm == null || !initialized)
				return;
			ParentForm.SuspendLayout();
			foreach (DockingPane pane in panes)
			{
				DockHost host = HostOf(EdgeOf(pane));
				pane.Dock = DockStyle.None;
				if (pane.Parent != host)
				{
					pane.Parent?.Controls.Remove(pane);
					host.Controls.Add(pane);
				}
				host.Controls.SetChildIndex(pane, host.Controls.Count - 1);
			}
			foreach (DockHost host in hosts.Values)
			{
				if (host.Parent != ParentForm)
				{
					ParentForm.Controls.Add(host);
					ParentForm.Controls.Add(host.Splitter);
				}
				// Host then splitter, inside the bars the command bar manager placed.
				host.BringToFront();
				host.Splitter.BringToFront();
			}
			foreach (Control control in ParentForm.Controls)
				if (control.Dock == DockStyle.Fill)
				{
					control.BringToFront();
					break;
				}
			AdjustDockingLayout();
			ParentForm.ResumeLayout();
		}
	}

	/// <summary>The panel along one form edge that stacks the panes docked there.</summary>
	internal class DockHost : Panel
	{
		private readonly DockStyle edge;

		public DockHost(DockStyle edge)
		{
			this.edge = edge;
			Splitter = new Splitter { Dock = edge };
			Dock = edge;
			Extent = 220;
		}

		public Splitter Splitter { get; }

		private bool Vertical
		{
			get { return edge == DockStyle.Left || edge == DockStyle.Right; }
		}

		/// <summary>The width (left, right) or height (top, bottom) of the host.</summary>
		public int Extent
		{
			get { return Vertical ? Width : Height; }
			set
			{
				if (Vertical)
					Width = value;
				else
					Height = value;
			}
		}

		/// <summary>The open panes share the host's length evenly; auto-hidden ones keep just their
		/// caption. With no open pane the host and its splitter are hidden.</summary>
		public void UpdateLayout()
		{
			List<DockingPane> open = new List<DockingPane>();
			// The manager keeps the panes in stacking order in Controls.
			foreach (Control control in Controls)
				if (control is DockingPane pane && pane.IsOpen)
					open.Add(pane);
			bool any = open.Count > 0;
			if (Visible != any)
				Visible = Splitter.Visible = any;
			if (!any)
				return;

			int length = Vertical ? ClientSize.Height : ClientSize.Width;
			int fixedLength = 0, flexible = 0;
			foreach (DockingPane pane in open)
			{
				if (pane.AutoHide)
					fixedLength += pane.CaptionHeight;
				else
					flexible++;
			}
			int share = flexible > 0 ? Math.Max(0, length - fixedLength) / flexible : 0;
			int position = 0;
			foreach (DockingPane pane in open)
			{
				int size = pane.AutoHide ? pane.CaptionHeight : share;
				pane.Bounds = Vertical
					? new Rectangle(0, position, ClientSize.Width, size)
					: new Rectangle(position, 0, size, ClientSize.Height);
				position += size;
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			UpdateLayout();
		}
	}
}
