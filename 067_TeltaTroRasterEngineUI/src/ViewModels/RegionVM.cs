namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Class RegionVM.
    /// </summary>
    /// <seealso cref="RasterEngine.UI.ViewModels.ValidatableViewModel" />
    public abstract class RegionVM : ValidatableViewModel
    {

        /// <summary>
        /// Gets or sets the parent vm.
        /// </summary>
        /// <value>The parent vm.</value>
        public ViewModelBase ParentVM { get; set; }

        #region .ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="RegionVM"/> class.
        /// </summary>
        protected RegionVM() : base() { }
        #endregion .ctor
    }
}
