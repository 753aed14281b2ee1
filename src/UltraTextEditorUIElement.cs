using System.Runtime;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// UI element of an <see cref="UltraTextEditor"/>.
	/// </summary>
    public class UltraTextEditorUIElement : ControlUIElementBase
	{
		private bool mouseOver = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTextEditorUIElement"/> class.
		/// </summary>
		/// <param name="ultraTextEditor">The ultratexteditor.</param>
		public UltraTextEditorUIElement( UltraTextEditor ultraTextEditor ) : base( ultraTextEditor, ultraTextEditor )
		{ 
		}


		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraTextEditor uteb = this.Control as UltraTextEditor;

			// The old children are kept so the existing editor element can be reused rather than
			// rebuilt on every layout pass.
			UIElementsCollection oldChildElementsCollection = this.childElementsCollection;

			if ( this.childElementsCollection != null )
				this.childElementsCollection = null;

			EditorWithTextUIElement editorWithTextElem = 
				(EditorWithTextUIElement)UIElement.ExtractExistingElement(oldChildElementsCollection, typeof(EditorWithTextUIElement), true);        
        
			// Mouse events are hooked only when a new editor element was created; a reused element
			// is already hooked, and hooking again would raise events twice.
			bool eventsNotHooked = null == editorWithTextElem;

			// The result is cast with "as" and used without a null check, so the control editor
			// must return an EditorWithTextUIElement here.
			EditorWithTextUIElement et = uteb.ControlEditor.GetEmbeddableElement( this, uteb.Owner, uteb, true, true, true, editorWithTextElem ) as EditorWithTextUIElement;
                
			et.Rect = this.RectInsideBorders;

			this.ChildElements.Add( et );

			if ( eventsNotHooked )
				uteb.HookIntoEditorMouseEvents( et );
		}

		/// <summary>
		/// Inits the appearance.
		/// </summary>
		/// <param name="appearance">The appearance.</param>
		/// <param name="requestedProps">The requested props.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraTextEditor uteb = (UltraTextEditor)this.Control;

			uteb.ResolveAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Called before the element receives a MouseDown event.
		/// </summary>
		/// <param name="msgInfo">Specifies information about the message.</param>
		/// <returns>True stops the event.</returns>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			UltraTextEditor ed = (UltraTextEditor)this.Control;
			// With mouse handling bypassed, returning true stops the mouse-down before base
			// processing.
			if ( ed	!= null && ed.BypassMouseHandling )
				return true;
			else
				return base.OnPreMouseDown( ref msgInfo );
		}

		/// <summary>
		/// Called when the left mouse button is released over an element.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		/// <returns>True to indicate the event has been handled and therefore should not be forwarded to the base class.</returns>
		protected override bool OnMouseUp(MouseEventArgs e) 
		{
			UltraTextEditor ed = (UltraTextEditor)this.Control;
			if ( ed	!= null && ed.BypassMouseHandling )
				return true;
			else
				return base.OnMouseUp (e);
		}

		/// <summary>
		/// Gets the border sides.
		/// </summary>
		/// <seealso cref="UIElement.BorderSides"/>
		/// <value>Border sides.</value>
		public override Border3DSide BorderSides
		{
			get 
			{ 
				// always draw the borders since we will be drawing 
				// the image background and we want borders around it
				return ( Border3DSide.Top
					| Border3DSide.Left
					| Border3DSide.Right
					| Border3DSide.Bottom 
					| Border3DSide.Middle);
			}
		}
 
		#region Mouse Tracking Methods to fire MouseEnter and MouseLeave
 
		/// <summary>
		/// Called when the mouse enters the elements. This method is always called, regardless of whether the element has a tooltip.
		/// </summary>
		protected override void OnMouseEnter()
		{
			this.mouseOver = true;

			UltraTextEditor textEditor = this.Control as UltraTextEditor;

			// Only in edit mode does hover change the drawn state, so only then are the children
			// dirtied to rebuild border and appearance.
			if ( textEditor.AlwaysInEditMode )
			{
				// Invoke dirtying ChildElements so border and appearance build
				this.DirtyChildElements( );
			}
	
			base.OnMouseEnter( );
		}

		/// <summary>
		/// Called when the mouse leaves the elements. This method is always called, regardless of whether the element has a tooltip.
		/// </summary>
		protected override void OnMouseLeave()
		{
			this.mouseOver = false;

            UltraTextEditor textEditor = this.Control as UltraTextEditor;
            
			if ( textEditor.AlwaysInEditMode )
			{
				// Invoke dirtying ChildElements so border and appearance build
				this.DirtyChildElements( );
			}

			base.OnMouseLeave( );
		}

		#endregion Mouse Tracking Methods to fire MouseEnter and MouseLeave	

		/// <summary>
		/// Prefers the embeddable element's hot-tracking state; the element's own mouseOver flag is
		/// used only when no such descendant exists.
		/// </summary>
		internal bool IsMouseOverElement
		{
			get
			{
				if ( null != this.EmbeddableElement )
					return this.EmbeddableElement.IsHotTracking;

				return this.mouseOver;
			}
		}

		internal EmbeddableUIElementBase EmbeddableElement
		{
			get
			{
				// Searches all descendants on every call, and returns null when no embeddable
				// element has been positioned yet.
				return this.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
			}
		}

	}
}
