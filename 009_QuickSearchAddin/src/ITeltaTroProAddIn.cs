namespace QuickSearchAddin
{
    /// <summary>
    /// AddIns that work with the host application must inherit this interface.
    /// </summary>
    public interface ITeltaTroProAddIn
    {
        /// <summary>
        /// Initialization function for the AddIn to store information as the host application starts.
        /// </summary>
        /// <param name="teltaTroApplication">Reference to the instance of TeltaTroPro Application</param>
        /// <param name="mbxname">MapBasic application file. In case of AddIns, an empty string is passed.</param>
        void Initialize(TeltaTro.Types.ITeltaTroPro teltaTroApplication, string mbxname);

        /// <summary>
        /// This is the hook function for the Unload Method in the application.
        /// The Framework calls this method when the user terminates the application.
        /// The AddIns should override this method to dispose the objects and unsubscribe from events.
        /// </summary>
        void Unload();

        /// <summary>
        /// Gets or sets the ThisApplication objects
        /// </summary>
        TeltaTro.Types.IMapBasicApplication ThisApplication
        {
            get;
            set;
        }
    }
}
