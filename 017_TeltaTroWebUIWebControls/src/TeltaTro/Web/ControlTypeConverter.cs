using System;
using System.ComponentModel;
using System.Collections;
namespace TeltaTro.Web
{
	/// <summary>
	/// Converter class for getting the build-time list of controls for Map, LayerControl, PostbackButton properties.
	/// </summary>
		[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public abstract class ControlTypeConverter : StringConverter
	{
		/// <summary>
		/// Returns whether this object supports a standard set of values that can be picked from a list
		/// </summary>
		/// <param name="context"></param>
		/// <returns>bool</returns>
		/// <seealso cref="System.Web.UI.Control"/>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Returns the standard set of objects in a collection
		/// </summary>
		/// <param name="context"></param>
		/// <returns>StandardValuesCollection</returns>
		/// <seealso cref="System.Web.UI.Control"/>
		/// <seealso cref="System.Web.UI.Control.UniqueID"/>
		/// <seealso cref="System.ComponentModel.ISite.Components"/>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// Without a designer context no list is offered, so the property grid falls back to
			// free text entry.
			if (context != null)
			{
				ArrayList list= new ArrayList();
				// Only components sited in the design container are candidates, and only those of
				// the subclass's ControlType are kept.
				foreach (IComponent component in context.Container.Components)
				{
					if (ControlType.IsInstanceOfType(component))
					{
						// A component that matches ControlType but is not a Web control is
						// skipped, as is any control without a UniqueID.
						System.Web.UI.Control control = component as System.Web.UI.Control;
						if (control != null)
							if(control.UniqueID!=null && control.UniqueID.Length>0)
							list.Add(control.UniqueID);
					}
				}

				// The IDs are sorted so the drop-down lists them alphabetically.
				list.Sort();
				return new StandardValuesCollection(list.ToArray());
			}

			return null;
		}

		/// <summary>
		/// Gets the built-time control type as a System.Type
		/// </summary>
		/// <seealso cref="TeltaTro.Web.UI.WebControls.LayerControl"/>
		/// <seealso cref="TeltaTro.Web.UI.WebControls.MapControl" />
		/// <seealso cref="TeltaTro.Web.UI.WebControls.PostbackButton"/>
		/// <seealso cref="TeltaTro.Web.UI.WebControls.ToolControl"/>
		public abstract Type ControlType {get;}

	}
}
