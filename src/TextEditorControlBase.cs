using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Base of the controls that edit their text in an embeddable editor.
	/// </summary>
	public abstract class TextEditorControlBase : Control, IUltraControl
	{
		private EditorWithText controlEditor = null;
		private EmbeddableEditorOwnerBase owner = null;
		private bool modified = false;
		private bool nullable = true;
		private bool alwaysInEditMode = false;

		/// <summary>
		/// Occurs when the edit text changes.
		/// </summary>
		public event EventHandler ValueChanged;

		#region Static Methods

		/// <summary>
		/// Returns the control's form, or that form's MdiParent when it is an MDI child.
		/// </summary>
		public static Form GetParentForm(Control control)
		{
			Form form = control.FindForm();

			if ( form != null && form.IsMdiChild )
				return form.MdiParent;

			return form;
		}

		/// <summary>
		/// Returns true when the form is the active form.
		/// </summary>
		public static bool IsActiveForm(Form form)
		{
			return form != null && form == Form.ActiveForm;
		}

		#endregion // Static Methods

		#region Properties

		/// <summary>
		/// The editor that draws and edits the control's text.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EditorWithText ControlEditor
		{
			get
			{
				if ( this.controlEditor == null )
				{
					this.controlEditor = this.CreateEditorWithText();
					this.controlEditor.ValueChanged += new EventHandler( this.OnValueChanged );
					this.controlEditor.AfterEnterEditMode += new EventHandler( this.OnAfterEnterEditMode );
				}

				return this.controlEditor;
			}
		}

		/// <summary>
		/// The owner that the editor asks about the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EmbeddableEditorOwnerBase Owner
		{
			get
			{
				if ( this.owner == null )
					this.owner = this.CreateOwner();

				return this.owner;
			}
		}

		/// <summary>
		/// The control's root UI element.
		/// </summary>
		protected abstract ControlUIElementBase ControlUIElement { get; }

		/// <summary>
		/// Text associated with the control; setting it in edit mode sets the edit text too.
		/// </summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;

				if ( this.ControlEditor.IsInEditMode )
					this.ControlEditor.CurrentEditText = value;

				this.Invalidate();
			}
		}

		/// <summary>
		/// Whether the text was changed by editing.
		/// </summary>
		[Browsable(false)]
		public bool Modified
		{
			get { return this.modified; }
			set { this.modified = value; }
		}

		/// <summary>
		/// Whether the control's value may be null.
		/// </summary>
		public bool Nullable
		{
			get { return this.nullable; }
			set { this.nullable = value; }
		}

		/// <summary>
		/// Keeps the control in edit mode from its first layout on.
		/// </summary>
		public bool AlwaysInEditMode
		{
			get { return this.alwaysInEditMode; }
			set
			{
				this.alwaysInEditMode = value;
				this.PerformLayout();
			}
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Called to obtain a new EditorWithText for the control.
		/// </summary>
		protected virtual EditorWithText CreateEditorWithText()
		{
			return new EditorWithText();
		}

		/// <summary>
		/// Called to obtain a new EditorWithText for the specified owner.
		/// </summary>
		protected virtual EditorWithText CreateEditorWithText(EmbeddableEditorOwnerBase owner)
		{
			return new EditorWithText( owner );
		}

		/// <summary>
		/// Called to obtain the control's owner.
		/// </summary>
		protected abstract EmbeddableEditorOwnerBase CreateOwner();

		/// <summary>
		/// Sets the stored text only.
		/// </summary>
		protected void SetText(string text)
		{
			base.Text = text;
		}

		/// <summary>
		/// Raises the ValueChanged event.
		/// </summary>
		protected void FireValueChanged(EventArgs e)
		{
			if ( this.ValueChanged != null )
				this.ValueChanged( this, e );
		}

		/// <summary>
		/// Called when the value of the editor has been changed.
		/// </summary>
		protected virtual void OnValueChanged(object sender, EventArgs args)
		{
			this.SetText( this.ControlEditor.CurrentEditText );
			this.Modified = true;
			this.FireValueChanged( args );
		}

		/// <summary>
		/// Called when the editor has entered edit mode.
		/// </summary>
		protected virtual void OnAfterEnterEditMode(object sender, EventArgs args)
		{
		}

		/// <summary>
		/// Enters edit mode when the focus enters the control; a click that brings the focus
		/// leaves it to the editor element, which BypassMouseHandling can stop.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter( e );

			if ( Control.MouseButtons == MouseButtons.None )
				this.EnterEditMode();
		}

		/// <summary>
		/// Leaves edit mode, unless AlwaysInEditMode.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave( e );

			if ( !this.alwaysInEditMode && this.ControlEditor.IsInEditMode )
				this.ControlEditor.ExitEditMode();
		}

		/// <summary>
		/// Enters edit mode when AlwaysInEditMode.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout( e );

			if ( this.alwaysInEditMode )
				this.EnterEditMode();
		}

		private void EnterEditMode()
		{
			if ( this.ControlEditor.IsInEditMode )
				return;

			EmbeddableUIElementBase element = this.ControlUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

			if ( element != null )
				this.ControlEditor.EnterEditMode( element );
		}

		#endregion // Methods
	}
}
