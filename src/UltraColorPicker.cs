#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors
{
	#region UltraColorPickerDesigner Class

	/// <summary>
	/// Designer for UltraColorPicker.
	/// </summary>
	public class UltraColorPickerDesigner : Infragistics.Win.UltraControlDesigner
	{
		/// <summary>
		/// Gets a collection of SelectionRules objects describing the selection rules of the associated control.
		/// </summary>
		public override System.Windows.Forms.Design.SelectionRules SelectionRules
		{
			get
			{
				UltraColorPicker ultraColorPicker = this.Control as UltraColorPicker;

				// When AutoSize is on, the control's height is set by its contents, so the top and
				// bottom grab handles are removed and only width can be changed in the designer.
				if ( ultraColorPicker != null && ultraColorPicker.AutoSize )
				{
					return base.SelectionRules
						& ( ~System.Windows.Forms.Design.SelectionRules.TopSizeable )
						& ( ~System.Windows.Forms.Design.SelectionRules.BottomSizeable );
				}

				return base.SelectionRules;
			}
		}

		/// <summary>
		/// Sets the control's initial property values.
		/// </summary>
		public override void OnSetComponentDefaults()
		{
			// New instances at design time start with Color equal to DefaultColor, so
			// ShouldSerializeColor returns false until the user picks another color.
			base.OnSetComponentDefaults();

			UltraColorPicker ultraColorPicker = this.Control as UltraColorPicker;

			if ( ultraColorPicker != null )
				ultraColorPicker.Color = ultraColorPicker.DefaultColor;
		}
	}

	#endregion //UltraColorPickerDesigner Class

	/// <summary>
	/// An color picker control that lets you pick a color from preset colors.
	/// </summary>
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[System.Drawing.ToolboxBitmap(typeof(UltraColorPicker))]
	[DefaultEvent("ColorChanged")]
	[DefaultProperty("Color")]
	[Designer(typeof(UltraColorPickerDesigner), typeof(System.ComponentModel.Design.IDesigner))]
	[UltraLicense("UltraColorPicker")]
	public class UltraColorPicker : Infragistics.Win.UltraWinEditors.EditorWithTextDropDownControlBase, Infragistics.Win.IProvidesEmbeddableEditor, Infragistics.Shared.IUltraLicensedComponent
	{
		#region Private Members

		private System.Drawing.Color lastColor = SystemColors.Control;
		private Infragistics.Shared.UltraLicense license	= null;
		private System.ComponentModel.Container components = null;

		private System.Drawing.Color colorValue					= SystemColors.Control;
		private System.Drawing.Color defaultColorValue			= SystemColors.Control;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the UltraColorPicker class.
		/// </summary>
		public UltraColorPicker() : base()
		{
			try
			{
				this.license = LicenseManager.Validate(typeof(UltraColorPicker), this) as Infragistics.Shared.UltraLicense;
			}
			catch( System.IO.FileNotFoundException )
			{}

			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region License Property
		// Implement IUltraLicensedComponent on all controls.
		// 
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get 
			{
				return this.license;
			}
		}
		#endregion //License Property
		

		#region About

		[Infragistics.Shared.LocalizedDescription("LD_UltraColorPicker_P_About")]
		[Infragistics.Shared.LocalizedCategory("LC_Design")]
		[ Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ DesignOnly( true ) ]
		[ ParenthesizePropertyName( true ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public object About
		{
			// This always returns null; the property is only a design-time hook for the About
			// dialog editor.
			get { return null; }
		}

		#endregion // About
		
		
		#region Editor

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override Infragistics.Win.EmbeddableEditorBase Editor
		{
			get { return this.ProvidedEditor; }
		}

		#endregion //Editor
		
		#endregion //Base Class Overrides

		#region Base Class Properties

		#region Color
		/// <summary>
		/// Determines whether the Color property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColor()
		{
			// Every serialization and reset helper follows the same rule: while in edit mode the
			// editor holds the live values, so the question is passed to it; otherwise the local
			// fields decide.
			if ( this.ColorPickerEditor.IsInEditMode)
				return this.ColorPickerEditor.ShouldSerializeColor();
			else
				return this.colorValue != this.defaultColorValue;
		}

		/// <summary>
		/// Determines whether the DefaultColor property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDefaultColor()
		{
			if ( this.ColorPickerEditor.IsInEditMode)
				return this.ColorPickerEditor.ShouldSerializeDefaultColor();
			else
				return this.defaultColorValue != SystemColors.Control;
		}

		/// <summary>
		/// This method is used to reset the Color property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColor()
		{ 
			if ( this.ColorPickerEditor.IsInEditMode )
				this.ColorPickerEditor.ResetColor();
			else
				this.colorValue = this.defaultColorValue;
			// The UI elements are marked dirty so the control repaints with the reset value.
			this.ControlUIElement.DirtyChildElements(true);
		}

		/// <summary>
		/// This method is used to reset the DefaultColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDefaultColor()
		{ 
			if ( this.ColorPickerEditor.IsInEditMode )
				this.ColorPickerEditor.ResetDefaultColor();
			else
				this.defaultColorValue = SystemColors.Control;

			this.ControlUIElement.DirtyChildElements(true);
		}

		/// <summary>
		/// Returns or sets the current color for the color combo
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraColorPicker_P_Color")]
		[Bindable(true)]
		public Color Color
		{
			get
			{
				// In edit mode the color is parsed from the current text, with DefaultColor used
				// when the text does not parse, so a value typed but not yet committed is already
				// visible here.
				if ( this.ColorPickerEditor.IsInEditMode )
					return ColorPickerEditor.ColorFromString( this.Text, this.DefaultColor );

				return colorValue;
			}
			set
			{
				Color convertedValue = value;

				// Check for default color
				if ( value.Name == "0" && value.R == 0 && value.G == 0 && value.B == 0 && value.A== 0)
					convertedValue = this.DefaultColor;
					
				// While editing, the editor owns the value, so the color goes to ColorPickerEditor
				// and colorValue is left unchanged; OnAfterEnterEditMode copies colorValue into
				// the editor on the next entry.
				if ( this.ColorPickerEditor.IsInEditMode)
				{
					this.ColorPickerEditor.Color = convertedValue;
				}
				else
				{
					this.colorValue = convertedValue;
				}

				// Text is always set to the name of the stored color, so the displayed text
				// matches Color whether or not the control is in edit mode.
				this.Text = EmbeddableColorPickerUIElement.GetColorName(convertedValue);

				this.ControlUIElement.DirtyChildElements(true);
			}
		}

		#endregion // Color

		#region ColorOle
		/// <summary>
		/// The OLE color format is a uint32 in the form 0x00BBRRGG 
		/// or and OLE_COLOR value. The high-order byte is 0, followed 
		/// by blue, green, and red bytes. System color values are an OLE 
		/// color with the property of a negative value. Of the three bytes 
		/// representing color, only the low-order byte has a possible value 
		/// other than 0. This low-order byte contains the system color value 
		/// that corresponds to the negative OLE Color.
		/// </summary>
		[Browsable(false)]
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int ColorOle
		{
			get
			{
				// All three format properties read and write through Color, so they inherit its
				// edit-mode and default-color handling. Setting any of them runs the same
				// conversion and repaint.
				return ColorTranslator.ToOle( this.Color );
			}

			set
			{
				this.Color = ColorTranslator.FromOle(value);
			}
		}

		#endregion // ColorOle

		#region ColorHtml

		/// <summary>
		/// Gets or sets the Result of a call to ColorTranslator.ToHtml when ColorTranslator.FromHtml is called, 
		/// or a call to ColorTranslator.FromHtml when ColorTranslator.ToHtml is called.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(true)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string ColorHtml
		{
			get
			{
				return ColorTranslator.ToHtml( this.Color );
			}
			set
			{
				// ColorTranslator.FromHtml decides what a value that is not valid HTML does, for
				// example throwing or returning an empty color.
				this.Color = ColorTranslator.FromHtml(value);
			}
		}
		
		#endregion // ColorHtml

		#region ColorWin32

		/// <summary>
		/// Gets or sets the win32 equivalent to the color.
		/// </summary>
		[Browsable(false)]
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int ColorWin32
		{
			get
			{
				return ColorTranslator.ToWin32( this.Color );
			}

			set
			{
				this.Color = ColorTranslator.FromWin32(value);
			}
		}

		#endregion // ColorWin32

		#region DefaultColor
		/// <summary>
		/// Returns or sets the default color. Default Color option in the color editing portion matches this color.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraColorPicker_P_DefaultColor")]
		public Color DefaultColor
		{
			get
			{
				if ( this.ColorPickerEditor.IsInEditMode)
					return this.ColorPickerEditor.DefaultColor;

				return this.defaultColorValue;
			}
			set
			{
				if ( this.ColorPickerEditor.IsInEditMode)
					this.ColorPickerEditor.DefaultColor = value;
				else
				{
					this.defaultColorValue = value;
				}

				this.ControlUIElement.DirtyChildElements(true);
			}
		}

		#endregion //DefaultColor
		
		#region CustomColors
		/// <summary>
		/// Allows you to add custom colors based on which ColorModel
		/// is selected.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.Win.CustomColor[] CustomColors
		{
			get
			{
				return this.ColorPickerEditor.CustomColors;
			}
			set
			{
				this.ColorPickerEditor.CustomColors = value;
			}
		}
		#endregion

		#region UIElement
		/// <summary>
		/// Returns the UIElement associated with this control.
		/// </summary>
		[Browsable(false)]
		[LocalizedCategory("LC_Misc")]
		[LocalizedDescription("LD_UltraTextEditor_P_UIElement")]
		public UIElement UIElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}
		#endregion // UIElement

		#region Text

		/// <summary>
		/// Text associated with the control.
		/// </summary>
		public override string Text
		{
			get
			{
				// While editing, the editor's current text is returned and cached via SetText so
				// base.Text stays in step. This is skipped during IsEnteringEditMode, when the
				// edit text may not be set up yet.
				if ( ControlEditor.IsInEditMode && !ControlEditor.IsEnteringEditMode )
				{
					// ColorPickerEditor returns the color name instead of entire text for EditText
					string returnVal = ControlEditor.CurrentEditText;
					this.SetText(returnVal);
					return returnVal;
				}
				else
					return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		#endregion // Text

		#region DropDownStyle

		/// <summary>
		/// Returns or sets a value determining the drop-down Style of the control
		/// </summary>
		[Obsolete("This property is no longer supported and will be removed in a future version of control.", false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Infragistics.Win.DropDownStyle DropDownStyle
		{
			get
			{
				// This property always reports DropDown, and the setter ignores every value.
				return DropDownStyle.DropDown;
			}
			set
			{
			}
		}

		#endregion // DropDownStyle

		#endregion Base Class Properties

		#region Base Class Methods

		/// <summary>
		/// Releases the resources used by the control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Called to obtain a new EditorWithText implementation instance.
		/// </summary>
		/// <returns></returns>
		protected override EditorWithText CreateEditorWithText()
		{
			return new ColorPickerEditor();
		}

		/// <summary>
		/// Called to obtain a new EditorWithText implementation instance for the specified owner.
		/// </summary>
		/// <param name="owner"></param>
		/// <returns></returns>
		protected override EditorWithText CreateEditorWithText(EmbeddableEditorOwnerBase owner)
		{
			return new ColorPickerEditor(owner);
		}

		/// <summary>
		/// Called when the value of the editor has been changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		protected override void OnValueChanged(object sender, EventArgs args)
		{
			// An invalid value or a null value clears the text instead of updating colorValue.
			// Change events and Modified still fire in both cases.
			if (ControlEditor.IsValid && ControlEditor.Value != null)
			{
				try
				{
					// The cast can fail if Value is not a Color; the failure is ignored and the
					// previous colorValue is kept.
					this.colorValue = (Color)ControlEditor.Value;
				}
				catch
				{
				}
				
				// This line casts again without a guard, so it only completes when Value is a
				// Color.
				this.SetText(EmbeddableColorPickerUIElement.GetColorName((Color)(ControlEditor.Value)));

				// An empty edit text on a Nullable control sets base.Text to null, so the color
				// name just set does not stay as the text.
				if (ControlEditor.CurrentEditText==string.Empty && this.Nullable)
				{
					base.Text=null;
				}
			}
			else
			{
				this.Text = string.Empty;
			}

			// Modified and ValueChanged are set before the color-specific events, so ColorChanged
			// handlers see the control already marked as modified.
			this.Modified = true; 				
			this.FireValueChanged( args );

			this.OnAllColorChanged( );
		}
		#endregion //Base Class Methods

		#region Private Methods

		// Fires the change events of all the color properties when the color changes.
		// 
		private void OnAllColorChanged( )
		{
			// A single EventArgs instance is shared by all four events. They always fire in this
			// order: Color, Html, Ole, Win32.
			EventArgs e = new EventArgs( );

			this.OnColorChanged( this, e );
			this.OnColorHtmlChanged( this, e );
			this.OnColorOleChanged( this, e );
			this.OnColorWin32Changed( this, e );
		}

		/// <summary>
		/// Invoked when the value of the <see cref="Color"/> property has changed.
		/// </summary>
		protected void OnColorChanged( object sender, EventArgs e )
		{
			if ( null != this.ColorChanged )
				this.ColorChanged( this, e );
		}

		/// <summary>
		/// Invoked when the value of the <see cref="ColorHtml"/> property has changed.
		/// </summary>
		protected void OnColorHtmlChanged( object sender, EventArgs e )
		{
			if ( null != this.ColorHtmlChanged )
				this.ColorHtmlChanged( this, e );
		}

		/// <summary>
		/// Invoked when the value of the <see cref="ColorOle"/> property has changed.
		/// </summary>
		protected void OnColorOleChanged( object sender, EventArgs e )
		{
			if ( null != this.ColorOleChanged )
				this.ColorOleChanged( this, e );
		}

		/// <summary>
		/// Invoked when the value of the <see cref="ColorWin32"/> property has changed.
		/// </summary>
		protected void OnColorWin32Changed( object sender, EventArgs e )
		{
			if ( null != this.ColorWin32Changed )
				this.ColorWin32Changed( this, e );
		}
		#endregion
		
		#region Protected Methods


		/// <summary>
		/// Called to obtain a new (empty) EmbeddableEditorOwner instance.
		/// </summary>
		/// <returns>An object that derives from <see cref="EmbeddableEditorOwnerBase"/> class.</returns>
		protected override EmbeddableEditorOwnerBase CreateOwner()
		{
			return new ColorPickerControlOwnerInfo(this);
		}

		#endregion // Protected Methods

		#region Events

        #region ColorChanged

        /// <summary>
		/// Occurs when the value of the <see cref="ColorWin32"/> property has changed.
		/// </summary>
		[LocalizedCategory("LC_Action"),
		LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
		public event EventHandler ColorWin32Changed;

		/// <summary>
		/// Occurs when the value of the <see cref="ColorOle"/> property has changed.
		/// </summary>
		[LocalizedCategory("LC_Action"),
		LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
		public event EventHandler ColorOleChanged;

		/// <summary>
		/// Occurs when the value of the <see cref="ColorHtml"/> property has changed.
		/// </summary>
		[LocalizedCategory("LC_Action"),
		LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
		public event EventHandler ColorHtmlChanged;

		/// <summary>
		/// Occurs when the value of the <see cref="Color"/> property has changed.
		/// </summary>
		[LocalizedCategory("LC_Action"),
		LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
		public event EventHandler ColorChanged;

        #endregion // ColorChanged

        #region SelectionChangeCommitted

		/// <summary>
		/// The event that occurs when the selection has been changed and committed (the control has been committed)
		/// </summary>
		/// <remarks>
		/// <p class="body">Obsolete property. This event is no longer fired from the control. Use events such as <see cref="UltraColorPicker.ColorChanged"/> instead.</p>
		/// </remarks>
		[Browsable(false)]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[Obsolete("This event is no longer supported and will be removed in a future version of control.", false)]
		public override event EventHandler SelectionChangeCommitted;

		#endregion // SelectionChangeCommitted

        #region SelectionChanged

		/// <summary>
		/// Occurs when the value of the <see cref="Infragistics.Win.EditorWithComboBox.Value"/> property changes.
		/// </summary>
		/// <remarks>
		/// <p class="body">Obsolete property. This event is no longer fired from the control. Use events such as <see cref="UltraColorPicker.ColorChanged"/> instead.</p>
		/// </remarks>
		[Browsable(false)]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[Obsolete("This event is no longer supported and will be removed in a future version of control.", false)]
		public override event EventHandler SelectionChanged;

        #endregion // SelectionChanged

		#endregion // Events

		#region Private Properties

		private ColorPickerEditor ColorPickerEditor
		{
			get
			{
				// This returns null if ControlEditor is not a ColorPickerEditor. Every caller
				// dereferences it, so CreateEditorWithText must keep returning a
				// ColorPickerEditor.
				return this.ControlEditor as ColorPickerEditor;
			}
		}

		#endregion // Private Properties

		#region Internal Methods

		/// <summary>
		/// The base runs first so the editor is in edit mode, then the stored default and color are
		/// copied in. DefaultColor is set before Color so that a value that resolves to the default
		/// uses the current default.
		/// </summary>
		protected override void OnAfterEnterEditMode( object sender, EventArgs args )
		{
			base.OnAfterEnterEditMode (sender, args);

			// Carry properties to editor.
			this.ColorPickerEditor.DefaultColor = this.defaultColorValue;
			this.ColorPickerEditor.Color = colorValue;
		}

		#endregion
	}
}
