using System.Resources;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The assembly's localized strings, from the embedded strings.restext.
	/// </summary>
	internal class SR
	{
		private static ResourceManager resources = new ResourceManager( "Infragistics.Win.UltraWinEditors.strings", typeof( SR ).Assembly );

		/// <summary>
		/// Returns the string of the name.
		/// </summary>
		public static string GetString(string name)
		{
			return resources.GetString( name );
		}
	}
}
