/*
 * Adds no state; disposal passes straight through to the individual-value theme base.
 */
namespace TeltaTro.ThematicsWrapper
{
	internal partial class mIndValueLabelTheme : mIndValueTheme
	{
		protected override void Dispose(bool bDisposing)
		{
			base.Dispose(bDisposing);
		}
	}	
}
