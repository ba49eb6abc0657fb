namespace com.teltatro.miaware.clientsdk.services.presentation{
	/// <summary>
	/// Describes the maximum size of the rendered chart.
	/// </summary>
	public class ChartSize
	{
        /// <summary>
        /// The max size of the rendered chart.
        /// </summary>
		public virtual string MaxSize
		{
			get {
				return m_maxSize;
					}
			set {
					m_maxSize = value;
				}
		}
		private string m_maxSize = null;

        /// <summary>
        /// The graduation properties used to size the rendered chart.
        /// </summary>
        public virtual GraduationProperties GraduationProperties
        {
            get
            {
                return m_graduationProperties;
            }
            set
            {
                m_graduationProperties = value;
            }
        }

        private GraduationProperties m_graduationProperties;
		
		/// <summary>
        ///	Creates a new instance of ChartSize.
		/// </summary>
		public ChartSize()
		{
		}
		
		/// <summary>
		///		Converts the ChartSize object to a miAware like object.
		/// </summary>
		/// <returns>A miAware Stub ChartSizeType</returns>
        public com.teltatro.miaware.clientsdk.stub.ChartSizeType toXLS()
		{
			com.teltatro.miaware.clientsdk.stub.ChartSizeType chartSize = 
				new com.teltatro.miaware.clientsdk.stub.ChartSizeType();
            
            // MaxSize is copied as it is, null included, and stays a string on the stub.
            chartSize.MaxSize = m_maxSize;

            // Graduation properties are converted only when set. Both sizing settings can be sent
            // together in one stub.
            if (m_graduationProperties != null)
            {
                chartSize.GraduationProperties = m_graduationProperties.toXLS();
            }
			return chartSize;
		}
	}
}
