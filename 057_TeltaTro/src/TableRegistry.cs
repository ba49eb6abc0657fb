/*
 * Holds three process-wide static hashtables with untyped keys and values; each starts null.
 */
using System.Collections;

internal class TableRegistry
{
	internal static Hashtable Items;
	internal static Hashtable Labels;
	internal static Hashtable Indexes;
}
