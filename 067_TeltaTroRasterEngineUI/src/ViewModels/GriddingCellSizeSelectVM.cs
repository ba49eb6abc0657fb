using TeltaTro.RasterEngine.UI.PropertyGrid;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// The output cell size of a gridding dialog: the localized "Auto" entry (the engine chooses)
    /// or a typed size greater than 0, starting on the dialog's default size when it has one.
    /// </summary>
    public class GriddingCellSizeSelectVM : NotifyPropertyBase
    {
        private EditableSelectorVM<string> _cellSize;

        public GriddingCellSizeSelectVM(IGriddingViewModel owner, double defaultCellSize = 0)
        {
            _cellSize = new EditableSelectorVM<string>(ValidateValue);
            _cellSize.AddValue(Strings.ResourceManager.GetString("Auto"));
            _cellSize.SelectedIndex = 0;
            _cellSize.IsEditable = true;
            DefaultCellSize = defaultCellSize;
            if (defaultCellSize > 0)
            {
                _cellSize.EditableText = DoubleTypeConverter.GetDisplayDoubleValue(defaultCellSize);
            }
        }

        public EditableSelectorVM<string> CellSize
        {
            get { return _cellSize; }
            set
            {
                _cellSize = value;
                NotifyPropertyChanged("CellSize");
            }
        }

        /// <summary>
        /// The size the engine suggested for the current input.
        /// </summary>
        public double DefaultCellSize { get; set; }

        /// <summary>
        /// Hides the command that asks the engine for a suggested size.
        /// </summary>
        public bool HideSuggest { get; set; }

        public bool HasError
        {
            get { return _cellSize.HasError; }
        }

        /// <summary>
        /// Accepts null, "Auto" in any letter case, or a number greater than 0.
        /// </summary>
        private bool ValidateValue(string value)
        {
            if (value == null || value.ToLower().Equals(Strings.ResourceManager.GetString("Auto").ToLower()))
                return true;

            double number;
            return double.TryParse(value, out number) && number > 0;
        }
    }
}
