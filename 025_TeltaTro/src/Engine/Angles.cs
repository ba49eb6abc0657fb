using System;

namespace TeltaTro.Engine
{
	/// <summary>
	/// Summary description for Angles.
	/// </summary>
	public class Angles
	{
		/// <summary>
		/// Example: 180 degrees becomes Math.PI, and 90 degrees becomes about 1.5708.
		/// </summary>
		public static double DegreesToRadians(double angle)
		{
			return angle*Math.PI/180;
		}
		public static double RadiansToDegrees(double angle)
		{
			return angle*180/Math.PI;
		}
    }
}
