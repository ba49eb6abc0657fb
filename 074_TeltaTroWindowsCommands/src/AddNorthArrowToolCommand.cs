using System.Diagnostics.CodeAnalysis;

using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
    /// <summary>
    /// AddNorthArrow. Sets the Tools=AddNorthArrow to trigger NorthArrowTool.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Singleton.")]
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Base classes suppressed")]
    public sealed class AddNorthArrowToolCommand : EmbeddedMapDependentToolCommandBase
    {
        /// <summary>
		/// Shared Instance
		/// </summary>
        public static readonly AddNorthArrowToolCommand Instance = new AddNorthArrowToolCommand();


        /// <summary>
		/// private constructor for singleton pattern
		/// </summary>
		private AddNorthArrowToolCommand()
        {
            // The tool can be picked only when the active layout holds a map frame; a north arrow
            // relates to an embedded map.
            toolName = "AddNorthArrow";
        }

        /// <summary>
		/// Execute the command
		/// </summary>
		public override void Execute()
		{
			// Get the application
			TeltaTro.Tools.MapTools tool = GetTools();

			// Set the tool to this tool command
			if (tool != null)
			{
				tool.LeftButtonTool = toolName;
			}
		}
    }
}
