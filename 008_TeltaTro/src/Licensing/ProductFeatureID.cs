namespace TeltaTro.Licensing
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/mtl/TeltaTro.CoreEngine.Wrapper.cs
	public enum ProductFeatureID
	{
		/// <summary>
		/// Values are not in order and have gaps, so compare by name, not by range.
		/// </summary>
		MapXtremeWebCPULimit = 37,
		GrandePreview = 40,
		MapXtremeWebSCP = 35,
		MapXtremeWeb = 30,
		MapXtremeDesktopSCP = 25,
		MapXtremeDesktop = 20,
		MapXtremeSDKSCP = 15,
		MapXtremeSDK = 10,
		MapXtremeTrial = 5,
		Any = 1,
		None = 0
	}
#endif
}
