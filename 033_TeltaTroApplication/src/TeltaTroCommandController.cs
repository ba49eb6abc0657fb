using System.Windows.Input;
using System.Windows.Media;


namespace TeltaTro.Application
{
    /// <summary>
    /// Gives managed code access to core commands, icons, focus messages and key gestures through
    /// one internal type.
    /// </summary>
    internal class TeltaTroCommandController: TeltaTro.Types.ITeltaTroInternal
    {
        public ICommand GetCommand(int id)
        {
            return TeltaTro.Commands.CommandIdEnumExtensions.GetCommand(id);
        }

         public TeltaTroPro.ICoreController Controller
         {
             get
             {
                 // May return null. IsApplicationRegistered checks for that, but this getter does
                 // not.
                 return MICore.Instance.CoreController;
             }
         }

         /// <summary>
         /// Send a focus message to the TeltaTro Core App
         /// to distinguish between the WPF and MFC windows
         /// </summary>
         /// <param name="windowId">WindowId that we sent the focus change to</param>
         /// <param name="bActivating">True -- window is receiving the focus, false - losing the focus</param>
         public void SendFocusMessageForWpfWindow(int windowId, bool bActivating)
         {
             // Does nothing if MICore.Instance is null, so the focus change is lost.
             if (MICore.Instance != null)
             {
                 MICore.Instance.SendFocusMessageForWpfWindow(windowId, bActivating);
             }
         }

         public bool IsApplicationRegistered(string mbXfilePath)
         {
             // Returns false instead of failing while no core controller exists.
             return MICore.Instance.CoreController != null && MICore.Instance.CoreController.IsApplicationRegistered(mbXfilePath);
         }

         public int GetCommandId(ICommand command)
         {
             // -1 means the command has no core id. That includes null and any command that is not
             // a MapBasicRunMenuCommand.
             var id = -1;
             if (command is TeltaTro.Commands.MapBasicRunMenuCommand)
             {
                 id = (command as TeltaTro.Commands.MapBasicRunMenuCommand).CommandId;
             }
             return id;
         }

         public ImageSource LoadIconFromCore(int resourceId, bool isLarge)
         {
             return Imaging.LoadIconFromCore(resourceId, isLarge);
         }

         public KeyGesture LocalizeKeyGesture(string gesture, KeyGesture keyGesture)
         {    
             return TeltaTro.Commands.TeltaTroCommand.LocalizeKeyGesture(gesture, keyGesture);
         }
    }
}
