namespace TeltaTro.Persistence
{
	/// <summary>
	/// Values used in the Layout template xml serialization
	/// </summary>
	internal sealed class LayoutTemplateValues
	{
        /// <summary>
        /// Private constructor; the class has no members to create.
        /// </summary>
        private LayoutTemplateValues()
        {
        }
    }
}
