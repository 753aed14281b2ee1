using System;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Owner of a text editor control's editor.
	/// </summary>
	public abstract class TextEditorControlOwnerBase : EmbeddableEditorOwnerBase
	{
		private TextEditorControlBase control;

		/// <summary>
		/// Initializes the owner of the control, which may be null.
		/// </summary>
		protected TextEditorControlOwnerBase(TextEditorControlBase control)
		{
			this.control = control;
		}

		/// <summary>
		/// Whether the control is sited in design mode.
		/// </summary>
		public override bool DesignMode
		{
			get { return this.control.Site != null && this.control.Site.DesignMode; }
		}

		/// <summary>
		/// The control's text.
		/// </summary>
		public override object GetValue(object ownerContext)
		{
			return this.control.Text;
		}
	}
}
