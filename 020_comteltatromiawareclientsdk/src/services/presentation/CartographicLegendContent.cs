namespace com.teltatro.miaware.clientsdk.services.presentation{
	/// <summary>
	/// A derivation of the Legend object, this class contains the 
	/// Cartgraphic Legend content along with generic MediaLegend attributes.
	/// </summary>
	public class CartographicLegendContent : Legend
	{
		/// <summary>
		/// Cartagraphic Content class
		/// </summary>
		public CartographicLegendContent() {}

		/// <summary>
		/// Content of the CartographicLegendContent.
		/// </summary>
		public virtual LegendKey[] LegendKey
		{
			get { return m_legendKey; }
			set { m_legendKey = value; }
		}

		/// <summary>
		/// Converts a CartographicLegendContent object to a miAware MultiRowContentType object.
		/// </summary>
		/// <returns>A miAware Stub LegendType (such as MultiRowContentType)</returns>
		public override com.teltatro.miaware.clientsdk.stub.LegendType toXLS()
		{
			com.teltatro.miaware.clientsdk.stub.MultiRowContentType xlsLegendType =
				new com.teltatro.miaware.clientsdk.stub.MultiRowContentType();
			// The base fills the shared legend fields first, then the multi-row stub adds its
			// keys.
			this.InitializeLegendType(xlsLegendType);
			// A null or empty LegendKey array leaves Keys unset. Otherwise keys keep their order,
			// and every entry must be non-null, since toXLS is called on it.
			if (this.LegendKey != null && this.LegendKey.Length > 0) 
			{
				com.teltatro.miaware.clientsdk.stub.LegendKeyType[] xlsLegendKeys; 
				
					xlsLegendKeys=
						new com.teltatro.miaware.clientsdk.stub.LegendKeyType[this.LegendKey.Length];
					for(int i=0; i < this.LegendKey.Length; i++)
					{
						xlsLegendKeys[i]=this.LegendKey[i].toXLS();
					}
					xlsLegendType.Keys = xlsLegendKeys;
			}

			return xlsLegendType;			
		}


		private LegendKey[] m_legendKey;

	}
}
