// Stand-in for the UI framework's colour editor, which can't be had here: it edits a colour as the
// text of its name, parsed and written by the framework's ColorConverter.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// An editor of a colour.
	/// </summary>
	public class ColorPickerEditor : EditorWithText
	{
		private Color color = SystemColors.Control;
		private Color defaultColor = SystemColors.Control;
		private CustomColor[] customColors = null;

		public ColorPickerEditor()
		{
		}

		public ColorPickerEditor(EmbeddableEditorOwnerBase owner) : base( owner )
		{
		}

		public Color Color
		{
			get { return this.color; }
			set
			{
				this.color = value;

				if ( this.IsInEditMode )
					this.CurrentEditText = EmbeddableColorPickerUIElement.GetColorName( value );
			}
		}

		public Color DefaultColor
		{
			get { return this.defaultColor; }
			set { this.defaultColor = value; }
		}

		public CustomColor[] CustomColors
		{
			get { return this.customColors; }
			set { this.customColors = value; }
		}

		public override object Value
		{
			get { return ColorFromString( this.CurrentEditText, this.defaultColor ); }
		}

		public override bool IsValid
		{
			get
			{
				try
				{
					TypeDescriptor.GetConverter( typeof( Color ) ).ConvertFromString( this.CurrentEditText );
					return true;
				}
				catch ( Exception )
				{
					return false;
				}
			}
		}

		public bool ShouldSerializeColor()
		{
			return this.color != this.defaultColor;
		}

		public bool ShouldSerializeDefaultColor()
		{
			return this.defaultColor != SystemColors.Control;
		}

		public void ResetColor()
		{
			this.Color = this.defaultColor;
		}

		public void ResetDefaultColor()
		{
			this.defaultColor = SystemColors.Control;
		}

		public static Color ColorFromString(string text, Color defaultColor)
		{
			try
			{
				return (Color)TypeDescriptor.GetConverter( typeof( Color ) ).ConvertFromString( text );
			}
			catch ( Exception )
			{
				return defaultColor;
			}
		}
	}

	/// <summary>
	/// The element of a <see cref="ColorPickerEditor"/>.
	/// </summary>
	public class EmbeddableColorPickerUIElement
	{
		public static string GetColorName(Color color)
		{
			return TypeDescriptor.GetConverter( typeof( Color ) ).ConvertToInvariantString( color );
		}
	}
}
