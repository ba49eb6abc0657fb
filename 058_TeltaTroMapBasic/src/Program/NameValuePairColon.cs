using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;


namespace TeltaTro.MapBasic.Program
{
/// <summary>
/// A name/value pair whose parts are separated by a colon.
/// </summary>
public class NameValuePairColon : NameValuePair
{
	/// <summary>
	/// Adds no behaviour; only the type marks the pair as colon-separated.
	/// </summary>
	public					NameValuePairColon(Expression pairName, Expression pairValue) :
							base(pairName, pairValue)
	{
	}
}
}
