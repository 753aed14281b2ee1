// Stand-in for the UI framework's embeddable editors, which can't be had here: an editor draws its
// owner's value as text and edits it in a TextBox laid on its element.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// What an editor asks the control that embeds it.
	/// </summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		public virtual bool DesignMode
		{
			get { return false; }
		}

		public virtual object GetValue(object ownerContext)
		{
			return null;
		}

		public virtual bool GetPasswordChar(object ownerContext, out char passwordChar)
		{
			passwordChar = '\0';
			return false;
		}

		public virtual bool WrapText(object ownerContext)
		{
			return false;
		}

		public virtual bool IsMultiLine(object ownerContext)
		{
			return false;
		}

		public virtual DefaultableBoolean DrawAsActive(object ownerContext)
		{
			return DefaultableBoolean.Default;
		}

		public virtual ScrollBars GetTextBoxScrollBars(object ownerContext)
		{
			return ScrollBars.None;
		}

		public virtual bool IsKeyMapped(Keys keyData, EmbeddableUIElementBase element)
		{
			return false;
		}
	}

	/// <summary>
	/// An editor that controls embed.
	/// </summary>
	public abstract class EmbeddableEditorBase
	{
	}

	/// <summary>
	/// An editor of text.
	/// </summary>
	public class EditorWithText : EmbeddableEditorBase
	{
		private EmbeddableEditorOwnerBase defaultOwner;
		private EditTextBox textBox = null;
		private bool isInEditMode = false;
		private bool isEnteringEditMode = false;

		public event EventHandler ValueChanged;

		public event EventHandler AfterEnterEditMode;

		public EditorWithText()
		{
		}

		public EditorWithText(EmbeddableEditorOwnerBase defaultOwner)
		{
			this.defaultOwner = defaultOwner;
		}

		public bool IsInEditMode
		{
			get { return this.isInEditMode; }
		}

		public bool IsEnteringEditMode
		{
			get { return this.isEnteringEditMode; }
		}

		public string CurrentEditText
		{
			get { return this.textBox == null ? string.Empty : this.textBox.Text; }
			set
			{
				if ( this.textBox != null )
					this.textBox.Text = value;
			}
		}

		public virtual object Value
		{
			get { return this.CurrentEditText; }
		}

		public virtual bool IsValid
		{
			get { return true; }
		}

		public EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, EmbeddableUIElementBase previousElement)
		{
			EditorWithTextUIElement element = previousElement as EditorWithTextUIElement;

			if ( element == null || element.Editor != this )
				element = new EditorWithTextUIElement( this );

			element.Parent = parent;
			element.Owner = owner != null ? owner : this.defaultOwner;
			element.OwnerContext = ownerContext;
			element.DrawOuterBorders = drawOuterBorders;

			return element;
		}

		public void EnterEditMode(EmbeddableUIElementBase element)
		{
			EditorWithTextUIElement textElement = (EditorWithTextUIElement)element;
			EmbeddableEditorOwnerBase owner = textElement.Owner;
			object context = textElement.OwnerContext;
			char passwordChar;

			this.isEnteringEditMode = true;
			this.isInEditMode = true;

			EditTextBox box = new EditTextBox( textElement );
			object value = owner.GetValue( context );

			box.Text = value == null ? string.Empty : value.ToString();
			if ( owner.GetPasswordChar( context, out passwordChar ) )
				box.PasswordChar = passwordChar;
			box.Multiline = owner.IsMultiLine( context );
			box.WordWrap = owner.WrapText( context );
			box.ScrollBars = owner.GetTextBoxScrollBars( context );
			box.AcceptsTab = true;
			box.BorderStyle = BorderStyle.None;
			box.TextChanged += delegate { if ( this.ValueChanged != null ) this.ValueChanged( this, EventArgs.Empty ); };

			this.textBox = box;
			this.PositionEditBox( textElement );
			element.Control.Controls.Add( box );

			this.isEnteringEditMode = false;
			box.Focus();

			if ( this.AfterEnterEditMode != null )
				this.AfterEnterEditMode( this, EventArgs.Empty );
		}

		public void ExitEditMode()
		{
			EditTextBox box = this.textBox;

			this.textBox = null;
			this.isInEditMode = false;

			if ( box != null )
			{
				box.Element.SetEditBoxHot( false );
				box.Parent.Controls.Remove( box );
				box.Dispose();
			}
		}

		internal void PositionEditBox(EditorWithTextUIElement element)
		{
			if ( this.textBox != null && this.textBox.Element == element )
				this.textBox.Bounds = element.RectInsideBorders;
		}

		// The edit box: a key that the owner maps is not its input.
		private class EditTextBox : TextBox
		{
			internal readonly EditorWithTextUIElement Element;

			internal EditTextBox(EditorWithTextUIElement element)
			{
				this.Element = element;
				element.HookEditBox( this );
			}

			protected override bool IsInputKey(Keys keyData)
			{
				return !this.Element.Owner.IsKeyMapped( keyData, this.Element );
			}

			// A mapped Shift+Tab moves back from the control that the box edits, not to it.
			protected override bool ProcessDialogKey(Keys keyData)
			{
				if ( keyData == ( Keys.Tab | Keys.Shift ) && this.Parent.Parent != null )
					return this.Parent.Parent.SelectNextControl( this.Parent, false, true, true, true );

				return base.ProcessDialogKey( keyData );
			}
		}
	}

	/// <summary>
	/// An element that an editor draws and edits in.
	/// </summary>
	public abstract class EmbeddableUIElementBase : UIElement
	{
		private bool mouseOverElement = false;
		private bool mouseOverEditBox = false;

		public event MouseEventHandler MouseDown;

		public event MouseEventHandler MouseUp;

		protected EmbeddableUIElementBase(UIElement parent) : base( parent )
		{
		}

		public bool IsHotTracking
		{
			get { return this.mouseOverElement || this.mouseOverEditBox; }
		}

		protected internal override void OnMouseEnter()
		{
			this.mouseOverElement = true;
			this.Control.Invalidate();
		}

		protected internal override void OnMouseLeave()
		{
			this.mouseOverElement = false;
			this.Control.Invalidate();
		}

		internal void SetEditBoxHot(bool hot)
		{
			this.mouseOverEditBox = hot;
			this.Control.Invalidate();
		}

		internal void HookEditBox(TextBox box)
		{
			box.MouseEnter += delegate { this.SetEditBoxHot( true ); };
			box.MouseLeave += delegate { this.SetEditBoxHot( false ); };
			box.LostFocus += delegate { this.Control.Invalidate(); };
			box.MouseDown += delegate( object sender, MouseEventArgs e ) { Raise( this.MouseDown, box, e ); };
			box.MouseUp += delegate( object sender, MouseEventArgs e ) { Raise( this.MouseUp, box, e ); };
		}

		private void Raise(MouseEventHandler handler, Control box, MouseEventArgs e)
		{
			if ( handler != null )
				handler( this, new MouseEventArgs( e.Button, e.Clicks, e.X + box.Left, e.Y + box.Top, e.Delta ) );
		}
	}

	/// <summary>
	/// The element of an <see cref="EditorWithText"/>: it draws the owner's value as text, and a
	/// mouse-down on it enters edit mode.
	/// </summary>
	public class EditorWithTextUIElement : EmbeddableUIElementBase
	{
		internal readonly EditorWithText Editor;
		internal EmbeddableEditorOwnerBase Owner;
		internal object OwnerContext;
		internal bool DrawOuterBorders;

		internal EditorWithTextUIElement(EditorWithText editor) : base( null )
		{
			this.Editor = editor;
		}

		public override Border3DSide BorderSides
		{
			get { return this.DrawOuterBorders ? Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom : 0; }
		}

		protected internal override void OnMouseDown(MouseEventArgs e)
		{
			if ( !this.Editor.IsInEditMode )
				this.Editor.EnterEditMode( this );
		}

		protected override void PositionChildElements()
		{
			this.Editor.PositionEditBox( this );
		}

		internal override void DrawBorders(Graphics graphics)
		{
			if ( !this.DrawOuterBorders )
				return;

			DefaultableBoolean active = this.Owner.DrawAsActive( this.OwnerContext );
			bool highlighted = active == DefaultableBoolean.True ||
				( active == DefaultableBoolean.Default && ( this.Control.ContainsFocus || this.IsHotTracking ) );

			ControlPaint.DrawBorder( graphics, this.Rect, highlighted ? SystemColors.Highlight : SystemColors.ControlDark, ButtonBorderStyle.Solid );
		}

		internal override void DrawForeground(Graphics graphics, AppearanceData appearance)
		{
			object value = this.Owner.GetValue( this.OwnerContext );
			string text = value == null ? string.Empty : value.ToString();
			char passwordChar;

			if ( this.Owner.GetPasswordChar( this.OwnerContext, out passwordChar ) )
				text = new string( passwordChar, text.Length );

			TextFormatFlags flags = this.Owner.WrapText( this.OwnerContext ) ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;

			TextRenderer.DrawText( graphics, text, this.Control.Font, this.RectInsideBorders, appearance.ForeColor, TextFormatFlags.TextBoxControl | flags );
		}
	}
}
