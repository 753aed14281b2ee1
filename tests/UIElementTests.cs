/*
 * Tests the editor's UI element tree. The embedded editor element fills the area inside the
 * borders and is reused after relayout, and a mouse-down in the edit box reaches MouseDown once.
 * Text is painted in ForeColor, BypassMouseHandling stops a click from entering edit mode, and
 * hover follows the editor element.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Infragistics.Win.UltraWinEditors.Tests
{
	public class UIElementTests : FormTest
	{
		[Fact]
		public void LayoutReusesTheEditorElementAndHooksItOnce()
		{
			UltraTextEditor editor = this.Show( new UltraTextEditor(), 10 );
			UIElement element = editor.UIElement.GetDescendant( typeof( EditorWithTextUIElement ) );
			Assert.Equal( editor.UIElement.RectInsideBorders, element.Rect );

			// Dirtying the children and then resizing forces a new layout, after which the same
			// element instance must return with the new rect.
			editor.UIElement.DirtyChildElements();
			editor.Width = 120;
			Assert.Same( element, editor.UIElement.GetDescendant( typeof( EditorWithTextUIElement ) ) );
			Assert.Equal( editor.UIElement.RectInsideBorders, element.Rect );

			int mouseDowns = 0;
			editor.MouseDown += delegate { mouseDowns++; };
			editor.Focus();
			Mouse( EditBox( editor ), "OnMouseDown", 3, 3 );
			// A count of 2 here would mean the handler had been hooked again during the relayout
			// above.
			Assert.Equal( 1, mouseDowns );
		}

		[Fact]
		public void DrawsTheTextInTheControlsForeColor()
		{
			this.Show( new UltraTextEditor(), 10 );
			UltraTextEditor editor = this.Show( new UltraTextEditor(), 80 );
			editor.Text = "MMMM";
			editor.ForeColor = Color.Red;
			int redPixels = 0;

			using ( Bitmap bitmap = new Bitmap( editor.Width, editor.Height ) )
			{
				editor.DrawToBitmap( bitmap, new Rectangle( Point.Empty, editor.Size ) );
				for ( int x = 0; x < bitmap.Width; x++ )
					for ( int y = 0; y < bitmap.Height; y++ )
					{
						Color pixel = bitmap.GetPixel( x, y );
						// A pixel counts as red when R is above 200 and both G and B are under
						// 100, so (230, 40, 40) counts but (200, 0, 0) does not.
						if ( pixel.R > 200 && pixel.G < 100 && pixel.B < 100 )
							redPixels++;
					}
			}

			// More than 10 red pixels shows the text itself was drawn in ForeColor, not just a
			// stray pixel.
			Assert.True( redPixels > 10 );
		}

		[Fact]
		public void BypassMouseHandlingStopsTheClick()
		{
			this.Show( new UltraTextEditor(), 10 );
			UltraTextEditor editor = this.Show( new UltraTextEditor(), 80 );

			editor.BypassMouseHandling = true;
			// With the bypass on, neither the down nor the up starts edit mode.
			Mouse( editor, "OnMouseDown", 20, 10 );
			Mouse( editor, "OnMouseUp", 20, 10 );
			Assert.False( editor.ControlEditor.IsInEditMode );

			editor.BypassMouseHandling = false;
			// Once the bypass is cleared, a mouse-down alone enters edit mode, with no mouse-up
			// needed.
			Mouse( editor, "OnMouseDown", 20, 10 );
			Assert.True( editor.ControlEditor.IsInEditMode );
		}

		[Fact]
		public void HoverFollowsTheEditorElement()
		{
			UltraTextEditor editor = this.Show( new UltraTextEditor(), 10 );
			Assert.False( editor.UIElement.IsMouseOverElement );

			Mouse( editor, "OnMouseMove", 20, 10 );
			Assert.True( editor.UIElement.IsMouseOverElement );

			// The point (1, 1) is still on the control but outside the editor element, so the
			// hover flag clears.
			Mouse( editor, "OnMouseMove", 1, 1 );
			Assert.False( editor.UIElement.IsMouseOverElement );
		}
	}
}
