/*
 * Checks that the colour picker is refused a licence both when built directly and when created
 * through a designer host. It also checks that the text owner rejects a null control with a fixed
 * message.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Infragistics.Win.UltraWinEditors.Tests
{
	public class LicenceTests
	{
		[Fact]
		public void ColorPickerIsRefusedItsLicence()
		{
			Assert.Throws<LicenseException>( () => new UltraColorPicker() );

			DesignSurface surface = new DesignSurface( typeof( Form ) );
			IDesignerHost host = (IDesignerHost)surface.GetService( typeof( IDesignerHost ) );
			// Creation through the host can wrap the failure, so any exception type is accepted
			// and its innermost exception is checked.
			Exception e = Assert.ThrowsAny<Exception>( () => host.CreateComponent( typeof( UltraColorPicker ) ) );
			Assert.IsType<LicenseException>( e.GetBaseException() );
		}

		[Fact]
		public void OwnerRejectsNullControlWithResourceMessage()
		{
			ArgumentException e = Assert.Throws<ArgumentException>( () => new EditorWithTextOwner( null ) );
			Assert.Equal( "The control of an EditorWithTextOwner cannot be null.", e.Message );
		}
	}
}
