namespace TeltaTro.ThematicsWrapper
{
	internal enum eVertOrientation
	{
		/// <summary>
		/// Zero means above, which is also the default.
		/// </summary>
		center = 2,
		below = 1,
		above = 0
	}
}
