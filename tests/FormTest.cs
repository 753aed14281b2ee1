using System;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinEditors.Tests
{
	// A form for the tests' controls, with the ways they reach them.
	public abstract class FormTest : IDisposable
	{
		protected readonly Form form = new Form();

		public void Dispose()
		{
			this.form.Dispose();
		}

		// Puts the editor on the form and shows it.
		protected UltraTextEditor Show(UltraTextEditor editor, int top)
		{
			editor.SetBounds( 10, top, 150, 60 );
			this.form.Controls.Add( editor );
			this.form.Show();
			Application.DoEvents();
			return editor;
		}

		// Raises a mouse event as Windows Forms does, through the control's protected On method.
		protected static void Mouse(Control control, string method, int x, int y)
		{
			MethodInfo on = control.GetType().GetMethod( method, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof( MouseEventArgs ) }, null );
			on.Invoke( control, new object[] { new MouseEventArgs( MouseButtons.Left, 1, x, y, 0 ) } );
		}

		protected static TextBox EditBox(Control editor)
		{
			return editor.Controls.Count == 0 ? null : (TextBox)editor.Controls[0];
		}
	}
}
