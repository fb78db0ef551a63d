using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;
using scdesigner;


namespace scdesigner
{
    /// <summary>
    /// A Template defines certain properties of an object. Properties inside a template can be changed after the template was added to an object (e.g. a label)
    /// They were usually changed for OnTop, MouseOver, MouseDown states.
    /// A Template provides a Clone method because every new object gets a clone of a template. Otherwise templates would be shared between objects, which causes a lot of strange behaviour
    /// </summary>
    [Serializable()]
    public class SCObjectTemplate : ISerializable 
    {
        /// <summary>
        /// Used for separating several templates with the same name.
        /// </summary>
        public string Author = "";
        /// <summary>
        /// Defines type of template
        /// </summary>
        public ObjectType Type;
        /// <summary>
        /// Array with 50 colors.
        /// </summary>
        public Color[] Colors;
        /// <summary>
        /// Array with 50 images.
        /// </summary>
        public Image[] Images;
        /// <summary>
        /// Properties (like alignment)
        /// </summary>
        public int[] Properties;
        /// <summary>
        /// Strings that are stored for templates
        /// </summary>
        public string[] StringProperties;
        /// <summary>
        /// Default object size of templates
        /// </summary>
        public Size Size = new Size(0,0);
        /// <summary>
        /// Default background color of templates
        /// </summary>
        public Color BackColor = Color.Gray;
        /// <summary>
        /// Default foreground color of templates
        /// </summary>
        public Color ForeColor = Color.Black;
        /// <summary>
        /// Default Edge/Border color of templates
        /// </summary>
        public Color LineColor = Color.Black;
        /// <summary>
        /// Default Font of templates
        /// </summary>
        public Font Font = Control.DefaultFont;
        /// <summary>
        /// Default size of knob in fader
        /// </summary>
        public Size Fader_KnobSize = new Size(20, 20);
        /// <summary>
        /// Is template readonly for menu templates?
        /// </summary>
        public bool ReadOnly;
        /// <summary>
        /// ObjectSize has higher priority than object size
        /// </summary>
        public bool ApplyObjectSize;
        /// <summary>
        /// Corresponding ListView entry of Template displayed in list view
        /// </summary>
        public ListViewItem ListViewItem = new ListViewItem();
		/// <summary>
		/// Backing field of the template name
		/// </summary>
		private string TemplateName="";
		/// <summary>
		/// Backing field of the template description
		/// </summary>
		private string TemplateDescription="";

		/// <summary>
		/// Template used when user wants to build an object from the default templates
		/// </summary>
		public static SCObjectTemplate FROM_DEFAULT_TEMPLATE = new SCObjectTemplate(ObjectType.TEMPLATE_FROM_DEFAULT, "DEFAULT");
		/// <summary>
		/// Template representing the "no template" option
		/// </summary>
		public static SCObjectTemplate NO_TEMPLATE = new SCObjectTemplate(ObjectType.TEMPLATE_NO_TEMPLATE, null);
		
		/// <summary>
		/// Size of color array for template.
		/// </summary>
		public const int ARRAYSIZE_COLORS = 50;
		/// <summary>
		/// Size of image array for template.
		/// </summary>
		public const int ARRAYSIZE_IMAGES = 50;
		/// <summary>
		/// Size of property array for template.
		/// </summary>
		public const int ARRAYSIZE_PROPERTIES = 50;
		/// <summary>
		/// Size of stringproperty array for template.
		/// </summary>
		public const int ARRAYSIZE_STRING_PROPERTIES = 50;
		
		// Constants for Properties
		//
		/// <summary>
		/// Values of gradient (colored) property of template
		/// </summary>
		public const int GRADIENT_TYPE_HORIZONTAL = 0;
		/// <summary>
		/// Values of gradient (colored) property of template
		/// </summary>
		public const int GRADIENT_TYPE_VERTICAL = 1;
		/// <summary>
		/// Values of button bitmap properties of template
		/// </summary>
		public const int DRAW_TYPE_COLORS = 0;
		/// <summary>
		/// Values of button bitmap properties of template
		/// </summary>
		public const int DRAW_TYPE_BITMAPS_TILED = 1;
		/// <summary>
		/// Values of button bitmap properties of template
		/// </summary>
		public const int DRAW_TYPE_BITMAPS_FIXED = 2;
		/// <summary>
		/// Button (not any more supported) and indicator shape rectangle property value
		/// </summary>
		public const int SHAPE_RECTANGLE = 0;
		/// <summary>
		/// Button (not any more supported) and indicator shape ellipse property value
		/// </summary>
		public const int SHAPE_ELLIPSE = 1;
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public SCObjectTemplate(ObjectType Type, string Name)
		{
			// Setting Name first writes the text of ListViewItem, and the next line then clears
			// its subitems, so the item is rebuilt below with the name and an empty description.
			this.Name=Name;
        	ListViewItem.SubItems.Clear();
            this.Type = Type;
           	ListViewItem.Text = Name;
            // The description must be added as a subitem here, because the Description setter
            // writes SubItems[1] and would throw if this column were missing.
            ListViewItem.SubItems.Add(Description);
            this.Images = new Image[ARRAYSIZE_IMAGES];
            this.Colors = new Color[ARRAYSIZE_COLORS];
            this.Properties = new int[ARRAYSIZE_PROPERTIES];
            this.StringProperties = new string[ARRAYSIZE_STRING_PROPERTIES];
            // The arrays must exist before this call. It can fill them with defaults, and the
            // type-specific values below then overwrite those defaults.
            SCDesigner.GraphicsGenerator.InitializeTemplate(this);
            // Types not listed here, including WebBrowser and DesignBed, keep a Size of 0x0 and
            // the Gray back colour unless InitializeTemplate set them.
            switch(Type)
            {
            	case ObjectType.FaderVertical:
	                // Fader_GridHeight and TextSize share Properties[6], so a fader template's
	                // grid height is also read as its text size.
	                this.Fader_GridHeight = 5;
	                this.Fader_LabelMax = "100%";
	                this.Fader_LabelMin = "0%";
	                this.Fader_KnobSize = new Size(30,20);
	                this.Size = SCObject.DEFAULT_SIZE_FADER_VERTICAL; //Fallback if object size ins't set in modification method anywhere else
	                this.BackColor = Color.Transparent;
            		break;
            	case ObjectType.FaderHorizontal:
	                this.Fader_GridHeight = 5;
	                this.Fader_LabelMax = "100%";
	                this.Fader_LabelMin = "0%";
	                this.Fader_KnobSize = new Size(20,30);
	                this.Size = SCObject.DEFAULT_SIZE_FADER_HORIZONTAL;
	                this.BackColor = Color.Transparent;
	            	break;
            	case ObjectType.Label:
	                this.BackColor = Color.Transparent;
	                this.Size = SCObject.DEFAULT_SIZE_LABEL;
	            	break;
            	// The textfield's TextSize (8) and BorderWidth (0) go into Properties[6] and [9],
            	// and its BorderColor goes into Colors[21].
            	case ObjectType.Textfield:
	                this.BackColor = Color.Transparent;
	                this.TextSize = 8;
	                this.BorderWidth = 0; //default border is 0
	                this.BorderColor = Color.Black;
	                this.Size = SCObject.DEFAULT_SIZE_TEXTFIELD;
	            	break;
            	case ObjectType.Indicator:
	                this.BackColor = Color.Transparent;
	                this.Size = SCObject.DEFAULT_SIZE_INDICATOR;
            		break;
            	case ObjectType.Image:
	                this.BackColor = Color.Transparent;
	                this.Size = SCObject.DEFAULT_SIZE_IMAGE;
            		break;
            	case ObjectType.Button:
	                this.Size = SCObject.DEFAULT_SIZE_BUTTON;
            		break;
            	case ObjectType.Keyboard:
            		this.Size = SCObject.DEFAULT_SIZE_KEYBOARD;
            		break;
            	case ObjectType.Statusbar:
	                this.Size = SCObject.DEFAULT_SIZE_STATUSBAR;
            		break;
            	case ObjectType.Chart:
                    this.Size = SCObject.DEFAULT_SIZE_CHART;
            		break;
            	case ObjectType.WebBrowser:
            	case ObjectType.DesignBed:
            		break;
            } //endswitch
        }

        /// <summary>
        /// Needed for serialization
        /// </summary>
        /// <example>SCObjectTemplate template = (SCObjectTemplate)formatter.Deserialize(fileStream);</example>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        public SCObjectTemplate(SerializationInfo info, StreamingContext ctxt)
        {
			// This constructor sets only the backing fields and then replaces ListViewItem with
			// the stored item, so the list entry is whatever was saved and is not rebuilt from
			// Name and Description.
			this.TemplateName=(String)info.GetValue("Name", typeof(string));
			this.TemplateDescription=(String)info.GetValue("Description", typeof(string));            
			this.Size = (Size)info.GetValue("Size", typeof(Size));
            BackColor = (Color)info.GetValue("BackColor", typeof(Color));
            ForeColor = (Color)info.GetValue("ForeColor", typeof(Color));
            LineColor = (Color)info.GetValue("LineColor", typeof(Color));
            Font = (Font)info.GetValue("Font", typeof(Font));
            // ApplyObjectSize and Author are optional on read, so files that lack these entries
            // still load. A missing ApplyObjectSize stays false.
            try { ApplyObjectSize = (bool)info.GetValue("ApplyObjectSize", typeof(bool)); }
            catch (Exception e1) { }
            // Type is stored as an int, and its cast back to ObjectType must stay in step with the
            // (int) cast in GetObjectData.
            this.Type = (ObjectType)info.GetValue("Type", typeof(int));
            // The stored arrays are used as they are. An older file may hold a length other than
            // 50, and the indexed properties then fail for any slot past its end.
            this.Images = (Image[])info.GetValue("Images", typeof(Image[]));
            this.Colors = (Color[])info.GetValue("Colors", typeof(Color[]));
            this.ListViewItem = (ListViewItem)info.GetValue("ListItem", typeof(ListViewItem));
            this.Properties = (int[])info.GetValue("Properties", typeof(int[]));
            this.StringProperties = (string[])info.GetValue("StringProperties", typeof(string[]));
            this.Fader_KnobSize = (Size)info.GetValue("Fader_KnobSize", typeof(Size));
            try { Author = (string)info.GetValue("Author", typeof(string)); }
            catch(Exception e) { Author = ""; }
        }
        
        /// <summary>
        /// Needed for serialization
        /// </summary>
        /// <example>formatter.Serialize(fileStream, this);</example>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        public void GetObjectData (SerializationInfo info, StreamingContext ctxt)
        {
        	//Serialization does not save Strings with null but empty String on Deserialization, therefore compares will fail. 
            info.AddValue("Name", Name); 
            info.AddValue("Description", Description); 
            info.AddValue("Size", this.Size);
            info.AddValue("BackColor", BackColor);
            info.AddValue("ForeColor", ForeColor);
            info.AddValue("LineColor", LineColor);
            info.AddValue("Font", Font);
            info.AddValue("Type", (int)Type);
            info.AddValue("Images", Images);
            info.AddValue("Colors", Colors);
            // The ListViewItem is saved with the template, so its text and subitem survive a save
            // and reload.
            info.AddValue("ListItem", ListViewItem);
            info.AddValue("Properties", this.Properties);
            info.AddValue("StringProperties", this.StringProperties);
            info.AddValue("Fader_KnobSize", this.Fader_KnobSize);
            info.AddValue("ApplyObjectSize", ApplyObjectSize);
            info.AddValue("Author", Author);
        }

        /// <summary>
        /// Name of template which is displayed in the list view
        /// </summary>
        public string Name
        {
        	get
        	{
        		return this.TemplateName;
        	}
        	set
        	{
                ListViewItem.Text = value;
        		this.TemplateName = value;
        	}
        }
        /// <summary>
        /// Short description which is displayed in the second column of the list view
        /// </summary>
        public string Description
        {
        	get
        	{
        		return this.TemplateDescription;
        	}
        	set
        	{
                // This throws when the list item has no second column. The constructor and the
                // explicit ListViewItem conversion always add that column.
                ListViewItem.SubItems[1].Text = value;
        		this.TemplateDescription = value;
        	}
        }
        //## converter routines

        /// <summary>
        /// Explicit conversion from SCTemplate to ListViewItem
        /// </summary>
        /// <example>ListViewItem item = (ListViewItem)myTemplate;</example>
        /// <param name="template"> The template to convert</param>
        public static explicit operator ListViewItem(SCObjectTemplate template)
        {
                // The existing item is rebuilt in place and no new item is made. The list view and
                // the reverse conversion find a template by this exact instance.
                template.ListViewItem.SubItems.Clear();
                template.ListViewItem.Text = template.Name;
                template.ListViewItem.SubItems.Add(template.Description);
                return template.ListViewItem;
        }

        /// <summary>
        /// Explicit conversion from ListViewItem to SCTemplate
        /// </summary>
        /// <example>SCTemplate template = (SCTemplate)myListViewItem;</example>
        /// <param name="list_item"> The ListViewItem to convert</param>
        public static explicit operator SCObjectTemplate(ListViewItem list_item)
        {
            // The lookup uses ListViewItem.Equals, which here means the same instance, so the
            // search follows item identity and not the item text. Project templates are searched
            // before the default templates.
            foreach (SCObjectTemplate template in SCDesigner.Project.Templates)
                if (template.ListViewItem.Equals(list_item))
                    return template;
            for (int i=0; i<SCDesigner.DefaultTemplates.Length; i++)
                if (SCDesigner.DefaultTemplates[i].ListViewItem.Equals(list_item))
                    return SCDesigner.DefaultTemplates[i];

            // Null is returned when the item belongs to neither collection, and callers must
            // handle that result.
            return null;
        }
        
        //## PROPERTIES
        
        /// <summary>
        /// Draw type property value (colors, tiled bitmaps, fixed bitmaps)
        /// </summary>
        public int DrawType
        {
            get
            {
                // This is index 0 of Properties, and its values are the DRAW_TYPE_* constants.
                // Each property below owns a fixed slot, and the saved arrays depend on these
                // slots, so an index must not move.
                return this.Properties[0];
            }
            set
            {
                this.Properties[0] = (int)value;
            }
        }

        ///<summary>
        /// Normal background gradient type property value <para/>
        /// 0 => Horizontal<para/>
        /// 1 => Vertical
        ///</summary>
        public int BackColorGradient_Normal
        {
            get
            {
                return this.Properties[1];
            }
            set
            {
                this.Properties[1] = (int)value;
            }
        }

        ///<summary>
        /// On background gradient type property value <para/>
        /// 0 => Horizontal<para/>
        /// 1 => Vertical
        ///</summary>
        public int BackColorGradient_On
        {
            get
            {
                return this.Properties[2];
            }
            set
            {
                this.Properties[2] = (int)value;
            }
        }

        ///<summary>
        /// MouseOver background gradient type property value <para/>
        /// 0 => Horizontal<para/>
        /// 1 => Vertical
        ///</summary>
        public int BackColorGradient_MouseOver
        {
            get
            {
                return this.Properties[3];
            }
            set
            {
                this.Properties[3] = (int)value;
            }
        }

        ///<summary>
        /// Off background gradient type property value <para/>
        /// 0 => Horizontal<para/>
        /// 1 => Vertical
        ///</summary>
        public int BackColorGradient_Off
        {
            get
            {
                return this.Properties[4];
            }
            set
            {
                this.Properties[4] = (int)value;
            }
        }

        ///<summary>
        /// MouseDown background gradient type property value <para/>
        /// 0 => Horizontal<para/>
        /// 1 => Vertical
        ///</summary>
        public int BackColorGradient_MouseDown
        {
            get
            {
                return this.Properties[5];
            }
            set
            {
                this.Properties[5] = (int)value;
            }
        }

        /// <summary>
        /// Size of text (font) .
        /// </summary>
        public int TextSize
        {
            get
            {
            	return this.Properties[6];
            }
            set
            {
            	this.Properties[6] = (int)value;
            }
        }
        /// <summary>
        /// Bold font of text (font) .
        /// </summary>
        public int Bold
        {
            get
            {
            	// Bold and Shape share Properties[7], so setting one overwrites the other.
            	return this.Properties[7];
            }
            set
            {
            	this.Properties[7] = (int)value;
            }
        }
       
        /// <summary>
        /// italic font of text (font) .
        /// </summary>
        public int Italic
        {
            get
            {
            	return this.Properties[8];
            }
            set
            {
            	this.Properties[8] = (int)value;
            }
        }
        
        /// <summary>
        /// Border size of object
        /// </summary>
        public int BorderWidth
        {
            get
            {
            	return this.Properties[9];
            }
            set
            {
            	this.Properties[9] = (int)value;
            }
        }
        
        /// <summary>
        /// alignment of text inside object: Left, Center, Right .
        /// </summary>
        public int AlignmentHorizontal
        {
            get
            {
            	return this.Properties[10];
            }
            set
            {
            	this.Properties[10] = (int)value;
            }
        }
        /// <summary>
        /// alignment of text inside object: Top, Center, Bottom .
        /// </summary>
        public int AlignmentVertical
        {
            get
            {
            	return this.Properties[11];
            }
            set
            {
            	this.Properties[11] = (int)value;
            }
        }
        
        //##
        
        /// <summary>
        /// Normal background color of object (for indicator/off).<para/>
        /// </summary>
        public Color BackColor1_Normal
        {
            get
            {
            	return this.Colors[0];
            }
            set
            {
            	this.Colors[0] = (Color)value;
            }
        }
        /// <summary>
        /// Second normal background color of object (for indicator/off).<para/>
        /// </summary>
        public Color BackColor2_Normal
        {
            get
            {
            	return this.Colors[1];
            }
            set
            {
            	this.Colors[1] = (Color)value;
            }
        }
        /// <summary>
        /// Normal Border/Edge color of object (for indicator/off).<para/>
        /// </summary>
        public Color Border_Normal
        {
            get
            {
            	return this.Colors[2];
            }
            set
            {
            	this.Colors[2] = (Color)value;
            }
        }
        /// <summary>
        /// OnTop background color of object (for indicator/on).
        /// </summary>
        public Color BackColor1_On
        {
            get
            {
            	return this.Colors[3];
            }
            set
            {
            	this.Colors[3] = (Color)value;
            }
        }
        /// <summary>
        /// Second onTop background color of object (for indicator/on).
        /// </summary>
        public Color BackColor2_On
        {
            get
            {
            	return this.Colors[4];
            }
            set
            {
            	this.Colors[4] = (Color)value;
            }
        }
        /// <summary>
        /// OnTop Border/Edge color of object (for indicator/on).<para/>
        /// </summary>
        public Color Border_On
        {
            get
            {
            	return this.Colors[5];
            }
            set
            {
            	this.Colors[5] = (Color)value;
            }
        }
        /// <summary>
        /// MouseOver background color of object (not used by indicator).
        /// </summary>
        public Color BackColor1_MouseOver
        {
            get
            {
            	return this.Colors[6];
            }
            set
            {
            	this.Colors[6] = (Color)value;
            }
        }
        /// <summary>
        /// Second MouseOver background color of object (not used by indicator).
        /// </summary>
        public Color BackColor2_MouseOver
        {
            get
            {
            	return this.Colors[7];
            }
            set
            {
            	this.Colors[7] = (Color)value;
            }
        }
        /// <summary>
        /// MouseOver Border/Edge color of object (not used by indicator).<para/>
        /// </summary>
        public Color Border_MouseOver
        {
            get
            {
            	return this.Colors[8];
            }
            set
            {
            	this.Colors[8] = (Color)value;
            }
        }
        /// <summary>
        /// Off background color of object (for indicator/off).
        /// </summary>
        public Color BackColor1_Off
        {
            get
            {
            	return this.Colors[9];
            }
            set
            {
            	this.Colors[9] = (Color)value;
            }
        }
        /// <summary>
        /// Second off background color of object (for indicator/off).
        /// </summary>
        public Color BackColor2_Off
        {
            get
            {
            	return this.Colors[10];
            }
            set
            {
            	this.Colors[10] = (Color)value;
            }
        }
        /// <summary>
        /// Off Border/Edge color of object (for indicator/off).<para/>
        /// </summary>
        public Color Border_Off
        {
            get
            {
            	return this.Colors[11];
            }
            set
            {
            	this.Colors[11] = (Color)value;
            }
        }
        /// <summary>
        /// MouseDown background color of object (not used by indicator).
        /// </summary>
        public Color BackColor1_MouseDown
        {
            get
            {
            	return this.Colors[12];
            }
            set
            {
            	this.Colors[12] = (Color)value;
            }
        }
        /// <summary>
        /// Second MouseDown background color of object (not used by indicator).
        /// </summary>
        public Color BackColor2_MouseDown
        {
            get
            {
            	return this.Colors[13];
            }
            set
            {
            	this.Colors[13] = (Color)value;
            }
        }
        /// <summary>
        /// MouseDown Border/Edge color of object (not used by indicator).<para/>
        /// </summary>
        public Color Border_MouseDown
        {
            get
            {
            	return this.Colors[14];
            }
            set
            {
            	this.Colors[14] = (Color)value;
            }
        }
        /// <summary>
        /// Background border color of object.<para/>
        /// </summary>
        public Color Border_Background
        {
            get
            {
            	return this.Colors[15];
            }
            set
            {
            	this.Colors[15] = (Color)value;
            }
        }
        /// <summary>
        /// Foreground border color of object.<para/>
        /// </summary>
        public Color Border_Foreground
        {
            get
            {
            	return this.Colors[16];
            }
            set
            {
            	this.Colors[16] = (Color)value;
            }
        }
        /// <summary>
        /// Fader: 1st Color of pointer, 1st Color of grid
        /// </summary>
        public Color Foreground1
        {
            get
            {
            	return this.Colors[17];
            }
            set
            {
            	this.Colors[17] = (Color)value;
            }
        }
        /// <summary>
        /// Fader: 2nd Color of pointer, 2nd Color of grid
        /// </summary>
        public Color Foreground2
        {
            get
            {
            	return this.Colors[18];
            }
            set
            {
            	this.Colors[18] = (Color)value;
            }
        }
        /// <summary>
        /// Fader: 1st Color of background behind pointer
        /// </summary>
        public Color Background1
        {
            get
            {
            	return this.Colors[19];
            }
            set
            {
            	this.Colors[19] = (Color)value;
            }
        }
        /// <summary>
        /// Fader: 2nd Color of background behind pointer
        /// </summary>
        public Color Background2
        {
            get
            {
            	return this.Colors[20];
            }
            set
            {
            	this.Colors[20] = (Color)value;
            }
        }
        /// <summary>
        /// Fader: Border color
        /// </summary>
        public Color BorderColor
        {
            get
            {
            	return this.Colors[21];
            }
            set
            {
            	this.Colors[21] = (Color)value;
            }
        }
        
        //## STRING PROPERTIES
        /// <summary>
        /// Fader: Label to display for max value<para/>
        /// </summary>
        public string Fader_LabelMax
        {
            get
            {
                // A null entry is read back as "", so compares against an unset label see an empty
                // string.
                if (this.StringProperties[0] != null)
                {
                    return this.StringProperties[0];
                }
                else
                {
                	return "";
                }
            }
            set
            {
            	this.StringProperties[0] = value;
            }
        }
        /// <summary>
        /// Fader: Label to display for min value<para/>
        /// </summary>
        public string Fader_LabelMin
        {
            get
            {
                if (this.StringProperties[1] != null)
                {
                    return this.StringProperties[1];
                }
                else
                {
                	return "";
                }
            }
            set
            {
            	this.StringProperties[1] = value;
            }
        }

        /// <summary>
        /// Fader: Distance between grid lines (0-whole range)
        /// </summary>
        public int Fader_GridHeight
        {
            get
            {
            	return this.Properties[6];
            }
            set
            {
            	this.Properties[6] = (int)value;
            }
        }

        /// <summary>
        /// Templates: Shape
        /// </summary>
        public ObjectShape Shape
        {
            get
            {
            	return (ObjectShape)Properties[7];
            }
            set
            {
            	this.Properties[7] = (int)value;
            }
        }

        /// <summary>
        /// Makes deep copy of a SCObjectTemplate
        /// </summary>
        /// <returns></returns>
        internal SCObjectTemplate Clone()
        {
            // The new template starts from constructor defaults for Type, and the fields copied
            // below then replace those defaults. ReadOnly is not copied, so the clone keeps its
            // default for it.
            SCObjectTemplate template = new SCObjectTemplate(Type, Name);
            template.Description = this.Description;
            template.Size = this.Size;
            template.BackColor = this.BackColor;
            template.ForeColor = this.ForeColor;
            template.LineColor = this.LineColor;
            template.Font = this.Font;
            //deep copy needed for creation of objects
            template.Images = (Image[])this.Images.Clone(); //1-dimensional array
            template.Colors = (Color[])this.Colors.Clone(); //1-dimensional array
            template.Properties = (int[])this.Properties.Clone(); //1-dimensional array
            template.StringProperties = (string[])this.StringProperties.Clone(); //1-dimensional array
            template.Fader_KnobSize = this.Fader_KnobSize;
            template.ApplyObjectSize = this.ApplyObjectSize;
            template.Author = this.Author;
            return template;
        }
    } //endclass SCTemplate
} //end namespace
