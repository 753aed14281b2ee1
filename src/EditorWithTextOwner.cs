using System;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;



namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
	/// Owner of an <see cref="UltraTextEditor"/>'s editor; every override reads its answer live from
	/// the control, so property changes take effect without notifying the owner.
	/// </summary>
	public class EditorWithTextOwner : TextEditorControlOwnerBase
	{
		/// <summary>
		/// The control whose editor this owner serves.
		/// </summary>
		private UltraTextEditor		control = null;

		private Infragistics.Win.EditorWithText editor = null;

		public EditorWithTextOwner( UltraTextEditor control ) : base(control)
		{
			// A null control is rejected with ArgumentException, not ArgumentNullException.
			if ( control == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_3") );

			this.control = control;
			this.editor = control.ControlEditor;
		}		



		/// <summary>
		/// Returns true when the control's PasswordChar holds a masking character.
		/// </summary>
		public override bool GetPasswordChar(object ownerContext, out char passwordChar)
		{		
			passwordChar = this.control.PasswordChar;
			return passwordChar != '\0';
		}

		public override bool WrapText(object ownerContext)
		{
			return this.control.WordWrap;
		}

		public override bool IsMultiLine(object ownerContext)
		{
			return this.control.Multiline;
		}


		public override Infragistics.Win.DefaultableBoolean DrawAsActive(object ownerContext)
		{		
			if ( this.DesignMode  )
				return DefaultableBoolean.True;

			// With a non-standard display style in edit mode, focus or hover decides the result;
			// when no UI element exists yet, the form-activity check below still runs.
			if ( this.control.AlwaysInEditMode && this.control.DisplayStyle != EmbeddableElementDisplayStyle.Standard )
			{
				if ( this.control.ContainsFocus )
					return DefaultableBoolean.True;

				UltraTextEditorUIElement uiElem = this.control.UIElement;

				if ( null != uiElem )
				{
					if ( uiElem.IsMouseOverElement )
						return DefaultableBoolean.True;
					else
						return DefaultableBoolean.False;
				}
			}

			// We need to call the static method because we the resulting Form
			// needs to also have a logical pair.  FindForm doesn't work because 
			// that preserves the HWND architecture (e.g. if the control's form
			// was hosted in an MDI Form, FindForm would return the MdiChild and
			// not the actual MDI Form).
			System.Windows.Forms.Form parentForm = TextEditorControlBase.GetParentForm(this.control);

			// An inactive parent form forces inactive drawing for non-standard styles; otherwise
			// the editor's own default rule applies.
			if (control.DisplayStyle != EmbeddableElementDisplayStyle.Standard &&
				false == TextEditorControlBase.IsActiveForm(parentForm))
				return DefaultableBoolean.False;

			return DefaultableBoolean.Default;
		}

		public override ScrollBars GetTextBoxScrollBars(object ownerContext)
		{			
			return this.control.Scrollbars;
		}

		public override bool IsKeyMapped(Keys keyData, Infragistics.Win.EmbeddableUIElementBase element)
		{
			// Don't map the tab key if we are supporting tabs
			if ( keyData == Keys.Tab && this.control.AcceptsTab && this.control.Multiline )
				return false;

			
			if ( keyData == Keys.Tab || keyData == ( Keys.Tab | Keys.Shift ) )
				return true;

			// Don't map the enter key if we are multiline and support Return.
			if ( keyData == Keys.Enter && this.control.Multiline && this.control.AcceptsReturn )
				return false;

			// Space is never mapped here, so it always reaches the text as typed input.
			if (keyData == Keys.Space)
				return false;

			return this.control.InternalIsInputKey( keyData );
		}
	}

}
