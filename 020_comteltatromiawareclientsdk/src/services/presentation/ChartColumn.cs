namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>
	/// Class containing properties of a ChartLayers Columns array property.
	/// </summary>
	/// <seealso cref="ChartLayer.Columns"/>
	public class ChartColumn
	{
		/// <summary>
		/// The column name that the ChartColumn represents.
		/// </summary>
		public string ColumnName
		{
			get { return m_columnName; }
			set { m_columnName = value; }
		}
		/// <summary>
		/// The fill style of the chart column as a miAware Style object.
		/// </summary>
		public Style FillStyle
		{
			get { return m_fillStyle; }
			set { m_fillStyle = value; }
		}
		private string m_columnName = null;
		private Style m_fillStyle = null;

        /// <summary>
        ///Creates a new instance of ChartColumn.
		/// </summary>
		public ChartColumn()
		{}

		/// <summary>
		/// Creates a new instance of ChartColumn
		/// </summary>
		/// <param name="columnName">The column name to create the ChartColumn from.</param>
		/// <param name="fillStyle">The fill style to create the ChartColumn from.</param>
		public ChartColumn(string columnName, Style fillStyle)
		{
			this.m_columnName = columnName;
			this.m_fillStyle = fillStyle;
		}

		/// <summary>
		/// Converts a ChartColumn to the miAware objects
		/// </summary>
		/// <returns>A miAware Stub ChartColumn</returns>
		public com.teltatro.miaware.clientsdk.stub.ChartColumnType toXLS()
		{
			com.teltatro.miaware.clientsdk.stub.ChartColumnType	miawareChartColumn = 
				new com.teltatro.miaware.clientsdk.stub.ChartColumnType();

			// The column name is copied even when null; only the fill style is checked.
			miawareChartColumn.ColumnName = this.m_columnName;

			// Without a fill style, the stub's FillStyle stays unset.
			if(this.m_fillStyle != null)
			{
				miawareChartColumn.FillStyle = this.m_fillStyle.toXLS();
			}
			return miawareChartColumn;
		}

	}
}
