using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Base of the text editor controls with a drop-down.
	/// </summary>
	public abstract class EditorWithTextDropDownControlBase : TextEditorControlBase
	{
		private EditorWithText providedEditor = null;
		private DropDownStyle dropDownStyle = DropDownStyle.DropDown;
		private ControlUIElementBase controlElement;

		/// <summary>
		/// Initializes the control and its UI element.
		/// </summary>
		protected EditorWithTextDropDownControlBase()
		{
			this.controlElement = new DropDownControlUIElement( this );
		}

		/// <summary>
		/// The editor of the control.
		/// </summary>
		[Browsable(false)]
		public virtual EmbeddableEditorBase Editor
		{
			get { return this.ControlEditor; }
		}

		/// <summary>
		/// The editor that the control hands to other controls.
		/// </summary>
		protected EditorWithText ProvidedEditor
		{
			get
			{
				if ( this.providedEditor == null )
					this.providedEditor = this.CreateEditorWithText( this.Owner );

				return this.providedEditor;
			}
		}

		/// <summary>
		/// The drop-down style of the control.
		/// </summary>
		public virtual DropDownStyle DropDownStyle
		{
			get { return this.dropDownStyle; }
			set { this.dropDownStyle = value; }
		}

		/// <summary>
		/// The control's root UI element.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.controlElement; }
		}

		/// <summary>
		/// Occurs when the selection changes.
		/// </summary>
		public virtual event EventHandler SelectionChanged;

		/// <summary>
		/// Occurs when a selection change is committed.
		/// </summary>
		public virtual event EventHandler SelectionChangeCommitted;

		// The control's element: it lays the control editor's element inside its borders.
		private class DropDownControlUIElement : ControlUIElementBase
		{
			internal DropDownControlUIElement( EditorWithTextDropDownControlBase control ) : base( control, control )
			{
			}

			public override Border3DSide BorderSides
			{
				get { return Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom; }
			}

			protected override void PositionChildElements()
			{
				EditorWithTextDropDownControlBase control = (EditorWithTextDropDownControlBase)this.Control;
				UIElementsCollection oldChildElementsCollection = this.childElementsCollection;

				this.childElementsCollection = null;

				EmbeddableUIElementBase previous = (EmbeddableUIElementBase)UIElement.ExtractExistingElement( oldChildElementsCollection, typeof( EmbeddableUIElementBase ), true );
				EmbeddableUIElementBase element = control.ControlEditor.GetEmbeddableElement( this, control.Owner, control, true, true, true, previous );

				element.Rect = this.RectInsideBorders;
				this.ChildElements.Add( element );
			}
		}
	}
}
