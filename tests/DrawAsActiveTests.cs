/*
 * Tests the owner's DrawAsActive answer. An editor sited by a designer host reports True, and a
 * shown Standard editor reports Default. A Flat one reports False until it has focus in edit mode
 * or the mouse moves over it. It ends by checking that the parent form found for an editor inside
 * an MDI child is the MDI parent rather than the child form.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Infragistics.Win.UltraWinEditors.Tests
{
	public class DrawAsActiveTests : FormTest
	{
		[Fact]
		public void DrawAsActiveRules()
		{
			using ( DesignSurface surface = new DesignSurface( typeof( Form ) ) )
			{
				IDesignerHost host = (IDesignerHost)surface.GetService( typeof( IDesignerHost ) );
				UltraTextEditor designed = (UltraTextEditor)host.CreateComponent( typeof( UltraTextEditor ) );
				// The editor is only sited by the host, never shown, yet it already reports True.
				Assert.Equal( DefaultableBoolean.True, designed.Owner.DrawAsActive( null ) );
			}

			// No form is active under Xvfb without a window manager.
			UltraTextEditor editor = this.Show( new UltraTextEditor(), 10 );
			Assert.Equal( DefaultableBoolean.Default, editor.Owner.DrawAsActive( null ) );
			editor.DisplayStyle = EmbeddableElementDisplayStyle.Flat;
			Assert.Equal( DefaultableBoolean.False, editor.Owner.DrawAsActive( null ) );

			UltraTextEditor hovered = this.Show( new UltraTextEditor(), 80 );
			hovered.DisplayStyle = EmbeddableElementDisplayStyle.Flat;
			hovered.AlwaysInEditMode = true;
			editor.AlwaysInEditMode = true;
			// Both editors are AlwaysInEditMode, so focus alone separates them: the focused one
			// reports True and the other stays False.
			editor.Focus();
			Assert.Equal( DefaultableBoolean.True, editor.Owner.DrawAsActive( null ) );
			Assert.Equal( DefaultableBoolean.False, hovered.Owner.DrawAsActive( null ) );
			// The point (20, 10) falls inside hovered, so the move counts as hovering, and the
			// Flat editor turns True without focus.
			Mouse( hovered, "OnMouseMove", 20, 10 );
			Assert.Equal( DefaultableBoolean.True, hovered.Owner.DrawAsActive( null ) );

			using ( Form parent = new Form() )
			{
				parent.IsMdiContainer = true;
				Form child = new Form();
				child.MdiParent = parent;
				UltraTextEditor mdiEditor = new UltraTextEditor();
				child.Controls.Add( mdiEditor );
				// The lookup passes over the child form that holds the control and returns the MDI
				// parent.
				Assert.Same( parent, TextEditorControlBase.GetParentForm( mdiEditor ) );
			}
		}
	}
}
