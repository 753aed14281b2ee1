using System;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Owner of an <see cref="UltraColorPicker"/>'s editor.
	/// </summary>
	public class ColorPickerControlOwnerInfo : TextEditorControlOwnerBase
	{
		/// <summary>
		/// Initializes the owner of the control.
		/// </summary>
		public ColorPickerControlOwnerInfo( UltraColorPicker control ) : base( control )
		{
		}
	}
}
