using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace scdesigner
{
	/// <summary>
	/// Draws pages and objects: each object's appearance images (one per state) from its template,
	/// or from its own colours when it has none, the page background and grid, the design frames,
	/// and whole-page previews for print and export. Magenta (255, 0, 255) is the colour the
	/// controls key out as transparent.
	/// </summary>
	public class SCGraphicsGenerator
	{
		public static readonly Color Transparent = Color.FromArgb(255, 0, 255);
		private const int APPEARANCE_IMAGES = 3;

		/// <summary>
		/// Default colours and sizes of a new template.
		/// </summary>
		public void InitializeTemplate(SCObjectTemplate template)
		{
			template.DrawType = SCObjectTemplate.DRAW_TYPE_COLORS;
			template.BackColorGradient_Normal = SCObjectTemplate.GRADIENT_TYPE_VERTICAL;
			template.BackColorGradient_On = SCObjectTemplate.GRADIENT_TYPE_VERTICAL;
			template.BackColorGradient_MouseOver = SCObjectTemplate.GRADIENT_TYPE_VERTICAL;
			template.BackColorGradient_Off = SCObjectTemplate.GRADIENT_TYPE_VERTICAL;
			template.BackColorGradient_MouseDown = SCObjectTemplate.GRADIENT_TYPE_VERTICAL;
			template.BackColor1_Normal = Color.Gainsboro;
			template.BackColor2_Normal = Color.DarkGray;
			template.Border_Normal = Color.DimGray;
			template.BackColor1_MouseOver = Color.White;
			template.BackColor2_MouseOver = Color.Silver;
			template.Border_MouseOver = Color.DimGray;
			template.BackColor1_MouseDown = Color.DarkGray;
			template.BackColor2_MouseDown = Color.Gainsboro;
			template.Border_MouseDown = Color.Black;
			template.BackColor1_On = Color.Lime;
			template.BackColor2_On = Color.Green;
			template.Border_On = Color.DarkGreen;
			template.BackColor1_Off = Color.LightGray;
			template.BackColor2_Off = Color.Gray;
			template.Border_Off = Color.DimGray;
			template.Border_Background = Color.DimGray;
			template.Border_Foreground = Color.Black;
			template.Foreground1 = Color.SteelBlue;
			template.Foreground2 = Color.LightSteelBlue;
			template.Background1 = Color.WhiteSmoke;
			template.Background2 = Color.Silver;
			template.BorderColor = Color.Black;
			template.BorderWidth = 1;
			template.TextSize = 8;
			template.AlignmentHorizontal = 1;
			template.AlignmentVertical = 1;
			template.Shape = ObjectShape.Rectangle;
		}

		/// <summary>
		/// Gives the object room for its state images (normal/over/down, off/on, knobs).
		/// </summary>
		public void InitializeAppearanceImages(SCObject obj)
		{
			if (obj.AppearanceImages == null || obj.AppearanceImages.Length < APPEARANCE_IMAGES)
			{
				Image[] images = new Image[APPEARANCE_IMAGES];
				if (obj.AppearanceImages != null)
				{
					Array.Copy(obj.AppearanceImages, images, obj.AppearanceImages.Length);
				}
				obj.AppearanceImages = images;
			}
		}

		/// <summary>
		/// An object that asks for the default template gets the default template of its kind;
		/// the others keep theirs. The images are drawn anew on the next paint.
		/// </summary>
		public void InitializeTemplate(SCObject obj)
		{
			InitializeAppearanceImages(obj);
			if (obj.Template != null && obj.Template.Type == ObjectType.TEMPLATE_FROM_DEFAULT)
			{
				SCObjectTemplate found = null;
				for (int i = 0; i < SCDesigner.DefaultTemplates.Length; i++)
				{
					if (SCDesigner.DefaultTemplates[i].Type == obj.Type)
					{
						found = SCDesigner.DefaultTemplates[i];
						break;
					}
				}
				obj.Template = found;
			}
			obj.ForceImageRegeneration = true;
		}

		/// <summary>
		/// Draws the object's state images for its kind and sets its Background.
		/// </summary>
		public void GenerateObjectAppearance(SCObject obj)
		{
			if (obj.Width <= 0 || obj.Height <= 0)
			{
				return;
			}
			InitializeAppearanceImages(obj);
			SCObjectTemplate t = obj.Template;
			if (t != null && t.Type == ObjectType.TEMPLATE_NO_TEMPLATE)
			{
				t = null;
			}
			switch (obj.Type)
			{
				case ObjectType.Button:
					obj.AppearanceImages[0] = DrawBox(obj, t, 0, obj.Text);
					obj.AppearanceImages[1] = DrawBox(obj, t, 1, obj.Text);
					obj.AppearanceImages[2] = DrawBox(obj, t, 2, obj.Text);
					obj.Background = obj.AppearanceImages[0];
					break;
				case ObjectType.Indicator:
					obj.AppearanceImages[0] = DrawBox(obj, t, 3, null);
					obj.AppearanceImages[1] = DrawBox(obj, t, 4, null);
					obj.Background = obj.AppearanceImages[0];
					break;
				case ObjectType.FaderHorizontal:
				case ObjectType.FaderVertical:
					GenerateFaderAppearance(obj, t);
					break;
				case ObjectType.Statusbar:
					obj.Background = DrawBox(obj, t, 5, null);
					obj.AppearanceImages[0] = DrawBox(obj, t, 6, null);
					break;
				case ObjectType.Label:
					obj.Background = NewImage(obj.Width, obj.Height, Transparent);
					PrintText(obj.Background, obj.Text, obj, Alignment(obj, true), StringAlignment.Center);
					break;
				case ObjectType.Textfield:
					GenerateTextfieldAppearance((SCTextfield)obj);
					break;
				case ObjectType.Image:
					Image image = obj.AppearanceImages[0];
					obj.Background = NewImage(obj.Width, obj.Height, Transparent);
					if (image != null)
					{
						using (Graphics g = Graphics.FromImage(obj.Background))
						{
							g.DrawImage(image, new Rectangle(0, 0, obj.Width, obj.Height));
						}
					}
					else if (obj.Text != null && obj.Text.Length > 0)
					{
						PrintText(obj.Background, obj.Text, obj, StringAlignment.Center, StringAlignment.Center);
					}
					break;
				default:
					obj.Background = DrawBox(obj, t, 5, obj.Type == ObjectType.Keyboard ? null : obj.Text);
					break;
			}
		}

		private void GenerateFaderAppearance(SCObject obj, SCObjectTemplate t)
		{
			bool vertical = obj.Type == ObjectType.FaderVertical;
			Size knob = t != null ? t.Fader_KnobSize : (vertical ? new Size(Math.Max(obj.Width / 2, 4), 20) : new Size(20, Math.Max(obj.Height / 2, 4)));
			knob = new Size(Math.Min(Math.Max(knob.Width, 1), obj.Width), Math.Min(Math.Max(knob.Height, 1), obj.Height));
			Image background = NewImage(obj.Width, obj.Height, Transparent);
			using (Graphics g = Graphics.FromImage(background))
			{
				Color line = t != null ? t.LineColor : obj.ForeColor;
				// the fader keeps its knob at its right edge (vertical) or bottom edge
				// (horizontal), so the track runs there under the knob's middle
				using (Pen pen = new Pen(line, 3))
				{
					if (vertical)
						g.DrawLine(pen, obj.Width - knob.Width / 2, knob.Height / 2, obj.Width - knob.Width / 2, obj.Height - knob.Height / 2);
					else
						g.DrawLine(pen, knob.Width / 2, obj.Height - knob.Height / 2, obj.Width - knob.Width / 2, obj.Height - knob.Height / 2);
				}
			}
			obj.Background = background;
			obj.AppearanceImages[0] = DrawBox(knob, t, 0, obj.BackColor, null, obj);
			obj.AppearanceImages[1] = DrawBox(knob, t, 2, obj.BackColor, null, obj);
		}

		/// <summary>
		/// A text field as it paints itself: its back colour unless transparent, its border of
		/// LineWidth in LineColor and its text in its alignment.
		/// </summary>
		private void GenerateTextfieldAppearance(SCTextfield field)
		{
			field.Background = NewImage(field.Width, field.Height, field.BackColor);
			if (field.LineWidth > 0)
			{
				using (Graphics g = Graphics.FromImage(field.Background))
				using (Pen pen = new Pen(field.LineColor, field.LineWidth))
				{
					int inset = field.LineWidth / 2;
					g.DrawRectangle(pen, inset, inset, field.Width - field.LineWidth, field.Height - field.LineWidth);
				}
			}
			PrintText(field.Background, field.Text, field, TextAlignment(field.AlignmentHorizontal), TextAlignment(field.AlignmentVertical));
		}

		private static StringAlignment TextAlignment(int alignment)
		{
			return alignment == 1 ? StringAlignment.Center : alignment == 2 ? StringAlignment.Far : StringAlignment.Near;
		}

		/// <summary>
		/// A box of the object's size in the colours of a state: 0 normal, 1 mouse over,
		/// 2 mouse down, 3 off, 4 on, 5 background, 6 foreground.
		/// </summary>
		private Image DrawBox(SCObject obj, SCObjectTemplate t, int state, string text)
		{
			return DrawBox(obj.Size, t, state, obj.BackColor, text, obj);
		}

		private Image DrawBox(Size size, SCObjectTemplate t, int state, Color back, string text, SCObject obj)
		{
			Color c1 = back, c2 = back, border = obj.ForeColor;
			int gradient = SCObjectTemplate.GRADIENT_TYPE_VERTICAL;
			Image picture = null;
			if (t != null)
			{
				switch (state)
				{
					case 0: c1 = t.BackColor1_Normal; c2 = t.BackColor2_Normal; border = t.Border_Normal; gradient = t.BackColorGradient_Normal; break;
					case 1: c1 = t.BackColor1_MouseOver; c2 = t.BackColor2_MouseOver; border = t.Border_MouseOver; gradient = t.BackColorGradient_MouseOver; break;
					case 2: c1 = t.BackColor1_MouseDown; c2 = t.BackColor2_MouseDown; border = t.Border_MouseDown; gradient = t.BackColorGradient_MouseDown; break;
					case 3: c1 = t.BackColor1_Off; c2 = t.BackColor2_Off; border = t.Border_Off; gradient = t.BackColorGradient_Off; break;
					case 4: c1 = t.BackColor1_On; c2 = t.BackColor2_On; border = t.Border_On; gradient = t.BackColorGradient_On; break;
					case 5: c1 = t.Background1; c2 = t.Background2; border = t.Border_Background; break;
					case 6: c1 = t.Foreground1; c2 = t.Foreground2; border = t.Border_Foreground; break;
				}
				if (t.DrawType != SCObjectTemplate.DRAW_TYPE_COLORS && t.Images != null && state < t.Images.Length)
				{
					picture = t.Images[state];
				}
			}
			else
			{
				switch (state)
				{
					case 1: c1 = ControlPaint.Light(back); c2 = back; break;
					case 2: c1 = ControlPaint.Dark(back); c2 = back; break;
					case 3: c1 = Color.Gray; c2 = Color.DimGray; break;
					case 4: c1 = Color.Red; c2 = Color.DarkRed; break;
					case 6: c1 = obj.ForeColor; c2 = obj.ForeColor; break;
				}
			}
			if (c1.A == 0) c1 = Transparent;
			if (c2.A == 0) c2 = Transparent;

			Image result = NewImage(size.Width, size.Height, Transparent);
			using (Graphics g = Graphics.FromImage(result))
			{
				Rectangle rect = new Rectangle(0, 0, size.Width - 1, size.Height - 1);
				bool ellipse = t != null && t.Shape == ObjectShape.Ellipse;
				if (picture != null)
				{
					if (t.DrawType == SCObjectTemplate.DRAW_TYPE_BITMAPS_TILED)
					{
						using (TextureBrush brush = new TextureBrush(picture))
							g.FillRectangle(brush, 0, 0, size.Width, size.Height);
					}
					else
					{
						g.DrawImage(picture, new Rectangle(0, 0, size.Width, size.Height));
					}
				}
				else if (rect.Width > 0 && rect.Height > 0)
				{
					using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, size.Width, size.Height), c1, c2,
						gradient == SCObjectTemplate.GRADIENT_TYPE_HORIZONTAL ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical))
					{
						if (ellipse) g.FillEllipse(brush, rect); else g.FillRectangle(brush, rect);
					}
					if (state != 5 || t != null)
					{
						int width = t != null ? Math.Max(t.BorderWidth, 0) : 1;
						if (width > 0)
						{
							using (Pen pen = new Pen(border, width))
							{
								if (ellipse) g.DrawEllipse(pen, rect); else g.DrawRectangle(pen, rect);
							}
						}
					}
				}
			}
			if (text != null && text.Length > 0)
			{
				PrintText(result, text, obj, StringAlignment.Center, StringAlignment.Center);
			}
			return result;
		}

		private static StringAlignment Alignment(SCObject obj, bool label)
		{
			if (obj is SCLabel)
			{
				switch (((SCLabel)obj).Alignment)
				{
					case 1: return StringAlignment.Center;
					case 2: return StringAlignment.Far;
				}
			}
			return StringAlignment.Near;
		}

		/// <summary>
		/// The page's background (colours, gradient or picture) and its grid.
		/// </summary>
		public void GeneratePageAppearance(SCPage page)
		{
			int width = Math.Max(page.Width, 1), height = Math.Max(page.Height, 1);
			Image background = NewImage(width, height, page.BackColor);
			using (Graphics g = Graphics.FromImage(background))
			{
				if (page.BackgroundType == SCPage.PAGE_BACKGROUND_TYPE_BITMAP && page.BackgroundImage != null)
				{
					Image img = page.BackgroundImage;
					switch (page.BitmapMode)
					{
						case SCPage.PAGE_BITMAP_MODE_STRETCH:
							g.DrawImage(img, new Rectangle(0, 0, width, height));
							break;
						case SCPage.PAGE_BITMAP_MODE_TILE:
							using (TextureBrush brush = new TextureBrush(img))
								g.FillRectangle(brush, 0, 0, width, height);
							break;
						case SCPage.PAGE_BITMAP_MODE_CENTER:
							g.DrawImage(img, (width - img.Width) / 2, (height - img.Height) / 2, img.Width, img.Height);
							break;
						default:
							g.DrawImage(img, 0, 0, img.Width, img.Height);
							break;
					}
				}
				else if (page.BackColor2.A != 0 && page.BackColor2 != page.BackColor)
				{
					using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, width, height), page.BackColor, page.BackColor2,
						page.BackgroundGradient == SCPage.GRADIENT_TYPE_VERTICAL ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal))
					{
						g.FillRectangle(brush, 0, 0, width, height);
					}
				}
			}
			page.Background = background;

			Bitmap grid = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			Size step = new Size(10, 10);
			if (SCDesigner.Project != null)
			{
				step = page.GridSize;
			}
			if (step.Width > 1 && step.Height > 1)
			{
				Color dot = Color.FromArgb(160, ControlPaint.Dark(page.BackColor.A == 0 ? Color.Gray : page.BackColor));
				for (int x = 0; x < width; x += step.Width)
					for (int y = 0; y < height; y += step.Height)
						grid.SetPixel(x, y, dot);
			}
			page.Grid = grid;
		}

		/// <summary>
		/// The page as the user sees it: background and every object drawn at its place in
		/// z-order. The size, when given, scales the picture.
		/// </summary>
		public Image GeneratePreviewImage(SCPage page, object size)
		{
			if (page.Background == null || page.ForceImageRegeneration)
			{
				GeneratePageAppearance(page);
			}
			Bitmap result = new Bitmap(Math.Max(page.Width, 1), Math.Max(page.Height, 1));
			using (Graphics g = Graphics.FromImage(result))
			{
				g.DrawImage(page.Background, 0, 0, page.Background.Width, page.Background.Height);
				ImageAttributes attributes = new ImageAttributes();
				attributes.SetColorKey(Transparent, Transparent);
				for (int i = page.Controls.Count - 1; i >= 0; i--)
				{
					SCObject obj = page.Controls[i] as SCObject;
					// an object reports itself hidden whenever its page is, so Visible counts on a shown page only
					if (obj == null || (page.Visible && !obj.Visible) || obj.Width <= 0 || obj.Height <= 0) continue;
					if (obj.Background == null || obj.ForceImageRegeneration)
					{
						GenerateObjectAppearance(obj);
					}
					Rectangle place = new Rectangle(obj.Location, obj.Size);
					if (obj.Background != null)
					{
						g.DrawImage(obj.Background, place, 0, 0, obj.Background.Width, obj.Background.Height, GraphicsUnit.Pixel, attributes);
					}
					SCFaderBase fader = obj as SCFaderBase;
					if (fader != null && fader.Knob_Normal != null)
					{
						// the knob at the place the fader itself draws it for its value
						Image knob = fader.Knob_Normal;
						fader.Knob = knob;
						fader.UpdateKnobLocation();
						Rectangle knobPlace = new Rectangle(obj.Left + fader.KnobLocation.X, obj.Top + fader.KnobLocation.Y, knob.Width, knob.Height);
						g.DrawImage(knob, knobPlace, 0, 0, knob.Width, knob.Height, GraphicsUnit.Pixel, attributes);
					}
				}
			}
			if (size is Size)
			{
				Size s = (Size)size;
				Bitmap scaled = new Bitmap(result, GetZoomedRectangle(result.Size, s.Width, s.Height).Size);
				result.Dispose();
				return scaled;
			}
			return result;
		}

		/// <summary>
		/// The design frames: a thin dotted line, a blue line with grips when selected, and the
		/// grey veil shown while the object's events are held back.
		/// </summary>
		public void GenerateFrameImage(SCObject obj)
		{
			int width = Math.Max(obj.Width, 1), height = Math.Max(obj.Height, 1);
			Bitmap normal = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(normal))
			using (Pen pen = new Pen(Color.Gray))
			{
				pen.DashStyle = DashStyle.Dot;
				g.DrawRectangle(pen, 0, 0, width - 1, height - 1);
			}
			Bitmap selected = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(selected))
			using (Pen pen = new Pen(Color.Blue, 2))
			{
				g.DrawRectangle(pen, 1, 1, width - 2, height - 2);
				int grip = Math.Min(6, Math.Min(width, height) / 2);
				g.FillRectangle(Brushes.Blue, width - grip, height - grip, grip, grip);
			}
			Bitmap disabled = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(disabled))
			using (SolidBrush veil = new SolidBrush(Color.FromArgb(128, Color.Gray)))
			{
				g.FillRectangle(veil, 0, 0, width, height);
			}
			obj.FrameBitmapNormal = normal;
			obj.FrameBitmapSelected = selected;
			obj.FrameBitmapEventExecutionDisabled = disabled;
		}

		/// <summary>
		/// Writes text onto a bitmap in the object's font and fore colour.
		/// </summary>
		public void PrintText(Image image, string text, SCObject obj, StringAlignment horizontal, StringAlignment vertical)
		{
			if (image == null || text == null) return;
			Color color = obj.ForeColor.A == 0 ? Color.Black : obj.ForeColor;
			// The text is drawn one bit per pixel: on the magenta that is keyed out, a smoothed
			// edge would leave a magenta fringe. Graphics libraries that smooth text whatever the
			// rendering hint get their text set apart and laid on the image pixel by pixel.
			using (Bitmap glyphs = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb))
			{
				using (Graphics g = Graphics.FromImage(glyphs))
				using (StringFormat format = new StringFormat())
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, color)))
				{
					format.Alignment = horizontal;
					format.LineAlignment = vertical;
					g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
					g.DrawString(text, obj.Font, brush, new RectangleF(0, 0, image.Width, image.Height), format);
				}
				Bitmap target = (Bitmap)image;
				for (int x = 0; x < glyphs.Width; x++)
					for (int y = 0; y < glyphs.Height; y++)
						if (glyphs.GetPixel(x, y).A >= 128)
							target.SetPixel(x, y, color);
			}
		}

		/// <summary>
		/// The largest rectangle of the source's aspect ratio that fits width x height, centred.
		/// </summary>
		public static Rectangle GetZoomedRectangle(Size source, int width, int height)
		{
			if (source.Width <= 0 || source.Height <= 0 || width <= 0 || height <= 0)
			{
				return new Rectangle(0, 0, Math.Max(width, 1), Math.Max(height, 1));
			}
			double scale = Math.Min((double)width / source.Width, (double)height / source.Height);
			int w = Math.Max((int)(source.Width * scale), 1);
			int h = Math.Max((int)(source.Height * scale), 1);
			return new Rectangle((width - w) / 2, (height - h) / 2, w, h);
		}

		/// <summary>
		/// Draws the source over the whole target, scaled to it.
		/// </summary>
		public static void PrintImage(Image target, Image source)
		{
			using (Graphics g = Graphics.FromImage(target))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.DrawImage(source, new Rectangle(0, 0, target.Width, target.Height));
			}
		}

		private static Image NewImage(int width, int height, Color color)
		{
			Bitmap bitmap = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(color.A == 0 ? Transparent : color);
			}
			return bitmap;
		}
	}
}
