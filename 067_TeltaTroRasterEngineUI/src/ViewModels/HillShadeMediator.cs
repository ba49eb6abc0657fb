/*
 * Passes hill-shade settings to the advanced hill-shade view model, if one is registered, through
 * one shared instance created on first use.
 */
using System.Windows;

using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class HillShadeMediator
    {
        private static HillShadeMediator _instance;
        private HillShadeMenuVm _menuVm;
        private HillShadeVm _advancedHillShadeVm;

        private HillShadeMediator()
        {
        }

        /// <summary>
        /// The private constructor makes this property the only way to obtain an instance.
        /// </summary>
        public static HillShadeMediator Instance => _instance ?? (_instance = new HillShadeMediator());

        public void RegisterHillShadeMenuViewModel(HillShadeMenuVm viewModel) => _menuVm = viewModel;

        public void RegisterAdvancedHillShadeViewModel(HillShadeVm viewModel) => _advancedHillShadeVm = viewModel;

        /// <summary>
        /// After this, change notifications are dropped until another advanced view model
        /// registers.
        /// </summary>
        public void UnRegisterAdvancedHillShadeViewModel() => _advancedHillShadeVm = null;

        public void NolifyChange(HillShade info)
        {
            _advancedHillShadeVm?.UpdateHillSettingFromMenu(info);
        }
    }
}
