namespace TeltaTro.ThematicsWrapper
{
	internal enum eHorzOrientation
	{
		/// <summary>
		/// Zero means left, which is also the default.
		/// </summary>
		center = 2,
		right = 1,
		left = 0
	}
}
