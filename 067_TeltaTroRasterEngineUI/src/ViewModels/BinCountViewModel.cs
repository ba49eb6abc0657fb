using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Resources;
using System;
using System.Linq.Expressions;
using System.Windows.Input;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Holds the histogram bin count typed by the user and restores the value captured when the
    /// slider opened.
    /// </summary>
    public class BinCountViewModel : BaseVm
    {
        /// <summary>
        /// The initial value when the RangeSlider is opened . 
        /// Will be used to restore value to original, whenever user presses reset.
        /// </summary>
        public int cachedInitialBinCount;
       
        /// <summary>
        /// Binding with the Text Box, which will allow value within the limit. THe value will be reflected in the Slider.
        /// </summary>
        private int binCount;
        public int BinCount
        {
            get { return binCount; }
            set
            {
                // Only raises a change notification when the value actually differs, which avoids
                // loops between the text box and the slider.
                if (binCount != value)
                {
                    binCount = value;
                    NotifyPropertyChanged("BinCount");
                }
            }
        }

        /// <summary>
        /// ToolTip of the RangeSlider
        /// </summary>
        public string BinCountToolTip
        {
            get;
            private set;
        }

        #region Commands
        private ICommand resetCommand;
        /// <summary>
        /// Command associated with the Reset option in the drop down.
        /// </summary>
        public ICommand ResetToDefaultCommand
        {
            get
            {
                return resetCommand ?? (resetCommand = new RelayCommand((param) =>
                {
                    // The backing field is written directly and the notification is raised
                    // unconditionally, so bound controls refresh even if the value is unchanged.
                    binCount = cachedInitialBinCount;
                    NotifyPropertyChanged<int>(() => BinCount);
                }));
            }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="binCount"></param>
        public BinCountViewModel(int binCount)
        {
            cachedInitialBinCount = binCount;

            this.binCount = binCount;
            BinCountToolTip = String.Format("{0} : {1}", Strings.ResourceManager.GetString("Statistics_BinCount"), (cachedInitialBinCount));
        }

        /// <summary>
        /// Passing the previous view model keeps its original initial count, so Reset returns to
        /// the very first value and not the current one; with null, the given count becomes the
        /// baseline.
        /// </summary>
        public BinCountViewModel(int binCount,BinCountViewModel oldVm)
        {
            if (oldVm != null)
                this.cachedInitialBinCount = oldVm.cachedInitialBinCount;
            else
                this.cachedInitialBinCount = binCount;

            this.binCount = binCount;
            // The tooltip shows the cached initial count, not the current one.
            BinCountToolTip = String.Format("{0} : {1}", Strings.ResourceManager.GetString("Statistics_BinCount"), (cachedInitialBinCount));
        }
    }
}
