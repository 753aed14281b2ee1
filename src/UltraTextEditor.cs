using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A control that edits text.
	/// </summary>
	[Designer(typeof(UltraTextEditorDesigner))]
	public class UltraTextEditor : TextEditorControlBase
	{
		#region Private Members

		private char passwordChar = '\0';
		private bool wordWrap = true;
		private bool multiline = false;
		private bool acceptsTab = false;
		private bool acceptsReturn = false;
		private ScrollBars scrollbars = ScrollBars.None;
		private EmbeddableElementDisplayStyle displayStyle = EmbeddableElementDisplayStyle.Standard;
		private bool bypassMouseHandling = false;
		private bool autoSize = true;
		private UltraTextEditorUIElement uiElement = null;

		#endregion // Private Members

		/// <summary>
		/// Initializes a new instance of the UltraTextEditor class.
		/// </summary>
		public UltraTextEditor()
		{
			this.uiElement = new UltraTextEditorUIElement( this );
		}

		#region Properties

		/// <summary>
		/// The character that masks the text; '\0' masks nothing.
		/// </summary>
		public char PasswordChar
		{
			get { return this.passwordChar; }
			set { this.passwordChar = value; this.Invalidate(); }
		}

		/// <summary>
		/// Whether the text wraps.
		/// </summary>
		public bool WordWrap
		{
			get { return this.wordWrap; }
			set { this.wordWrap = value; this.Invalidate(); }
		}

		/// <summary>
		/// Whether the text has several lines.
		/// </summary>
		public bool Multiline
		{
			get { return this.multiline; }
			set { this.multiline = value; this.SetBoundsCore( this.Left, this.Top, this.Width, this.Height, BoundsSpecified.Height ); }
		}

		/// <summary>
		/// Whether Tab types a tab in a multiline editor.
		/// </summary>
		public bool AcceptsTab
		{
			get { return this.acceptsTab; }
			set { this.acceptsTab = value; }
		}

		/// <summary>
		/// Whether Enter types a new line in a multiline editor.
		/// </summary>
		public bool AcceptsReturn
		{
			get { return this.acceptsReturn; }
			set { this.acceptsReturn = value; }
		}

		/// <summary>
		/// The scroll bars of the edit box.
		/// </summary>
		public ScrollBars Scrollbars
		{
			get { return this.scrollbars; }
			set { this.scrollbars = value; }
		}

		/// <summary>
		/// How the editor is drawn.
		/// </summary>
		public EmbeddableElementDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set { this.displayStyle = value; this.Invalidate(); }
		}

		/// <summary>
		/// Whether the control's element stops mouse-downs and mouse-ups.
		/// </summary>
		public bool BypassMouseHandling
		{
			get { return this.bypassMouseHandling; }
			set { this.bypassMouseHandling = value; }
		}

		/// <summary>
		/// Whether a single-line editor's height follows its font.
		/// </summary>
		public override bool AutoSize
		{
			get { return this.autoSize; }
			set { this.autoSize = value; this.SetBoundsCore( this.Left, this.Top, this.Width, this.Height, BoundsSpecified.Height ); }
		}

		/// <summary>
		/// The control's UI element.
		/// </summary>
		[Browsable(false)]
		public UltraTextEditorUIElement UIElement
		{
			get { return this.uiElement; }
		}

		/// <summary>
		/// The control's root UI element.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.uiElement; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Called to obtain the control's owner.
		/// </summary>
		protected override EmbeddableEditorOwnerBase CreateOwner()
		{
			return new EditorWithTextOwner( this );
		}

		internal bool InternalIsInputKey(Keys keyData)
		{
			return this.IsInputKey( keyData );
		}

		internal void HookIntoEditorMouseEvents(EditorWithTextUIElement element)
		{
			element.MouseDown += new MouseEventHandler( this.OnEditorMouseDown );
			element.MouseUp += new MouseEventHandler( this.OnEditorMouseUp );
		}

		private void OnEditorMouseDown(object sender, MouseEventArgs e)
		{
			this.OnMouseDown( e );
		}

		private void OnEditorMouseUp(object sender, MouseEventArgs e)
		{
			this.OnMouseUp( e );
		}

		internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = this.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		/// <summary>
		/// An auto-sized single-line editor's height follows its font.
		/// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			if ( this.autoSize && !this.multiline )
				height = this.Font.Height + 10;

			base.SetBoundsCore( x, y, width, height, specified );
		}

		/// <summary>
		/// Sets the height of an auto-sized editor for the new font.
		/// </summary>
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged( e );
			this.SetBoundsCore( this.Left, this.Top, this.Width, this.Height, BoundsSpecified.Height );
		}

		#endregion // Methods
	}
}
