using System;

namespace DriveTimeApi.Model {
    /// <summary>
    /// Defines an attribute that defines input for an API enumeration.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ApiInputAttribute : Attribute {
        /// <summary>
        /// The input string for the enumeration value, suitable for use on API input.
        /// </summary>
        public string Input { get; }

        /// <summary>
        /// Creates a new attribute instance.
        /// </summary>
        /// <param name="input">Input for the enum item, usually suitable for API input.</param>
        public ApiInputAttribute(string input) {
            // Stored as given, with no check, so a null or empty input is kept and returned by
            // Input unchanged.
            Input = input;
        }
    }
}
