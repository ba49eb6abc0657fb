using System;

namespace TeltaTro.MapBasic.Program
{
    public class AlterObjectNodeSetCommand : AlterObjectNodeAddCommand
    {
		/// <summary>
		/// Initializes a new instance of the AlterObjectNodeSetCommand class 
		/// which represents the MapBasic command
		///		Alter Object obj Node set Polygon polygonNumber Node nodeNumber To x, y
		/// </summary>
		/// <param name="polygonNumber">Number of the polygon in a multisegment</param>
		/// <param name="nodeNumber">Number of the node you want to move</param>
		/// <param name="x">New longitude of the node</param>
		/// <param name="y">New latitude of the node</param>
		public AlterObjectNodeSetCommand(Expression obj, Expression polygonNumber, Expression nodeNumber, Expression x, Expression y) 
			: base(obj, polygonNumber, nodeNumber, x, y)
		{
		}
		
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
        {
            // Overriding Gen picks the target's overload for this class rather than the add
            // command's, even though the operands passed to the base are identical.
            target.Gen(this);
        }
    }
}
