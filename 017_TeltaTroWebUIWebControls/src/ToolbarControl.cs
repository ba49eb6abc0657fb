using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// The ToolbarControl acts much like a radio button, and is the container for all the other map tool
	/// controls. Each tool in a given ToolbarControl behaves like a radio button - only one tool can be
	/// active at a time.
	/// <br/><br/>
	/// Use ToolbarControl when you want the user to be able to switch between tools. Tools are included 
	/// as child controls. More than one ToolbarControl may be added to a View.
	/// </summary>
	[Designer("TeltaTro.Design.Web.ToolbarControlDesigner, TeltaTro.Design, Version=9.3.0.93, Culture=neutral,\tPublicKeyToken=93e298a0f6b95eb1")]
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.", false), ToolboxItem(false), ToolboxData("<{0}:ToolbarControl runat=server></{0}:ToolbarControl>")]
	public class ToolbarControl : Panel, INamingContainer
	{

		[
		Browsable(true),
		Category("Mapping"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		PersistenceMode(PersistenceMode.Attribute),
		TypeConverter(typeof(MapTypeConverter))
		]
		public string MapID
		{
			get
			{
				// Stored in ViewState so the id survives postbacks; null until set.
				return (string)ViewState["MapID"];
			}

			set
			{
				ViewState["MapID"] = value;
			}
		}

		[Browsable (false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public MapControl Map 
		{
			get 
			{
				// The map is found by id on each access rather than cached.
				if ( MapID != null )
					return MapControl.FindMapControl ( this, MapID );
				else
					return null;
			}
		}

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			// A missing or wrong MapID fails the page load with an ArgumentException naming the
			// id, or "null" when none was set.
			if (this.Map == null)
			{
				throw new System.ArgumentException ( string.Format(Resources.GetString("InvalidMapID"), MapID == null ? "null" : MapID ), "MapID");
			}
		}

	}	
}
