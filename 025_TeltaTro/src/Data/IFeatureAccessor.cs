namespace TeltaTro.Data
{
	/// <summary> 
	/// <para>This interface is deprecated.  <b>Use of this interface is not supported.</b></para>
	/// A factory pattern interface returning an IFeatureCollection. 
	/// </summary>
	public interface IFeatureAccessor
	{
		/// <summary> 
		/// Columns property.
		/// </summary>
		IColumns Columns { get; }
		/// <summary> 
		/// Gets a Feature by its IKey
		/// </summary>
		IFeature FetchByKey(IKey key);
		/// <summary> 
		/// Close ends access to data.
		/// </summary>
		void Close();
	}
}
