/*
 * Holds the settings of an on-screen keyboard control and renders its grid of keys into three
 * full-size bitmaps for the normal, hover and pressed states. UpdateKeysArray parses the Keys
 * string into labels, and UpdateButtonSize derives one cell size from the control size and the row
 * and column counts. CreateObjectImages paints one gradient tile per state at that size, stretches
 * it into each labelled cell in row-major order and centres the label on it. Cloning recomputes
 * both derived values for the copy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using SharedLibrary.Code.Templates;

namespace SharedLibrary.Code.Properties
{
    [Serializable()]
	public class ControlPropertiesKeyboard : ControlProperties, ISerializable
	{
		#region Properties

		public ControlPropertiesKeyboard()
			: this(40, 100, 0, 0)
		{
		}

		public ControlPropertiesKeyboard(int width, int height, int x, int y)
			: this(width, height, x, y, new ControlTemplateKeyboard())
		{
		}

		public ControlPropertiesKeyboard(int width, int height, int x, int y, ControlTemplate template) :
			base(width, height, x, y, template)
		{
			this.ObjectType = ObjectType.Keyboard;
		}
        /// <summary>
        /// The empty catch stops at the first missing or mismatched entry, so that entry and every
        /// later one keep their defaults.
        /// </summary>
        protected ControlPropertiesKeyboard(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            try
            {
                this.ButtonCountHoriz = info.GetInt32("ButtonCountHoriz");
                this.ButtonCountVert = info.GetInt32("ButtonCountVert");
                this.Keys = info.GetString("Keys");
                this.Mode = (KeyboardMode)info.GetValue("Mode", typeof(KeyboardMode));
            }
            catch
            {
            }
        }

        /// <summary>
        /// KeysList is not written, because it is rebuilt from Keys whenever it is read.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("ButtonCountHoriz", ButtonCountHoriz);
            info.AddValue("ButtonCountVert", ButtonCountVert);
            info.AddValue("Keys", this.Keys);
            info.AddValue("Mode", this.Mode);
        }
        
        private string keys = "";

		private List<string> keysList = new List<string>();
		/// <summary>
		/// Reparses Keys on every read and returns a new list each time, so a list obtained earlier
		/// does not follow later changes to Keys.
		/// </summary>
		public List<string> KeysList
		{
			get
			{
				UpdateKeysArray();
				return keysList;
			}
		}

		public override Size DefaultSize
		{
			get { return new Size(300, 150); }

		}

		/// <summary>
		/// Each character is one key and text between { and } is one key, so ab{Enter}c yields a,
		/// b, Enter and c.
		/// </summary>
		public string Keys
		{
			get { return keys; }
			set { keys = value; }
		}

		private int buttonCountHorz = 12;

		public int ButtonCountHoriz
		{
			get { return buttonCountHorz; }
			set { buttonCountHorz = value; }
		}

		private int buttonCountVert = 4;

		public int ButtonCountVert
		{
			get { return buttonCountVert; }
			set { buttonCountVert = value; }
		}

		private KeyboardMode mode = KeyboardMode.Append;

		public KeyboardMode Mode
		{
			get { return mode; }
			set { mode = value; }
		}

		private double buttonSizeHorz;
		private double buttonSizeVert;

		/// <summary>
		/// ButtonSize and ButtonLocation are working values of the cell loop and keep the last
		/// non-empty cell drawn.
		/// </summary>
		public Size ButtonSize;
		public Point ButtonLocation;

		public Size ButtonSizeNorm = new Size(1, 1);
		public RectangleF ButtonSizeNormRectangle = new RectangleF(0, 0, 1, 1);

		#endregion
		#region Design Methods

		/// <summary>
		/// Cell size and labels are recomputed first so the images match the current size and Keys.
		/// The three bitmaps are cloned into the inherited fields before the using blocks dispose
		/// them; this. is needed because the locals mouseOverImage and mouseDownImage have the same
		/// names. A failure during drawing is logged and the partly drawn bitmaps are still stored.
		/// </summary>
		public override void CreateObjectImages()
		{
			base.CreateObjectImages();

			try
			{
				using (Image img = new Bitmap(RealSize.Width, RealSize.Height))
				{
					using (Image mouseOverImage = (Image)img.Clone())
					{
						using (Image mouseDownImage = (Image)img.Clone())
						{
							using (Graphics g = Graphics.FromImage(img))
							{
								using (Graphics g2 = Graphics.FromImage(mouseOverImage))
								{
									using (Graphics g3 = Graphics.FromImage(mouseDownImage))
									{
										try
										{
											g.TextRenderingHint = g2.TextRenderingHint = g3.TextRenderingHint = TextRenderingHint.AntiAlias;
											g.InterpolationMode = g2.InterpolationMode = g3.InterpolationMode = InterpolationMode.HighQualityBicubic;
											g.PixelOffsetMode = g2.PixelOffsetMode = g3.PixelOffsetMode = PixelOffsetMode.HighSpeed;
											g.SmoothingMode = g2.SmoothingMode = g3.SmoothingMode = SmoothingMode.HighSpeed;

											UpdateButtonSize();
											UpdateKeysArray();

											if (ButtonSizeNorm.Width == 0 || ButtonSizeNorm.Height == 0)
											{
												ButtonSizeNorm = new Size(2, 2);
											}

											Image buttonImg = new Bitmap(ButtonSizeNorm.Width, ButtonSizeNorm.Height);
											Image buttonMouseOverImage = (Image)buttonImg.Clone();
											Image buttonMouseDownImage = (Image)buttonImg.Clone();

											Graphics gButton = System.Drawing.Graphics.FromImage(buttonImg);
											Graphics gButtonOver = System.Drawing.Graphics.FromImage(buttonMouseOverImage);
											Graphics gButtonDown = System.Drawing.Graphics.FromImage(buttonMouseDownImage);

											GraphicsPath gp = new GraphicsPath();
											gp.AddRectangle(ButtonSizeNormRectangle);

											// Each tile fades from its centre colour to its
											// surround colour along the cell rectangle;
											// FocusScales of 0.8 keep the centre colour solid over
											// the inner 80 percent before the fade.
											PathGradientBrush pbrush = new PathGradientBrush(gp);
											PathGradientBrush pbrushOver = new PathGradientBrush(gp);
											PathGradientBrush pbrushDown = new PathGradientBrush(gp);
											pbrush.SurroundColors = new Color[] { ((ControlTemplateKeyboard)Template).BackColor2 };
											pbrushOver.SurroundColors = new Color[] { ((ControlTemplateKeyboard)Template).Over_BackColor2 };
											pbrushDown.SurroundColors = new Color[] { ((ControlTemplateKeyboard)Template).Down_BackColor2 };
											pbrush.CenterColor = BackColor;
											pbrushOver.CenterColor = ((ControlTemplateKeyboard)Template).Over_BackColor;
											pbrushDown.CenterColor = ((ControlTemplateKeyboard)Template).Down_BackColor;
											pbrush.FocusScales = pbrushOver.FocusScales = pbrushDown.FocusScales = new PointF(0.8F, 0.8F);
											gButton.FillPath(pbrush, gp);
											gButtonOver.FillPath(pbrushOver, gp);
											gButtonDown.FillPath(pbrushDown, gp);
											gButton.DrawRectangle(new Pen(new SolidBrush(LineColor), 1), 0, 0, ButtonSizeNorm.Width - 1, ButtonSizeNorm.Height - 1);
											gButtonOver.DrawRectangle(new Pen(new SolidBrush(LineColor), 1), 0, 0, ButtonSizeNorm.Width - 1, ButtonSizeNorm.Height - 1);
											gButtonDown.DrawRectangle(new Pen(new SolidBrush(LineColor), 1), 0, 0, ButtonSizeNorm.Width - 1, ButtonSizeNorm.Height - 1);

											int index = 0;
											string text = "";
											SolidBrush fgBrush = new SolidBrush(this.ForeColor);

											StringFormat sf = new StringFormat();
											sf.Alignment = StringAlignment.Center;
											sf.LineAlignment = StringAlignment.Center;

											// Cells are visited row by row, so index = i *
											// ButtonCountHoriz + j picks the label; cells past the
											// end of KeysList or with an empty label stay blank,
											// but index still advances.
											for (int i = 0; i < this.ButtonCountVert; i++)
											{
												for (int j = 0; j < this.ButtonCountHoriz; j++)
												{
													text = "";
													if (index < KeysList.Count)
														text = KeysList[index] != null ? KeysList[index] : "";

													if (text != "")
													{
														// Cells start 1 px in from the edge. Example: 300 x
														// 150 with 12 x 4 cells gives 24 x 37; the last
														// column starts at x 265 and is widened to 300 - 265
														// - 1 = 34 to take the leftover width, and the last
														// row is sized the same way.
														ButtonSize = ButtonSizeNorm;
														ButtonLocation = new Point(
															 ButtonSize.Width * j + 1,
															 ButtonSize.Height * i + 1);

														if (j == ButtonCountHoriz - 1)
														{
															ButtonSize.Width = RealSize.Width - ButtonLocation.X - 1;
														}
														if (i == ButtonCountVert - 1)
														{
															ButtonSize.Height = RealSize.Height - ButtonLocation.Y - 1;
														}

														try
														{
															// The one tile is scaled into each cell, so a
															// widened last-column cell stretches it.
															g.DrawImage(buttonImg, new Rectangle(ButtonLocation, ButtonSize));
															g2.DrawImage(buttonMouseOverImage, new Rectangle(ButtonLocation, ButtonSize));
															g3.DrawImage(buttonMouseDownImage, new Rectangle(ButtonLocation, ButtonSize));

															g.DrawString(text, this.Font, fgBrush, ButtonLocation.X + ButtonSize.Width / 2, ButtonLocation.Y + ButtonSize.Height / 2, sf);
															g2.DrawString(text, this.Font, fgBrush, ButtonLocation.X + ButtonSize.Width / 2, ButtonLocation.Y + ButtonSize.Height / 2, sf);
															g3.DrawString(text, this.Font, fgBrush, ButtonLocation.X + ButtonSize.Width / 2, ButtonLocation.Y + ButtonSize.Height / 2, sf);
														}
														catch (Exception ex)
														{
															Components.WriteToEventLog("ControlPropertiesKeyboard.CreateObjectImages(), Line 194 : " + ex.Message + "\r\n" + ex.StackTrace, true);
														}
													}
													index++;
												}
											}

											// Draws a 3 px frame around each full image.
											g.DrawRectangle(new Pen(new SolidBrush(LineColor), 3), 0, 0, RealSize.Width, RealSize.Height);
											g2.DrawRectangle(new Pen(new SolidBrush(LineColor), 3), 0, 0, RealSize.Width, RealSize.Height);
											g3.DrawRectangle(new Pen(new SolidBrush(LineColor), 3), 0, 0, RealSize.Width, RealSize.Height);

											gButton.Dispose();
											gButtonOver.Dispose();
											gButtonDown.Dispose();
											buttonImg.Dispose();
											buttonMouseOverImage.Dispose();
											buttonMouseDownImage.Dispose();
											pbrush.Dispose();
											pbrushOver.Dispose();
											pbrushDown.Dispose();
											fgBrush.Dispose();
										}
										catch (Exception exc)
										{
											Components.WriteToEventLog("ControlPropertiesKeyboard.CreateObjectImages(), Line 219 : " + exc.Message + "\r\n" + exc.StackTrace, true);
										}
									}
								}
							}
							this.defaultImage = (Image)img.Clone();
							this.mouseOverImage = (Image)mouseOverImage.Clone();
							this.mouseDownImage = (Image)mouseDownImage.Clone();
						}
					}
				}
			}
			catch (Exception e)
			{
				Components.WriteToEventLog("ControlPropertiesKeyboard.CreateObjectImages(), Line 235 : " + e.Message + "\r\n" + e.StackTrace, true);
			}
		}

		/// <summary>
		/// The divisions are integer, so the sizes are whole pixels before the floor: (300 - 2) /
		/// 12 = 24. Both sides are held at 2 or more; a row or column count of zero throws
		/// DivideByZeroException.
		/// </summary>
		public void UpdateButtonSize()
		{
			buttonSizeHorz = (RealSize.Width - 2) / ButtonCountHoriz;
			buttonSizeVert = (RealSize.Height - 2) / ButtonCountVert;

			if (buttonSizeVert < 2)
				buttonSizeVert = 2;
			if (buttonSizeHorz < 2)
				buttonSizeHorz = 2;

			ButtonSizeNorm = new Size(
				(int)Math.Floor(new decimal(buttonSizeHorz)),
				(int)Math.Floor(new decimal(buttonSizeVert)));

			ButtonSizeNormRectangle = new RectangleF(0, 0,
				ButtonSizeNorm.Width,
				ButtonSizeNorm.Height);
		}

		/// <summary>
		/// A { starts collecting and the next } adds the collected text as one entry. A second {
		/// before the } keeps collecting into the same entry, a } outside braces adds an empty
		/// entry, and text after an unclosed { is dropped. Example: 1{F1}2 gives 1, F1 and 2.
		/// </summary>
		private void UpdateKeysArray()
		{
			bool combi = false;
			string comb = "";
			keysList = new List<string>();

			for (int index = 0; index < Keys.Length; index++)
			{
				char ch = Keys[index];

				if (ch == '{')
				{
					combi = true;
				}
				else if (ch == '}')
				{
					combi = false;
					keysList.Add(comb);
					comb = "";
				}
				else
				{
					if (combi)
					{
						comb += ch;
					}
					else
					{
						keysList.Add(ch + "");
					}
				}
			}
		}

		#endregion

		#region Cloning Methods

		/// <summary>
		/// Copies inherited fields one by one, deep-cloning commands and the template, then the
		/// keyboard settings. The two update calls then recompute the cell size from the copied
		/// realSize and replace the shared keysList with a fresh list.
		/// </summary>
		protected override object CloneIndividually()
		{

			ControlPropertiesKeyboard cloneControl = new ControlPropertiesKeyboard();

			cloneControl.AllowInput = this.AllowInput;
			cloneControl.AllowOverlayDrawing = this.AllowOverlayDrawing;
			cloneControl.commands = new List<IxvaraCommand>();
			foreach (var comm in this.commands)
			{
				cloneControl.commands.Add((IxvaraCommand)comm.Clone());
			}
			cloneControl.enabled = this.enabled;
			cloneControl.lockPositionAndSize = this.lockPositionAndSize;
			cloneControl.ExecuteEventsIfNotVisible = this.ExecuteEventsIfNotVisible;
			cloneControl.Id = this.Id;
			cloneControl.initialValue = this.initialValue;
			cloneControl.maxValue = this.maxValue;
			cloneControl.minValue = this.minValue;
			cloneControl.name = this.name;
			cloneControl.overlayImage = this.overlayImage;
			cloneControl.overlayImageLayout = this.overlayImageLayout;
			cloneControl.overlayPercent = this.overlayPercent;
			cloneControl.path = this.path;
			cloneControl.realLocation = this.realLocation;
			cloneControl.realSize = this.realSize;
			cloneControl.region = this.region;
			cloneControl.RemoteIndex = this.RemoteIndex;
			cloneControl.RepeatTimerInterval = this.RepeatTimerInterval;
			cloneControl.ShowPleaseStandByMessage = this.ShowPleaseStandByMessage;
			cloneControl.template = (ControlTemplate)this.template.Clone();
			cloneControl.text = this.text;
			cloneControl.UpdateInterval = this.UpdateInterval;
			cloneControl.value = this.value;
			cloneControl.VisibilityConditionOperator = this.VisibilityConditionOperator;
			cloneControl.VisibilityConditionValue1 = this.VisibilityConditionValue1;
			cloneControl.VisibilityConditionValue2 = this.VisibilityConditionValue2;
			cloneControl.visible = this.visible;
			cloneControl.showInDesignView = this.showInDesignView;
			cloneControl.groupName = this.groupName;

			cloneControl.keys = this.keys;
			cloneControl.keysList = this.keysList;
			cloneControl.buttonCountHorz = this.buttonCountHorz;
            cloneControl.buttonCountVert = this.buttonCountVert;
			cloneControl.mode = this.mode;

			cloneControl.UpdateButtonSize();
			cloneControl.UpdateKeysArray();

			return cloneControl;
		}
		#endregion
	}
}
