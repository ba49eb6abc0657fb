/*
 * Opens a map window over the given tables as a window task, names the map after the title when
 * one is given, and exposes the task's form as a MapForm, which is null for any other form.
 */
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Windows.Forms;


namespace TeltaTro.MapBasic.Engine
{
	public class MapTask : WindowTask, IMapTask, IWindowTask
    {        
		public MapTask(MbEngine engine, Windows.UITable[] tables, string title) : 
					base(engine, new MapForm(tables, false))
		{
			if (title != null)
			{
				((TeltaTro.Mapping.FeatureViewer)MapForm.MapControl.Map).Name = title;		
			}
		}

        public TeltaTro.Windows.Forms.MapForm MapForm
        {
            get
            {
                return this.Form as TeltaTro.Windows.Forms.MapForm;
            }
        }		
    }
}
