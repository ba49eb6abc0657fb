using TeltaTro.MelsaNex.Samples.LayoutTemplate.Command;
using TeltaTro.Types;

namespace TeltaTro.MelsaNex.Samples.LayoutTemplate
{
    /// <summary>
    /// What the host calls on the add-in (by name): Initialize after loading it, Unload before
    /// unloading it.
    /// </summary>
    public interface ITeltaTroProAddIn
    {
        void Initialize(ITeltaTroPro teltaTroApplication, string mbxname);
        void Unload();
    }

    /// <summary>
    /// The add-in: holds the save-as-template command, which its program runs on the active
    /// layout window.
    /// </summary>
    public class LayoutTemplateAddIn : ITeltaTroProAddIn
    {
        public ITeltaTroPro TeltaTroApplication { get; private set; }

        public IMapBasicApplication ThisApplication { get; private set; }

        public SaveLayoutAsTemplateCommand SaveLayoutAsTemplateCommand { get; private set; }

        public void Initialize(ITeltaTroPro teltaTroApplication, string mbxname)
        {
            TeltaTroApplication = teltaTroApplication;
            ThisApplication = teltaTroApplication.GetMapBasicApplication(mbxname);
            SaveLayoutAsTemplateCommand = new SaveLayoutAsTemplateCommand(teltaTroApplication);
        }

        /// <summary>
        /// Saves the active layout as a template; does nothing while no layout window is active.
        /// </summary>
        public void SaveLayoutAsTemplate()
        {
            if (SaveLayoutAsTemplateCommand.CanExecute(null))
            {
                SaveLayoutAsTemplateCommand.Execute(null);
            }
        }

        public void Unload()
        {
            SaveLayoutAsTemplateCommand = null;
            ThisApplication = null;
            TeltaTroApplication = null;
        }
    }
}
