/*
 * Contract for a writer with a single parameterless Write step that returns nothing.
 */
namespace LandXmlLib.Writers
{
	interface IBaseObjectWriter
	{
		void Write();
	}
}
