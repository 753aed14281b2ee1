// Stand-in for the UI framework's element tree, which can't be had here: just enough to lay out,
// draw and route the mouse through a control's elements.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A rectangle of a control that lays out, draws and takes the mouse.
	/// </summary>
	public abstract class UIElement
	{
		private UIElement parent;
		private Rectangle rect;
		private bool childElementsDirty = true;

		protected UIElementsCollection childElementsCollection = null;

		protected UIElement(UIElement parent)
		{
			this.parent = parent;
		}

		public UIElement Parent
		{
			get { return this.parent; }
			internal set { this.parent = value; }
		}

		public virtual Control Control
		{
			get { return this.parent == null ? null : this.parent.Control; }
		}

		public Rectangle Rect
		{
			get { return this.rect; }
			set
			{
				if ( this.rect != value )
				{
					this.rect = value;
					this.childElementsDirty = true;
				}
			}
		}

		public virtual Border3DSide BorderSides
		{
			get { return 0; }
		}

		public Rectangle RectInsideBorders
		{
			get
			{
				Rectangle r = this.rect;
				Border3DSide sides = this.BorderSides;

				if ( ( sides & Border3DSide.Left ) != 0 ) { r.X += 2; r.Width -= 2; }
				if ( ( sides & Border3DSide.Top ) != 0 ) { r.Y += 2; r.Height -= 2; }
				if ( ( sides & Border3DSide.Right ) != 0 ) r.Width -= 2;
				if ( ( sides & Border3DSide.Bottom ) != 0 ) r.Height -= 2;

				return r;
			}
		}

		public UIElementsCollection ChildElements
		{
			get
			{
				if ( this.childElementsCollection == null )
					this.childElementsCollection = new UIElementsCollection();

				return this.childElementsCollection;
			}
		}

		public static UIElement ExtractExistingElement(UIElementsCollection elements, Type type, bool remove)
		{
			if ( elements == null )
				return null;

			foreach ( UIElement element in elements )
			{
				if ( type.IsInstanceOfType( element ) )
				{
					if ( remove )
						elements.Remove( element );

					return element;
				}
			}

			return null;
		}

		public void DirtyChildElements()
		{
			this.DirtyChildElements( true );
		}

		public void DirtyChildElements(bool invalidate)
		{
			this.childElementsDirty = true;

			if ( invalidate && this.Control != null )
				this.Control.Invalidate();
		}

		public UIElement GetDescendant(Type type)
		{
			this.VerifyChildElements();

			if ( this.childElementsCollection != null )
			{
				foreach ( UIElement child in this.childElementsCollection )
				{
					UIElement found = type.IsInstanceOfType( child ) ? child : child.GetDescendant( type );

					if ( found != null )
						return found;
				}
			}

			return null;
		}

		protected virtual void PositionChildElements()
		{
		}

		protected internal virtual void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( this.parent != null )
				this.parent.InitAppearance( ref appearance, ref requestedProps );
		}

		protected internal virtual bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			UIElement child = this.ChildAt( msgInfo.Point );

			return child != null && child.OnPreMouseDown( ref msgInfo );
		}

		protected internal virtual void OnMouseDown(MouseEventArgs e)
		{
		}

		protected internal virtual bool OnMouseUp(MouseEventArgs e)
		{
			UIElement child = this.ChildAt( e.Location );

			return child != null && child.OnMouseUp( e );
		}

		protected internal virtual void OnMouseEnter()
		{
		}

		protected internal virtual void OnMouseLeave()
		{
		}

		internal void VerifyChildElements()
		{
			if ( this.childElementsDirty )
			{
				this.childElementsDirty = false;
				this.PositionChildElements();
			}
		}

		internal UIElement ChildAt(Point point)
		{
			this.VerifyChildElements();

			if ( this.childElementsCollection != null )
			{
				for ( int i = this.childElementsCollection.Count - 1; i >= 0; i-- )
				{
					if ( this.childElementsCollection[i].Rect.Contains( point ) )
						return this.childElementsCollection[i];
				}
			}

			return null;
		}

		internal void Draw(Graphics graphics)
		{
			this.VerifyChildElements();

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;

			this.InitAppearance( ref appearance, ref requestedProps );

			using ( Brush brush = new SolidBrush( appearance.BackColor ) )
				graphics.FillRectangle( brush, this.rect );

			this.DrawBorders( graphics );
			this.DrawForeground( graphics, appearance );

			if ( this.childElementsCollection != null )
			{
				foreach ( UIElement child in this.childElementsCollection )
					child.Draw( graphics );
			}
		}

		internal virtual void DrawBorders(Graphics graphics)
		{
			if ( this.BorderSides != 0 )
				ControlPaint.DrawBorder3D( graphics, this.rect, Border3DStyle.Sunken, this.BorderSides );
		}

		internal virtual void DrawForeground(Graphics graphics, AppearanceData appearance)
		{
		}
	}

	/// <summary>
	/// A list of elements.
	/// </summary>
	public class UIElementsCollection : List<UIElement>
	{
	}

	/// <summary>
	/// A control's root element: it fills the client area, and draws and routes the mouse for the control.
	/// </summary>
	public class ControlUIElementBase : UIElement
	{
		private Control control;
		private List<UIElement> elementsUnderMouse = new List<UIElement>();

		public ControlUIElementBase(Control control, IUltraControl ultraControl) : base( null )
		{
			this.control = control;
			this.Rect = control.ClientRectangle;

			control.Paint += delegate( object sender, PaintEventArgs e ) { this.Draw( e.Graphics ); };
			control.Resize += delegate { this.Rect = control.ClientRectangle; this.DirtyChildElements( true ); };
			control.MouseMove += delegate( object sender, MouseEventArgs e ) { this.TrackMouse( e.Location, true ); };
			control.MouseLeave += delegate { this.TrackMouse( Point.Empty, false ); };
			control.MouseDown += new MouseEventHandler( this.OnControlMouseDown );
			control.MouseUp += delegate( object sender, MouseEventArgs e ) { this.OnMouseUp( e ); };
		}

		public override Control Control
		{
			get { return this.control; }
		}

		protected internal override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			appearance.BackColor = this.control.BackColor;
			appearance.ForeColor = this.control.ForeColor;
			requestedProps = 0;
		}

		private void TrackMouse(Point point, bool inside)
		{
			List<UIElement> chain = new List<UIElement>();

			for ( UIElement element = inside ? this : null; element != null; element = element.ChildAt( point ) )
				chain.Add( element );

			foreach ( UIElement element in this.elementsUnderMouse )
			{
				if ( !chain.Contains( element ) )
					element.OnMouseLeave();
			}

			foreach ( UIElement element in chain )
			{
				if ( !this.elementsUnderMouse.Contains( element ) )
					element.OnMouseEnter();
			}

			this.elementsUnderMouse = chain;
		}

		private void OnControlMouseDown(object sender, MouseEventArgs e)
		{
			MouseMessageInfo msgInfo = new MouseMessageInfo();
			msgInfo.Button = e.Button;
			msgInfo.Point = e.Location;

			if ( this.OnPreMouseDown( ref msgInfo ) )
				return;

			UIElement element = this;

			for ( UIElement child = this.ChildAt( e.Location ); child != null; child = child.ChildAt( e.Location ) )
				element = child;

			element.OnMouseDown( e );
		}
	}
}
