using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace scdesigner
{
	/// <summary>
	/// Base class for the horizontal and vertical fader
	/// </summary>
	public class SCFaderBase : SCObject
	{
        /// <summary>
        /// X and Y coordinates of the knob
        /// </summary>
        public Point KnobLocation = new Point(0, 0);
        /// <summary>
        /// The knob position in pixels is rounded down to a multiple of this before it is turned
        /// into a value, so it must not be 0 or the division throws, which the caller's catch
        /// swallows.
        /// </summary>
        public int FaderStep = 1;
        private Image innerKnob = null;
        public Image Knob
        {
            get
            {
                return this.innerKnob;
            }
            // Scalings depend on the knob size, so they are recomputed only when the first knob is
            // set or its size changes. Setting null throws on value.Size, unless the current knob
            // is also null.
            set
            {
                if (this.innerKnob == null || !this.innerKnob.Size.Equals(value.Size))
                {
                    this.innerKnob = value;
                    this.SCFaderBase_UpdateScalings(null, null);
                    return;
                }
                this.innerKnob = value;
            }
        }
        public Image Knob_Normal
        {
            get
            {
                return this.AppearanceImages[0];
            }
            set
            {
                this.AppearanceImages[0] = value;
            }
        }
        public Image Knob_MouseDown
        {
            get
            {
                return this.AppearanceImages[1];
            }
            set
            {
                this.AppearanceImages[1] = value;
            }
        }
        public Color LineColor
        {
            get
            {
                if (Template != null)
                    return Template.LineColor;
                return Color.Black;
            }
            set
            {
                // Setting any template-backed property creates the template first; the getters
                // return fixed defaults until one exists.
                if (this.Template == null) SCDesigner.GraphicsGenerator.InitializeTemplate(this);
                Template.LineColor = value;
            }
        }
        public int GridHeight
        {
            get
            {
                if (Template != null)
                    return Template.Fader_GridHeight;
                return 5;
            }
            set
            {
                if (this.Template == null) SCDesigner.GraphicsGenerator.InitializeTemplate(this);
                Template.Fader_GridHeight = value;
            }
        }
        public string LabelMin
        {
            get
            {
                if (Template != null)
                    return Template.Fader_LabelMin;
                return "0%";
            }
            set
            {
                if (this.Template == null) SCDesigner.GraphicsGenerator.InitializeTemplate(this);
                Template.Fader_LabelMin = value;
            }
        }
        public string LabelMax
        {
            get
            {
                if (Template != null)
                    return Template.Fader_LabelMax;
                return "100%";
            }
            set
            {
                if (this.Template == null) SCDesigner.GraphicsGenerator.InitializeTemplate(this);
                Template.Fader_LabelMax = value;
            }
        }
        public Size KnobSize
        {
            get
            {
                if (Template != null)
                    return Template.Fader_KnobSize;
                return new Size(20, 20);
            }
            set
            {
                if (this.Template == null) SCDesigner.GraphicsGenerator.InitializeTemplate(this);
                Template.Fader_KnobSize = value;
            }
        }
        /// <summary>
        /// range between the minimum and the maximum value
        /// </summary>
        private double value_range = 0;
		private double pix_range = 0;
		/// <summary>
		/// how many (dec!) values per 1%
		/// </summary>
		private double value_per_cent1=0;
		/// <summary>
		/// how many pixels per 1%
		/// </summary>
		private double value_per_cent2=0;
		/// <summary>
		/// how many values per pixel (cent1/cent2)
		/// </summary>
		private double relation=0;
		private int x=0;
		private int y=0;
        /// <summary>
        /// The excess at the ends we can not use for the knob
        /// </summary>
        private int margin_h = 0;
        private int margin_v = 0;

        /// <summary>
        /// the actual size of the drawn area
        /// </summary>
        private int val_draw = 0;
	
		public SCFaderBase()
		{
			// Resize is wired twice, to SCFaderBase_UpdateScalings and FaderBase_UpdateScalings,
			// which compute the same factors.
			this.updateDelegate=new UpdateAudioChannel(UpdateValueMethod);
			this.Resize+=new EventHandler(this.SCFaderBase_UpdateScalings);
            this.MouseDown += new MouseEventHandler(this.fader_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.fader_MouseUp);
            this.MouseEnter += new EventHandler(this.fader_MouseEnter);
            this.MouseLeave += new EventHandler(this.fader_MouseLeave);
            this.Resize += new EventHandler(this.FaderBase_UpdateScalings);
        }
        /// <summary>
        /// Tick count of last mouse move event
        /// </summary>
        public long LastMouseMove = 0;
        /// <summary>
        /// Is the user currently dragging
        /// </summary>
        public bool IsBusy = false;
        /// <summary>
        /// Delegate for audio channel items to update the value
        /// </summary>
        public UpdateAudioChannel updateDelegate;
        public delegate void UpdateAudioChannel(int val);

        /// <summary>
        /// Updates the value of the control
        /// </summary>
        /// <param name="val"></param>
		public void UpdateValueMethod(int val)
		{
			this.Value = val;	
		}

        #region Scaling Methods

        public void UpdateScalings()
        {
            this.SCFaderBase_UpdateScalings(null, null);
        }
		/// <summary>
		/// update the associated factors when size or position changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SCFaderBase_UpdateScalings(object sender, EventArgs e)
		{
			/*****Updates the scaling values used for the knob movement and its values
			 * *****/
			if(this.Width>0 && this.Height>0 && this.Knob!=null)
			{
				this.value_range=Math.Abs((double)this.MaxValue - (double)this.MinValue);
				if(this.GetType()==typeof(SCFaderHorizontal))
				{
                    // The horizontal margin rounds up and the vertical one rounds to nearest, so
                    // an odd knob size gives slightly different margins on the two axes.
                    this.margin_h = (int)Math.Ceiling(Knob.Width / 2.0);
                    this.pix_range = (double)this.Width - (2 * margin_h);
					this.value_per_cent1=this.value_range/100.0;
				}
				else if(this.GetType()==typeof(SCFaderVertical))
				{
                    this.margin_v = (int)Math.Round(Knob.Height / 2.0);
                    this.pix_range = (double)this.Height - (2 * margin_v);
					this.value_per_cent1=this.value_range/100.0;
				}
                this.value_per_cent2 = this.pix_range / 100.0;
            
				this.relation=this.value_per_cent1/this.value_per_cent2;
			}
		}
        /// <summary>
        /// Moves the knob to the mouse position and executes the events if the value changed.
        /// </summary>
        /// <param name="e">The mouse position.</param>
        public void MoveKnobAndExecute(MouseEventArgs e)
        {
            try
            {
                if (SCDesigner.App.Mode == DesignerMode.View || ((this.Parent != null) && (this.Parent.GetType() == typeof(GroupBox))))
                {
                    if (this.GetType() == typeof(SCFaderHorizontal))
                    {
                        if (this.MaxValue > this.MinValue)
                        {
                            // val_draw is the knob travel in pixels from the minimum end. For a
                            // reversed range (Max < Min) it is measured from the right, so the
                            // value still grows toward Min.
                            val_draw = e.X - margin_h;
                        }
                        else
                        {
                            val_draw = this.Width - e.X - margin_h;
                        }
                        if (val_draw < 0)
                        {
                            val_draw = 0;
                        }
                        else if (val_draw > this.Width - (2 * margin_h))
                        {
                            val_draw = this.Width - (2 * margin_h);
                        }

                        if (this.MaxValue > this.MinValue)
                        {
                            // Snapping to FaderStep happens only below MaxValue in value units, so
                            // the far end is still reachable. For example, with FaderStep 5 a
                            // travel of 123 px becomes 120 px, which is 60 at relation 0.5.
                            if ((int)Math.Round(((double)val_draw * this.relation)) < MaxValue)
                            {
                                val_draw = (val_draw / FaderStep) * FaderStep;
                            }
                            // Events fire only when the computed value differs from the current
                            // one, so moves within the same value do not resend.
                            if (((int)Math.Round((double)val_draw * this.relation) + this.MinValue != this.Value))
                            {
                                this.Value = ((int)Math.Round((double)val_draw * this.relation) + this.MinValue);
                                this.InvalidateAndExecuteEvents();
                            }
                        }
                        else
                        {
                            if ((int)Math.Round(((double)val_draw * this.relation)) < MinValue)
                            {
                                val_draw = (val_draw / FaderStep) * FaderStep;
                            }
                            if (((int)Math.Round((double)val_draw * this.relation) + this.MaxValue != this.Value))
                            {
                                // With Max < Min the offset starts from MaxValue, so the reported
                                // value runs from MaxValue upward as val_draw grows.
                                this.Value = ((int)Math.Round((double)val_draw * this.relation) + this.MaxValue);
                                this.InvalidateAndExecuteEvents();
                            }
                        }
                    }
                    else if (this.GetType() == typeof(SCFaderVertical))
                    {
                        if (this.MaxValue > this.MinValue)
                        {
                            // The Y axis is flipped so that the bottom of a vertical fader is the
                            // minimum when Max > Min.
                            val_draw = this.Height - e.Y - (this.margin_v);
                        }
                        else
                        {
                            val_draw = e.Y - (this.margin_v);
                        }
                        if (val_draw < 0)
                        {
                            val_draw = 0;
                        }
                        else if (val_draw > this.Height - (2 * margin_v))
                        {
                            val_draw = this.Height - (2 * margin_v);
                        }

                        if (this.MaxValue > this.MinValue)
                        {
                            if ((int)Math.Round(((double)val_draw * this.relation)) < MaxValue)
                            {
                                val_draw = (val_draw / FaderStep) * FaderStep;
                            }
                            if (((int)Math.Round((double)val_draw * this.relation) + this.MinValue != this.Value))
                            {
                                this.Value = ((int)Math.Round((double)val_draw * this.relation) + this.MinValue);
                                this.InvalidateAndExecuteEvents();
                            }
                        }
                        else
                        {
                            if ((int)Math.Round(((double)val_draw * this.relation)) < MinValue)
                            {
                                val_draw = (val_draw / FaderStep) * FaderStep;
                            }
                            if (((int)Math.Round((double)val_draw * this.relation) + this.MaxValue != this.Value))
                            {
                                this.Value = ((int)Math.Round((double)val_draw * this.relation) + this.MaxValue);
                                this.InvalidateAndExecuteEvents();
                            }
                        }
                    }
                }
            }
            catch (Exception exc) { }
        }

		
		/// <summary>
		/// updates the screen and starts executing evetns
		/// </summary>
		private void InvalidateAndExecuteEvents()
		{
			this.Invalidate();
            this.ExecuteEvents(new EventTrigger[]{EventTrigger.OnChange, EventTrigger.OnSpecialValue});
		}
		
		/// <summary>
		/// calculates where the knob is drawn
		/// </summary>
		public void UpdateKnobLocation()
		{
			/*****Kalculate the position of the knob*****/
			if(this.GetType()==typeof(SCFaderHorizontal))
			{
				if(this.relation>0)
				{
					if(this.MinValue>this.MaxValue)
					{
						// This branch uses integer division. Because relation is a double, the
						// result is still fractional, but Value minus MaxValue is computed as an
						// int first.
						this.x=(int)Math.Round((this.Value-this.MaxValue)/this.relation);
						// For a reversed horizontal range the offset is mirrored from the right
						// edge, matching the drag mapping in MoveKnobAndExecute.
						this.x=this.Width-this.x-this.Knob.Width;
					}
					else
					{
						this.x=(int)Math.Round(((double)this.Value-(double)this.MinValue)/this.relation);
					}
					
					if(this.x<0)
					{
						this.x=0;
					}
					else if(this.x>this.Width-this.Knob.Width)
					{
						this.x=this.Width-this.Knob.Width;
					}
					this.KnobLocation.X=this.x;
					this.KnobLocation.Y=this.Height-Knob.Height;
					return;
				}
			}
			else if(this.GetType()==typeof(SCFaderVertical))
			{
				if(this.relation>0)
				{
					if(this.MaxValue>this.MinValue)
					{
						this.y=(int)Math.Round(((double)this.Value-(double)this.MinValue)/this.relation);
						this.y=this.Height-this.Knob.Height-y;
					}
					else
					{
						this.y=(int)Math.Round(((this.Value-this.MaxValue)/this.relation));
					}

				
					if(this.y<0)
					{
						this.y=0;
					}
					else if(this.y>this.Height-this.Knob.Height)
					{
						this.y=this.Height-this.Knob.Height;
					}
					this.KnobLocation.X=(int)this.Width-this.Knob.Width;
					this.KnobLocation.Y=this.y;
				}
			}
		}
		
		/// <summary>
		/// update the associated factors when size or position changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FaderBase_UpdateScalings(object sender, EventArgs e)
		{
			/*****Updates the scaling values used for the knob movement and its values
			 * *****/
			if(this.Width>0 && this.Height>0 && this.Knob!=null)
			{
				this.value_range=(double)this.MaxValue-(double)this.MinValue;
				if(this.value_range<0) this.value_range *= -1;
				if(this.GetType()==typeof(SCFaderHorizontal))
				{
					this.margin_h=(int)Math.Ceiling(Knob.Width/2.0);
					this.pix_range = (double)this.Width-(2*margin_h);
					this.value_per_cent1=this.value_range/100.0;
				}
				else if(this.GetType()==typeof(SCFaderVertical))
				{
					this.margin_v=(int)Math.Round(Knob.Height/2.0);
					this.pix_range = (double)this.Height-(2*margin_v);
					this.value_per_cent1=this.value_range/100.0;
				}

                this.value_per_cent2 = this.pix_range / 100.0;
				this.relation=this.value_per_cent1/this.value_per_cent2;
			}
		}
		#endregion
        #region drawing
        /// <summary>
        /// Draws the fader
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
		protected override void OnPaint(PaintEventArgs e)
		{
            // update the enabled/disabled property and the appearance of this control
            this.Enabled = this.Enabled;

			// generate image if necessary
			if(this.ForceImageRegeneration)
			{
				SCDesigner.GraphicsGenerator.GenerateObjectAppearance(this);
			}

            // The knob image follows the status. Other statuses keep the previous knob.
            switch (this.Status)
            {
                case ObjectStatus.Normal:
                    this.Knob = this.Knob_Normal;
                    break;
                case ObjectStatus.MouseDown:
                    this.Knob = this.Knob_MouseDown;
                    break;
            }
			if(Knob != null && this.Background != null) 
			{
				ImageAttributes attr = new ImageAttributes();
				// Magenta pixels are treated as transparent in both the background and the knob.
				attr.SetColorKey(Color.Magenta, Color.Magenta);

                this.UpdateKnobLocation();
                Rectangle knobRect = new Rectangle(this.KnobLocation.X, this.KnobLocation.Y, this.Knob.Width, this.Knob.Height);
                e.Graphics.DrawImage(Background, this.ClientRectangle, 0, 0, Background.Width, Background.Height,
					GraphicsUnit.Pixel, attr);
                e.Graphics.DrawImage(Knob, knobRect, 0, 0, Knob.Width, Knob.Height,
                    GraphicsUnit.Pixel, attr);
			}

            // draw the magenta fames if we are in edit mode
            DrawFrames(e.Graphics);
			// Reset after drawing, so the appearance is regenerated only once per request.
			this.ForceImageRegeneration=false;
		}
        #endregion

        #region mouse event handlers 
        /// <summary>
        /// Called when the mouse enters the fader.
        /// Stops the event handler that draws the knob when the mouse is during the draggig proccess.
        /// </summary>
        /// <param name="sende">The object that sent the event.</param>
        /// <param name="t">The EventsArgs.</param>
        private void fader_MouseEnter(object sende, EventArgs t)
        {
            // Entering the control never starts a drag by itself; only MouseDown subscribes the
            // move handler.
            MouseMove -= new MouseEventHandler(this.fader_MoveFader);
            Invalidate();
        }
        /// <summary>
        /// Called when the mouse leaves the fader.
        /// </summary>
        /// <param name="sende">The object that sent the event.</param>
        /// <param name="t">The EventsArgs.</param>
        private void fader_MouseLeave(object sende, EventArgs t)
        {
            this.IsBusy = false;
            MouseMove -= new MouseEventHandler(this.fader_MoveFader);
            Invalidate();
        }
        /// <summary>
        /// Called when the mouse click starts a dragging process.
        /// </summary>
        /// <param name="sende">The object that sent the event.</param>
        /// <param name="e">The EventsArgs.</param>
        private void fader_MouseDown(object sende, MouseEventArgs e)
        {
            this.LastMouseMove = System.DateTime.Now.Ticks;
            IsBusy = true;
            // Removing before adding keeps exactly one move subscription even if a MouseUp was
            // missed. The knob jumps to the click point before any drag.
            MouseMove -= new MouseEventHandler(this.fader_MoveFader);
            MoveKnobAndExecute(e);
            MouseMove += new MouseEventHandler(this.fader_MoveFader);
        }
        /// <summary>
        /// Called when the mouse's left click has been released.
        /// Stops the event handler that draws the knob.
        /// </summary>
        /// <param name="sende">The object that sent the event.</param>
        /// <param name="e">The EventsArgs.</param>
        private void fader_MouseUp(object sende, MouseEventArgs e)
        {
            this.IsBusy = false;
            MouseMove -= new MouseEventHandler(this.fader_MoveFader);
            Invalidate();
        }

        /// <summary>
        /// Called when the mouse moves.
        /// Draws the knob.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The EventsArgs.</param>
        public void fader_MoveFader(Object sender, MouseEventArgs e)
        {
            // LastMouseMove stores DateTime ticks, which are 100 ns units, not the tick count of
            // the environment.
            this.LastMouseMove = System.DateTime.Now.Ticks;
            MoveKnobAndExecute(e);
        }
        #endregion
	}
}
