using System;

namespace TeltaTro.Data
{
	/// <summary>Handles <see cref="Catalog.TableOpenedEvent"/>.</summary>
	public delegate void TableOpenedEventHandler(object sender, TableOpenedEventArgs e);

	/// <summary>Handles <see cref="Catalog.TableCreatedEvent"/>.</summary>
	public delegate void TableCreatedEventHandler(object sender, TableCreatedEventArgs e);

	/// <summary>Handles the TableIsClosingEvent of a table or the catalog.</summary>
	public delegate void TableIsClosingEventHandler(object sender, TableIsClosingEventArgs e);

	/// <summary>Handles <see cref="Catalog.TableFileAccessErrorEvent"/>; returns the file name to try instead.</summary>
	public delegate string TableFileAccessErrorEventHandler(object sender, TableFileAccessErrorEventArgs e);

	/// <summary>Handles <see cref="Catalog.TileServerErrorEvent"/>.</summary>
	public delegate void TileServerErrorEventHandler(object sender, TileServerErrorEventArgs e);

	/// <summary>Handles <see cref="Table.RowInsertedEvent"/>.</summary>
	public delegate void RowInsertedEventHandler(object sender, RowInsertedTableEventArgs e);

	/// <summary>Handles <see cref="Table.RowUpdatedEvent"/>.</summary>
	public delegate void RowUpdatedEventHandler(object sender, RowUpdatedTableEventArgs e);

	/// <summary>Handles <see cref="Table.RowDeletedEvent"/>.</summary>
	public delegate void RowDeletedEventHandler(object sender, RowDeletedTableEventArgs e);

	/// <summary>Handles <see cref="Table.TableCloseRequestEvent"/>.</summary>
	public delegate void TableCloseRequestEventHandler(object sender, TableCloseRequestEventArgs e);

	/// <summary>Handles <see cref="Table.TableClosedEvent"/>.</summary>
	public delegate void TableClosedEventHandler(object sender, TableClosedEventArgs e);

	/// <summary>Handles <see cref="Table.TablePackedEvent"/>.</summary>
	public delegate void TablePackedEventHandler(object sender, TablePackedEventArgs e);
}

namespace TeltaTro.Engine
{
	/// <summary>Handles <see cref="Selection.SelectionChangedEvent"/>.</summary>
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
