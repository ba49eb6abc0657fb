/*
 * Stand-in for MIRasterUtility.dll, the native preferences library beside the raster engine
 * (064 RasterConfig). Preferences are neither read nor stored: GetRasterPreferences leaves the
 * caller's buffer as it is, and the set, save and locale calls do nothing. Built with gcc into
 * libMIRasterUtility.so (see tests/Raster.Tests).
 */
void GetRasterPreferences(void *preferences) { }
void SetRasterPreferences(void *preferences) { }
void SaveRasterPreferences(void *preferences) { }
void SetResourceLocale(const void *locale) { }
