using System.Drawing;

namespace SharedLibrary.Controls
{
    /// <summary>
    /// Item object to use within an ImageCombo element.
    /// </summary>
    public class ImageComboItem
	{
        /// <summary>
        /// Marked?
        /// </summary>
		private bool mark=false;

        /// <summary>
        /// Tagged object.
        /// </summary>
		private object tag;

        /// <summary>
        /// Item expression.
        /// </summary>
		private string text;

        /// <summary>
        /// Text color.
        /// </summary>
		private Color forecolor=Color.FromKnownColor(KnownColor.Transparent);

        /// <summary>
        /// Associated image.
        /// </summary>
		private int imageindex=-1;

        /// <summary>
        /// Returns a new instance of the ImageComboItem class.
        /// </summary>
		public ImageComboItem()
		{}
        /// <summary>
        /// Returns a new instance of the ImageComboItem class.
        /// </summary>
        /// <param name="Text">Desired expression string.</param>
		public ImageComboItem(string Text)
		{text=Text;}
        /// <summary>
        /// Returns a new instance of the ImageComboItem class.
        /// </summary>
        /// <param name="Text">Desired expression string.</param>
        /// <param name="ImageIndex">Desired associated image.</param>
		public ImageComboItem(string Text, int ImageIndex)
		{text=Text;imageindex=ImageIndex;}
        /// <summary>
        /// Returns a new instance of the ImageComboItem class.
        /// </summary>
        /// <param name="Text">Desired expression string.</param>
        /// <param name="ImageIndex">Desired associated image.</param>
        /// <param name="Mark">Marked?</param>
		public ImageComboItem(string Text, int ImageIndex, bool Mark)
		{text=Text;imageindex=ImageIndex;mark=Mark;}
        /// <summary>
        /// Returns a new instance of the ImageComboItem class.
        /// </summary>
        /// <param name="Text">Desired expression string.</param>
        /// <param name="ImageIndex">Desired associated image.</param>
        /// <param name="Mark">Marked?</param>
        /// <param name="ForeColor">Desired text color.</param>
		public ImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor)
		{text=Text;imageindex=ImageIndex;mark=Mark;forecolor=ForeColor;}
        /// <summary>
        /// Returns a new instance of the ImageComboItem class.
        /// </summary>
        /// <param name="Text">Desired expression string.</param>
        /// <param name="ImageIndex">Desired associated image.</param>
        /// <param name="Mark">Marked?</param>
        /// <param name="ForeColor">Desired text color.</param>
        /// <param name="Tag">Desired tagged object.</param>
		public ImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor, object Tag)
		{text=Text;imageindex=ImageIndex;mark=Mark;forecolor=ForeColor;tag=Tag;}

		/// <summary>
		/// The default Transparent means no own colour. ImageCombo then draws the text in the
		/// combo's foreground colour.
		/// </summary>
		public Color ForeColor{ get { return forecolor;} set { forecolor=value; }}
		/// <summary>
		/// The default -1 means no image. ImageCombo still indents the text by the image width.
		/// Other values are passed to ImageList.Draw as an index.
		/// </summary>
		public int ImageIndex {get { return imageindex;} set { imageindex=value; }}
		/// <summary>
		/// When true, ImageCombo draws the text in a bold version of the combo's font.
		/// </summary>
		public bool Mark {get { return mark;} set { mark=value; }}
        /// <summary>
        /// Tag is stored for the caller and is not used in drawing.
        /// </summary>
        public object Tag { get { return tag; } set { tag = value; } }
        /// <summary>
        /// This is the string ImageCombo draws. It stays null after the parameterless constructor
        /// until it is set.
        /// </summary>
        public string Text { get { return text; } set { text = value; } }

        /// <summary>
        /// Returns the expression string.
        /// </summary>
        /// <returns></returns>
		public override string ToString()
		{
			// The text is returned as is, which can be null when no text was ever given.
			return text;
		}
	}
}
