// Stand-in for the framework's shared licensing and localization types, which can't be had here.
// The licence provider refuses every request.
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Infragistics.Shared
{
	/// <summary>
	/// Licence provider stand-in: it grants no licence, so LicenseManager.Validate throws LicenseException.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return null;
		}
	}

	/// <summary>
	/// A licence granted by <see cref="UltraLicenseProvider"/>.
	/// </summary>
	public abstract class UltraLicense : License
	{
	}

	/// <summary>
	/// Names the product a licensed class belongs to.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class UltraLicenseAttribute : Attribute
	{
		public UltraLicenseAttribute(string productName)
		{
		}
	}

	/// <summary>
	/// A component that holds its licence.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}

	/// <summary>
	/// A description given by its resource key.
	/// </summary>
	public class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute(string key) : base(key)
		{
		}
	}

	/// <summary>
	/// A category given by its resource key.
	/// </summary>
	public class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string key) : base(key)
		{
		}
	}

	/// <summary>
	/// Design-time editor of the About property.
	/// </summary>
	public class AboutDialogEditor : UITypeEditor
	{
	}
}
