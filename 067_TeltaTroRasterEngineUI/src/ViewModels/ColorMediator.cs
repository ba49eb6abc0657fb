/*
 * Routes color setting changes between one advanced color view model and any number of color menu
 * view models through one shared instance. Views register first, then NotifyChange forwards change
 * info by source: menu changes go to the advanced model, while advanced and template rendering
 * changes go to every registered menu model.
 */
using System;
using System.Collections.Generic;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// This class will ensure the communications between
    /// 1. ColorMenu and Advanced color settings
    /// 2. ColorMenu and Template Rendering settings
    /// </summary>
    public class ColorMediator
    {
        /// <summary>
        /// Created on first access to Instance and shared by every caller.
        /// </summary>
        private static ColorMediator _instance;
        /// <summary>
        /// Stays null until the first registration. Adding the same model twice makes it receive
        /// each notification twice.
        /// </summary>
        private List<ColorViewModel> _colorViewModels;
        private ColorVMBase _advancedColorViewModel;

        private ColorMediator()
        {

        }

        public static ColorMediator Instance
        {
            get { return _instance ?? (_instance = new ColorMediator()); }
        }

        public void RegisterColorViewModel(ColorViewModel viewModel)
        {
            if (_colorViewModels == null)
            {
                _colorViewModels = new List<ColorViewModel>();
            }
            _colorViewModels.Add(viewModel);
        }


        /// <summary>
        /// Replaces any earlier advanced model, so only the latest one receives menu changes.
        /// </summary>
        public void RegisterAdvancedColorViewModel(ColorVMBase viewModel)
        {
            _advancedColorViewModel = viewModel;
        }

        public void UnRegisterAdvancedColorViewModel()
        {
            _advancedColorViewModel = null;
        }

        /// <summary>
        /// Null when nothing is registered or the registered model is not a ColorTableViewModel.
        /// </summary>
        public ColorTableViewModel RegisteredAdvanceColorVM
        {
            get { return _advancedColorViewModel as ColorTableViewModel; }
        }

        /// <summary>
        /// Notify Changes between ColorMenu and Advanced Color Control, and ColorMenu and TemplateRendering box.
        /// </summary>
        public void NotifyChange(ColorChangeInfo info, ColorControlType source)
        {
            // With no registered receiver, a change is dropped rather than queued.
            if (source.Equals(ColorControlType.Menu))
            {
                if (_advancedColorViewModel != null)
                {
                    _advancedColorViewModel.UpdateColorSettingFromMenu(info);
                }
            }

            if (source.Equals(ColorControlType.Advanced))
            {
                if (_colorViewModels != null)
                {
                    _colorViewModels.ForEach(x=>x.UpdateColorSettingFromAdvancedControl(info));
                }
            }

            if (source.Equals(ColorControlType.TemplateRendering))
            {
                if (_colorViewModels != null)
                {
                    // Only the active file name and raster handler flag are passed on here, not
                    // the color settings.
                    _colorViewModels.ForEach(x => x.SetActiveRenderSettings(info.ActiveFileName, info.IsRasterHandlerUsed));
                }
            }
        }
    }
}
