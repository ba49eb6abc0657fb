using System.Diagnostics.CodeAnalysis;

using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
    /// <summary>
    /// ScaleBar. Sets the Tools=AddScaleBar to trigger ScaleBarTool.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Singleton.")]
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Base classes suppressed")]
    public sealed class ScaleBarToolCommand : EmbeddedMapDependentToolCommandBase
    {
        /// <summary>
		/// Shared Instance
		/// </summary>
        public static readonly ScaleBarToolCommand Instance = new ScaleBarToolCommand();

        /// <summary>
		/// private constructor for singleton pattern
		/// </summary>
		private ScaleBarToolCommand()
        {
            // Like the north arrow, this tool is enabled only for layouts with an embedded map, as
            // the base class checks.
            toolName = "AddScaleBar";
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
