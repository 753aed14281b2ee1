using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Example
{
	/// <summary>
	/// Shows four text editors and what creating a colour picker gives.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Form form = new Form();
			form.Text = "UltraWinEditors example";
			form.ClientSize = new Size( 420, 300 );

			UltraTextEditor plain = new UltraTextEditor();
			plain.Text = "Some text";

			UltraTextEditor password = new UltraTextEditor();
			password.PasswordChar = '*';

			UltraTextEditor multiline = new UltraTextEditor();
			multiline.Multiline = true;
			multiline.WordWrap = true;
			multiline.AcceptsTab = true;
			multiline.AcceptsReturn = true;
			multiline.Scrollbars = ScrollBars.Vertical;
			// Height is set after Multiline. If it were set before, the single-line auto-size rule
			// would have replaced 80 with the font height plus 10.
			multiline.Height = 80;

			UltraTextEditor alwaysInEditMode = new UltraTextEditor();
			alwaysInEditMode.AlwaysInEditMode = true;
			alwaysInEditMode.DisplayStyle = EmbeddableElementDisplayStyle.Flat;

			int top = 10;
			foreach ( UltraTextEditor editor in new UltraTextEditor[] { plain, password, multiline, alwaysInEditMode } )
			{
				editor.SetBounds( 10, top, 200, editor.Height );
				form.Controls.Add( editor );
				top = editor.Bottom + 10;
			}

			Label label = new Label();
			label.SetBounds( 220, 10, 190, 280 );
			try
			{
				// Only a LicenseException is caught, and its message is shown in the label.
				new UltraColorPicker();
				label.Text = "UltraColorPicker created.";
			}
			catch ( LicenseException e )
			{
				label.Text = "UltraColorPicker: " + e.Message;
			}
			form.Controls.Add( label );

			Application.Run( form );
		}
	}
}
