/*
 * Keeps the designer from offering top and bottom resize handles on an auto-sized, single-line
 * UltraTextEditor, while other selection rules stay as the base designer gives them.
 */
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms.Design;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Class UltraTextEditorDesigner.
	/// </summary>
	public class UltraTextEditorDesigner : Infragistics.Win.UltraControlDesigner
	{
	
		#region ControlDesigner overrides


		public override SelectionRules SelectionRules
		{
			get
			{
				UltraTextEditor uitbox = this.Control as UltraTextEditor;

				if ( uitbox != null && uitbox.AutoSize && uitbox.Multiline == false )
				{
					// Only the two vertical sizing flags are cleared; a multiline or
					// non-auto-sized editor, or a non-UltraTextEditor control, gets the base rules
					// unchanged.
					return base.SelectionRules & ~SelectionRules.TopSizeable & ~SelectionRules.BottomSizeable;
				}
				else
					return base.SelectionRules;
			}
		}

		#endregion // ControlDesigner overrides

	}
}
