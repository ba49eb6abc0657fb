/*
 * Two small bindable models: CutoffsVM keeps one flag per cutoff kind, and CutOffLimitsVM holds
 * one cutoff text. Every setter stores the value and raises change notification, even when the
 * value is unchanged.
 */
namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// The three flags are independent here; setting one does not clear the other two.
    /// </summary>
    public class CutoffsVM : NotifyPropertyBase
    {
        private bool cvalue;
        private bool percentage;
        private bool percentile;

        public bool Value
        {
            get { return this.cvalue; }
            set
            {
                this.cvalue = value;
                NotifyPropertyChanged("Value");
            }
        }
        public bool Percentage
        {
            get { return this.percentage; }
            set
            {
                this.percentage = value;
                NotifyPropertyChanged("Percentage");
            }
        }
        public bool Percentile
        {
            get { return this.percentile; }
            set
            {
                this.percentile = value;
                NotifyPropertyChanged("Percentile");
            }
        }
    }

    public class CutOffLimitsVM : NotifyPropertyBase
    { 
        private string _cutOff;

        public string Cutoff
        {
            get { return _cutOff; }

            set
            {
                _cutOff = value;
                NotifyPropertyChanged("Cutoff");
            }
        }
       
    }
}
