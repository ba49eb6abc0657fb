// Stand-in for the desktop host program's command library (TeltaTro.Commands): its commands by id and
// the controller that runs script statements in the core. Plain: no command is registered here.
using System.Windows.Input;
using TeltaTroPro;

namespace TeltaTro.Commands
{
    /// <summary>
    /// A command of the host, with its caption and checked state.
    /// </summary>
    public class TeltaTroCommand : RoutedUICommand
    {
        public bool IsChecked { get; set; }

        /// <summary>
        /// The gesture as the user's keyboard names it; here the gesture as given.
        /// </summary>
        public static KeyGesture LocalizeKeyGesture(string gesture, KeyGesture keyGesture)
        {
            return keyGesture;
        }
    }

    /// <summary>
    /// A command that runs a core menu command by its id.
    /// </summary>
    public class MapBasicRunMenuCommand : TeltaTroCommand
    {
        public int CommandId { get; set; }

        public bool EnableCommand { get; set; }
    }

    /// <summary>
    /// The host's commands by id.
    /// </summary>
    public static class CommandIdEnumExtensions
    {
        public static TeltaTroCommand GetCommand(this int id)
        {
            return null;
        }
    }

    /// <summary>
    /// The controller through which the host runs script statements in the core (set at start-up).
    /// </summary>
    public static class MapBasicCommand
    {
        public static ICommandController CommandController { get; set; }
    }
}
