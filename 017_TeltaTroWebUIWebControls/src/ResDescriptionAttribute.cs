using System;
using System.ComponentModel;
namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// A description attribute whose text is read from the localized resources.
	/// </summary>
	[AttributeUsage(AttributeTargets.All,AllowMultiple=false,Inherited=true)]
	internal class ResDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>
		/// The description is resolved once, when the attribute is constructed, from the current
		/// localized resources.
		/// </summary>
		public ResDescriptionAttribute(string resourceName)
		{
			this.DescriptionValue = L10NUtils.Resources.GetString(resourceName);
		}
	}
}
