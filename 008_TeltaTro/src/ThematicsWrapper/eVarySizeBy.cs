namespace TeltaTro.ThematicsWrapper
{
	internal enum eVarySizeBy
	{
		/// <summary>
		/// Zero is sqrt, so an unset value means square-root scaling.
		/// </summary>
		log = 2,
		constant = 1,
		sqrt = 0
	}
}
