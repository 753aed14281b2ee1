/*
 * Checks through a design surface that the text editor's designer takes away the top and bottom
 * sizing handles while the editor sets its own height. The handles come back once Multiline is on
 * or AutoSize is off, since the height set then sticks.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Infragistics.Win.UltraWinEditors.Tests
{
	public class DesignerTests
	{
		[Fact]
		public void AutoSizedSingleLineEditorOffersNoVerticalSizing()
		{
			using ( DesignSurface surface = new DesignSurface( typeof( Form ) ) )
			{
				IDesignerHost host = (IDesignerHost)surface.GetService( typeof( IDesignerHost ) );
				UltraTextEditor editor = (UltraTextEditor)host.CreateComponent( typeof( UltraTextEditor ) );
				ControlDesigner designer = (ControlDesigner)host.GetDesigner( editor );
				Assert.IsType<UltraTextEditorDesigner>( designer );

				// With the defaults a height of 200 is not kept: the editor snaps to its font
				// height plus 10, so a 13-pixel font gives 23.
				editor.Height = 200;
				Assert.Equal( editor.Font.Height + 10, editor.Height );
				// Masking with both vertical flags leaves only them, so the side handles and move
				// flags play no part in the check.
				Assert.Equal( SelectionRules.None, designer.SelectionRules & ( SelectionRules.TopSizeable | SelectionRules.BottomSizeable ) );

				editor.Multiline = true;
				editor.Height = 200;
				Assert.Equal( 200, editor.Height );
				Assert.Equal( SelectionRules.TopSizeable | SelectionRules.BottomSizeable, designer.SelectionRules & ( SelectionRules.TopSizeable | SelectionRules.BottomSizeable ) );

				// Multiline is cleared again before AutoSize is turned off, so AutoSize alone
				// decides this last case.
				editor.Multiline = false;
				editor.AutoSize = false;
				editor.Height = 200;
				Assert.Equal( 200, editor.Height );
				Assert.Equal( SelectionRules.TopSizeable | SelectionRules.BottomSizeable, designer.SelectionRules & ( SelectionRules.TopSizeable | SelectionRules.BottomSizeable ) );
			}
		}
	}
}
