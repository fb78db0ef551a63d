using System;
using System.Drawing;
using System.Windows.Forms;

namespace SharedLibrary.Controls
{
    /// <summary>
    /// The ImageComboBox control for the Smart Controls Designer.
    /// </summary>
    public class ImageCombo:ComboBox
	{
        /// <summary>
        /// Stores the assigned ImageList object.
        /// </summary>
		private ImageList imgs=new ImageList();

        /// <summary>
        /// Initializes the ImageCombo's settings.
        /// </summary>
        public ImageCombo()
        {
            // OwnerDrawFixed makes the base ComboBox raise OnDrawItem for every item. Without it
            // the override below never runs.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Property for accessing the ImageList object.
        /// </summary>
		public ImageList ImageList 
		{ 
			get
			{
				return imgs;
			}
			set
			{
				imgs=value;
			}
		}

        /// <summary>
        /// Overrides the OnDrawItem method of the ComboBox base class.
        /// </summary>
        /// <param name="e">The DrawItemEventArgs object.</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
		{
           
			e.DrawBackground();
			e.DrawFocusRectangle();
			// An index of -1 means there is no item to draw, so the control's Text is drawn
			// instead.
			if (e.Index>=0)
			{
				// The exact type check means subclasses of ImageComboItem are drawn as plain
				// strings through ToString.
				if (this.Items[e.Index].GetType()==typeof(ImageComboItem))
				{
					ImageComboItem imgItem=(ImageComboItem)this.Items[e.Index];
                    // Transparent is the item's default colour and means no colour was chosen, so
                    // the combo's own foreground is used instead.
                    Color fc = imgItem.ForeColor!= Color.FromKnownColor(KnownColor.Transparent)?imgItem.ForeColor:e.ForeColor;
					Font fnt=imgItem.Mark ? new Font(e.Font,FontStyle.Bold):e.Font;				
					if (imgItem.ImageIndex!=-1)
					{
						this.ImageList.Draw(e.Graphics,e.Bounds.Left,e.Bounds.Top,imgItem.ImageIndex);
						e.Graphics.DrawString(imgItem.Text,fnt,new SolidBrush(fc),e.Bounds.Left+imgs.ImageSize.Width,e.Bounds.Top);
					}
					else 
					{
						// The text is still offset by the image width, so items with and without
						// images line up in one column.
						e.Graphics.DrawString(imgItem.Text,fnt,new SolidBrush(fc),e.Bounds.Left+imgs.ImageSize.Width,e.Bounds.Top);
					}
				}
				else 
				{
                    e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor), e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);
				}
			}
			else
			{
                e.Graphics.DrawString(this.Text, e.Font, new SolidBrush(e.ForeColor), e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);
			}
			base.OnDrawItem (e);
		}

	}
}
