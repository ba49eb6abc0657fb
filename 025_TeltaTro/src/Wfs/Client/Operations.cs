namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Operations
	/// </summary>
	public class Operations
	{
        #region Private Members

		/// <summary>
		/// These record which transaction kinds the service allows. Note that the constructor's
		/// order is insert, delete, update, query, lock.
		/// </summary>
		private bool _insert;
		private bool _update;
		private bool _delete;
		private bool _query;
		private bool _lock;
		#endregion

		/// <summary>
		/// Operations
		/// </summary>
		/// <param name="insert"></param>
		/// <param name="delete"></param>
		/// <param name="update"></param>
		/// <param name="query"></param>
		/// <param name="Lock"></param>
		public Operations(bool insert, bool delete, bool update, bool query, bool Lock)
		{
			_insert=insert;
			_update=update;
			_delete=delete;
			_query=query;
			_lock=Lock;
		}

		/// <summary>
		/// Insert
		/// </summary>
		public bool Insert	{get{ return _insert;} }
        
		/// <summary>
		/// Delete
		/// </summary>
		public bool Delete	{get{ return _delete;} }
        
		/// <summary>
		/// Update
		/// </summary>
		public bool Update	{ get{ return _update;} }
        
		/// <summary>
		/// Query
		/// </summary>
		public bool Query	{ get{ return _query;} }

		/// <summary>
		/// Lock
		/// </summary>
		public bool Lock	{ get{ return _lock;} }

	}
}
