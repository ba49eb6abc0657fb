/*
 * Statement node holding a window ID expression, an interactive flag that starts false, and an
 * ordered list of layer expressions appended through AddLayer; Gen sends the node to a Target.
 */
using System.Collections;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for RemoveMapCommand.
	/// </summary>
	/// 
	public class RemoveMapCommand : Statement
	{
		private Expression _windowID;	
		private ArrayList _layerList;
		private bool _interactive;

		public Expression WindowID 
		{ 
			get { return _windowID;}
			set { _windowID = value;}
		}
		public ArrayList LayerList  
		{ 
			get { return _layerList;}
		}

		public bool Interactive
		{
			get { return _interactive;}
			set { _interactive = value;}
		}

		public RemoveMapCommand()
		{
			// Creating the list here keeps LayerList non-null even when no layer is ever added.
			_layerList = new ArrayList();
		}

		public void AddLayer(Expression layer)
		{
			_layerList.Add(layer);
		}
		public override void Gen(Target target)
		{
			target.Gen(this);
		}

	} // end class RemoveMapCommand
}
