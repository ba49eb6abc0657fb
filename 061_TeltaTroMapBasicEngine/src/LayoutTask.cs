/*
 * Opens a layout window through the shared window task, then zooms its layout document out to show
 * its entire extent.
 */
using TeltaTro.Layout.Windows.Application;
using TeltaTro.Mapping;
using TeltaTro.Tools;
using TeltaTro.Windows;

namespace TeltaTro.MapBasic.Engine
{
    class LayoutTask : WindowTask, ILayoutTask
    {
        public LayoutTask(MbEngine  engine) : base(engine, new LayoutForm())
        {
            
        }

        override public void Execute() 
        {
            base.Execute();
			((LayoutForm) this.Form).LayoutControl.LayoutDoc.ViewEntire();
        }
    }
}
