/*
 * Exposes a value, which getAllType returns as a plain object.
 */
using Microsoft.Win32;

namespace TeltaTro.MapBasic
{
	public interface IMbValue
	{
		object getAllType();
	}
}
