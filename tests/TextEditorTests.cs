/*
 * Tests the text editor's edit box. The box appears when the editor takes focus and enters edit
 * mode, and it copies the editor's settings. Typed text flows back to Text and ValueChanged, and
 * the box goes away when focus leaves unless AlwaysInEditMode keeps it. Tab mapping on the owner
 * is checked last.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Infragistics.Win.UltraWinEditors.Tests
{
	public class TextEditorTests : FormTest
	{
		[Fact]
		public void TypingInTheEditBoxUpdatesTextAndRaisesValueChanged()
		{
			UltraTextEditor editor = new UltraTextEditor();
			editor.PasswordChar = '*';
			this.Show( editor, 10 );
			int changes = 0;
			editor.ValueChanged += delegate { changes++; };

			editor.Focus();
			TextBox box = EditBox( editor );
			Assert.True( editor.ControlEditor.IsInEditMode );
			Assert.Equal( '*', box.PasswordChar );

			// Each SelectedText assignment stands for one keystroke, so three assignments give
			// three ValueChanged events.
			foreach ( char typed in "abc" )
				box.SelectedText = typed.ToString();
			Assert.Equal( "abc", editor.Text );
			Assert.Equal( 3, changes );
			Assert.True( editor.Modified );

			// Text set from code flows the other way, into the open box.
			editor.Text = "from code";
			Assert.Equal( "from code", box.Text );
		}

		[Fact]
		public void EditBoxTakesTheOwnersSettings()
		{
			UltraTextEditor editor = new UltraTextEditor();
			editor.Multiline = true;
			editor.WordWrap = false;
			editor.Scrollbars = ScrollBars.Vertical;
			editor.AcceptsTab = true;
			this.Show( editor, 10 );

			editor.Focus();
			TextBox box = EditBox( editor );
			Assert.True( box.Multiline );
			Assert.False( box.WordWrap );
			Assert.Equal( ScrollBars.Vertical, box.ScrollBars );
			Assert.Equal( '\0', box.PasswordChar );
			char passwordChar;
			// With no password character set, GetPasswordChar returns false, which matches the
			// box's '\0'.
			Assert.False( editor.Owner.GetPasswordChar( null, out passwordChar ) );

			// A key the owner maps is no input of the box, so Tab types a tab here and Shift+Tab moves on.
			MethodInfo isInputKey = typeof( Control ).GetMethod( "IsInputKey", BindingFlags.Instance | BindingFlags.NonPublic );
			Assert.True( (bool)isInputKey.Invoke( box, new object[] { Keys.Tab } ) );
			Assert.False( (bool)isInputKey.Invoke( box, new object[] { Keys.Tab | Keys.Shift } ) );
		}

		[Fact]
		public void EditModeEndsWithFocusUnlessAlwaysInEditMode()
		{
			UltraTextEditor first = this.Show( new UltraTextEditor(), 10 );
			UltraTextEditor always = this.Show( new UltraTextEditor(), 80 );
			always.AlwaysInEditMode = true;
			Assert.True( always.ControlEditor.IsInEditMode );

			first.Focus();
			Assert.True( first.ControlEditor.IsInEditMode );
			Assert.True( always.ControlEditor.IsInEditMode );

			// This text is typed into first's box so the test can show it is kept in Text after
			// the box is removed.
			EditBox( first ).SelectedText = "kept";
			always.Focus();
			Assert.False( first.ControlEditor.IsInEditMode );
			// EditBox returns null only when the editor has no child control, so the box is
			// removed and not just hidden.
			Assert.Null( EditBox( first ) );
			Assert.Equal( "kept", first.Text );
			Assert.True( always.ControlEditor.IsInEditMode );
		}

		[Fact]
		public void IsKeyMappedRules()
		{
			UltraTextEditor editor = this.Show( new UltraTextEditor(), 10 );
			EmbeddableEditorOwnerBase owner = editor.Owner;

			// By default both Tab and Shift+Tab are mapped, while Space and Enter are left
			// unmapped.
			Assert.True( owner.IsKeyMapped( Keys.Tab, null ) );
			Assert.True( owner.IsKeyMapped( Keys.Tab | Keys.Shift, null ) );
			Assert.False( owner.IsKeyMapped( Keys.Space, null ) );
			Assert.False( owner.IsKeyMapped( Keys.Enter, null ) );

			editor.AcceptsTab = true;
			// AcceptsTab alone still leaves Tab mapped. Tab becomes unmapped only once Multiline
			// is also on, and Shift+Tab stays mapped even then.
			Assert.True( owner.IsKeyMapped( Keys.Tab, null ) );

			editor.Multiline = true;
			Assert.False( owner.IsKeyMapped( Keys.Tab, null ) );
			Assert.True( owner.IsKeyMapped( Keys.Tab | Keys.Shift, null ) );
		}
	}
}
