/*
 * An internal contract that maps between commands and numeric ids and exposes the core controller.
 * It also sends focus messages for WPF windows, loads core icons by resource id in large or small
 * size, and localizes key gestures.
 */
using TeltaTroPro;
using System.Windows.Input;
using System.Windows.Media;

namespace TeltaTro.Types
{
    internal interface ITeltaTroInternal
    {
        ICommand GetCommand(int id);

        int GetCommandId(ICommand command);

        ICoreController Controller { get; }

        void SendFocusMessageForWpfWindow(int windowId, bool bActivating);

        ImageSource LoadIconFromCore(int resourceId, bool isLarge);

        KeyGesture LocalizeKeyGesture(string gesture, KeyGesture keyGesture);
    }
}
