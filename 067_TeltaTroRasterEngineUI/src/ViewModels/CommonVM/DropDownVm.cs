namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    /// <summary>
    /// A drop-down list whose selection can be set by value as well as by index: setting
    /// <see cref="SelectedValue"/> selects the first equal item, or nothing when there is none.
    /// </summary>
    public class DropDownVm<T> : SelectorVM<T>
    {
        public new T SelectedValue
        {
            get { return base.SelectedValue; }
            set
            {
                SelectedIndex = ItemSource == null ? -1 : ItemSource.IndexOf(value);
                NotifyPropertyChanged("SelectedValue");
            }
        }

        /// <summary>
        /// The selected item as a list control binds it; the same as SelectedValue.
        /// </summary>
        public T SelectedItem
        {
            get { return SelectedValue; }
            set { SelectedValue = value; }
        }
    }
}
