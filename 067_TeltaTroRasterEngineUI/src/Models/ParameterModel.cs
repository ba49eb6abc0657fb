namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>
    /// This class is a property which holds the values for any UI Model. 
    /// This holds a property (UI Model) which can identify the type and also hold the values of said model. 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ParameterModel<T>
    {
        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="value">The value to be held.</param>
        public ParameterModel(object value)
        {
        }

        /// <summary>
        /// This property identifies the type of value held in this object. 
        /// </summary>
        public System.Type ParamType { get; set; }

        /// <summary>
        /// This value is the model value held in this object. 
        /// </summary>
        public T Value { get; set; }
    }
}
