/*
 * Named integer result codes: zero does nothing, one means import.
 */
namespace Lanbevel.NOAAStormGenerator.Presentation.ViewModels
{
	public static class ResultCodes
	{
		public const int DoNothing = 0;
		public const int Import = 1;
	}
}
