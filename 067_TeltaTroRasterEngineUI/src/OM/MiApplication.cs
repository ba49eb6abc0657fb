using System;
using System.Windows;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.OM
{
    /// <summary>
    /// The host application the raster add-in runs in. The add-in sets <see cref="MiApp"/> when the
    /// host initializes it; the view models reach the host's MapBasic, windows and task list
    /// through it.
    /// </summary>
    public static class MiApplication
    {
        private static readonly ExceptionUtility _exceptionUtility = new ExceptionUtility();

        public static ITeltaTroPro MiApp { get; set; }

        public static ExceptionUtility ExceptionUtility
        {
            get { return _exceptionUtility; }
        }
    }

    /// <summary>
    /// Shows errors to the user.
    /// </summary>
    public class ExceptionUtility
    {
        public void DisplayMessage(Exception ex)
        {
            MessageBox.Show(ex.Message, ex.GetType().Name, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
