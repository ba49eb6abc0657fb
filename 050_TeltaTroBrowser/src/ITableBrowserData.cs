/*
 * Browser data backed by a Table, mapping row indexes to Keys and back.
 */
using TeltaTro.Data;



namespace TeltaTro.Browser
{
	public interface ITableBrowserData : IBrowserData
	{
		Table Table {get;}

		Key ToKey(int row);

		int ToRow(Key key);

	}
}
