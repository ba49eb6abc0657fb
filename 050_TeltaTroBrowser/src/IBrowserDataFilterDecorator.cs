/*
 * Defines a filter that wraps and exposes one inner filter.
 */
namespace TeltaTro.Browser
{
	public interface IBrowserDataFilterDecorator : IBrowserDataFilter
	{
		IBrowserDataFilter Filter {get;}
	}
}
