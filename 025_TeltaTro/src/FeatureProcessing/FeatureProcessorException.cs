namespace TeltaTro.FeatureProcessing

{
	using System; 
 	using System.Runtime.Serialization; 

	/// <summary>
	/// FeatureProcessorExceptions are thrown when a feature processing operation fails.
	/// </summary>
	[Serializable]
	public class FeatureProcessorException : ApplicationException 
	{
		/// <summary>
		/// Constructs a new FeatureProcessorException.
		/// </summary>
		public FeatureProcessorException() : base()
		{}

		/// <summary>
		/// Constructs a new FeatureProcessorException.
		/// </summary> 
		public FeatureProcessorException(string message) : base(message)
		{}
 
		/// <summary>
		/// Constructs a new FeatureProcessorException.
		/// </summary> 
		public FeatureProcessorException(string message, Exception inner) : base(message, inner)
		{}

		/// <summary>
		/// Constructs a new FeatureProcessorException form a SerializationInfo object and a StreamingContext object. 
		/// </summary> 
		protected FeatureProcessorException(SerializationInfo info, StreamingContext context) 
			:base(info, context) 
		{}
	}
}
