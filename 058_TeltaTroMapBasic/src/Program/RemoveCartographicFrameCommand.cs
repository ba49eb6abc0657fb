/*
 * Statement node holding a window ID expression, which is null until set, and an ordered list of
 * frame ID expressions built through AddFrameID; Gen hands the node to a Target.
 */
using System.Collections;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for RemoveCartographicFrameCommand.
	/// </summary>
	/// 
	public class RemoveCartographicFrameCommand : Statement
	{
		private Expression _windowID = null;	
		private ArrayList _frameIDList;
		public Expression WindowID 
		{ 
			get { return _windowID;}
			set { _windowID = value;}
		}
		public ArrayList FrameIDList  
		{ 
			get { return _frameIDList;}
		}
		public RemoveCartographicFrameCommand()
		{
			// Creating the list here means FrameIDList is never null, and an empty list means no
			// frame IDs were added.
			_frameIDList = new ArrayList();
		}

		public void AddFrameID(Expression frame_id)
		{
			_frameIDList.Add(frame_id);
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}

	} // end class RemoveCartographicFrameCommand
}
