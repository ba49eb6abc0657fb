using System;

namespace TeltaTro.Data
{
	/// <summary>
	/// Represents an access token.  Access tokens are required to 
    /// access Table and Table.FeatureGeometry (Row).
	/// </summary>
	/// <remarks>
	/// Applications are required to create access token for every speficic
	/// access mode.  The application can call Dispose method of this object
	/// to relinquish the token.
	/// </remarks>
	public class TableAccessToken : IDisposable
	{
		/// <summary>
		/// The explicit interface member forwards to the public Dispose so both routes share the
		/// same release logic.
		/// </summary>
		void IDisposable.Dispose()
		{            
			Dispose();
		}

		/// <summary>
		/// Disposes this object.
		/// </summary>
		/// <seealso cref="IDisposable.Dispose"/>
		public void Dispose()
		{
			// The token is cleared before EndAccess runs, so a second Dispose, or one reentered
			// from inside EndAccess, does nothing.
			if (fTable != null && fMode != TableAccessMode.None)
			{
				Table tmpTable = fTable;
				fTable = null;
				fMode = TableAccessMode.None;
				tmpTable.EndAccess();
			}
		}
		
		/// <summary>
		/// The access mode of the access token.
		/// </summary>
		public TableAccessMode Mode
		{
			get { return fMode; }
		}

		/// <summary>
		/// Creates an access token for the given access mode.
		/// </summary>
		/// <param name="table">Table object to access.</param>
		/// <param name="mode">Requested access mode</param>
		/// <remarks>
		/// This constructor throws an exception if it fails to create a token 
		/// for the given access mode.
		/// </remarks>
		public TableAccessToken(Table table, TableAccessMode mode)
		{
			// BeginAccess runs first; if it throws, no fields are set and there is nothing for
			// Dispose to release.
			table.BeginAccess(mode);
			fTable = table;
			fMode = mode;
		}

		/// <summary>
		/// The Table object this token is for.
		/// </summary>
		protected Table fTable;

		/// <summary>
		/// The access mode this token grant.
		/// </summary>
		protected TableAccessMode fMode;
	}
}
